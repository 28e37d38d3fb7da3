/*
 * Shows the expediente used for a company's cuadro de mandos and lets the user pick another one to
 * store as its counter. CargarDatos must run first: it keeps the context that the instance,
 * company and operator properties read, and it loads the current expediente. The button only
 * changes the expediente in memory, and GuardarDatos writes its inumexp and iyear.
 */
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using System;

namespace Comun.Gestor.Paneles.Cuadro_Mandos
{
    using static Modelo.Factorias.Servicios;
    public class pnlConfCuadroMandos : System.Windows.Forms.UserControl
    {
        private ContextoUsu contexto;
        private expedien _expediente;

        private System.Windows.Forms.Panel pnlExpCM;
        private System.Windows.Forms.Label lblExpCM;
        private System.Windows.Forms.TextBox txtExpCM;
        private System.Windows.Forms.Button btnExpCM;

        /// <summary>
        /// These properties read contexto on each use, so they throw a NullReferenceException if
        /// used before CargarDatos has set it.
        /// </summary>
        private string _instancia => contexto.instancia;
        private int _numEmpresa => contexto.numEmpresa;
        private Operador _operador => contexto.operador;

        private System.ComponentModel.IContainer components = null;

        public pnlConfCuadroMandos()
        {
            InitializeComponent();
        }

        public void CargarDatos(ContextoUsu contexto)
        {
            this.contexto = contexto;

            _expediente = GestorCuadros.ObtenerExpedienteCuadroMandos(contexto.instancia, contexto.numEmpresa);

            this.txtExpCM.Text = _expediente.descripcion;
        }
        public void GuardarDatos()
        {
            // Saves whichever expediente was last loaded or picked; a choice made with the button
            // is not stored until this is called.
            GestorCuadros.GuardarContadorCuadroMandos(_instancia, _numEmpresa,
                _expediente.inumexp, _expediente.iyear);
        }

        private void btnExpCM_Click(object sender, EventArgs e)
        {
            // Pantalla para buscar expedientes
            var frmSeleccion = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes);

            if (frmSeleccion.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            var inumexp = frmSeleccion.inumexpSeleccionado;
            var iyear = frmSeleccion.iyearSeleccionado;

            // Verificar que el expediente sigue existiendo
            var expediente = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, inumexp, iyear);

            // If the chosen expediente can no longer be found, the previous one and its text stay
            // as they were.
            if (expediente == null) return;

            // Guardar el nuevo expediente
            _expediente = expediente;

            // Mostrar la información del expediente
            txtExpCM.Text = _expediente.descripcion;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlExpCM = new System.Windows.Forms.Panel();
            this.lblExpCM = new System.Windows.Forms.Label();
            this.txtExpCM = new System.Windows.Forms.TextBox();
            this.btnExpCM = new System.Windows.Forms.Button();
            this.pnlExpCM.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlExpCM
            // 
            this.pnlExpCM.Controls.Add(this.lblExpCM);
            this.pnlExpCM.Controls.Add(this.txtExpCM);
            this.pnlExpCM.Controls.Add(this.btnExpCM);
            this.pnlExpCM.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExpCM.Location = new System.Drawing.Point(0, 0);
            this.pnlExpCM.Name = "pnlExpCM";
            this.pnlExpCM.Size = new System.Drawing.Size(517, 56);
            this.pnlExpCM.TabIndex = 59;
            // 
            // lblExpCM
            // 
            this.lblExpCM.AutoSize = true;
            this.lblExpCM.Location = new System.Drawing.Point(11, 9);
            this.lblExpCM.Name = "lblExpCM";
            this.lblExpCM.Size = new System.Drawing.Size(168, 13);
            this.lblExpCM.TabIndex = 0;
            this.lblExpCM.Text = "Expediente de Cuadro de Mandos";
            // 
            // txtExpCM
            // 
            this.txtExpCM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtExpCM.Location = new System.Drawing.Point(14, 25);
            this.txtExpCM.Name = "txtExpCM";
            this.txtExpCM.ReadOnly = true;
            this.txtExpCM.Size = new System.Drawing.Size(464, 20);
            this.txtExpCM.TabIndex = 0;
            // 
            // btnExpCM
            // 
            this.btnExpCM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnExpCM.Location = new System.Drawing.Point(482, 24);
            this.btnExpCM.Name = "btnExpCM";
            this.btnExpCM.Size = new System.Drawing.Size(27, 23);
            this.btnExpCM.TabIndex = 1;
            this.btnExpCM.Text = "...";
            this.btnExpCM.UseVisualStyleBackColor = true;
            this.btnExpCM.Click += new System.EventHandler(this.btnExpCM_Click);
            // 
            // pnlConfCuadroMandos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlExpCM);
            this.Name = "pnlConfCuadroMandos";
            this.Size = new System.Drawing.Size(517, 58);
            this.pnlExpCM.ResumeLayout(false);
            this.pnlExpCM.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
