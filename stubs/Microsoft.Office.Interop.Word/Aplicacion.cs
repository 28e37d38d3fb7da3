// Stand-in for the Word interop application, documents, ranges, tables and fields. Word is a host
// program that is not on this machine: creating the application fails as COM does when Word is not
// installed, so no document is ever opened through these types.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Application's constructor always throws a COMException, so the object graph below is
    /// reachable only by constructing its types directly. Those types hold plain in-memory state.
    /// Collections are 1-based as in Word, and an index out of range throws
    /// ArgumentOutOfRangeException from List rather than Word's COMException. Fields and Pages
    /// always stay empty, and Sections always holds exactly one section.
    /// </summary>
    public class Application
    {
        public Application()
        {
            throw new COMException("Microsoft Word no está instalado en este equipo.", unchecked((int)0x80040154));
        }

        public string Version { get; }

        public bool Visible { get; set; }

        public Documents Documents { get; }

        public Selection Selection { get; }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }

        public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName, ref object From, ref object To, ref object Item, ref object Copies, ref object Pages, ref object PageType, ref object PrintToFile, ref object Collate, ref object FileName, ref object ActivePrinterMacGX, ref object ManualDuplexPrint, ref object PrintZoomColumn, ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight) { }
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass() : base() { }
    }

    public class Documents : IEnumerable
    {
        private readonly List<Document> _documentos = new List<Document>();

        public int Count => _documentos.Count;

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            // Open and Add always throw, so Documents never gains an entry and Count stays 0.
            throw new COMException("Microsoft Word no está disponible.");
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            throw new COMException("Microsoft Word no está disponible.");
        }

        public IEnumerator GetEnumerator() => _documentos.GetEnumerator();
    }

    public class Document
    {
        public Tables Tables { get; } = new Tables();

        public Range Content { get; } = new Range();

        public Fields Fields { get; } = new Fields();

        public MailMerge MailMerge { get; } = new MailMerge();

        public Window ActiveWindow { get; } = new Window();

        public PageSetup PageSetup { get; } = new PageSetup();

        public Sections Sections { get; } = new Sections();

        /// <summary>
        /// This is a fixed 0 for every statistic, unlike Word, which counts the document.
        /// </summary>
        public int ComputeStatistics(WdStatistic Statistic, ref object IncludeFootnotesAndEndnotes) => 0;

        public void Activate() { }

        public Range Range(ref object Start, ref object End) => new Range();

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks) { }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }

        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport, WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr) { }
    }

    public class DocumentClass : Document
    {
    }

    public class Window
    {
        public View View { get; } = new View();

        public Pane ActivePane { get; } = new Pane();
    }

    public class Pane
    {
        public Pages Pages { get; } = new Pages();
    }

    public class Pages : IEnumerable
    {
        private readonly List<Page> _paginas = new List<Page>();

        public int Count => _paginas.Count;

        /// <summary>
        /// For example, this[1] reads the first list item; this[0] throws because it becomes list
        /// index -1.
        /// </summary>
        public Page this[int Index] => _paginas[Index - 1];

        public IEnumerator GetEnumerator() => _paginas.GetEnumerator();
    }

    public class Page
    {
        public object EnhMetaFileBits => new byte[0];
    }

    public class Sections : IEnumerable
    {
        private readonly List<Section> _secciones = new List<Section> { new Section() };

        public int Count => _secciones.Count;

        public Section this[int Index] => _secciones[Index - 1];

        public IEnumerator GetEnumerator() => _secciones.GetEnumerator();
    }

    public class Section
    {
        public HeadersFooters Headers { get; } = new HeadersFooters();

        public HeadersFooters Footers { get; } = new HeadersFooters();
    }

    public class HeadersFooters
    {
        private readonly Dictionary<WdHeaderFooterIndex, HeaderFooter> _elementos = new Dictionary<WdHeaderFooterIndex, HeaderFooter>();

        public HeaderFooter this[WdHeaderFooterIndex Index]
        {
            get
            {
                if (!_elementos.ContainsKey(Index)) _elementos[Index] = new HeaderFooter();
                return _elementos[Index];
            }
        }
    }

    public class HeaderFooter
    {
        public Range Range { get; } = new Range();
    }

    public class Font
    {
        public string Name { get; set; }
        public float Size { get; set; }
        public int Bold { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
    }

    public class Characters : IEnumerable
    {
        private readonly Range _rango;

        public Characters(Range rango)
        {
            _rango = rango;
        }

        public int Count => (_rango.Text ?? string.Empty).Length;

        public Range this[int Index] => new Range { Text = (_rango.Text ?? string.Empty).Substring(Index - 1, 1) };

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= Count; i++) yield return this[i];
        }
    }

    public class Border
    {
        public bool Visible { get; set; }
    }

    public class PageSetup
    {
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
    }

    public class View
    {
        public bool TableGridlines { get; set; }
    }

    public class Range
    {
        public string Text { get; set; }

        public int Start { get; set; }

        public int End { get; set; }

        public object EnhMetaFileBits => new byte[0];

        public Tables Tables { get; } = new Tables();

        public Font Font { get; } = new Font();

        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        public Characters Characters => new Characters(this);

        /// <summary>
        /// Only Text changes; Start and End stay as they were, whereas Word moves End past the
        /// inserted text.
        /// </summary>
        public void InsertAfter(string Text)
        {
            this.Text = (this.Text ?? string.Empty) + Text;
        }

        public void SetRange(int Start, int End)
        {
            this.Start = Start;
            this.End = End;
        }

        public InlineShapes InlineShapes { get; } = new InlineShapes();

        public Shading Shading { get; } = new Shading();

        public void Collapse(ref object Direction) { }

        public void InsertParagraphAfter() { }

        public void InsertBreak(ref object Type) { }

        public void InsertFile(string FileName, ref object Range, ref object ConfirmConversions, ref object Link, ref object Attachment) { }

        /// <summary>
        /// Delete changes nothing and reports 0.
        /// </summary>
        public int Delete(ref object Unit, ref object Count) => 0;
    }

    public class Selection
    {
        public Range Range { get; } = new Range();

        public InlineShapes InlineShapes { get; } = new InlineShapes();

        /// <summary>
        /// This is always false, whatever information type is asked for.
        /// </summary>
        public object get_Information(WdInformation Type) => false;

        public int MoveDown(ref object Unit, ref object Count, ref object Extend) => 0;

        public void TypeParagraph() { }

        public void InsertRowsBelow(ref object NumRows) { }

        public bool InRange(Range Range) => false;

        public Range GoTo(ref object What, ref object Which, ref object Count, ref object Name) => new Range();
    }

    public class InlineShapes
    {
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range) => new InlineShape();

        public InlineShape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Range = null) => new InlineShape();
    }

    public class InlineShape { }

    public class Borders
    {
        private readonly Dictionary<WdBorderType, Border> _bordes = new Dictionary<WdBorderType, Border>();

        public Border this[WdBorderType Index]
        {
            get
            {
                if (!_bordes.ContainsKey(Index)) _bordes[Index] = new Border();
                return _bordes[Index];
            }
        }

        public int Enable { get; set; }

        public WdLineStyle InsideLineStyle { get; set; }

        public WdLineStyle OutsideLineStyle { get; set; }
    }

    public class Shading
    {
        public WdColor BackgroundPatternColor { get; set; }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> _tablas = new List<Table>();

        public int Count => _tablas.Count;

        public Table this[int Index] => _tablas[Index - 1];

        /// <summary>
        /// The range and both behavior arguments are ignored. The table is only appended to this
        /// collection, and no text is added to any Range.
        /// </summary>
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior) => Add(Range, NumRows, NumColumns);

        public Table Add(Range Range, int NumRows, int NumColumns)
        {
            var tabla = new Table(NumRows, NumColumns);
            _tablas.Add(tabla);
            return tabla;
        }

        public IEnumerator GetEnumerator() => _tablas.GetEnumerator();
    }

    public class Table
    {
        public Table(int filas, int columnas)
        {
            Rows = new Rows(filas, columnas);
        }

        public Rows Rows { get; }

        public Range Range { get; } = new Range();

        public Borders Borders { get; } = new Borders();

        public Cell Cell(int Row, int Column) => Rows[Row].Cells[Column];
    }

    public class Rows : IEnumerable
    {
        private readonly List<Row> _filas = new List<Row>();

        public Rows(int filas, int columnas)
        {
            for (int i = 0; i < filas; i++) _filas.Add(new Row(columnas));
        }

        public int Count => _filas.Count;

        public Row this[int Index] => _filas[Index - 1];

        public IEnumerator GetEnumerator() => _filas.GetEnumerator();
    }

    public class Row
    {
        public Row(int columnas)
        {
            Cells = new Cells(columnas);
        }

        public Cells Cells { get; }

        public void Select() { }
    }

    public class Cells : IEnumerable
    {
        private readonly List<Cell> _celdas = new List<Cell>();

        public Cells(int columnas)
        {
            for (int i = 0; i < columnas; i++) _celdas.Add(new Cell());
        }

        public int Count => _celdas.Count;

        public Cell this[int Index] => _celdas[Index - 1];

        public IEnumerator GetEnumerator() => _celdas.GetEnumerator();
    }

    public class Cell
    {
        public Range Range { get; } = new Range();

        public Borders Borders { get; } = new Borders();

        public float Width { get; set; }

        public void SetWidth(float ColumnWidth, WdRulerStyle RulerStyle)
        {
            Width = ColumnWidth;
        }

        public void Select() { }
    }

    public class Fields : IEnumerable
    {
        private readonly List<Field> _campos = new List<Field>();

        public int Count => _campos.Count;

        public Field this[int Index] => _campos[Index - 1];

        public IEnumerator GetEnumerator() => _campos.GetEnumerator();
    }

    public class Field
    {
        public int Index { get; internal set; }

        public Range Code { get; } = new Range();

        public Range Result { get; } = new Range();

        public void Select() { }
    }

    public class MailMerge
    {
        public MailMergeFields Fields { get; } = new MailMergeFields();
    }

    public class MailMergeFields : IEnumerable
    {
        private readonly List<MailMergeField> _campos = new List<MailMergeField>();

        public int Count => _campos.Count;

        public MailMergeField this[int Index] => _campos[Index - 1];

        /// <summary>
        /// Range and Name are ignored, so the new field's Code has no text.
        /// </summary>
        public MailMergeField Add(Range Range, string Name)
        {
            var campo = new MailMergeField();
            _campos.Add(campo);
            return campo;
        }

        public IEnumerator GetEnumerator() => _campos.GetEnumerator();
    }

    public class MailMergeField
    {
        public Range Code { get; } = new Range();
    }
}
