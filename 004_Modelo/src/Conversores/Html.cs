/*
 * String-level HTML helpers. They move class and id rules from a style block into inline style
 * attributes, insert markup after the opening body tag, turn HTML into plain text through WinForms
 * controls, save embedded or local images to files for attaching, and read the text of a style
 * block. They all use substring searches or regular expressions rather than a parsed document.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;

namespace Modelo.Conversores
{
    public class Html
    {
        public static string eliminarEstilosExternos(string html)
        {
            string resultado = "";
            // Removes the first <base ...> tag before the styles are processed.
            int indexBase = html.IndexOf("<base ", StringComparison.CurrentCultureIgnoreCase);
            if (indexBase >= 0)
            {
                int indexBaseFin = html.IndexOf(">", indexBase);
                if (indexBaseFin > indexBase)
                {
                    html = html.Remove(indexBase, indexBaseFin - indexBase + 1);
                }
            }

            int iStyleIni = html.IndexOf("<style", StringComparison.CurrentCultureIgnoreCase);
            int iStyleFin = html.IndexOf("</style>", StringComparison.CurrentCultureIgnoreCase);
            // With no complete style block, the html is returned with only the base tag removed.
            if (iStyleIni < 0 || iStyleFin < 0 || iStyleIni > iStyleFin) return html;
            string estilos = html.Substring(iStyleIni, iStyleFin - iStyleIni);

            //el diccionario mantendra los estilos, nombre en mayúsculas -> valores en minúsculas
            Dictionary<string, string> estilosPorNombre = new Dictionary<string, string>();
            //obtenemos  los estilos por clase
            int i = 0, iIniClase = -1, iIni = -1, iFin = -1;
            // Reads rules from the first style block one at a time. Each selector starts at the
            // next '.' (or '#' if there is no '.'), and the declarations sit between the next '{'
            // and '}'.
            while (true)
            {
                //obtenemos el inicio de una clase
                iIniClase = estilos.IndexOf('.', i);
                if (iIniClase < 0) iIniClase = estilos.IndexOf('#', i);
                if (iIniClase < 0)
                {
                    break;
                }
                //obtenemos la apertura y cierre de los estilos
                iIni = estilos.IndexOf('{', i);
                iFin = estilos.IndexOf('}', i);
                // Parsing stops at the first rule whose '{' comes before any remaining '.' or '#',
                // for example an element rule such as "body {…}". Rules after it are not read.
                if (iIni < 0 || iFin < 0 || iFin < iIni || iIniClase > iIni) //debería existir un cierre de estilo
                {
                    break;
                }
                // Keys are upper-cased and hold the trimmed text between the selector mark and '{',
                // so "p.x {" yields "X".
                string nombreClase = estilos.Substring(iIniClase+ 1, iIni - iIniClase - 1).Trim().ToUpper();

                // Trims the declarations and makes them end in ';', so ".a{color:red}" stores
                // "color:red;". When a selector repeats, its declarations are appended to the
                // earlier ones.
                string valor = estilos.Substring(iIni + 1, iFin - iIni - 1).Trim();
                //ponemos el punto y coma al final.
                if(!string.IsNullOrEmpty(valor) && valor[valor.Length-1] != ';') valor += ";";

                //guardamos el estilo obtenido
                if (estilosPorNombre.ContainsKey(nombreClase)) estilosPorNombre[nombreClase] += valor;
                else estilosPorNombre.Add(nombreClase, valor);

                i = iFin + 1;
                if (i >= estilos.Length)
                {
                    break;
                }
            }
            //cogemos el cuerpo del html
            string cuerpoHtml = html.Substring(iStyleFin + 8);
            // Searches run on an upper-cased copy, so case is ignored and the names match the
            // upper-cased dictionary keys. Text is then copied from the original using the indices
            // found.
            string cuerpoHTMLUpper = cuerpoHtml.ToUpper();
            string nuevoCuerpoHtml = "";
            i = 0; iIniClase = -1; iIni = -1; iFin = -1;
            //buscamos todos los class= y las reemplazamos por todos los estilos juntos
            while (true)
            {
                //obtenemos el inicio de una clase
                iIniClase = cuerpoHTMLUpper.IndexOf("CLASS=\"", i);
                if (iIniClase < 0)
                {
                    break;
                }
                //obtenemos la apertura y cierre de los estilos
                iFin = cuerpoHTMLUpper.IndexOf('\"', iIniClase + 7);
                if (iFin < 0 || iFin < iIniClase) //debería existir un cierre de estilo
                {
                    break;
                }
                // 7 is the length of 'CLASS="'. For class="a b" this looks up both "A" and "B".
                string clases = cuerpoHTMLUpper.Substring(iIniClase + 7, iFin - iIniClase - 7);
                string[] aClases = clases.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);

                string estilosAplicar = "";
                foreach (string nombreClase in aClases)
                {
                    if (estilosPorNombre.ContainsKey(nombreClase)) estilosAplicar += estilosPorNombre[nombreClase];
                }
                // When none of the classes are known, the class attribute is removed and nothing
                // replaces it.
                if (estilosAplicar != "") estilosAplicar = "style=\"" + estilosAplicar + "\"";

                // Copies the original-case text up to the class attribute, then the built style
                // attribute, and jumps past the closing quote.
                nuevoCuerpoHtml += cuerpoHtml.Substring(i, iIniClase - i) + estilosAplicar;

                i= iFin+1;
                if (i >= cuerpoHTMLUpper.Length)
                {
                    break;
                }
            }
            if (i < cuerpoHtml.Length) nuevoCuerpoHtml += cuerpoHtml.Substring(i, cuerpoHtml.Length - i);

            // The style block itself is dropped: the result is the html before "<style" followed
            // by the rewritten body.
            resultado = html.Substring(0, iStyleIni) + nuevoCuerpoHtml;

            return resultado;
        }

        public static string insertarHtmlInicioBody(string htmlOriginal, string aInsertar)
        {
            if (string.IsNullOrEmpty(htmlOriginal)) return htmlOriginal;
            // Searches for "<body" with the current culture, ignoring case.
            int indexBody = System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(htmlOriginal, "<body", System.Globalization.CompareOptions.IgnoreCase);
            int indexCierreHeader = -2;
            if (indexBody >= 0)
                indexCierreHeader = htmlOriginal.IndexOf('>', indexBody);

            // The −2 start value marks "no body tag". Without a body tag, or without its closing
            // '>', the insert goes at the very front.
            if (indexCierreHeader > 0)
                return htmlOriginal.Insert(indexCierreHeader + 1, aInsertar);
            else
                return aInsertar + htmlOriginal;
        }

        public static string convertirHtmlEnTextoPlano(string textoHTML)
        {
            try
            {
                using (RichTextBox rtb = new RichTextBox())
                {
                    // Renders the HTML in a WebBrowser, copies it through the system clipboard
                    // (replacing what was on it), and pastes it into a RichTextBox to read its
                    // text. On any error it logs the exception and returns an empty string.
                    WebBrowser wb = new WebBrowser();
                    wb.Navigate("about:blank");
                    wb.Document.Write(textoHTML);
                    wb.Document.ExecCommand("SelectAll", false, null);
                    wb.Document.ExecCommand("Copy", false, null);
                    rtb.SelectAll();
                    rtb.Paste();
                    return rtb.Text;
                }
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError("Error al convertir html en texto plano: " + ex.ToString());
                return "";
            }
        }
        /// <summary>
        /// Saca las imágenes del html a ficheros: las incrustadas (data:image/...;base64) se
        /// guardan en la carpeta temporal y las de ficheros locales se toman como están. Cada
        /// fichero se añade a listaImagenes y la imagen pasa a referirse solo a su nombre, que es el
        /// del adjunto. Con esImagenOculta, solo se sacan las imágenes para las que devuelve true.
        /// </summary>
        public static string ExtraerImagenes(string html, List<string> listaImagenes, Func<string, bool> esImagenOculta = null)
        {
            if (string.IsNullOrEmpty(html)) return html;
            // Group 1 is "<img … src=", group 2 is the opening quote, and group 3 is the value up
            // to the matching quote.
            return System.Text.RegularExpressions.Regex.Replace(html, "(<img\\b[^>]*?\\bsrc\\s*=\\s*)([\"'])(.*?)\\2",
                m =>
                {
                    string src = m.Groups[3].Value;
                    // When a filter is given, a tag it rejects is returned unchanged.
                    if (esImagenOculta != null && !esImagenOculta(src)) return m.Value;
                    string ruta = null;
                    var datos = System.Text.RegularExpressions.Regex.Match(src, "^data:image/([a-zA-Z+]+);base64,(.*)$", System.Text.RegularExpressions.RegexOptions.Singleline);
                    if (datos.Success)
                    {
                        // The MIME subtype becomes the file extension ("jpeg" becomes "jpg",
                        // "svg+xml" becomes "svg"). The file gets a fresh GUID name in the temp
                        // folder.
                        string extension = datos.Groups[1].Value.ToLower().Replace("jpeg", "jpg").Replace("svg+xml", "svg");
                        ruta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
                        System.IO.File.WriteAllBytes(ruta, Convert.FromBase64String(datos.Groups[2].Value));
                    }
                    else
                    {
                        // file: URIs are turned into local paths, and other sources are
                        // URL-decoded. Only rooted paths that exist on disk are used.
                        string local = src.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(src).LocalPath : HttpUtility.UrlDecode(src);
                        if (System.IO.Path.IsPathRooted(local) && System.IO.File.Exists(local)) ruta = local;
                    }
                    // Sources that are neither embedded data nor existing local files, such as
                    // http addresses, keep their original tag.
                    if (ruta == null) return m.Value;
                    if (!listaImagenes.Contains(ruta)) listaImagenes.Add(ruta);
                    // Keeps the original attribute prefix and quote, but reduces the source to the
                    // bare file name.
                    return m.Groups[1].Value + m.Groups[2].Value + System.IO.Path.GetFileName(ruta) + m.Groups[2].Value;
                },
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public static string obtenerEstilos(string textoHtml)
        {
            string[] stringSeparators = new string[] { "<style type=\"text/css\">" };
            string[] stringSeparators2 = new string[] { "</style>" };
            try
            {
                // Only the exact opening tag '<style type="text/css">' is recognised. When it is
                // missing, or the text is null, the exception is caught and an empty string is
                // returned.
                var text = textoHtml.Split(stringSeparators, StringSplitOptions.None)[1].Split(stringSeparators2, StringSplitOptions.None)[0];
                return text;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
