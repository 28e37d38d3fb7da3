using System.IO;

namespace Modelo.MicrosoftGraph.Auxiliar
{
    /// <summary> Procedencia del contenido de un fichero de OneDrive </summary>
    public enum Origen
    {
        Local,
        Cloud
    }

    /// <summary>
    /// Contenido de un fichero de la unidad OneDrive y de dónde se ha obtenido.
    /// </summary>
    public class Fichero
    {
        public string ruta { get; private set; }
        public byte[] contenido { get; private set; }
        public Origen origen { get; private set; }

        public Fichero(string ruta, byte[] contenido, Origen origen)
        {
            this.ruta = ruta;
            this.contenido = contenido;
            this.origen = origen;
        }

        public void GuardarComo(string rutaDestino)
        {
            string directorio = Path.GetDirectoryName(rutaDestino);
            if (!string.IsNullOrEmpty(directorio) && !Directory.Exists(directorio)) Directory.CreateDirectory(directorio);
            File.WriteAllBytes(rutaDestino, contenido ?? new byte[0]);
        }
    }
}
