using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;

namespace Comun.DocManager.Controls
{
    /// <summary>
    /// Edición de un documento del gestor documental dentro de su ventana (panel derecho, inferior o ventana propia):
    /// un editor de texto enriquecido con Guardar y Cerrar edición.
    /// </summary>
    public class pnlEditarDocumento : UserControl
    {
        public delegate void CerrarEdicionHandler(object sender, ItemClickEventArgs e);
        /// <summary> El usuario pide terminar la edición (botón Cerrar edición) </summary>
        public event CerrarEdicionHandler CerrarEdicion;

        private readonly RichEditControl editor = new RichEditControl();
        private readonly ToolStrip barra = new ToolStrip();
        private readonly BarButtonItem btnCerrar = new BarButtonItem();

        /// <summary> Ruta del documento en edición </summary>
        public string ruta { get; private set; }
        /// <summary> El panel está en una ventana propia, que se cierra con la edición </summary>
        public bool esIndependiente { get; set; }

        public pnlEditarDocumento()
        {
            editor.Dock = DockStyle.Fill;
            barra.Dock = DockStyle.Top;
            barra.GripStyle = ToolStripGripStyle.Hidden;
            barra.Items.Add(new ToolStripButton("Guardar", null, (s, e) => Guardar()));
            barra.Items.Add(new ToolStripButton("Cerrar edición", null, (s, e) => CerrarEdicion?.Invoke(this, new ItemClickEventArgs(btnCerrar, null))));
            Controls.Add(editor);
            Controls.Add(barra);
        }

        public void EditarDocumento(string ruta)
        {
            this.ruta = ruta;
            if (File.Exists(ruta))
                editor.LoadDocument(ruta);
            else
                editor.CreateNewDocument();
            editor.Modified = false;
        }

        private void Guardar()
        {
            if (string.IsNullOrEmpty(ruta)) return;
            editor.SaveDocument(ruta, FormatoDe(ruta));
            editor.Modified = false;
        }

        private static DocumentFormat FormatoDe(string ruta)
        {
            switch (Path.GetExtension(ruta).ToLowerInvariant())
            {
                case ".rtf": return DocumentFormat.Rtf;
                case ".htm": case ".html": return DocumentFormat.Html;
                case ".doc": return DocumentFormat.Doc;
                case ".txt": return DocumentFormat.PlainText;
                default: return DocumentFormat.OpenXml;
            }
        }

        /// <summary>
        /// Termina la edición: con cambios sin guardar pregunta si se guardan. Devuelve No cuando el usuario cancela y la edición
        /// sigue abierta; Yes u OK cuando la edición termina (guardando o no).
        /// </summary>
        public DialogResult Cerrar()
        {
            if (editor.Modified)
            {
                DialogResult r = MessageBox.Show(this, "¿Desea guardar los cambios de " + Path.GetFileName(ruta) + "?", "Documento",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Cancel) return DialogResult.No;
                if (r == DialogResult.Yes) Guardar();
            }
            if (esIndependiente)
            {
                Form ventana = FindForm();
                Parent?.Controls.Remove(this);
                ventana?.Close();
            }
            return editor.Modified ? DialogResult.OK : DialogResult.Yes;
        }
    }
}
