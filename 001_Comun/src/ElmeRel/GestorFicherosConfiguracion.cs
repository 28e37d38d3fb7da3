/*
 * Writes a configuration's JSON to a UTF-8 file in the ConfiguracionesLocales folder under the
 * local mail directory, and reads it back from the path stored in the configuration. The file name
 * is the description plus ".json", passed through Ficheros.calcularNombreFichero together with
 * that folder; the returned path is what CargarJsonConfiguraciones later expects in
 * nomFicheroJson.
 */
namespace Comun.ElmeRel
{
    using Modelo.Configuracion;
    using Modelo.Entidades.Generic;
    using Modelo.Conversores;
    using System.IO;
    using System.Text;

    public class GestorFicherosConfiguracion
    {
        private const string CARPETA_CONFIG = "ConfiguracionesLocales";

        private string instancia;
        private int numEmpresa;

        public GestorFicherosConfiguracion(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
        }

        public string GuardarJsonConfiguraciones(configuracionMN configuracion, string json)
        {
            string pathFichero = CrearRutaFicheroJson(configuracion);

            // The false argument means an existing file at that path is overwritten, not appended
            // to.
            using (StreamWriter sw = new StreamWriter(pathFichero, false, Encoding.UTF8))
            {
                sw.Write(json);
                sw.Close();
            }

            return pathFichero;
        }

        public string CargarJsonConfiguraciones(configuracionMN configuracion)
        {
            // A null configuration returns null without touching the disk.
            if (configuracion == null) return null;

            string json = null;
            string path = configuracion.nomFicheroJson;

            using (StreamReader sr = new StreamReader(path))
            {
                json = sr.ReadToEnd();
                sr.Close();
            }

            return json;
        }

        #region METODOS AUXILIARES

        private string CrearRutaFicheroJson(configuracionMN configuracion)
        {
            string nombreFichero = configuracion.descripcion + ".json";
            string rutaFichero = Path.Combine(ObtenerConfiguracion.directorioLocalCorreo, CARPETA_CONFIG);

            return Ficheros.calcularNombreFichero(nombreFichero, rutaFichero);
        }
        
        #endregion
    }
}
