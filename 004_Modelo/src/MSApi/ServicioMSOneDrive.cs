/*
 * Wraps OneDrive file operations. crearNuevoArchivoTemporal asks MSGraphApiHelper to create a file
 * with a fixed name under the temp subfolder of the root folder. It then copies the id, name and
 * webUrl fields of the reply into an ArchivoOneDrive.
 */
using Modelo.MSApi.Entidades;
using Modelo.MSApi.Helpers;
using Newtonsoft.Json.Linq;

namespace Modelo.MSApi
{
    public static class ServicioMSOneDrive
    {

        private const string NOMBRE_CARPETA_RAIZ_MN = "DOCS-WELLETO";
        private const string NOMBRE_CARPETA_TEMPORAL_MN = "temp";

        #region Public methods

        public static ArchivoOneDrive crearNuevoArchivoTemporal(MSTokenDeAcceso tokenDeAcceso)
        {
            // Root folder name, a slash, then temp; Graph treats the slash in a drive path as a
            // folder separator.
            string ruta = NOMBRE_CARPETA_RAIZ_MN + "/" + NOMBRE_CARPETA_TEMPORAL_MN;
            JObject respuesta = MSGraphApiHelper.crearArchivo("TEST_DESDE_WEB.docx", ruta, tokenDeAcceso);
            
            ArchivoOneDrive archivo = new ArchivoOneDrive();
            archivo.Id = (string)respuesta["id"];
            archivo.Nombre = (string)respuesta["name"];
            archivo.WebUrl = (string)respuesta["webUrl"];

            return archivo;
        }

        public static ArchivoOneDrive subirArchivo(string rutaArchivo, MSTokenDeAcceso tokenDeAcceso)
        {
            return null;
        }

        public static void descargarArchivo(ArchivoOneDrive archivo, string rutaDestino,MSTokenDeAcceso tokenDeAcceso)
        {

        }

        #endregion
    }
}
