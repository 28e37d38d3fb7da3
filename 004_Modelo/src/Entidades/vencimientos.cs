/*
 * Plain record with no logic: id, an indice number, a grupo text and an optional idramopredef. Its
 * constructor region is empty.
 */
namespace Modelo.Entidades
{
	/// <summary>
	///     Clase vencimientos
	/// </summary>
	public class vencimientos
	{
		#region Propiedades publicas

		public int id { get; set; }
		public int indice { get; set; }
		public string grupo { get; set; }
		public int? idramopredef { get; set; }

		#endregion

		#region Constructor
		#endregion
	}
}
