// Stand-in for DevExpress: DevExpress.XtraRichEdit (document server, formats and export options).
using System;
using System.IO;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc, ePub, FlatOpc, Xml }

    public class DocumentExportCapabilities
    {
        public bool ParagraphFormatting { get; set; }
    }

    public class RtfCompatibilityOptions
    {
        public bool DuplicateObjectAsMetafile { get; set; }
    }

    public class RtfDocumentExporterOptions
    {
        public RtfCompatibilityOptions Compatibility { get; } = new RtfCompatibilityOptions();
    }

    public class RichEditDocumentExportOptions
    {
        public RtfDocumentExporterOptions Rtf { get; } = new RtfDocumentExporterOptions();
    }

    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }
    public enum RichEditViewType { PrintLayout, Draft, Simple }
    public enum DocumentLayoutUnit { Document, Twip, Pixel }

    public class ScrollbarOptions { public RichEditScrollbarVisibility Visibility { get; set; } }
    public class HtmlDocumentImporterOptions { public bool AsyncImageLoading { get; set; } }
    public class RichEditDocumentImportOptions { public HtmlDocumentImporterOptions Html { get; } = new HtmlDocumentImporterOptions(); }

    public class RichEditControlOptions
    {
        public RichEditDocumentExportOptions Export { get; } = new RichEditDocumentExportOptions();
        public RichEditDocumentImportOptions Import { get; } = new RichEditDocumentImportOptions();
        public ScrollbarOptions VerticalScrollbar { get; } = new ScrollbarOptions();
    }

    public class BeforeExportEventArgs : EventArgs
    {
        public BeforeExportEventArgs(DocumentFormat format) : this(format, null) { }
        public BeforeExportEventArgs(DocumentFormat format, object options) { DocumentFormat = format; Options = options; }
        public DocumentFormat DocumentFormat { get; }
        public object Options { get; }
    }

    public delegate void BeforeExportEventHandler(object sender, BeforeExportEventArgs e);

    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; } = new Document();
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        public event BeforeExportEventHandler BeforeExport;

        public string Text { get => Document.Text; set => Document.Text = value; }
        public string RtfText { get => Document.RtfText; set => Document.RtfText = value; }
        public string HtmlText { get => Document.HtmlText; set => Document.HtmlText = value; }

        public void CreateNewDocument() => Document.Text = "";

        public bool LoadDocument(string fileName, DocumentFormat format) => Document.LoadDocument(fileName, format);
        public bool LoadDocument(Stream stream, DocumentFormat format) => Document.LoadDocument(stream, format);
        public bool LoadDocument(byte[] content, DocumentFormat format) => Document.LoadDocument(content, format);

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            BeforeExport?.Invoke(this, new BeforeExportEventArgs(format));
            Document.SaveDocument(fileName, format);
        }

        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            BeforeExport?.Invoke(this, new BeforeExportEventArgs(format));
            Document.SaveDocument(stream, format);
        }

        /// <summary>
        /// Writes only the plain text of the document to the PDF, whereas DevExpress exports the
        /// laid-out, formatted pages.
        /// </summary>
        public void ExportToPdf(Stream stream) => XtraPrinting.Native.SimplePdf.Write(stream, new[] { Document.Text });

        /// <summary>
        /// The options are ignored in this stub; DevExpress applies them to the PDF it writes.
        /// </summary>
        public void ExportToPdf(string fileName, XtraPrinting.PdfExportOptions options) => ExportToPdf(fileName);

        public void ExportToPdf(string fileName)
        {
            using (var fs = File.Create(fileName)) ExportToPdf(fs);
        }

        /// <summary>
        /// Releases nothing in this stub, while the DevExpress server frees its document resources
        /// when disposed.
        /// </summary>
        public void Dispose() { }
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    public enum UriExportType { Relative, Absolute }

    public class HtmlDocumentExporterOptions
    {
        public bool EmbedImages { get; set; } = true;
        public UriExportType UriExportType { get; set; }
        public System.Text.Encoding Encoding { get; set; } = System.Text.Encoding.UTF8;
    }
}
