/*
 * Static helpers that create, update and delete templates and template sections through
 * ServicioGestorImagenes, look up a display name for a client or file, and cache the screen
 * resolution. The overloads that take a Point and a Size copy them into posX, posY, ancho and
 * alto, then hand the section to the overload that makes the service call. The name lookup keeps
 * the last client and the last file in static fields, so repeated calls for the same key skip the
 * service. DpiX and DpiY are each measured once and reused afterwards.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using Modelo;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Factorias;

using Modelo.Servicios.ServicioGestorImagenes;

using Modelo.Gestor.Imagenes;
using System.Drawing.Imaging;

namespace Comun.Templates
{
	/**
	 * Este UTILITY me gestiona el acceso a los datos tanto de la plantilla como de las secciones. 
	 * Además también controla el tamaño de página y resolución en la que se tienen que poner los Rectangles
	 */
	public class TemplateDataManager
	{
		#region Constants

		// TAMAÑOS DE PÁGINA A4 EN PULGADAS
		public const float A4_WIDTH = 8.27f;
		/// <summary>
		/// At 96 dpi these sizes come to about 794 by 1122 pixels.
		/// </summary>
		public const float A4_HEIGHT = 11.69f;

		#endregion

		#region Methods

		/// <summary>
		/// Fills in position, size and tipoVisual "imagen", then saves through the overload that
		/// takes a whole section.
		/// </summary>
		public static gesimagSeccion crearSeccionPlantilla(string instancia, int numEmpresa, int idPlantilla, Point inicio, Size dimensiones, string valor)
		{
			gesimagSeccion seccion = new gesimagSeccion();
			seccion.idPlantilla = idPlantilla;
			seccion.posX = inicio.X;
			seccion.posY = inicio.Y;
			seccion.ancho = dimensiones.Width;
			seccion.alto = dimensiones.Height;
			seccion.tipoVisual = "imagen";
		
			return crearSeccionPlantilla(instancia, numEmpresa, seccion);
		}

		public static gesimagSeccion crearSeccionPlantilla(string instancia, int numEmpresa, gesimagSeccion seccion)
		{
			// Writes the id returned by the service back into the section, so the caller can use
			// the same object for later updates and deletes.
			seccion.id = Modelo.Factorias.Servicios.ServicioGestorImagenes.crearSeccion(instancia, numEmpresa, seccion);

			return seccion;
		}

        /// <summary>
        /// Reloads the stored section by id, so fields not passed here keep their stored values.
        /// </summary>
        public static gesimagSeccion actualizarSeccionPlantilla(string instancia, int numEmpresa, int id, Point inicio, Size dimensiones, bool actualizarOrden)
        {
            gesimagSeccion seccion = Modelo.Factorias.Servicios.ServicioGestorImagenes.buscarSeccion(instancia, numEmpresa, id);

            seccion.posX = inicio.X;
            seccion.posY = inicio.Y;
            seccion.ancho = dimensiones.Width;
            seccion.alto = dimensiones.Height;
            // Puts the section last in its template's order: the template's highest orden plus
            // one, so a maximum of 4 gives 5.
            if (actualizarOrden)
                seccion.orden = Modelo.Factorias.Servicios.ServicioGestorImagenes.obtenerMaxOrden(instancia, numEmpresa, seccion.idPlantilla) + 1;
            return actualizarSeccionPlantilla(instancia, numEmpresa, seccion);
        }

        public static gesimagSeccion actualizarSeccionPlantilla(string instancia, int numEmpresa, gesimagSeccion seccion)
		{
			Modelo.Factorias.Servicios.ServicioGestorImagenes.actualizarSeccion(instancia, numEmpresa, seccion);
 
			return seccion;
		}

        /// <summary>
        /// Clears valor first, so a null or empty path unlinks the image. Otherwise the path is
        /// stored in the form returned by obtenerRutaRelativa.
        /// </summary>
        public static void actualizarSeccionPlantilla(string instancia, int numEmpresa, int id, string rutaImagen)
		{
			gesimagSeccion seccion = Modelo.Factorias.Servicios.ServicioGestorImagenes.buscarSeccion(instancia, numEmpresa, id);
			seccion.valor = "";

			if (!string.IsNullOrEmpty(rutaImagen)) seccion.valor = Modelo.Servicios.ServicioGestorImagenes.ServicioGestorImagenes.obtenerRutaRelativa(instancia, numEmpresa, rutaImagen);

			Modelo.Factorias.Servicios.ServicioGestorImagenes.actualizarSeccion(instancia, numEmpresa, seccion);
		}

		public static void eliminarSeccionPlantilla(string instancia, int numEmpresa, int id)
		{
			Modelo.Factorias.Servicios.ServicioGestorImagenes.borrarSeccion(instancia, numEmpresa, id);
		}

		/// <summary>
		/// Single-entry caches shared by every caller of obtenerNombreEntidad. Each keeps only the
		/// most recent lookup.
		/// </summary>
		private static clientes cliente = null;
		private static expedien expediente = null;
		/// <summary>
		/// Returns the client's snombrecli, otherwise the file's descripcion, otherwise an empty
		/// string.
		/// </summary>
		public static string obtenerNombreEntidad(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear)
		{
			if (icodcli > 0)
			{
				// Fetches again only when the cache is empty or holds a different icodcli. Two
				// calls with 12 hit the service once, and a later call with 13 replaces the cached
				// client.
				if (cliente == null || cliente.icodcli != icodcli) cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
				return cliente.snombrecli;
			}
			else if (inumexp > 0)
			{
				// A cached file is reused only if both inumexp and iyear match.
				if (expediente == null || expediente.inumexp != inumexp || expediente.iyear != iyear) expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
				return expediente.descripcion;
			}
            else
                return "";
		}

		public static int crearPlantilla(string instancia, int numEmpresa, int codusu, string nombre)
		{
			gesimagPlantilla plantilla = new gesimagPlantilla();
			plantilla.codusu = codusu;
            plantilla.descripcion = nombre;

			return Modelo.Factorias.Servicios.ServicioGestorImagenes.crearPlantilla(instancia, numEmpresa, plantilla);
		}

		/// <summary>
		/// Copies a predefined template: id is reset to 0 and descripcion is emptied, so it is
		/// saved as a new record for codusu and predefinida is passed on to the service.
		/// </summary>
		public static int crearPlantilla(string instancia, int numEmpresa, int codusu, int icodcli, int inumexp, int iyear, int predefinida)
		{
			gesimagPlantilla original = Modelo.Factorias.Servicios.ServicioGestorImagenes.buscarPlantilla(instancia, numEmpresa, predefinida);
			original.id = 0;
            original.descripcion = "";
			original.codusu = codusu;
			original.fecha = DateTime.Now;
			// The client takes precedence. When both values are zero, the copy keeps whatever
			// icodcli, inumexp and iyear the predefined template had.
			if (icodcli > 0) original.icodcli = icodcli;
			else if (inumexp > 0)
			{
				original.inumexp = inumexp;
				original.iyear = iyear;
			}

			return Modelo.Factorias.Servicios.ServicioGestorImagenes.crearPlantilla(instancia, numEmpresa, original, predefinida);
		}

		/// <summary>
		/// Builds a fresh template instead of copying a predefined one.
		/// </summary>
		public static int crearPlantilla(string instancia, int numEmpresa, int codusu, int icodcli, int inumexp, int iyear)
		{
			gesimagPlantilla plantilla = new gesimagPlantilla();
			plantilla.codusu = codusu;
			plantilla.fecha = DateTime.Now;
            plantilla.descripcion = "";
			if (icodcli > 0) plantilla.icodcli = icodcli;
			else if (inumexp > 0)
			{
				plantilla.inumexp = inumexp;
				plantilla.iyear = iyear;
			}

			return Modelo.Factorias.Servicios.ServicioGestorImagenes.crearPlantilla(instancia, numEmpresa, plantilla);

		}

		#endregion

		#region Members

		/// <summary>
		/// Both stay null until the matching property is first read.
		/// </summary>
		private static float? dpiX;
		private static float? dpiY;

		public static float DpiX 
		{
			get
			{
				if (!dpiX.HasValue)
				{
					// The resolution is read from a Graphics created for a temporary form and is
					// then cached for the rest of the process.
					Form frm = new Form();
					using (Graphics gr = frm.CreateGraphics())
					{
						dpiX = gr.DpiX;
					}
				}
				return dpiX.Value;
			}
		}

		public static float DpiY 
		{ 
			get
			{
				if (!dpiY.HasValue)
				{
					// Measured separately from DpiX, so reading both properties creates two forms.
					Form frm = new Form();
					using (Graphics gr = frm.CreateGraphics())
					{
						dpiY = gr.DpiY;
					}
				}
				return dpiY.Value;
			}
		}

		#endregion
	}
}
