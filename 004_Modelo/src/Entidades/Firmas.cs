using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
	/// <summary>
	/// Nombre: Firmas
	/// Nombre para clases asociadas: FirmasDTO
	/// Descripción: Clase que representa una tupla de la tabla Firmas
	/// </summary>

	public class Firmas
	{

		/// <summary>
		/// Propiedad que representa al campo iCodOpe
		/// </summary>
		public int iCodOpe { get; set; }

		/// <summary>
		/// Propiedad que representa al campo Linea
		/// </summary>
		public int Linea { get; set; }

		/// <summary>
		/// Propiedad que representa al campo Firma
		/// </summary>
		public string Firma { get; set; }

		/// <summary>
		/// Propiedad que representa al campo NomFirma
		/// </summary>
		public string NomFirma { get; set; }

		/// <summary>
		/// Propiedad que representa al campo Preterminada
		/// </summary>
		public short? Preterminada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo firmahtml
		/// </summary>
		public string firmahtml { get; set; }
	}
}
