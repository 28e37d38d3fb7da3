/*
 * Plain data holder pairing an integer id with two optional integer codes, with no behaviour.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class subclientes
    {
		#region "Propiedades"
		public Int32 id { get; set; }

		public Nullable<Int32> icodcli { get; set; }

		public Nullable<Int32> icodsubcli { get; set; }
		#endregion
	}
}
