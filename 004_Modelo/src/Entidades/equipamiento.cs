/*
 * Plain record with no logic: id, an Equipamiento text, a tipo text and an optional id_habitacion.
 */
namespace Modelo.Entidades
{
	/// <summary>
	///     Clase equipamiento
	/// </summary>
	public class equipamiento
	{
		#region Propiedades publicas

		public int id { get; set; }
		public string Equipamiento { get; set; }
		public string tipo { get; set; }
		public int? id_habitacion { get; set; }

		#endregion

		#region Constructor
		#endregion
	}
}
