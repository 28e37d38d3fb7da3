// Stand-in for DevExpress: DevExpress.Spreadsheet (a workbook of cell values, read from and written to plain .xlsx).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace DevExpress.Spreadsheet
{
    public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }
    public enum BorderLineStyle { None, Thin, Medium, Dashed, Dotted, Thick, Double }
    public enum PageOrientation { Default, Portrait, Landscape }

    public class Fill { public Color BackgroundColor { get; set; } }
    public class Alignment { public SpreadsheetHorizontalAlignment Horizontal { get; set; } }
    public class SpreadsheetFont { public bool Bold { get; set; } }

    public class Borders
    {
        /// <summary>
        /// This does nothing in this stub, whereas DevExpress draws the borders on the range's
        /// cells.
        /// </summary>
        public void SetAllBorders(Color color, BorderLineStyle style) { }
    }

    public class Formatting
    {
        public Fill Fill { get; } = new Fill();
        public Alignment Alignment { get; } = new Alignment();
        public SpreadsheetFont Font { get; } = new SpreadsheetFont();
        public Borders Borders { get; } = new Borders();
    }

    public class CellValue
    {
        private CellValue(object value) { Value = value; }
        internal object Value { get; }
        public override string ToString() => Convert.ToString(Value);
        public static implicit operator CellValue(string value) => new CellValue(value);
        public static implicit operator CellValue(double value) => new CellValue(value);
        public static implicit operator CellValue(DateTime value) => new CellValue(value);
    }

    public class Range
    {
        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            Sheet = sheet; TopRowIndex = top; LeftColumnIndex = left; BottomRowIndex = bottom; RightColumnIndex = right;
        }

        internal Worksheet Sheet { get; }
        public int TopRowIndex { get; }
        public int LeftColumnIndex { get; }
        public int BottomRowIndex { get; }
        public int RightColumnIndex { get; }
        public int RowIndex => TopRowIndex;
        public int ColumnIndex => LeftColumnIndex;

        public IEnumerable<Cell> ExistingCells =>
            Sheet.values.Keys.Where(k => k.Item1 >= TopRowIndex && k.Item1 <= BottomRowIndex && k.Item2 >= LeftColumnIndex && k.Item2 <= RightColumnIndex)
                .OrderBy(k => k.Item1).ThenBy(k => k.Item2).Select(k => new Cell(Sheet, k.Item1, k.Item2)).ToList();

        /// <summary>
        /// This returns a fresh Formatting that is not tied to the cells, and EndUpdateFormatting
        /// ignores it. Fills, alignment, fonts and borders set through it are therefore dropped,
        /// unlike DevExpress, which applies them to the range.
        /// </summary>
        public Formatting BeginUpdateFormatting() => new Formatting();
        public void EndUpdateFormatting(Formatting formatting) { }

        public void CopyFrom(Range source)
        {
            foreach (var c in source.ExistingCells)
                Sheet.values[Tuple.Create(TopRowIndex + c.RowIndex - source.TopRowIndex, LeftColumnIndex + c.ColumnIndex - source.LeftColumnIndex)] = source.Sheet.values[Tuple.Create(c.RowIndex, c.ColumnIndex)];
        }
    }

    public class Cell : Range
    {
        internal Cell(Worksheet sheet, int row, int column) : base(sheet, row, column, row, column) { }

        public CellValue Value
        {
            get => Sheet.values.TryGetValue(Tuple.Create(RowIndex, ColumnIndex), out var v) ? v : null;
            set => Sheet.values[Tuple.Create(RowIndex, ColumnIndex)] = value;
        }
    }

    public static class RangeExtensions
    {
        /// <summary>
        /// The body is empty here, so the cells stay unmerged, unlike DevExpress, which merges the
        /// range.
        /// </summary>
        public static void Merge(this Range range) { }
    }

    public class RowCollection
    {
        private readonly Worksheet sheet;
        internal RowCollection(Worksheet sheet) { this.sheet = sheet; }

        public int LastUsedIndex => sheet.values.Count == 0 ? -1 : sheet.values.Keys.Max(k => k.Item1);
        public Range this[int index] => new Range(sheet, index, 0, index, 16383);

        public void Insert(int index)
        {
            var moved = sheet.values.Where(kv => kv.Key.Item1 >= index).ToList();
            foreach (var kv in moved) sheet.values.Remove(kv.Key);
            foreach (var kv in moved) sheet.values[Tuple.Create(kv.Key.Item1 + 1, kv.Key.Item2)] = kv.Value;
        }
    }

    public class ColumnCollection
    {
        private readonly Worksheet sheet;
        internal ColumnCollection(Worksheet sheet) { this.sheet = sheet; }

        public int LastUsedIndex => sheet.values.Count == 0 ? -1 : sheet.values.Keys.Max(k => k.Item2);
        /// <summary>
        /// This does nothing in this stub, whereas DevExpress widens the columns to fit their
        /// contents.
        /// </summary>
        public void AutoFit(int first, int last) { }
    }

    public class CellCollection
    {
        private readonly Worksheet sheet;
        internal CellCollection(Worksheet sheet) { this.sheet = sheet; }

        public Cell this[int index] => new Cell(sheet, index / 16384, index % 16384);
        public Cell this[int row, int column] => new Cell(sheet, row, column);
    }

    public class RangeProvider
    {
        private readonly Worksheet sheet;
        internal RangeProvider(Worksheet sheet) { this.sheet = sheet; }

        public Range this[string reference]
        {
            get
            {
                var parts = reference.Split(':');
                var a = Worksheet.ParseRef(parts[0]);
                var b = parts.Length > 1 ? Worksheet.ParseRef(parts[1]) : a;
                return new Range(sheet, a.Item1, a.Item2, b.Item1, b.Item2);
            }
        }
    }

    public class WorksheetView
    {
        public PageOrientation Orientation { get; set; }
        public PaperKind PaperKind { get; set; }
    }

    public class WorksheetPrintOptions
    {
        public bool FitToPage { get; set; }
        public int FitToHeight { get; set; }
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, CellValue> values = new Dictionary<Tuple<int, int>, CellValue>();

        internal Worksheet(string name)
        {
            Name = name;
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            Cells = new CellCollection(this);
            Range = new RangeProvider(this);
        }

        public string Name { get; set; }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }
        public CellCollection Cells { get; }
        public RangeProvider Range { get; }
        public WorksheetView ActiveView { get; } = new WorksheetView();
        public WorksheetPrintOptions PrintOptions { get; } = new WorksheetPrintOptions();

        public Range GetUsedRange() => new Range(this, 0, 0, Math.Max(0, Rows.LastUsedIndex), Math.Max(0, Columns.LastUsedIndex));
        public Range GetDataRange() => GetUsedRange();

        internal static Tuple<int, int> ParseRef(string r)
        {
            int col = 0, i = 0;
            r = r.Replace("$", "").ToUpperInvariant();
            while (i < r.Length && char.IsLetter(r[i])) col = col * 26 + (r[i++] - 'A' + 1);
            int row = i < r.Length ? int.Parse(r.Substring(i)) : 1;
            return Tuple.Create(row - 1, col - 1);
        }

        internal static string ColumnName(int c)
        {
            string s = "";
            for (c++; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
            return s;
        }
    }

    public interface IWorkbook : IDisposable
    {
        IList<Worksheet> Worksheets { get; }
        IList<Worksheet> Sheets { get; }
        bool LoadDocument(string fileName);
        void SaveDocument(string fileName);
    }

    public class Workbook : IWorkbook
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet("Sheet1") };
        private static readonly XNamespace S = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        public IList<Worksheet> Worksheets => sheets;
        public IList<Worksheet> Sheets => sheets;

        public bool LoadDocument(string fileName)
        {
            sheets.Clear();
            using (var zip = ZipFile.OpenRead(fileName))
            {
                var shared = new List<string>();
                var ss = zip.GetEntry("xl/sharedStrings.xml");
                if (ss != null)
                    using (var s = ss.Open())
                        shared.AddRange(XDocument.Load(s).Root.Elements(S + "si").Select(si => string.Concat(si.Descendants(S + "t").Select(t => t.Value))));
                foreach (var e in zip.Entries.Where(e => e.FullName.StartsWith("xl/worksheets/sheet")).OrderBy(e => e.FullName.Length).ThenBy(e => e.FullName))
                {
                    // Sheets are named by their position and ordered by part name, so the sheet
                    // names stored in the file are lost, unlike DevExpress, which keeps them. Only
                    // cell values are read, not styles or formulas.
                    var ws = new Worksheet("Sheet" + (sheets.Count + 1));
                    XDocument x;
                    using (var s = e.Open()) x = XDocument.Load(s);
                    foreach (var c in x.Descendants(S + "c"))
                    {
                        var pos = Worksheet.ParseRef((string)c.Attribute("r"));
                        string type = (string)c.Attribute("t");
                        string v = (string)c.Element(S + "v") ?? string.Concat(c.Descendants(S + "t").Select(t => t.Value));
                        if (type == "s") ws.values[pos] = shared[int.Parse(v)];
                        else if (type == null && double.TryParse(v, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double d)) ws.values[pos] = d;
                        else ws.values[pos] = v;
                    }
                    sheets.Add(ws);
                }
            }
            if (sheets.Count == 0) sheets.Add(new Worksheet("Sheet1"));
            return true;
        }

        public void SaveDocument(string fileName)
        {
            if (File.Exists(fileName)) File.Delete(fileName);
            using (var zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                var sheetList = new StringBuilder();
                var rels = new StringBuilder();
                var types = new StringBuilder();
                for (int i = 0; i < sheets.Count; i++)
                {
                    sheetList.Append($"<sheet name=\"{WebUtility.HtmlEncode(sheets[i].Name)}\" sheetId=\"{i + 1}\" r:id=\"rId{i + 1}\"/>");
                    rels.Append($"<Relationship Id=\"rId{i + 1}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{i + 1}.xml\"/>");
                    types.Append($"<Override PartName=\"/xl/worksheets/sheet{i + 1}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
                    var data = new StringBuilder();
                    // Only values are written: doubles as numbers and everything else, dates
                    // included, as inline text. A DateTime therefore comes back as a string on
                    // load, whereas DevExpress stores dates as formatted serial numbers and also
                    // saves styles.
                    foreach (var row in sheets[i].values.GroupBy(kv => kv.Key.Item1).OrderBy(g => g.Key))
                    {
                        data.Append($"<row r=\"{row.Key + 1}\">");
                        foreach (var kv in row.OrderBy(kv => kv.Key.Item2))
                        {
                            string r = Worksheet.ColumnName(kv.Key.Item2) + (row.Key + 1);
                            if (kv.Value?.Value is double d)
                                data.Append($"<c r=\"{r}\"><v>{d.ToString(System.Globalization.CultureInfo.InvariantCulture)}</v></c>");
                            else
                                data.Append($"<c r=\"{r}\" t=\"inlineStr\"><is><t xml:space=\"preserve\">{WebUtility.HtmlEncode(kv.Value?.ToString() ?? "")}</t></is></c>");
                        }
                        data.Append("</row>");
                    }
                    Write(zip, $"xl/worksheets/sheet{i + 1}.xml", $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"{S}\"><sheetData>{data}</sheetData></worksheet>");
                }
                Write(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + types + "</Types>");
                Write(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Write(zip, "xl/workbook.xml", $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"{S}\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>{sheetList}</sheets></workbook>");
                Write(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + rels + "</Relationships>");
            }
        }

        private static void Write(ZipArchive zip, string name, string content)
        {
            using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                w.Write(content);
        }

        private IEnumerable<string> Lines() =>
            sheets.SelectMany(ws => ws.values.GroupBy(kv => kv.Key.Item1).OrderBy(g => g.Key)
                .Select(g => string.Join("\t", g.OrderBy(kv => kv.Key.Item2).Select(kv => kv.Value?.ToString()))));

        /// <summary>
        /// The cell rows are written as tab-joined plain text lines rather than the formatted pages
        /// DevExpress lays out.
        /// </summary>
        public void ExportToPdf(Stream stream) => XtraPrinting.Native.SimplePdf.Write(stream, Lines());

        /// <summary>
        /// The options are ignored and no cell styles are written, unlike the DevExpress exporter.
        /// </summary>
        public void ExportToHtml(Stream stream, XtraSpreadsheet.Export.HtmlDocumentExporterOptions options)
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table>");
            foreach (var line in Lines())
                sb.Append("<tr>").Append(string.Concat(line.Split('\t').Select(v => "<td>" + WebUtility.HtmlEncode(v) + "</td>"))).Append("</tr>");
            var b = Encoding.UTF8.GetBytes(sb.Append("</table></body></html>").ToString());
            stream.Write(b, 0, b.Length);
        }

        public void Dispose() { }
    }
}

namespace DevExpress.XtraSpreadsheet.Export
{
    public class HtmlDocumentExporterOptions { }
}
