/*
 * Opens an RTF document in a rich edit control and, when Guardar is pressed, writes it back as RTF
 * over the same path. The document is either a template whose path PlantillasHelper resolves from
 * an id, or any file given by its path. Both buttons set DialogResult before closing, so the
 * caller can tell a save (OK) from a cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;

namespace Comun.PlantillasRTF
{
    /// <summary>
    /// Editor de un documento RTF: una plantilla RTF por su id o un fichero por su ruta. Guardar
    /// escribe el documento en su fichero y cierra con OK.
    /// </summary>
    public class frmEditorRTF : Controles.IxraLix.LorreVik
    {
        private readonly string _ruta;

        private RichEditControl richEditControl;
        private Panel pnlBotones;
        private Button btnGuardar;
        private Button btnCancelar;

        /// <summary>
        /// Passes a null name, so the window title becomes the template file's name without its
        /// extension.
        /// </summary>
        public frmEditorRTF(string instancia, int numEmpresa, int idPlantilla)
            : this(null, PlantillasHelper.obtenerRutaPlantilla(instancia, idPlantilla))
        {
        }

        public frmEditorRTF(string nombre, string ruta)
        {
            _ruta = ruta;
            InitializeComponent();
            this.Text = string.IsNullOrEmpty(nombre) ? Path.GetFileNameWithoutExtension(ruta) : nombre;
            // A missing file is not an error: the editor opens empty, and saving then writes the
            // new document to _ruta.
            if (File.Exists(ruta))
                richEditControl.LoadDocument(ruta, DocumentFormat.Rtf);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            richEditControl.SaveDocument(_ruta, DocumentFormat.Rtf);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.richEditControl = new RichEditControl();
            this.pnlBotones = new Panel();
            this.btnGuardar = new Button();
            this.btnCancelar = new Button();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // richEditControl
            // 
            this.richEditControl.Dock = DockStyle.Fill;
            this.richEditControl.Name = "richEditControl";
            this.richEditControl.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnGuardar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Height = 40;
            this.pnlBotones.Name = "pnlBotones";
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGuardar.Location = new System.Drawing.Point(524, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 25);
            this.btnGuardar.TabIndex = 1;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.Location = new System.Drawing.Point(620, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmEditorRTF
            // 
            this.ClientSize = new System.Drawing.Size(720, 560);
            this.Controls.Add(this.richEditControl);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmEditorRTF";
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
