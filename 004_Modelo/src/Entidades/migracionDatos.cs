/*
 * Plain record with no logic linked by idMigracion: elemento and notes text, plus three
 * non-nullable integer counters that default to 0.
 */
namespace Modelo.Entidades
{
	#region


	#endregion

	public class migracionDatos
	{
		public int idMigracion { get; set; }
		public string elemento { get; set; }
		public string notas { get; set; }
		public int contador1 { get; set; }
		public int contador2 { get; set; }
		public int contador3 { get; set; }
	}
}
