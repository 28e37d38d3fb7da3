// Stand-in for the Itenso RTF library (Itenso.Rtf, Itenso.Rtf.Support, Itenso.Rtf.Converter.Html):
// parses the text of an RTF document and writes it as HTML paragraphs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;

namespace Itenso.Rtf
{
    public interface IRtfDocument
    {
        /// <summary>
        /// The document here holds only plain-text paragraphs; the library's IRtfDocument instead
        /// exposes the font and color tables, document info and a list of visuals with their text
        /// formats.
        /// </summary>
        IList<string> Paragraphs { get; }
    }

    public class RtfException : Exception
    {
        public RtfException(string message) : base(message) { }
    }

    public class RtfStructureException : RtfException
    {
        public RtfStructureException(string message) : base(message) { }
    }

    internal class RtfDocument : IRtfDocument
    {
        public IList<string> Paragraphs { get; } = new List<string>();
    }
}

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        private static readonly HashSet<string> destinosIgnorados = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer",
            "headerl", "headerr", "footerl", "footerr", "listtable", "listoverridetable", "rsidtbl",
            "generator", "xmlnstbl", "themedata", "colorschememapping", "latentstyles", "datastore", "mmathPr"
        };

        /// <summary>
        /// Reads the text of the document; each \par ends a paragraph. Text that is not RTF or whose
        /// braces do not balance throws RtfStructureException.
        /// </summary>
        public static IRtfDocument BuildDoc(string rtf)
        {
            if (rtf == null || !rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
                throw new RtfStructureException("missing RTF header");
            RtfDocument doc = new RtfDocument();
            StringBuilder parrafo = new StringBuilder();
            Stack<bool> ignorar = new Stack<bool>();
            bool ignorando = false;
            int saltarCaracteres = 0;
            int ucSalto = 1;
            int i = 0;
            string texto = rtf.TrimStart();
            while (i < texto.Length)
            {
                char c = texto[i];
                if (c == '{')
                {
                    ignorar.Push(ignorando);
                    i++;
                    if (i + 1 < texto.Length && texto[i] == '\\' && texto[i + 1] == '*') ignorando = true;
                }
                else if (c == '}')
                {
                    if (ignorar.Count == 0) throw new RtfStructureException("unbalanced braces");
                    ignorando = ignorar.Pop();
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= texto.Length) break;
                    char s = texto[i];
                    if (char.IsLetter(s))
                    {
                        int inicio = i;
                        while (i < texto.Length && char.IsLetter(texto[i])) i++;
                        string palabra = texto.Substring(inicio, i - inicio);
                        int inicioNum = i;
                        if (i < texto.Length && (texto[i] == '-' || char.IsDigit(texto[i])))
                        {
                            i++;
                            while (i < texto.Length && char.IsDigit(texto[i])) i++;
                        }
                        string numero = texto.Substring(inicioNum, i - inicioNum);
                        if (i < texto.Length && texto[i] == ' ') i++;
                        if (destinosIgnorados.Contains(palabra)) { ignorando = true; continue; }
                        if (ignorando) continue;
                        switch (palabra)
                        {
                            case "par":
                                doc.Paragraphs.Add(parrafo.ToString());
                                parrafo.Clear();
                                break;
                            case "line":
                                parrafo.Append('\n');
                                break;
                            case "tab":
                                parrafo.Append('\t');
                                break;
                            case "uc":
                                ucSalto = int.Parse(numero, CultureInfo.InvariantCulture);
                                break;
                            case "u":
                                int codigo = int.Parse(numero, CultureInfo.InvariantCulture);
                                parrafo.Append((char)(codigo < 0 ? codigo + 65536 : codigo));
                                saltarCaracteres = ucSalto;
                                break;
                        }
                    }
                    else if (s == '\'')
                    {
                        string hex = texto.Substring(i + 1, Math.Min(2, texto.Length - i - 1));
                        i += 1 + hex.Length;
                        if (saltarCaracteres > 0) { saltarCaracteres--; continue; }
                        if (!ignorando && hex.Length == 2)
                            parrafo.Append(Encoding.GetEncoding(1252).GetString(new[] { byte.Parse(hex, NumberStyles.HexNumber) }));
                    }
                    else
                    {
                        i++;
                        if (!ignorando && (s == '\\' || s == '{' || s == '}')) parrafo.Append(s);
                        else if (!ignorando && s == '~') parrafo.Append('\u00A0');
                    }
                }
                else
                {
                    i++;
                    if (c == '\r' || c == '\n') continue;
                    if (saltarCaracteres > 0) { saltarCaracteres--; continue; }
                    if (!ignorando) parrafo.Append(c);
                }
            }
            if (ignorar.Count != 0) throw new RtfStructureException("unbalanced braces");
            if (parrafo.Length > 0) doc.Paragraphs.Add(parrafo.ToString());
            return doc;
        }
    }
}

namespace Itenso.Rtf.Converter.Html
{
    public interface IRtfHtmlCssStyle
    {
        string SelectorName { get; }
        NameValueCollection Properties { get; }
    }

    public class RtfHtmlCssStyle : IRtfHtmlCssStyle
    {
        public RtfHtmlCssStyle(string selectorName)
        {
            SelectorName = selectorName;
        }

        public string SelectorName { get; }
        public NameValueCollection Properties { get; } = new NameValueCollection();
    }

    public class RtfHtmlCssStyleCollection : List<IRtfHtmlCssStyle> { }

    public class RtfHtmlConvertSettings
    {
        public bool UseNonBreakingSpaces { get; set; } = true;
        public RtfHtmlCssStyleCollection Styles { get; } = new RtfHtmlCssStyleCollection();
    }

    public class RtfHtmlConverter
    {
        private readonly IRtfDocument documento;

        public RtfHtmlConverter(IRtfDocument rtfDocument)
        {
            documento = rtfDocument;
        }

        public RtfHtmlConvertSettings Settings { get; } = new RtfHtmlConvertSettings();

        /// <summary>
        /// Writes an HTML document with the settings' styles and one p element per paragraph.
        /// </summary>
        public string Convert()
        {
            // Only the text reaches the HTML in this stub: bold, italics, fonts, colors, alignment
            // and pictures are lost, whereas the library's converter renders them with HTML
            // elements and CSS.
            StringBuilder html = new StringBuilder();
            html.Append("<html><head>");
            if (Settings.Styles.Count > 0)
            {
                html.Append("<style type=\"text/css\">");
                foreach (IRtfHtmlCssStyle estilo in Settings.Styles)
                {
                    html.Append(estilo.SelectorName).Append(" {");
                    foreach (string nombre in estilo.Properties.AllKeys)
                        html.Append(' ').Append(nombre).Append(": ").Append(estilo.Properties[nombre]).Append(';');
                    html.Append(" }");
                }
                html.Append("</style>");
            }
            html.Append("</head><body>");
            foreach (string parrafo in documento.Paragraphs)
            {
                string texto = WebUtility.HtmlEncode(parrafo).Replace("\n", "<br>").Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;");
                if (Settings.UseNonBreakingSpaces) texto = texto.Replace("  ", "&nbsp; ");
                html.Append("<p>").Append(texto.Length == 0 ? "&nbsp;" : texto).Append("</p>");
            }
            html.Append("</body></html>");
            return html.ToString();
        }
    }
}
