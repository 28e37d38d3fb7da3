/*
 * Shows a document as read-only text. CargarDocumento picks an extractor from the file extension:
 * PDFAux for .pdf, WordAux for .doc, .docx and .rtf, and a plain text read for anything else; any
 * exception leaves the box empty. DisposeAll disposes the child controls and puts back a fresh,
 * empty text box, so CargarDocumento can be called again afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Modelo.Documentos.Office;
using Modelo.Documentos.PDF;

namespace Comun.DocManager.Controls
{
    /// <summary> Conversión a texto del documento seleccionado </summary>
    public class pnlVistaTxt : UserControl
    {
        private TextBox txtDocumento;

        public pnlVistaTxt()
        {
            txtDocumento = new TextBox();
            txtDocumento.Dock = DockStyle.Fill;
            txtDocumento.Multiline = true;
            txtDocumento.ReadOnly = true;
            txtDocumento.ScrollBars = ScrollBars.Both;
            Controls.Add(txtDocumento);
        }

        public void CargarDocumento(string ruta)
        {
            // Returns without loading once the text box is gone or disposed.
            if (txtDocumento == null || txtDocumento.IsDisposed) return;
            // A null extension becomes empty, and lowercasing lets ".PDF" match; e.g.
            // "Informe.DOCX" gives ".docx" and goes to WordAux.
            string extension = (Path.GetExtension(ruta) ?? string.Empty).ToLower();
            try
            {
                if (extension == ".pdf")
                    txtDocumento.Text = PDFAux.ExtractTextFromPdf(ruta);
                else if (extension == ".doc" || extension == ".docx" || extension == ".rtf")
                    txtDocumento.Text = WordAux.ExtractTextFromWord(ruta);
                else
                    txtDocumento.Text = File.ReadAllText(ruta);
            }
            catch (Exception)
            {
                // On failure the box is cleared, so no text from the previous document stays
                // visible.
                txtDocumento.Text = string.Empty;
            }
        }

        /// <summary> Libera el texto cargado y los controles del panel </summary>
        public void DisposeAll()
        {
            foreach (Control control in Controls)
                control.Dispose();
            Controls.Clear();
            // Recreated with the same settings as in the constructor, so txtDocumento is never
            // left pointing at a disposed box.
            txtDocumento = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            Controls.Add(txtDocumento);
        }
    }
}
