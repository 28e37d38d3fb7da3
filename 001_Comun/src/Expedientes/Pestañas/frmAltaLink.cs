/*
 * Dialog that collects one link of type file, folder or web address, or shows an existing link for
 * editing. The constructor adapts the label, the browse button and the sync checkbox to the type.
 * modifLink locks the date and, except for web links, the target. After OK the caller reads the
 * chosen values through the read-only properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    /// <summary>
    /// Pide los datos de un link: fecha, archivo, carpeta o dirección web, título y, en las
    /// carpetas, si se sincroniza.
    /// </summary>
    public class frmAltaLink : LorreVik
    {
        public enum TipoLink { Archivo, Carpeta, Web }

        private readonly TipoLink tipo;
        /// <summary>
        /// Set by modifLink; while it is true, btnAceptar_Click accepts an empty target.
        /// </summary>
        private bool modificando = false;

        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Label lblLink;
        private TextBox txtLink;
        private Button btnExaminar;
        private Label lblTitulo;
        private TextBox txtTitulo;
        private CheckBox chkSincronizar;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAltaLink(TipoLink tipo)
        {
            this.tipo = tipo;
            InitializeComponent();
            // btnAceptar_Click also reuses this label text, lower-cased and without the colon, in
            // its empty-target message.
            lblLink.Text = tipo == TipoLink.Carpeta ? "Carpeta:" : tipo == TipoLink.Web ? "Dirección:" : "Archivo:";
            btnExaminar.Visible = tipo != TipoLink.Web;
            chkSincronizar.Visible = tipo == TipoLink.Carpeta;
        }

        public DateTime FechaSeleccionada { get { return dtpFecha.Value; } }
        public string LinkSeleccionado { get { return txtLink.Text; } }
        public string TituloSeleccionado { get { return txtTitulo.Text; } }
        public bool Sincronizar { get { return chkSincronizar.Checked; } }

        /// <summary>
        /// Carga los datos del link que se modifica. Solo el de una dirección web puede cambiar
        /// de destino.
        /// </summary>
        public void modifLink(ILinks link)
        {
            modificando = true;
            dtpFecha.Value = link.fechaLink;
            dtpFecha.Enabled = false;
            txtLink.Text = link.nombreLink;
            txtLink.ReadOnly = tipo != TipoLink.Web;
            btnExaminar.Visible = false;
            txtTitulo.Text = link.titulo;
            // A stored sincronizar of 1 checks the box; any other value leaves it clear.
            chkSincronizar.Checked = link.sincronizar == 1;
        }

        private void btnExaminar_Click(object sender, EventArgs e)
        {
            if (tipo == TipoLink.Carpeta)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK) txtLink.Text = dlg.SelectedPath;
                }
            }
            else
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK) txtLink.Text = dlg.FileName;
                }
            }
            // Fills an empty title from the last path segment. Trailing separators are removed
            // first, so a folder such as C:\Datos\Actas\ gives Actas rather than an empty name. A
            // title the user already typed is kept.
            if (string.IsNullOrEmpty(txtTitulo.Text) && !string.IsNullOrEmpty(txtLink.Text))
                txtTitulo.Text = System.IO.Path.GetFileName(txtLink.Text.TrimEnd('\\', '/'));
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A new link needs a target. For a folder link, for example, the message asks for the
            // carpeta.
            if (!modificando && string.IsNullOrWhiteSpace(txtLink.Text))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Indica el " + lblLink.Text.TrimEnd(':').ToLower() + " del link.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.lblLink = new Label();
            this.txtLink = new TextBox();
            this.btnExaminar = new Button();
            this.lblTitulo = new Label();
            this.txtTitulo = new TextBox();
            this.chkSincronizar = new CheckBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new Point(12, 15);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Text = "Fecha:";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFecha.Location = new Point(80, 12);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new Size(110, 20);
            this.dtpFecha.TabIndex = 0;
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Location = new Point(12, 44);
            this.lblLink.Name = "lblLink";
            this.lblLink.Text = "Archivo:";
            // 
            // txtLink
            // 
            this.txtLink.Location = new Point(80, 41);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new Size(330, 20);
            this.txtLink.TabIndex = 1;
            // 
            // btnExaminar
            // 
            this.btnExaminar.Location = new Point(416, 40);
            this.btnExaminar.Name = "btnExaminar";
            this.btnExaminar.Size = new Size(30, 22);
            this.btnExaminar.TabIndex = 2;
            this.btnExaminar.Text = "...";
            this.btnExaminar.Click += new EventHandler(this.btnExaminar_Click);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Location = new Point(12, 73);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Título:";
            // 
            // txtTitulo
            // 
            this.txtTitulo.Location = new Point(80, 70);
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new Size(366, 20);
            this.txtTitulo.TabIndex = 3;
            // 
            // chkSincronizar
            // 
            this.chkSincronizar.AutoSize = true;
            this.chkSincronizar.Location = new Point(80, 98);
            this.chkSincronizar.Name = "chkSincronizar";
            this.chkSincronizar.TabIndex = 4;
            this.chkSincronizar.Text = "Sincronizar la carpeta";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(290, 128);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(371, 128);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmAltaLink
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(460, 163);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.lblLink);
            this.Controls.Add(this.txtLink);
            this.Controls.Add(this.btnExaminar);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.chkSincronizar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaLink";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Link";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
