/*
 * Holds one section of a graphics template, with its position, size, order and format. It derives
 * its section kind from the tipoVisual text.
 */
namespace Modelo.Entidades
{
	#region

	#endregion

	/// <summary>
	///     Clase para secciones de plantillas de gráficos
	/// </summary>
	public class gesimagSeccion
	{
		public int id { get; set; }
		public int idPlantilla { get; set; }
		public string valor { get; set; }
		public int posX { get; set; }
		public int posY { get; set; }
		public int ancho { get; set; }
		public int alto { get; set; }
		public string tipo { get; set; }
		public string tipoVisual { get; set; }
		public int orden { get; set; }
		public string formato { get; set; }

		/// <summary>
		///     Tipo de sección
		/// </summary>
		public gesimagTipoSeccion TipoSeccion
		{
			get
			{
				// The switch uses tipoVisual, not tipo. The match is exact and case-sensitive, so
				// "Imagen" or a null value both give Ninguno.
				switch (tipoVisual)
				{
					case "imagen":
						return gesimagTipoSeccion.Imagen;
					case "texto":
						return gesimagTipoSeccion.Texto;
					default:
						return gesimagTipoSeccion.Ninguno;
				}
			}
		}
	}
}
