/*
 * Plain data holder with an integer id, three strings, optional start and end DateTime values and
 * an optional integer tiempo, with no date or client fields.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class TurnoPredefinido
    {
		#region "Propiedades"
		public Int32 id { get; set; }

		public String descripcion { get; set; }

		public String referencia { get; set; }

		public Nullable<DateTime> horaIni { get; set; }

		public Nullable<DateTime> horaFin { get; set; }

		public Nullable<Int32> tiempo { get; set; }

		public String tipoTurno { get; set; }
		#endregion
	}
}
