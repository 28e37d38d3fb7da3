/*
 * Plain data holder with an integer id, three required integer fields and a required date, and no
 * mapping attributes or behaviour.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class TratamientosFacturas
    {
		#region "Propiedades"
		public Int32 id { get; set; }

		public Int32 idsegodont { get; set; }

		public Int32 cuenta_icodcli { get; set; }

		public Int32 cuenta_linea { get; set; }

		public DateTime cuenta_dfecha { get; set; }
		#endregion
	}
}
