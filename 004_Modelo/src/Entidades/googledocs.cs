using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
	/// <summary>
	/// Nombre: googledocs
	/// Nombre para clases asociadas: Mgoogledrive
	/// Descripción: Clase que representa una tupla de la tabla googledocs
	/// </summary>

	public class googledocs
	{

		/// <summary>
		/// Propiedad que representa al campo id
		/// </summary>
		public int id { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fecha
		/// </summary>
		public System.DateTime? fecha { get; set; }

		/// <summary>
		/// Propiedad que representa al campo titulo
		/// </summary>
		public string titulo { get; set; }

		/// <summary>
		/// Propiedad que representa al campo googleid
		/// </summary>
		public string googleid { get; set; }

		/// <summary>
		/// Propiedad que representa al campo tipoDocumento
		/// </summary>
		public Int16 tipoDocumento { get; set; }

		/// <summary>
		/// Propiedad que representa al campo origen
		/// </summary>
		public int? origen { get; set; }

		/// <summary>
		/// Propiedad que representa al campo dcto
		/// </summary>
		public int? dcto { get; set; }

		/// <summary>
		/// Propiedad que representa al campo ano
		/// </summary>
		public int? ano { get; set; }

		/// <summary>
		/// Propiedad que representa al campo dfechaact
		/// </summary>
		public System.DateTime? dfechaact { get; set; }

		/// <summary>
		/// Propiedad que representa al campo linea
		/// </summary>
		public int? linea { get; set; }
	}
}
