/*
 * Event arguments that hand one DataRow, fixed at construction, to event handlers.
 */
namespace Comun.Oportunidades
{
	using System;
	using System.Data;


	public class DataRowConceptoEventArgs : EventArgs
	{
		public DataRow RowConcepto { get; private set; }

		public DataRowConceptoEventArgs(DataRow rowConcepto)
		{
			RowConcepto = rowConcepto;
		}
	}
}
