/*
 * Plain record with no logic: id, icodcli, a required date, estado and notes text, snombrecli, and
 * two optional user codes.
 */
namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	public class migracion
	{
		public int id { get; set; }
		public int icodcli { get; set; }
		public DateTime fecha { get; set; }
		public string estado { get; set; }
		public string notas { get; set; }
		public string snombrecli { get; set; }
		public int? usuarioSoporte { get; set; }
		public int? usuarioProgramacion { get; set; }
	}
}
