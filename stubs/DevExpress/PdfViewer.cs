// Stand-in for DevExpress: DevExpress.XtraPdfViewer.PdfViewer, a control that holds a loaded PDF and shows its text.
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraPdfViewer
{
    public class PdfViewer : Control
    {
        private readonly TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private readonly Pdf.PdfDocumentProcessor processor = new Pdf.PdfDocumentProcessor();

        public PdfViewer()
        {
            Controls.Add(box);
        }

        public void LoadDocument(string fileName)
        {
            processor.LoadDocument(fileName);
            box.Text = processor.Text.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Print does nothing here; DevExpress prints the loaded document.
        /// </summary>
        public void Print() { }

        public void Print(Pdf.PdfPrinterSettings settings) { }
    }
}
