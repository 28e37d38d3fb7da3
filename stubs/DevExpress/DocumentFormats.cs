// Stand-in for DevExpress: reading and writing the rich-edit document as plain text, RTF, HTML and a plain .docx; a one-font PDF of text lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    internal static class DocumentFormats
    {
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        /// <summary>
        /// Only text, breaks and fields are read, and all formatting, tables and images are
        /// dropped. Any stream that starts with "PK" is read as .docx whatever format is passed. A
        /// format other than RTF, HTML, MHT or plain text that is not such a zip loads nothing,
        /// unlike DevExpress, which reads each supported format.
        /// </summary>
        public static void Load(SubDocument doc, Stream stream, DocumentFormat format)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            byte[] bytes = ms.ToArray();
            if (bytes.Length > 1 && bytes[0] == 'P' && bytes[1] == 'K')
                FromDocx(doc, bytes);
            else if (format == DocumentFormat.Rtf || StartsWith(bytes, "{\\rtf"))
                FromRtf(doc, Ansi.GetString(bytes));
            else if (format == DocumentFormat.Html || format == DocumentFormat.Mht)
                FromHtml(doc, Encoding.UTF8.GetString(bytes));
            else if (format == DocumentFormat.PlainText)
                doc.Edit(0, 0, Encoding.UTF8.GetString(bytes));
        }

        /// <summary>
        /// Mht is written as the same single-part HTML as Html. Any format not listed, such as Doc
        /// or OpenDocument, gets RTF bytes, unlike DevExpress, which writes each format as named.
        /// </summary>
        public static void Save(Document doc, Stream stream, DocumentFormat format)
        {
            byte[] bytes;
            switch (format)
            {
                case DocumentFormat.Html:
                case DocumentFormat.Mht:
                    bytes = Encoding.UTF8.GetBytes(ToHtml(doc));
                    break;
                case DocumentFormat.PlainText:
                    bytes = Encoding.UTF8.GetBytes(doc.Text);
                    break;
                case DocumentFormat.OpenXml:
                    bytes = ToDocx(doc);
                    break;
                default:
                    bytes = Ansi.GetBytes(ToRtf(doc));
                    break;
            }
            stream.Write(bytes, 0, bytes.Length);
        }

        private static bool StartsWith(byte[] bytes, string prefix)
        {
            if (bytes.Length < prefix.Length) return false;
            for (int i = 0; i < prefix.Length; i++)
                if (bytes[i] != prefix[i]) return false;
            return true;
        }

        public static void FromRtf(SubDocument doc, string rtf)
        {
            var sb = new StringBuilder();
            var fields = new List<int[]>();
            var stack = new Stack<RtfState>();
            var st = new RtfState();
            int i = 0, ucSkip = 0;
            rtf = rtf ?? "";
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    stack.Push(st);
                    st = st.Clone();
                    i++;
                }
                else if (c == '}')
                {
                    if (st.FieldStart >= 0 && st.Kind == "field")
                        fields.Add(new[] { st.FieldStart, st.CodeEnd < 0 ? sb.Length : st.CodeEnd, sb.Length });
                    var inner = st;
                    st = stack.Count > 0 ? stack.Pop() : new RtfState();
                    if (inner.Kind == "fldinst" && st.Kind == "field") st.CodeEnd = sb.Length;
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char n = rtf[i];
                    if (char.IsLetter(n))
                    {
                        int s = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                        string word = rtf.Substring(s, i - s);
                        int ps = i;
                        if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) { i++; while (i < rtf.Length && char.IsDigit(rtf[i])) i++; }
                        string arg = rtf.Substring(ps, i - ps);
                        if (i < rtf.Length && rtf[i] == ' ') i++;
                        switch (word)
                        {
                            case "field": st.Kind = "field"; st.FieldStart = sb.Length; st.CodeEnd = -1; break;
                            case "fldinst": st.Kind = "fldinst"; st.Skip = false; break;
                            case "fldrslt": st.Kind = "fldrslt"; break;
                            case "par": case "line": case "row": if (!st.Skip) sb.Append('\n'); break;
                            case "page": case "sect": if (!st.Skip) sb.Append('\f'); break;
                            case "tab": case "cell": if (!st.Skip) sb.Append('\t'); break;
                            case "u":
                                if (!st.Skip) sb.Append((char)(short)int.Parse(arg));
                                ucSkip = 1;
                                break;
                            case "fonttbl": case "colortbl": case "stylesheet": case "info": case "pict": case "header": case "footer":
                            case "headerl": case "headerr": case "footerl": case "footerr": case "listtable": case "listoverridetable":
                                st.Skip = true; break;
                        }
                    }
                    else if (n == '*') { if (st.Kind != "fldinst") st.Skip = true; i++; }
                    else if (n == '\'')
                    {
                        if (i + 2 < rtf.Length && !st.Skip && ucSkip == 0)
                            sb.Append(Ansi.GetString(new[] { byte.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber) }));
                        if (ucSkip > 0) ucSkip--;
                        i += 3;
                    }
                    else
                    {
                        if (!st.Skip && (n == '\\' || n == '{' || n == '}')) sb.Append(n);
                        else if (!st.Skip && n == '~') sb.Append('\u00A0');
                        i++;
                    }
                }
                else
                {
                    if (c != '\r' && c != '\n' && !st.Skip)
                    {
                        if (ucSkip > 0) ucSkip--;
                        else sb.Append(c);
                    }
                    i++;
                }
            }
            string text = sb.ToString();
            if (text.EndsWith("\n")) text = text.Substring(0, text.Length - 1);
            int at = doc.text.Length;
            doc.Edit(at, 0, text);
            foreach (var f in fields)
                if (f[2] <= text.Length)
                    doc.AddField(at + f[0], f[1] - f[0], f[2] - f[1]);
        }

        private class RtfState
        {
            public bool Skip;
            public string Kind = "";
            public int FieldStart = -1;
            public int CodeEnd = -1;

            public RtfState Clone() => new RtfState { Skip = Skip, Kind = Kind == "field" ? "" : Kind };
        }

        public static string ToRtf(SubDocument doc)
        {
            // Every character is written in one Arial font at 10 pt (fs20 is in half-points), with
            // no character or paragraph formatting, unlike the DevExpress RTF exporter.
            var sb = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20 ");
            string t = doc.text.ToString();
            var starts = new Dictionary<int, Field>();
            foreach (var f in doc.Fields)
                if (!starts.ContainsKey(f.Range.Start.Offset)) starts[f.Range.Start.Offset] = f;
            for (int i = 0; i < t.Length; i++)
            {
                if (starts.TryGetValue(i, out var f) && f.Range.Length > 0)
                {
                    sb.Append("{\\field{\\*\\fldinst ").Append(EscapeRtf(doc.GetText(f.CodeRange))).Append("}{\\fldrslt ")
                      .Append(EscapeRtf(doc.GetText(f.ResultRange))).Append("}}");
                    i = f.Range.End.Offset - 1;
                    continue;
                }
                sb.Append(EscapeRtf(t[i].ToString()));
            }
            return sb.Append('}').ToString();
        }

        private static string EscapeRtf(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\par ");
                else if (c == '\r') { }
                else if (c == '\t') sb.Append("\\tab ");
                else if (c == '\f') sb.Append("\\page ");
                else if (c > 127) sb.Append("\\u").Append((short)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// All tags are stripped, so styles, images and table layout are lost. Table cells become
        /// tab-separated text and block ends become line breaks, unlike the DevExpress HTML
        /// importer.
        /// </summary>
        public static void FromHtml(SubDocument doc, string html)
        {
            html = html ?? "";
            var body = Regex.Match(html, "<body[^>]*>(.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (body.Success) html = body.Groups[1].Value;
            html = Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "\\s+", " ");
            html = Regex.Replace(html, "<br\\s*/?>|</p>|</div>|</tr>|</h\\d>|</li>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "</td>", "\t", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "<[^>]+>", "");
            string text = WebUtility.HtmlDecode(html).Replace("\u00A0", " ").Trim('\n', ' ');
            doc.Edit(doc.text.Length, 0, text);
        }

        /// <summary>
        /// Only plain paragraphs, tabs as em spaces, and images are written. Character formatting
        /// is not exported, unlike the DevExpress HTML exporter.
        /// </summary>
        public static string ToHtml(SubDocument doc, Office.Services.IUriProvider provider = null)
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><p>");
            string t = doc.text.ToString();
            for (int i = 0; i <= t.Length; i++)
            {
                foreach (var img in doc.Images)
                    if (img.Range.Start.Offset == i)
                    {
                        string src = provider != null ? provider.CreateImageUri("", img.Image, "")
                            : "data:image/png;base64," + Convert.ToBase64String(img.Image.GetImageBytes(Office.Utils.OfficeImageFormat.Png));
                        sb.Append("<img src=\"").Append(WebUtility.HtmlEncode(src)).Append("\">");
                    }
                if (i == t.Length) break;
                char c = t[i];
                if (c == '\n' || c == '\f') sb.Append("</p><p>");
                else if (c == '\t') sb.Append("&emsp;");
                else if (c != '\r') sb.Append(WebUtility.HtmlEncode(c.ToString()));
            }
            return sb.Append("</p></body></html>").ToString();
        }

        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// Only text, tabs, breaks and fields are taken from word/document.xml. Formatting, images,
        /// headers and footers are ignored, unlike the DevExpress .docx importer.
        /// </summary>
        private static void FromDocx(SubDocument doc, byte[] bytes)
        {
            using (var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
            {
                var entry = zip.GetEntry("word/document.xml");
                if (entry == null) return;
                XDocument x;
                using (var s = entry.Open()) x = XDocument.Load(s);
                var sb = new StringBuilder();
                var fields = new List<int[]>();
                var open = new Stack<int[]>();
                bool first = true;
                foreach (var p in x.Descendants(W + "p"))
                {
                    if (!first) sb.Append('\n');
                    first = false;
                    foreach (var e in p.Descendants())
                    {
                        if (e.Ancestors(W + "fldSimple").Any()) continue;
                        if (e.Name == W + "t") sb.Append(e.Value);
                        else if (e.Name == W + "instrText") sb.Append(e.Value);
                        else if (e.Name == W + "tab") sb.Append('\t');
                        else if (e.Name == W + "br") sb.Append('\n');
                        else if (e.Name == W + "fldChar")
                        {
                            string type = (string)e.Attribute(W + "fldCharType");
                            if (type == "begin") open.Push(new[] { sb.Length, -1 });
                            else if (type == "separate" && open.Count > 0) open.Peek()[1] = sb.Length;
                            else if (type == "end" && open.Count > 0)
                            {
                                var f = open.Pop();
                                fields.Add(new[] { f[0], f[1] < 0 ? sb.Length : f[1], sb.Length });
                            }
                        }
                        else if (e.Name == W + "fldSimple")
                        {
                            int s0 = sb.Length;
                            sb.Append((string)e.Attribute(W + "instr"));
                            int c = sb.Length;
                            foreach (var t in e.Descendants(W + "t")) sb.Append(t.Value);
                            fields.Add(new[] { s0, c, sb.Length });
                        }
                    }
                }
                int at = doc.text.Length;
                doc.Edit(at, 0, sb.ToString());
                fields.Sort((a, b) => a[0].CompareTo(b[0]));
                foreach (var f in fields) doc.AddField(at + f[0], f[1] - f[0], f[2] - f[1]);
            }
        }

        /// <summary>
        /// The package holds just the main part with unstyled runs, tabs and simple fields. Page
        /// breaks ('\f') become ordinary paragraph ends, and no formatting or images are written,
        /// unlike the DevExpress .docx exporter.
        /// </summary>
        private static byte[] ToDocx(Document doc)
        {
            var body = new XElement(W + "body");
            string t = doc.text.ToString();
            var starts = new Dictionary<int, Field>();
            foreach (var f in doc.Fields)
                if (!starts.ContainsKey(f.Range.Start.Offset)) starts[f.Range.Start.Offset] = f;
            var para = new XElement(W + "p");
            var run = new StringBuilder();
            Action flush = () =>
            {
                if (run.Length > 0)
                    para.Add(new XElement(W + "r", new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), run.ToString())));
                run.Clear();
            };
            for (int i = 0; i < t.Length; i++)
            {
                if (starts.TryGetValue(i, out var f) && f.Range.Length > 0)
                {
                    flush();
                    para.Add(new XElement(W + "fldSimple", new XAttribute(W + "instr", doc.GetText(f.CodeRange)),
                        new XElement(W + "r", new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), doc.GetText(f.ResultRange)))));
                    i = f.Range.End.Offset - 1;
                    continue;
                }
                char c = t[i];
                if (c == '\n' || c == '\f') { flush(); body.Add(para); para = new XElement(W + "p"); }
                else if (c == '\t') { flush(); para.Add(new XElement(W + "r", new XElement(W + "tab"))); }
                else if (c != '\r') run.Append(c);
            }
            flush();
            body.Add(para);
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                Write(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                Write(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                Write(zip, "word/document.xml", new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body)).ToString());
            }
            return ms.ToArray();
        }

        private static void Write(ZipArchive zip, string name, string content)
        {
            using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                w.Write(content);
        }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    /// <summary>Writes text lines as a plain one-font PDF (A4, Helvetica).</summary>
    internal static class SimplePdf
    {
        /// <summary>
        /// This PDF uses a single Helvetica font at 10 pt with 60 lines per page and no wrapping,
        /// so long lines run past the right edge. Characters outside code page 1252 become '?',
        /// unlike the DevExpress PDF export, which keeps fonts and images.
        /// </summary>
        public static void Write(Stream stream, IEnumerable<string> lines)
        {
            var pages = new List<List<string>>();
            var current = new List<string>();
            foreach (var raw in lines)
                foreach (var line in (raw ?? "").Replace("\r", "").Split('\n', '\f'))
                {
                    if (current.Count == 60) { pages.Add(current); current = new List<string>(); }
                    current.Add(line);
                }
            pages.Add(current);

            var enc = Encoding.GetEncoding(1252);
            var objs = new List<string>();
            int n = pages.Count;
            var kids = new StringBuilder();
            for (int i = 0; i < n; i++) kids.Append(4 + i * 2).Append(" 0 R ");
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objs.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + n + " >>");
            objs.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 10 Tf 50 800 Td 13 TL ");
                foreach (var l in page)
                    content.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "    ")).Append(") Tj T* ");
                content.Append("ET");
                int self = objs.Count + 1;
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (self + 1) + " 0 R >>");
                objs.Add("<< /Length " + enc.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            var body = new MemoryStream();
            var offsets = new List<long>();
            void put(string s) { var b = enc.GetBytes(s); body.Write(b, 0, b.Length); }
            put("%PDF-1.4\n");
            for (int i = 0; i < objs.Count; i++)
            {
                offsets.Add(body.Length);
                put((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n");
            }
            long xref = body.Length;
            put("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var o in offsets) put(o.ToString("0000000000") + " 00000 n \n");
            put("trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            body.Position = 0;
            body.CopyTo(stream);
        }
    }
}
