// Stand-in for DevExpress: DevExpress.XtraRichEdit.RichEditControl, a RichTextBox that shows and edits the control's Document.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public class SimpleView
    {
        public Padding Padding { get; set; }
    }

    public class RichEditViews
    {
        public SimpleView SimpleView { get; } = new SimpleView();
    }

    public interface IRichEditControl
    {
        Document Document { get; }
    }

    public class RichEditPopupMenu
    {
        public System.Collections.Generic.List<global::DevExpress.Utils.Menu.DXMenuItem> Items { get; } = new System.Collections.Generic.List<global::DevExpress.Utils.Menu.DXMenuItem>();
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(RichEditPopupMenu menu) { Menu = menu; }
        public RichEditPopupMenu Menu { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RichEditControl : Control, IRichEditControl
    {
        private readonly RichTextBox box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private bool syncing;

        public RichEditControl()
        {
            Controls.Add(box);
            Document.Changed += (s, e) => { if (!syncing) BeginShow(); };
            box.TextChanged += (s, e) =>
            {
                if (syncing) return;
                syncing = true;
                try { Document.RtfText = box.Rtf; } finally { syncing = false; }
                ContentChanged?.Invoke(this, EventArgs.Empty);
            };
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
        }

        private bool showPending;

        private void BeginShow()
        {
            if (showPending) return;
            showPending = true;
            if (IsHandleCreated) BeginInvoke((Action)Show); else Show();
        }

        private new void Show()
        {
            showPending = false;
            syncing = true;
            try { box.Rtf = Document.RtfText; } finally { syncing = false; }
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        public Document Document { get; } = new Document();
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public RichEditViews Views { get; } = new RichEditViews();
        /// <summary>
        /// View type, layout unit and border style are only stored in this stub and change nothing
        /// on screen, unlike DevExpress, where they switch the view and how it is drawn.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public bool ReadOnly { get => box.ReadOnly; set => box.ReadOnly = value; }
        public override Color BackColor { get => box.BackColor; set => box.BackColor = value; }
        public bool Modified { get => box.Modified; set => box.Modified = value; }

        public event EventHandler ContentChanged;
        public event BeforeExportEventHandler BeforeExport;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public override string Text { get => Document.Text; set => Document.Text = value; }
        public string RtfText { get => Document.RtfText; set => Document.RtfText = value; }

        public string HtmlText
        {
            get
            {
                BeforeExport?.Invoke(this, new BeforeExportEventArgs(DocumentFormat.Html, new Export.HtmlDocumentExporterOptions()));
                return Document.HtmlText;
            }
            set => Document.HtmlText = value;
        }

        public bool LoadDocument(string fileName) => Document.LoadDocument(fileName, FormatOf(fileName));
        public bool LoadDocument(string fileName, DocumentFormat format) => Document.LoadDocument(fileName, format);
        public bool LoadDocument(Stream stream, DocumentFormat format) => Document.LoadDocument(stream, format);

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
        /// Only the text, fields, images and tables are cleared here; sections and table styles
        /// stay as they were, whereas DevExpress starts a fresh document.
        /// </summary>
        public void CreateNewDocument() => Document.Text = "";

        /// <summary>
        /// Exports only the plain text, not the formatted page layout that DevExpress puts into the
        /// PDF.
        /// </summary>
        public void ExportToPdf(Stream stream) => XtraPrinting.Native.SimplePdf.Write(stream, new[] { Document.Text });

        public void ExportToPdf(string fileName)
        {
            using (var fs = File.Create(fileName)) ExportToPdf(fs);
        }

        /// <summary>
        /// Printing and the preview methods have empty bodies in this stub, whereas DevExpress
        /// prints the document or opens the print or preview dialog.
        /// </summary>
        public void Print() { }
        public void ShowPrintDialog() { }
        public void ShowPrintPreview() { }
        public void ShowPrintPreviewDialog() { }

        private static DocumentFormat FormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".rtf": return DocumentFormat.Rtf;
                case ".htm": case ".html": return DocumentFormat.Html;
                case ".docx": return DocumentFormat.OpenXml;
                case ".doc": return DocumentFormat.Doc;
                case ".txt": return DocumentFormat.PlainText;
                default: return DocumentFormat.Undefined;
            }
        }
    }
}

namespace DevExpress.XtraRichEdit.Menu
{
    public class RichEditMenuItem : global::DevExpress.Utils.Menu.DXMenuItem
    {
        public RichEditMenuItem(string caption, EventHandler click) : base(caption, click) { }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId { None, FileNew, FileOpen, FileSave, FileSaveAs, Print, PrintPreview, Undo, Redo, Cut, Copy, Paste }

    /// <summary>A command on a rich-edit control; Execute runs ExecuteCore.</summary>
    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control) { Control = control; }

        public IRichEditControl Control { get; }

        public virtual void Execute() => ExecuteCore();

        protected abstract void ExecuteCore();
    }

    public class CreateEmptyDocumentCommand : RichEditCommand
    {
        public CreateEmptyDocumentCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() => Control.Document.Text = "";
    }

    public class LoadDocumentCommand : RichEditCommand
    {
        public LoadDocumentCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            // The chosen file is always loaded as RTF, whatever its extension, whereas the
            // DevExpress command picks the format from the file.
            using (var dlg = new System.Windows.Forms.OpenFileDialog())
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    Control.Document.LoadDocument(dlg.FileName, DocumentFormat.Rtf);
        }
    }

    public class SaveDocumentCommand : RichEditCommand
    {
        public SaveDocumentCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            using (var dlg = new System.Windows.Forms.SaveFileDialog())
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    Control.Document.SaveDocument(dlg.FileName, DocumentFormat.Rtf);
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    using DevExpress.XtraRichEdit.Commands;

    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }
}
