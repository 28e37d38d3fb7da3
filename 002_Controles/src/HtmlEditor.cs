/*
 * Turns a WebBrowser into a rich-text HTML editor. inicializar loads a blank page, puts it in edit
 * mode and writes the starting markup. After that, each toolbar handler forwards one editing
 * command to the document through ExecCommand. The handlers check that txtHTML.Document exists, so
 * clicks before a page has loaded do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.Properties;
using System.Collections.Generic;

namespace Controles
{
    public partial class HtmlEditor : UserControl
    {
        public HtmlEditor()
        {
            InitializeComponent();
        }

        public string DocumentText
        {
            get { return txtHTML.DocumentText; }
            set { txtHTML.DocumentText = value; }
        }

        /// <summary>
        /// Writes into the open document stream, so it relies on inicializar having opened the
        /// document with OpenNew.
        /// </summary>
        public void insertarTexto(string texto)
        {
            txtHTML.Document.Write(texto);
        }

        public void modoEdicion()
        {
        }

        public void Navigate(string url)
        {
            txtHTML.Navigate(url);
        }


        /// <summary>
        /// Cut, Copy and Paste act on the current selection in the editable page.
        /// </summary>
        private void btnCortar_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Cut", false, null);
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Copy", false, null);
        }

        private void btnPegar_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Paste", false, null);
        }

        private void btnNegrita_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Bold", false, null);
        }

        private void btnCursiva_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Italic", false, null);
        }

        private void btnSubrayado_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Underline", false, null);
        }

        private void btnIzquierda_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("JustifyLeft", false, null);
        }

        private void btnCentrado_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("JustifyCenter", false, null);
        }

        private void btnDerecha_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("JustifyRight", false, null);
        }

        private void btnLista_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("InsertUnorderedList", false, null);
        }

        /// <summary>
        /// The chosen color is turned into an HTML color string before it is applied as text color.
        /// For example, RGB 255,0,0 becomes "#FF0000". Cancelling the dialog changes nothing.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            var form = new MNColorDialog();
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (txtHTML.Document != null)
                    txtHTML.Document.ExecCommand("ForeColor", false, ColorTranslator.ToHtml(form.Color));
            }
        }

        private void btnColorFondo_Click(object sender, EventArgs e)
        {
            var form = new MNColorDialog();
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (txtHTML.Document != null)
                    txtHTML.Document.ExecCommand("BackColor", false, ColorTranslator.ToHtml(form.Color));
            }
        }

        /// <summary>
        /// Inserts an image whose source is the chosen file's local path.
        /// </summary>
        private void btnInsertarLink_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = "Imágenes (*.gif, *.png, *.bmp, *.jpg, *.jpeg)|*.gif;*.png;*.bmp;*.jpg;*.jpeg";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (txtHTML.Document != null)
                    txtHTML.Document.ExecCommand("InsertImage", false, ofd.FileName);
            }
        }

        /// <summary>
        /// Sends the list position plus one as the HTML font size 1–7, so "8" maps to 1, "10" to 2
        /// and "36" to 7. The displayed number itself is not used. Focus then goes back to the
        /// browser so typing continues in the page.
        /// </summary>
        private void cmbTamanoFuente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("FontSize", false, cmbTamanoFuente.SelectedIndex + 1);
            txtHTML.Focus();
        }

        /// <summary>
        /// Setting index 1 raises SelectedIndexChanged, which applies size 2 ("10") right away.
        /// LoadFonts then fills and selects the font list in the same way.
        /// </summary>
        private void HtmlEditor_Load(object sender, EventArgs e)
        {
            cmbTamanoFuente.SelectedIndex = 1;
            LoadFonts();
        }

        private void btnReducirSangria_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Outdent", false, null);
        }

        private void btnAumentarSangria_Click(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("Indent", false, null);
        }

        /// <summary>
        /// Adds each installed family name in order. It selects "Microsoft Sans Serif" when found,
        /// otherwise the first entry. Each selection raises cmbTipoFuente_SelectedIndexChanged,
        /// which sends FontName.
        /// </summary>
        private void LoadFonts()
        {
            var fontFamilies = FontFamily.Families;
            for (int i = 0; i < fontFamilies.Length; i++)
            {
                cmbTipoFuente.Items.Add(fontFamilies[i].Name);
                if (fontFamilies[i].Name == "Microsoft Sans Serif") cmbTipoFuente.SelectedIndex = i;
            }
            if (cmbTipoFuente.SelectedIndex == -1 && cmbTipoFuente.Items.Count > 0)
                cmbTipoFuente.SelectedIndex = 0;
        }

        private void cmbTipoFuente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtHTML.Document != null)
                txtHTML.Document.ExecCommand("FontName", false, cmbTipoFuente.Items[cmbTipoFuente.SelectedIndex]);
        }

        /// <summary>
        /// Call this once the control is hosted. It blocks, pumping Windows messages, until
        /// about:blank has a document in the Complete state, because OpenNew and ExecCommand need
        /// that document.
        /// </summary>
        public void inicializar(string html)
        {
            Application.DoEvents();
            txtHTML.Navigate("about:blank");
            while (txtHTML.Document == null || txtHTML.ReadyState != WebBrowserReadyState.Complete)
                Application.DoEvents();
            var myDoc = txtHTML.Document;
            // OpenNew(true) clears the page and replaces the current history entry. EditMode then
            // makes the content editable.
            myDoc.OpenNew(true);
            myDoc.ExecCommand("EditMode", false, null);

            // Empty or whitespace-only input becomes an empty body, so the document still gets a
            // Body for the handler below.
            if (string.IsNullOrWhiteSpace(html))
                html = "\r\n<BODY></BODY>";

            insertarTexto(html);

            if (myDoc != null && myDoc.Body != null)
            {
                // Double-clicking the body routes to HtmlEditor_Enter, which focuses the document.
                myDoc.Body.AttachEventHandler("ondblclick", HtmlEditor_Enter);
            }
        }

        private void HtmlEditor_Enter(object sender, EventArgs e)
        {
            ponerFoco();
        }

        public void ponerFoco()
        {
            if (txtHTML.Document != null)
                txtHTML.Document.Focus();
        }

        /// <summary>
        /// Takes the current markup from DocumentText and passes it, with listaImagenes and the
        /// optional esImagenOculta filter, to ExtraerImagenes. Whatever that returns is the result.
        /// </summary>
        public string getHtmlCorreo(List<string> listaImagenes, Func<string, bool> esImagenOculta = null)
        {
            var html = DocumentText;

            return Modelo.Conversores.Html.ExtraerImagenes(html, listaImagenes, esImagenOculta);
        }
    }
}
