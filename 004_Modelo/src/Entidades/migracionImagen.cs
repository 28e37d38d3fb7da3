/*
 * Plain record with no logic linked by idMigracion: three image strings with three optional dates,
 * orden, icodcli, a description, a comprobada flag and an optional creation date.
 */
namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	public class migracionImagen
	{
		public int id { get; set; }
		public int idMigracion { get; set; }
		public string imagen1 { get; set; }
		public string imagen2 { get; set; }
		public string imagen3 { get; set; }
		public DateTime? fecha1 { get; set; }
		public DateTime? fecha2 { get; set; }
		public DateTime? fecha3 { get; set; }
		public int orden { get; set; }
		public string notas { get; set; }
		public int icodcli { get; set; }
		public string descripcion { get; set; }
		public bool comprobada { get; set; }
		public DateTime? fechaCreacion { get; set; }
	}
}
