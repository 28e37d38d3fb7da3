/*
 * Plain data holder for one record with an integer id, an optional client code, text fields, an
 * optional date, optional start and end DateTime values, an optional integer tiempo, an optional
 * disponibilidad flag and two optional integer links. Every value field except id is Nullable, so
 * unset values stay null instead of falling back to 0 or DateTime.MinValue.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class Turno
    {
		#region "Propiedades"
		public Int32 id { get; set; }

		public Nullable<Int32> icodCli { get; set; }

		public String descripcion { get; set; }

		public String referencia { get; set; }

		public Nullable<DateTime> fecha { get; set; }

		public Nullable<DateTime> horaIni { get; set; }

		public Nullable<DateTime> horaFin { get; set; }

		public Nullable<Int32> tiempo { get; set; }

		public String tipoTurno { get; set; }

		public Nullable<Boolean> disponibilidad { get; set; }

		public String notas { get; set; }

		public Nullable<Int32> idCentros { get; set; }

		public Nullable<Int32> idPeriodica { get; set; }
		#endregion
	}
}
