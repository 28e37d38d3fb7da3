/*
 * Find dialog for the rich text box in RtbInstance, which the caller sets. Enter runs the search
 * through btnSiguiente_Click, and Escape closes the dialog through Cerrar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Seleccion
{
    /// <summary>
    /// Busca texto en RtbInstance; cada búsqueda sigue desde el final de la anterior y vuelve al
    /// principio al llegar al final.
    /// </summary>
    public class BusquedaForm : Form
    {
        public RichTextBox RtbInstance { get; set; }

        private Label lblBuscar;
        private TextBox txtBuscar;
        private CheckBox chkMayusculas;
        private Button btnSiguiente;
        private Button btnCerrar;

        public BusquedaForm()
        {
            InitializeComponent();
        }

        private void btnSiguiente_Click(object sender, EventArgs e)
        {
            if (RtbInstance == null || string.IsNullOrEmpty(txtBuscar.Text)) return;
            RichTextBoxFinds opciones = chkMayusculas.Checked ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None;
            // The search starts right after the current selection; Find replaces that selection
            // with the match, so repeated clicks move forward.
            int inicio = RtbInstance.SelectionStart + RtbInstance.SelectionLength;
            int posicion = inicio < RtbInstance.TextLength ? RtbInstance.Find(txtBuscar.Text, inicio, opciones) : -1;
            // Wraps to the start only if the first search did not already begin there. For
            // "abcabc" with the second "abc" selected, the start is 6, equal to TextLength, so the
            // search restarts at 0.
            if (posicion < 0 && inicio > 0) posicion = RtbInstance.Find(txtBuscar.Text, 0, opciones);
            if (posicion < 0)
                MessageBox.Show(this, "No se ha encontrado \"" + txtBuscar.Text + "\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                RtbInstance.ScrollToCaret();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblBuscar = new Label();
            this.txtBuscar = new TextBox();
            this.chkMayusculas = new CheckBox();
            this.btnSiguiente = new Button();
            this.btnCerrar = new Button();
            this.SuspendLayout();
            this.lblBuscar.AutoSize = true;
            this.lblBuscar.Location = new Point(12, 15);
            this.lblBuscar.Name = "lblBuscar";
            this.lblBuscar.Text = "Buscar:";
            this.txtBuscar.Location = new Point(60, 12);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new Size(220, 20);
            this.txtBuscar.TabIndex = 0;
            this.chkMayusculas.AutoSize = true;
            this.chkMayusculas.Location = new Point(60, 40);
            this.chkMayusculas.Name = "chkMayusculas";
            this.chkMayusculas.TabIndex = 1;
            this.chkMayusculas.Text = "Coincidir mayúsculas y minúsculas";
            this.btnSiguiente.Location = new Point(290, 10);
            this.btnSiguiente.Name = "btnSiguiente";
            this.btnSiguiente.Size = new Size(100, 25);
            this.btnSiguiente.TabIndex = 2;
            this.btnSiguiente.Text = "Buscar siguiente";
            this.btnSiguiente.Click += new EventHandler(this.btnSiguiente_Click);
            this.btnCerrar.Location = new Point(290, 40);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(100, 25);
            this.btnCerrar.TabIndex = 3;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new EventHandler(this.btnCerrar_Click);
            this.AcceptButton = this.btnSiguiente;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(402, 76);
            this.Controls.Add(this.lblBuscar);
            this.Controls.Add(this.txtBuscar);
            this.Controls.Add(this.chkMayusculas);
            this.Controls.Add(this.btnSiguiente);
            this.Controls.Add(this.btnCerrar);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "BusquedaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Buscar";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
