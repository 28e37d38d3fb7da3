using System.Text.RegularExpressions;

namespace DevEditor
{
    public static class RichEditMailMessageExporter
    {
        private static readonly Regex etiquetaImagen = new Regex(@"<img\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex atributoTamaño = new Regex(@"\s(width|height)\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.IgnoreCase);
        private static readonly Regex estiloTamaño = new Regex(@"(width|height)\s*:\s*[^;""']*;?", RegexOptions.IgnoreCase);

        /// <summary>
        /// Quita el ancho y el alto de las imágenes del HTML, tanto los atributos como las
        /// propiedades de estilo, para que se muestren a su tamaño.
        /// </summary>
        public static string eliminarWidthHeight(string html)
        {
            if (string.IsNullOrEmpty(html)) return html;
            return etiquetaImagen.Replace(html, m => estiloTamaño.Replace(atributoTamaño.Replace(m.Value, ""), ""));
        }
    }
}
