using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
	/// <summary>
	/// Nombre: gruposconsulta
	/// Nombre para clases asociadas: AfGrupoConsulta
	/// Descripción: Clase que representa una tupla de la tabla gruposconsulta
	/// </summary>

	public class gruposconsulta
	{

		/// <summary>
		/// Propiedad que representa al campo codigo
		/// </summary>
		public int codigo { get; set; }

		/// <summary>
		/// Propiedad que representa al campo id
		/// </summary>
		public int? id { get; set; }

		/// <summary>
		/// Propiedad que representa al campo padre
		/// </summary>
		public int? padre { get; set; }

		/// <summary>
		/// Propiedad que representa al campo descripcion
		/// </summary>
		public string descripcion { get; set; }

		/// <summary>
		/// Propiedad que representa al campo consultasql
		/// </summary>
		public string consultasql { get; set; }
	}
}
