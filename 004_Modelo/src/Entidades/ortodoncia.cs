/*
 * Plain record with no logic for idPaciente: a required date, a description and an optional
 * codusu.
 */
namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	public class ortodoncia
	{
		public int id { get; set; }
		public int idPaciente { get; set; }
		public DateTime fecha { get; set; }
		public string descripcion { get; set; }
		public int? codusu { get; set; }
	}
}
