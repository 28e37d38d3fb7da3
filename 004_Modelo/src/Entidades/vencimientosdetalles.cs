/*
 * Plain record with no logic: id, a descripcion text and an optional codvencimiento. Its
 * constructor region is empty.
 */
namespace Modelo.Entidades
{
	/// <summary>
	///     Clase vencimientosdetalles
	/// </summary>
	public class vencimientosdetalles
	{
		#region Propiedades publicas

		public int id { get; set; }
		public int? codvencimiento { get; set; }
		public string descripcion { get; set; }

		#endregion

		#region Constructor
		#endregion
	}
}
