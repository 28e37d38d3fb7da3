using System.Collections.Generic;

namespace DevEditor
{
    /// <summary>
    /// Cuerpo HTML de un mensaje y los ficheros de sus imágenes, que van como adjuntos.
    /// </summary>
    public class MensajeInfo2
    {
        public string cuerpo;
        public List<string> adjuntos = new List<string>();
    }
}
