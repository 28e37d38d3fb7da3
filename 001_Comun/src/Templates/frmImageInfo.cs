/*
 * Dialog that collects a title, description and date for an image, prefilled with the file name
 * without its extension and today's date. On accept it hands an ImageData to the FilesAdapter and
 * looks up the stored entry by the returned relative path. It then exposes that entry's absolute
 * path in FileName. With no adapter it shows a message and stays open.
 */
using Modelo.Gestor.Imagenes;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Templates
{
    /// <summary>
    /// Datos de una imagen que se añade a los documentos de la ficha (título, descripción y fecha).
    /// Al aceptar la copia en la carpeta de documentos de la ficha; FileName es entonces la ruta de
    /// esa copia.
    /// </summary>
    public class frmImageInfo : Form
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly FilesAdapter adapter;
        private readonly string rutaOrigen;

        private Label lblTitulo;
        private TextBox txtTitulo;
        private Label lblDescripcion;
        private TextBox txtDescripcion;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Button btnAceptar;
        private Button btnCancelar;

        public string FileName { get; private set; }

        public frmImageInfo(string instancia, int numEmpresa, string fileName, FilesAdapter adapter)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.adapter = adapter;
            this.rutaOrigen = fileName;
            // FileName starts as the source path, so after Cancel, or when the lookup below finds
            // nothing, callers still receive the original path.
            FileName = fileName;
            txtTitulo.Text = Path.GetFileNameWithoutExtension(fileName);
            dtpFecha.Value = DateTime.Today;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (adapter == null)
            {
                MessageBox.Show(this, "La plantilla no está vinculada a ninguna ficha.", "Añadir imagen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ImageData info = new ImageData
            {
                AbsolutePath = rutaOrigen,
                Title = txtTitulo.Text,
                Description = txtDescripcion.Text,
                Date = dtpFecha.Value.Date
            };
            string rutaRelativa = adapter.addImage(info);
            // The match is on RelativePath; if nothing matches, the dialog still returns OK with
            // the source path in FileName.
            ImageData guardada = adapter.listFiles().FirstOrDefault(i => i.RelativePath == rutaRelativa);
            if (guardada != null) FileName = guardada.AbsolutePath;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblTitulo = new Label();
            this.txtTitulo = new TextBox();
            this.lblDescripcion = new Label();
            this.txtDescripcion = new TextBox();
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Location = new System.Drawing.Point(12, 18);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Título";
            // 
            // txtTitulo
            // 
            this.txtTitulo.Location = new System.Drawing.Point(100, 15);
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new System.Drawing.Size(260, 20);
            this.txtTitulo.TabIndex = 0;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new System.Drawing.Point(12, 48);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(100, 45);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(260, 60);
            this.txtDescripcion.TabIndex = 1;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(12, 118);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(100, 115);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(120, 20);
            this.dtpFecha.TabIndex = 2;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(204, 152);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(285, 152);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmImageInfo
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(374, 190);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImageInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Añadir imagen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
