/*
 * Shows a ReglasCorreo control in a dialog that opens centred on its parent, built from the given
 * user context. The constructor creates the control before InitializeComponent runs. After the
 * form's own settings are applied, it adds the control, docked to fill, inside a suspended layout.
 * The control then resizes with the form above the form's minimum size.
 */
using System.Windows.Forms;

namespace Comun.Correo.Reglas
{
    public class frmReglas : Form
    {

        #region Propiedades
        Modelo.Contexto.ContextoUsu contexto;

        string _instancia => this.contexto.instancia;
        int _num_empresa => this.contexto.numEmpresa;

        Modelo.Entidades.Operador _operador => this.contexto.operador;

        ReglasCorreo reglas;
        #endregion

        private System.ComponentModel.IContainer components = null;

        public frmReglas(Modelo.Contexto.ContextoUsu contexto)
        {
            this.contexto = contexto;
            this.reglas = new ReglasCorreo(contexto, true,40);
            InitializeComponent();

            this.SuspendLayout();
            
            this.reglas.Dock = DockStyle.Fill;
            this.reglas.Location = new System.Drawing.Point(0, 0);
            this.reglas.Name = "reglas";
            // Dock Fill takes over sizing once layout resumes, so this starting size only holds
            // until then.
            this.reglas.Size =this.Size;
            this.reglas.TabIndex = 0;

            this.Controls.Add(reglas);
            this.ResumeLayout(false);


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmReglas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 439);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(564, 381);
            this.Name = "frmReglas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Definir reglas";
            this.ResumeLayout(false);
        }
    }
}
