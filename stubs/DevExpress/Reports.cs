// Stand-in for DevExpress: DevExpress.XtraReports (report, bands and report controls hold what the callers put in).
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }

        public string FormatString { get; }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            var b = new XRBinding(propertyName, dataSource, dataMember);
            Add(b);
            return b;
        }

        public void AddRange(XRBinding[] bindings)
        {
            foreach (var b in bindings) Add(b);
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl owner;

        public XRControlCollection(XRControl owner) { this.owner = owner; }

        public XRControl this[string name]
        {
            get
            {
                foreach (XRControl c in this)
                    if (c.Name == name) return c;
                return null;
            }
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (var c in controls) Add(c);
        }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class XRControl : Component, ISupportInitialize
    {
        private PointFloat location;
        private SizeF size;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }
        public virtual string Text { get; set; }
        public float Dpi { get; set; } = 100F;
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public bool Visible { get; set; } = true;
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool KeepTogether { get; set; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public XRControlCollection Controls { get; }
        public XRControl Parent { get; internal set; }

        public virtual XtraReport Report => this as XtraReport ?? Parent?.Report;

        public PointFloat LocationFloat { get => location; set => location = value; }
        public SizeF SizeF { get => size; set => size = value; }
        public float WidthF { get => size.Width; set => size.Width = value; }
        public virtual float HeightF { get => size.Height; set => size.Height = value; }
        public int Width { get => (int)WidthF; set => WidthF = value; }
        public int Height { get => (int)HeightF; set => HeightF = value; }
        public PointF LocationF { get => new PointF(location.X, location.Y); set => location = new PointFloat(value.X, value.Y); }
        public Point Location { get => Point.Round(LocationF); set => LocationF = value; }
        public Size Size { get => Size.Round(size); set => size = value; }

        public event PrintEventHandler BeforePrint;

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class XRLabel : XRControl { }

    public class XRLine : XRControl
    {
        public float LineWidth { get; set; } = 1;
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
    }

    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; }
        public string TextFormatString { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public ImageSizeMode Sizing { get; set; }
        public ImageAlignment ImageAlignment { get; set; }
        public string ImageUrl { get; set; }
        public Image Image { get; set; }
    }

    public class XRRichText : XRLabel
    {
        public string SerializableRtfString { get; set; }
        public string Rtf { get => SerializableRtfString; set => SerializableRtfString = value; }
    }

    public class XRTableCell : XRLabel { }

    public class XRTableRow : XRControl
    {
        public XRControlCollection Cells => Controls;
    }

    public class XRTable : XRControl
    {
        public XRControlCollection Rows => Controls;
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public StylePriority StyleUsing { get; } = new StylePriority();
    }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; set; }
    }

    public class CalculatedField : Component
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Expression { get; set; }
        public string DataMember { get; set; }
    }

    public class FormattingRule : Component
    {
        public string Name { get; set; }
        public string Condition { get; set; }
    }

    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }

    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
    }

    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class GroupFooterBand : Band { }

    public class GroupHeaderBand : Band
    {
        public List<GroupField> GroupFields { get; } = new List<GroupField>();
        public int Level { get; set; }
    }

    public class DetailReportBand : Band
    {
        public DetailReportBand() { Bands = new BandCollection(this); }

        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public int Level { get; set; }
    }

    public class BandCollection : Collection<Band>
    {
        private readonly Band owner;

        public BandCollection(Band owner) { this.owner = owner; }

        public Band this[BandKind kind]
        {
            get
            {
                foreach (Band b in this)
                    if (KindOf(b) == kind) return b;
                return null;
            }
        }

        public void AddRange(Band[] bands)
        {
            foreach (var b in bands) Add(b);
        }

        protected override void InsertItem(int index, Band item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        private static BandKind KindOf(Band b)
        {
            switch (b)
            {
                case TopMarginBand _: return BandKind.TopMargin;
                case BottomMarginBand _: return BandKind.BottomMargin;
                case ReportHeaderBand _: return BandKind.ReportHeader;
                case ReportFooterBand _: return BandKind.ReportFooter;
                case PageHeaderBand _: return BandKind.PageHeader;
                case PageFooterBand _: return BandKind.PageFooter;
                case GroupHeaderBand _: return BandKind.GroupHeader;
                case GroupFooterBand _: return BandKind.GroupFooter;
                case DetailReportBand _: return BandKind.DetailReport;
                default: return BandKind.Detail;
            }
        }
    }

    public class Page { }

    public class XtraReport : Band
    {
        public XtraReport()
        {
            Bands = new BandCollection(this);
        }

        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public BandCollection Bands { get; }
        public List<CalculatedField> CalculatedFields { get; } = new List<CalculatedField>();
        public List<FormattingRule> FormattingRuleSheet { get; } = new List<FormattingRule>();
        public List<XRControlStyle> StyleSheet { get; } = new List<XRControlStyle>();
        public Parameters.ParameterCollection Parameters { get; } = new Parameters.ParameterCollection();
        public List<Page> Pages { get; } = new List<Page>();
        public PrintingSystem PrintingSystem { get; } = new PrintingSystem();
        public string DataSourceSchema { get; set; }
        public int DetailPrintCountOnEmptyDataSource { get; set; }
        public bool PrintOnEmptyDataSource { get; set; } = true;
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public int PageHeight { get; set; } = 1100;
        public int PageWidth { get; set; } = 850;
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public float SnapGridSize { get; set; }
        public string Version { get; set; }

        public override XtraReport Report => this;

        public void FillDataSource() { }

        public object GetCurrentColumnValue(string columnName)
        {
            System.Data.DataTable table = DataSource as System.Data.DataTable
                ?? (DataSource as System.Data.DataView)?.Table
                ?? (DataSource is System.Data.DataSet ds && ds.Tables.Count > 0 ? (string.IsNullOrEmpty(DataMember) ? ds.Tables[0] : ds.Tables[DataMember]) : null);
            if (table == null || table.Rows.Count == 0 || !table.Columns.Contains(columnName)) return null;
            return table.Rows[0][columnName];
        }

        public void CreateDocument()
        {
            Pages.Clear();
            Pages.Add(new Page());
            PrintingSystem.Lines.Clear();
            WriteLines(this, PrintingSystem.Lines);
            WriteMoreLines(PrintingSystem.Lines);
        }

        public void CreateDocument(bool buildPagesInBackground) => CreateDocument();

        internal virtual void WriteMoreLines(List<string> lines) { }

        private static void WriteLines(XRControl control, List<string> lines)
        {
            if (!(control is XtraReport) && !string.IsNullOrEmpty(control.Text)) lines.Add(control.Text);
            if (control is XtraReport r)
                foreach (Band b in r.Bands) WriteLines(b, lines);
            if (control is DetailReportBand d)
                foreach (Band b in d.Bands) WriteLines(b, lines);
            foreach (XRControl c in control.Controls) WriteLines(c, lines);
        }

        public void ExportToPdf(string fileName)
        {
            CreateDocument();
            PrintingSystem.ExportToPdf(fileName);
        }

        public void ExportToPdf(System.IO.Stream stream)
        {
            CreateDocument();
            PrintingSystem.ExportToPdf(stream);
        }

        public void ExportToRtf(string fileName)
        {
            CreateDocument();
            PrintingSystem.ExportToRtf(fileName);
        }

        public void ExportToRtf(System.IO.Stream stream)
        {
            CreateDocument();
            PrintingSystem.ExportToRtf(stream);
        }

        public void ExportToHtml(System.IO.Stream stream)
        {
            CreateDocument();
            PrintingSystem.ExportToHtml(stream);
        }

        public void ExportToXlsx(string fileName)
        {
            CreateDocument();
            PrintingSystem.ExportToXls(fileName, new XlsExportOptions());
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; } = typeof(string);
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ParameterCollection : System.Collections.ObjectModel.Collection<Parameter>
    {
        public Parameter this[string name]
        {
            get
            {
                foreach (var p in this)
                    if (p.Name == name) return p;
                return null;
            }
        }

        public void AddRange(Parameter[] parameters)
        {
            foreach (var p in parameters) Add(p);
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    public class PrintControl : System.Windows.Forms.Control
    {
        public PrintingSystem PrintingSystem { get; set; }
    }

    public class PrintPreviewForm : System.Windows.Forms.Form
    {
        public PrintControl PrintControl { get; } = new PrintControl();
    }

    public class ReportPrintTool : IDisposable
    {
        public ReportPrintTool(XtraReport report) { Report = report; }

        public XtraReport Report { get; }
        public PrintPreviewForm PreviewForm { get; } = new PrintPreviewForm();

        public void ShowPreviewDialog()
        {
            Report.CreateDocument();
            PreviewForm.ShowDialog();
        }

        public void Print() => Report.CreateDocument();

        public void Dispose() => PreviewForm.Dispose();
    }
}
