using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta y modificación de un tipo de asunto. Uno nuevo va al grupo Indice, al final del orden.
    /// </summary>
    public class frmAltaTipoAsunto : LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int? codigo;

        private Label lblNombre;
        private TextBox txtNombre;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Grupo (posición de la pestaña) del tipo de asunto nuevo.
        /// </summary>
        public int Indice { get; set; }

        public frmAltaTipoAsunto(string instancia, int numEmpresa, int? codigo = null)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo = codigo;
            InitializeComponent();
            if (this.codigo.HasValue)
            {
                Text = "Modificar tipo de asunto";
                txtNombre.Text = ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, codigo.Value)?.tipoasunto;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            string nombre = txtNombre.Text.Trim();
            if (string.IsNullOrEmpty(nombre))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Indica el nombre del tipo de asunto.");
                return;
            }

            if (codigo.HasValue)
            {
                DataRow fila = ServicioExpedientes.obtenerTiposAsunto(instancia, numEmpresa).AsEnumerable()
                    .FirstOrDefault(r => Convert.ToInt32(r["codigo"]) == codigo.Value);
                int orden = fila == null || fila["orden"] == DBNull.Value ? 0 : Convert.ToInt32(fila["orden"]);
                ServicioExpedientes.actualizarTipoAsunto(instancia, numEmpresa, codigo.Value, orden, nombre);
            }
            else
            {
                int nuevo = ServicioExpedientes.crearTipoAsunto(instancia, numEmpresa, new tipoasun() { tipoasunto = nombre });
                ServicioExpedientes.asignarGrupoTipoAsunto(instancia, numEmpresa, nuevo, Indice);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.lblNombre.Text = "Tipo de asunto:";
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
            // frmAltaTipoAsunto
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
            this.Name = "frmAltaTipoAsunto";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Alta de tipo de asunto";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
