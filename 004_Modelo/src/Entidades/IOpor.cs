/*
 * Abstract class with no methods that only carries properties: icodcli, dfecha and linea are
 * non-nullable and hold defaults until set, while the other fields may be null.
 */
namespace Modelo.Entidades
{
	#region

	using System;
	using DAOs.Factorias;

	#endregion

	public abstract class IOpor
	{
		#region Propiedades publicas

		public int icodcli { get; set; }
		public DateTime dfecha { get; set; }
		public int linea { get; set; }

		public decimal? unidades { get; set; }
		public decimal? precio { get; set; }
		public double? prevision { get; set; }
		public string oportunidad { get; set; }
		public int? icodusu { get; set; }
		public string notas { get; set; }
		public string referencia { get; set; }

		public decimal? importecierre { get; set; }

		#endregion
	}
}
