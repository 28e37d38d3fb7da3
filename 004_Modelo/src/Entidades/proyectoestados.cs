/*
 * Plain record with no logic: an estado text with a required date for idproyecto, plus an optional
 * icodcli, lineaact and fechaact.
 */
namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	public class proyectoestados
	{
		public int id { get; set; }
		public int idproyecto { get; set; }
		public string estado { get; set; }
		public DateTime fecha { get; set; }
		public int? icodcli { get; set; }
		public int? lineaact { get; set; }
		public DateTime? fechaact { get; set; }
	}
}
