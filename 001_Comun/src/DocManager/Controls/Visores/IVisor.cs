/*
 * Base user control for document viewers: it records a document's path and last write time when
 * the document is loaded, and later reports whether the local file has been rewritten since. A
 * static factory picks the concrete viewer from the path's extension and the requested viewer
 * kind. Callers create a viewer with CrearVisor and then call CargarDocumento. FicheroModificado
 * relies on the path stored by that call.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Modelo.Conversores;
using Comun.AppContext;
using Modelo.Servicios.ServicioDocumentos;
using Modelo.Documentos.Office;
using Modelo.Documentos.PDF;
using Comun.DocManager.Controls.Visores;

namespace Comun.DocManager.Controls.Visores
{
    public class IVisor : UserControl
    {
        #region VARIABLES PRIVADAS

        private string ruta;

        #endregion

        #region PROPIEDADES PRIVADAS

        private DateTime FechaUltimaModificacion { get; set; }

        #endregion

        #region PROPIEDADES PUBLICAS

        public bool FicheroModificado
        {
            get
            {
                // A URL is never reported as modified; its timestamp is only set to the load time.
                if (Cadenas.IsValidUrl(ruta))
                    return false;

                FileInfo fi = new FileInfo(ruta);
                // A file rewritten after loading has a later LastWriteTime than the stored value,
                // so this returns true.
                return (fi != null) && (fi.LastWriteTime > FechaUltimaModificacion);
            }
        }

        #endregion

        #region METODOS PUBLICOS

        public virtual void CargarDocumento(string ruta)
        {
            this.ruta = ruta;

            if (Cadenas.IsValidUrl(ruta))
            {
                FechaUltimaModificacion = DateTime.Now;
            }
            else
            {
                // The file is requested from the document manager before its timestamp is read.
                AppContext.AppContext.GestorDocumentacion.ObtenerFichero(ruta);

                FileInfo fi = new FileInfo(ruta);
                if (fi != null)
                    FechaUltimaModificacion = fi.LastWriteTime;
            }
        }

        public static IVisor CrearVisor(string ruta, ServicioDocumentos.TipoVisor tipoVisor)
        {
            if(string.IsNullOrEmpty(ruta))
                return null;

            string extension = Path.GetExtension(ruta);
            // A path with no extension, or one the document manager does not report as existing,
            // gets the generic viewer.
            if (string.IsNullOrEmpty(extension) || !AppContext.AppContext.GestorDocumentacion.Existe(ruta, true, false))
                return new pnlVisorOtros();

            extension = extension.ToLower();
            // Word and image formats are chosen whatever the tipoVisor value; only PDF handling
            // depends on it.
            if (VisorWordAuxiliar.SoportaExtension(extension))
                return new pnlVisorWord();

            if (pnlVisorImagen.SoportaExtension(extension))
                return new pnlVisorImagen();

            // For example, with TipoVisor.Web a ".pdf" path gets pnlVisorPdfWeb if that class
            // supports the extension. Any other viewer kind, or an unsupported extension, falls
            // through to the generic viewer below.
            switch (tipoVisor)
            {
                case ServicioDocumentos.TipoVisor.Adobe:
                    if (pnlVisorPdfAcro.SoportaExtension(extension))
                        return new pnlVisorPdfAcro();
                    break;
                case ServicioDocumentos.TipoVisor.Web:
                    if (pnlVisorPdfWeb.SoportaExtension(extension))
                        return new pnlVisorPdfWeb();
                    break;
            }

            return new pnlVisorOtros();
        }



        #endregion
    }
}
