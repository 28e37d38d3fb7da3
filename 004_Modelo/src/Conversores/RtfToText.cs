using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using DevExpress.XtraRichEdit;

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

        public static string convertirRtfToText(this string rtf)
        {
            if (String.IsNullOrEmpty(rtf) || !rtf.StartsWith("{\\rtf", StringComparison.CurrentCultureIgnoreCase))
                return rtf;
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.RtfText = rtf;
                return server.Text;
            }
        }

        /// <summary>
        /// Una nota está vacía cuando no tiene texto: null, "" o un RTF (o texto) que sólo da espacios en blanco.
        /// </summary>
        public static bool esRtfVacio(string rtf)
        {
            return string.IsNullOrWhiteSpace(convertirRtfToText(rtf));
        }

        public static string ConvertirRtfToHtml(string rtf)
        {
            if (String.IsNullOrEmpty(rtf)) return rtf;
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                if (rtf.StartsWith("{\\rtf", StringComparison.CurrentCultureIgnoreCase)) server.RtfText = rtf;
                else server.Text = rtf;
                return server.HtmlText;
            }
        }

        public static string convertirHtmlToRtf(string html)
        {
            if (String.IsNullOrEmpty(html)) return html;
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.HtmlText = html;
                return server.RtfText;
            }
        }

        public static string StripHTML(string html)
        {
            if (String.IsNullOrEmpty(html)) return html;
            string texto = Regex.Replace(html, @"<(style|script)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            texto = Regex.Replace(texto, @"<br\s*/?>|</p>|</div>", Environment.NewLine, RegexOptions.IgnoreCase);
            texto = Regex.Replace(texto, "<[^>]*>", "");
            return HttpUtility.HtmlDecode(texto).Trim();
        }
    }
}
