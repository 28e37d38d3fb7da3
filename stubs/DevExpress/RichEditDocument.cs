// Stand-in for DevExpress: DevExpress.XtraRichEdit.API.Native (a text document with fields, tables and images; positions follow edits).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum ParagraphAlignment { Left, Right, Center, Justify }
    public enum TableBorderLineStyle { None, Single, Double, Dotted, Dashed, Thick }
    public enum AutoFitBehaviorType { AutoFitToContents, AutoFitToWindow, FixedColumnWidth }
    public enum TableLayoutType { Fixed, Autofit }

    public class DocumentPosition
    {
        internal int Offset;
        internal readonly bool AfterInsert;

        internal DocumentPosition(int offset, bool afterInsert)
        {
            Offset = offset; AfterInsert = afterInsert;
        }

        public int ToInt() => Offset;
        public override string ToString() => Offset.ToString();
    }

    public class DocumentRange
    {
        internal DocumentRange(DocumentPosition start, DocumentPosition end, SubDocument owner) { Start = start; End = end; Owner = owner; }

        internal SubDocument Owner { get; }

        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length => End.Offset - Start.Offset;
    }

    public class Field
    {
        internal Field(DocumentRange code, DocumentRange result, DocumentRange range)
        {
            CodeRange = code; ResultRange = result; Range = range;
        }

        public DocumentRange CodeRange { get; }
        public DocumentRange ResultRange { get; }
        public DocumentRange Range { get; }
        public bool ShowCodes { get; set; }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        internal readonly List<Field> items = new List<Field>();
        private readonly SubDocument owner;

        internal FieldCollection(SubDocument owner) { this.owner = owner; }

        public int Count => items.Count;
        public Field this[int index] => items[index];

        /// <summary>
        /// The code is inserted as plain text and the result range is left empty; this stub never
        /// calculates a result.
        /// </summary>
        public Field Create(DocumentPosition start, string code)
        {
            int p = start.Offset;
            owner.Edit(p, 0, code);
            var f = new Field(owner.CreateRange(p, code.Length), owner.CreateRange(p + code.Length, 0), owner.CreateRange(p, code.Length));
            items.Add(f);
            return f;
        }

        public Field Add(DocumentRange codeRange)
        {
            var f = new Field(owner.CreateRange(codeRange.Start.Offset, codeRange.Length), owner.CreateRange(codeRange.End.Offset, 0), owner.CreateRange(codeRange.Start.Offset, codeRange.Length));
            items.Add(f);
            items.Sort((a, b) => a.Range.Start.Offset.CompareTo(b.Range.Start.Offset));
            return f;
        }

        public IEnumerator<Field> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class DocumentImageSource
    {
        private DocumentImageSource(Image image) { Image = image; }

        internal Image Image { get; }

        public static DocumentImageSource FromFile(string fileName) => new DocumentImageSource(Image.FromFile(fileName));
        public static DocumentImageSource FromImage(Image image) => new DocumentImageSource(image);
        public static DocumentImageSource FromStream(Stream stream) => new DocumentImageSource(Image.FromStream(stream));
    }

    public class DocumentImage
    {
        internal DocumentImage(Image image, DocumentRange range) { Image = new Office.Utils.OfficeImage(image); Range = range; }

        public Office.Utils.OfficeImage Image { get; }
        public DocumentRange Range { get; }
        public SizeF Size { get; set; }
        public float ScaleX { get; set; } = 1F;
        public float ScaleY { get; set; } = 1F;
    }

    public class ReadOnlyDocumentImageCollection : IEnumerable<DocumentImage>
    {
        internal readonly List<DocumentImage> items;

        internal ReadOnlyDocumentImageCollection(List<DocumentImage> items) { this.items = items; }

        public int Count => items.Count;
        public DocumentImage this[int index] => items[index];
        public IEnumerator<DocumentImage> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class DocumentImageCollection : ReadOnlyDocumentImageCollection
    {
        private readonly SubDocument owner;

        internal DocumentImageCollection(SubDocument owner, List<DocumentImage> items) : base(items) { this.owner = owner; }

        public DocumentImage Insert(DocumentPosition pos, DocumentImageSource source) => Insert(pos, source.Image);

        public DocumentImage Insert(DocumentPosition pos, Image image)
        {
            // No character is added to the text, so the image gets a zero-length range; in
            // DevExpress an inline image takes up one character position.
            var img = new DocumentImage(image, owner.CreateRange(pos.Offset, 0));
            items.Add(img);
            return img;
        }

        public DocumentImageCollection Get(DocumentRange range) =>
            new DocumentImageCollection(owner, items.Where(i => i.Range.Start.Offset >= range.Start.Offset && i.Range.Start.Offset <= range.End.Offset).ToList());
    }

    public class TableCellBorder
    {
        public TableBorderLineStyle LineStyle { get; set; }
        public Color LineColor { get; set; }
    }

    public class TableCellBorders
    {
        public TableCellBorder Top { get; } = new TableCellBorder();
        public TableCellBorder Bottom { get; } = new TableCellBorder();
        public TableCellBorder Left { get; } = new TableCellBorder();
        public TableCellBorder Right { get; } = new TableCellBorder();
    }

    public class TableBorders
    {
        public TableCellBorder InsideHorizontalBorder { get; } = new TableCellBorder();
        public TableCellBorder InsideVerticalBorder { get; } = new TableCellBorder();
    }

    public class TableCell
    {
        internal TableCell(TableRow row, DocumentRange range) { Row = row; Range = range; }

        public TableRow Row { get; }
        public Table Table => Row.Table;
        public int Index => Row.cells.IndexOf(this);
        public DocumentRange Range { get; }
        public Color BackgroundColor { get; set; }
        public TableCellBorders Borders { get; } = new TableCellBorders();
    }

    public class TableRow
    {
        internal readonly List<TableCell> cells = new List<TableCell>();

        internal TableRow(Table table) { Table = table; }

        public Table Table { get; }
        public IList<TableCell> Cells => cells;
        public TableCell this[int column] => cells[column];
        public int Index => Table.rows.IndexOf(this);
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        private readonly Table table;

        internal TableRowCollection(Table table) { this.table = table; }

        public int Count => table.rows.Count;
        public TableRow this[int index] => table.rows[index];
        public TableRow First => table.rows.FirstOrDefault();
        public TableRow Last => table.rows.LastOrDefault();
        public TableRow Append() => table.InsertRow(table.rows.Count);
        public TableRow InsertBefore(int rowIndex) => table.InsertRow(rowIndex);
        public TableRow InsertAfter(int rowIndex) => table.InsertRow(rowIndex + 1);
        public void RemoveAt(int rowIndex) => table.rows.RemoveAt(rowIndex);
        public IEnumerator<TableRow> GetEnumerator() => table.rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => table.rows.GetEnumerator();
    }

    public class TableStyle
    {
        public string Name { get; set; }
        public ParagraphAlignment Alignment { get; set; }
        public TableBorders TableBorders { get; } = new TableBorders();
    }

    public class TableStyleCollection : List<TableStyle>
    {
        public TableStyle CreateNew() => new TableStyle();
    }

    public class Table
    {
        internal readonly List<TableRow> rows = new List<TableRow>();
        private readonly SubDocument owner;
        private readonly int columns;

        /// <summary>
        /// Creating a table inserts no text in this stub, so every cell range starts empty at the
        /// table's position, whereas DevExpress inserts the cell paragraphs into the document.
        /// </summary>
        internal Table(SubDocument owner, int position, int rowCount, int columnCount)
        {
            this.owner = owner;
            columns = columnCount;
            Range = owner.CreateRange(position, 0);
            for (int i = 0; i < rowCount; i++) InsertRow(i);
        }

        internal TableRow InsertRow(int index)
        {
            var row = new TableRow(this);
            int p = Range.End.Offset;
            for (int c = 0; c < columns; c++)
                row.cells.Add(new TableCell(row, owner.CreateRange(p, 0)));
            rows.Insert(Math.Min(index, rows.Count), row);
            return row;
        }

        public DocumentRange Range { get; }
        public TableRowCollection Rows => new TableRowCollection(this);
        public TableCell this[int row, int column] => rows[row].cells[column];
        public TableCell Cell(int row, int column) => this[row, column];
        /// <summary>
        /// Always 0 here, unlike DevExpress, where a nested table reports its depth.
        /// </summary>
        public int NestingLevel => 0;
        public float RightPadding { get; set; }
        public TableStyle Style { get; set; }
        public TableLayoutType TableLayout { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class TableCollection : IEnumerable<Table>
    {
        internal readonly List<Table> items = new List<Table>();
        private readonly SubDocument owner;

        internal TableCollection(SubDocument owner) { this.owner = owner; }

        public int Count => items.Count;
        public Table this[int index] => items[index];
        public Table First => items.FirstOrDefault();

        public Table Create(DocumentPosition pos, int rowCount, int columnCount) => Create(pos, rowCount, columnCount, AutoFitBehaviorType.AutoFitToContents);

        public Table Create(DocumentPosition pos, int rowCount, int columnCount, AutoFitBehaviorType autoFit)
        {
            var t = new Table(owner, pos.Offset, rowCount, columnCount);
            items.Add(t);
            return t;
        }

        public IEnumerator<Table> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public enum UnderlineType { None, Single, Double, Dotted, Dashed, Thick }

    public class CharacterStyle
    {
        public string Name { get; set; }
    }

    public enum ParagraphLineSpacing { Single, Sesquialteral, Double, Multiple, Exactly, AtLeast }
    public enum TextWrappingType { Square, Tight, Through, TopAndBottom, BehindText, InFrontOfText, Inline }

    public class Paragraph
    {
        internal Paragraph(DocumentRange range) { Range = range; }
        public DocumentRange Range { get; }
        public ParagraphAlignment Alignment { get; set; }
    }

    public class ParagraphProperties
    {
        public ParagraphAlignment? Alignment { get; set; }
        public ParagraphLineSpacing? LineSpacingType { get; set; }
        public float? LineSpacingMultiplier { get; set; }
        public float? LeftIndent { get; set; }
        public CharacterProperties Style { get; } = new CharacterProperties();
    }

    public class Shape
    {
        internal Shape(DocumentImage image) { Image = image; }
        internal DocumentImage Image { get; }
        public SizeF Size { get => Image.Size; set => Image.Size = value; }
        public PointF Offset { get; set; }
        public TextWrappingType TextWrapping { get; set; }
    }

    public class ShapeCollection : List<Shape>
    {
        private readonly SubDocument owner;
        internal ShapeCollection(SubDocument owner) { this.owner = owner; }

        public Shape InsertPicture(DocumentPosition pos, Image image)
        {
            // The picture is stored as an inline image of the document, so it also shows up in
            // Images; DevExpress keeps a floating picture in Shapes, apart from the inline images.
            var s = new Shape(owner.Images.Insert(pos, image));
            Add(s);
            return s;
        }
    }

    public class CharacterProperties
    {
        public CharacterStyle Style { get; set; }
        public bool? AllCaps { get; set; }
        public bool? Hidden { get; set; }
        public bool? Strikeout { get; set; }
        public bool? Subscript { get; set; }
        public bool? Superscript { get; set; }
        public UnderlineType? Underline { get; set; }
        public Color? UnderlineColor { get; set; }
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
    }

    public class SectionMargins
    {
        public float Left { get; set; } = 300F;
        public float Right { get; set; } = 300F;
        public float Top { get; set; } = 300F;
        public float Bottom { get; set; } = 300F;
    }

    public class SectionPage
    {
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.A4;
        public bool Landscape { get; set; }
    }

    public class Section
    {
        public SectionPage Page { get; } = new SectionPage();
        public SectionMargins Margins { get; } = new SectionMargins();
        public SubDocument Header { get; } = new SubDocument();
        public SubDocument Footer { get; } = new SubDocument();

        public SubDocument BeginUpdateHeader() => Header;
        public void EndUpdateHeader(SubDocument header) { }
        public SubDocument BeginUpdateFooter() => Footer;
        public void EndUpdateFooter(SubDocument footer) { }
    }

    public class SubDocument
    {
        internal readonly StringBuilder text = new StringBuilder();
        private readonly List<DocumentPosition> positions = new List<DocumentPosition>();

        public SubDocument()
        {
            Fields = new FieldCollection(this);
            Images = new DocumentImageCollection(this, new List<DocumentImage>());
            Tables = new TableCollection(this);
        }

        public FieldCollection Fields { get; }
        public DocumentImageCollection Images { get; }
        public TableCollection Tables { get; }
        public DocumentRange Range => CreateRange(0, text.Length);

        internal event EventHandler Changed;

        internal void Edit(int at, int removed, string inserted)
        {
            inserted = inserted ?? "";
            text.Remove(at, removed);
            text.Insert(at, inserted);
            int delta = inserted.Length - removed;
            foreach (var p in positions)
            {
                if (p.Offset > at + removed || (p.Offset == at + removed && (removed > 0 || p.AfterInsert)))
                    p.Offset += delta;
                else if (p.Offset > at)
                    p.Offset = at;
            }
            Fields.items.RemoveAll(f => f.Range.Length == 0 && f.CodeRange.Length == 0);
            Images.items.RemoveAll(i => removed > 0 && i.Range.Start.Offset > at && i.Range.Start.Offset < at + removed);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void Clear()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            text.Clear();
            positions.Clear();
            Fields.items.Clear();
            Images.items.Clear();
            Tables.items.Clear();
        }

        public DocumentPosition CreatePosition(int offset)
        {
            var p = new DocumentPosition(offset, false);
            positions.Add(p);
            return p;
        }

        public DocumentRange CreateRange(int start, int length)
        {
            var s = new DocumentPosition(start, false);
            var e = new DocumentPosition(start + length, true);
            positions.Add(s);
            positions.Add(e);
            return new DocumentRange(s, e, this);
        }

        public DocumentRange CreateRange(DocumentPosition start, int length) => CreateRange(start.Offset, length);

        public string GetText(DocumentRange range) => text.ToString(range.Start.Offset, range.Length);

        public DocumentRange InsertText(DocumentPosition pos, string value)
        {
            int p = pos.Offset;
            Edit(p, 0, value);
            return CreateRange(p, (value ?? "").Length);
        }

        public DocumentRange AppendText(string value) => InsertText(Range.End, value);

        public DocumentRange InsertRtfText(DocumentPosition pos, string rtf)
        {
            var d = new Document();
            d.RtfText = rtf;
            return InsertContent(pos.Offset, d);
        }

        public DocumentRange AppendRtfText(string rtf) => InsertRtfText(Range.End, rtf);


        /// <summary>
        /// Only the plain text of the range is copied; fields, images and formatting are left
        /// behind, while DevExpress copies the formatted content.
        /// </summary>
        public DocumentRange AppendDocumentContent(DocumentRange range)
        {
            var d = new Document();
            d.Edit(0, 0, GetTextOf(range));
            return InsertContent(text.Length, d);
        }

        private static string GetTextOf(DocumentRange range) => range.Owner?.GetText(range) ?? "";

        private DocumentRange InsertContent(int at, SubDocument source)
        {
            string t = source.text.ToString();
            Edit(at, 0, t);
            foreach (var f in source.Fields)
                Fields.items.Add(new Field(CreateRange(at + f.CodeRange.Start.Offset, f.CodeRange.Length),
                    CreateRange(at + f.ResultRange.Start.Offset, f.ResultRange.Length), CreateRange(at + f.Range.Start.Offset, f.Range.Length)));
            Fields.items.Sort((a, b) => a.Range.Start.Offset.CompareTo(b.Range.Start.Offset));
            return CreateRange(at, t.Length);
        }

        public DocumentRange Replace(DocumentRange range, string value)
        {
            int p = range.Start.Offset;
            Edit(p, range.Length, value);
            return CreateRange(p, (value ?? "").Length);
        }

        public void Delete(DocumentRange range) => Edit(range.Start.Offset, range.Length, "");

        public DocumentImage InsertImage(DocumentPosition pos, Image image) => Images.Insert(pos, image);
        public DocumentImage InsertImage(DocumentPosition pos, DocumentImageSource source) => Images.Insert(pos, source);
        public DocumentImageCollection GetImages(DocumentRange range) => Images.Get(range);

        public DocumentRange[] FindAll(System.Text.RegularExpressions.Regex regex)
        {
            var found = new List<DocumentRange>();
            foreach (System.Text.RegularExpressions.Match m in regex.Matches(text.ToString()))
                found.Add(CreateRange(m.Index, m.Length));
            return found.ToArray();
        }

        public TableCell GetTableCell(DocumentPosition pos)
        {
            foreach (var t in Tables)
                foreach (var r in t.rows)
                    foreach (var c in r.cells)
                        if (pos.Offset >= c.Range.Start.Offset && pos.Offset <= c.Range.End.Offset && c.Range.Length > 0)
                            return c;
            return null;
        }

        /// <summary>
        /// Returns new properties that are not tied to the range, and EndUpdateCharacters ignores
        /// them, so nothing set on them reaches the text; DevExpress applies them to the range.
        /// </summary>
        public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties();
        public void EndUpdateCharacters(CharacterProperties properties) { }
        public void BeginUpdate() { }
        public void EndUpdate() { }

        internal void AddField(int codeStart, int codeLength, int resultLength)
        {
            Fields.items.Add(new Field(CreateRange(codeStart, codeLength), CreateRange(codeStart + codeLength, resultLength), CreateRange(codeStart, codeLength + resultLength)));
        }
    }

    public class Document : SubDocument
    {
        private readonly List<Section> sections = new List<Section> { new Section() };

        public IList<Section> Sections => sections;
        public TableStyleCollection TableStyles { get; } = new TableStyleCollection();
        public DocumentExportCapabilities RequiredExportCapabilities { get; } = new DocumentExportCapabilities();

        private ShapeCollection shapes;
        public ShapeCollection Shapes => shapes ?? (shapes = new ShapeCollection(this));

        /// <summary>
        /// As with characters, the returned properties are detached and EndUpdateParagraphs drops
        /// them, whereas DevExpress formats the paragraphs in the range.
        /// </summary>
        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) => new ParagraphProperties();
        public void EndUpdateParagraphs(ParagraphProperties properties) { }

        public Section AppendSection()
        {
            var s = new Section();
            sections.Add(s);
            AppendText("\f");
            return s;
        }

        public string Text
        {
            get => text.ToString();
            set { Clear(); Edit(0, 0, value); }
        }

        public string RtfText
        {
            get => DocumentFormats.ToRtf(this);
            set { Clear(); DocumentFormats.FromRtf(this, value); }
        }

        /// <summary>
        /// The range and the provider are ignored and the whole document is exported, whereas
        /// DevExpress exports only the range and uses the provider for image URIs.
        /// </summary>
        public string GetHtmlText(DocumentRange range, Office.Services.IUriProvider provider) => DocumentFormats.ToHtml(this, provider);

        public string HtmlText
        {
            get => DocumentFormats.ToHtml(this);
            set { Clear(); DocumentFormats.FromHtml(this, value); }
        }

        public byte[] OpenXmlBytes
        {
            get
            {
                using (var ms = new MemoryStream())
                {
                    SaveDocument(ms, DocumentFormat.OpenXml);
                    return ms.ToArray();
                }
            }
        }

        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            using (var fs = File.OpenRead(fileName))
                return LoadDocument(fs, format);
        }

        public bool LoadDocument(byte[] content, DocumentFormat format)
        {
            using (var ms = new MemoryStream(content))
                return LoadDocument(ms, format);
        }

        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            Clear();
            DocumentFormats.Load(this, stream, format);
            return true;
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var fs = File.Create(fileName))
                SaveDocument(fs, format);
        }

        public void SaveDocument(Stream stream, DocumentFormat format) => DocumentFormats.Save(this, stream, format);
    }
}
