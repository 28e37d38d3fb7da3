using System.Text;

namespace Modelo.Conversores
{
    public static class RtfToText
    {
        /// <summary>
        /// Escribe los caracteres no ASCII del RTF como \uN? para que el texto se conserve igual en
        /// cualquier página de códigos. Un RTF que ya es ASCII se devuelve tal cual.
        /// </summary>
        public static string ParsearRTFUnicode(string rtf)
        {
            if (string.IsNullOrEmpty(rtf)) return rtf;
            StringBuilder resultado = new StringBuilder(rtf.Length);
            foreach (char c in rtf)
            {
                if (c <= 127) resultado.Append(c);
                else resultado.Append("\\u").Append((short)c).Append('?');
            }
            return resultado.ToString();
        }
    }
}
