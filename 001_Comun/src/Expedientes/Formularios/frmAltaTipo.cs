/*
 * Base dialog that asks for a single name and hands it to the derived class to save. With a codigo
 * it modifies that item; without one it creates a new item. The title and label come from the
 * constructor's tipo and etiqueta. Accept trims the name, refuses it when empty, calls Guardar and
 * closes with OK. Derived forms set the initial text through Nombre.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Expedientes.Formularios
{
    /// <summary>
    /// Alta y modificación de un tipo (de asunto, de procedimiento...) por su nombre. Uno nuevo va al
    /// grupo Indice, al final del orden.
    /// </summary>
    public abstract class frmAltaTipo : LorreVik
    {
        protected readonly string instancia;
        protected readonly int numEmpresa;
        /// <summary>
        /// Null means a new item; a value is the item to modify.
        /// </summary>
        protected readonly int? codigo;
        private readonly string tipo;

        private Label lblNombre;
        private TextBox txtNombre;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Grupo (posición de la pestaña) del tipo nuevo.
        /// </summary>
        public int Indice { get; set; }

        protected frmAltaTipo(string instancia, int numEmpresa, int? codigo, string tipo, string etiqueta)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo = codigo;
            this.tipo = tipo;
            InitializeComponent();
            lblNombre.Text = etiqueta;
            Text = (codigo.HasValue ? "Modificar " : "Alta de ") + tipo;
        }

        /// <summary>
        /// Write-only: the text box is the only place the name is kept, and accept reads it back
        /// from there.
        /// </summary>
        protected string Nombre
        {
            set { txtNombre.Text = value; }
        }

        /// <summary>
        /// Guarda el nombre: modifica el tipo codigo, o crea uno nuevo en el grupo Indice.
        /// </summary>
        protected abstract void Guardar(string nombre);

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            string nombre = txtNombre.Text.Trim();
            // Spaces alone also count as empty because the text was trimmed first.
            if (string.IsNullOrEmpty(nombre))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Indica el nombre del " + tipo + ".");
                return;
            }
            // If Guardar throws, the form stays open with no result set.
            Guardar(nombre);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds the controls in code. The form's Name is taken from the runtime type, so each
        /// derived form gets its own name.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new Point(12, 18);
            this.lblNombre.Name = "lblNombre";
                        // 
            // txtNombre
            // 
            this.txtNombre.Location = new Point(120, 15);
            this.txtNombre.MaxLength = 100;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(300, 20);
            this.txtNombre.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(264, 52);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(345, 52);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmAltaTipo
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(436, 87);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetType().Name;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
