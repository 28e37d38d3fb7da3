/*
 * Plain data holder with an integer id and three optional integer links, and no behaviour.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class TratamientosCobros
    {
		#region "Propiedades"
		public Int32 id { get; set; }

		public Nullable<Int32> idsegodont { get; set; }

		public Nullable<Int32> idlineprevcobro { get; set; }

		public Nullable<Int32> idcobroMutua { get; set; }
		#endregion
	}
}
