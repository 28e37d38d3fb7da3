/*
 * Plain record with no logic that pairs an elemento name with a dato string under idOrtodoncia.
 */
namespace Modelo.Entidades
{
	#region

	using DAOs.Factorias;

	#endregion

	public class ortodonciaDatos
	{
		public int idOrtodoncia { get; set; }
		public string elemento { get; set; }
		public string dato { get; set; }
	}
}
