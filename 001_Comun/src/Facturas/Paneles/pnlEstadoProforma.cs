/*
 * Shows and edits the status text of a proforma or of a received invoice through a label and an
 * editable combo box. Inicializar stores the context and fills the combo with the allowed states.
 * It pulls them from the received-invoice service when esRecibida is set, and from the proforma
 * service otherwise. CargarDatos copies an entity's status into the combo's text, and GuardarDatos
 * writes that text back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Servicios;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public class pnlEstadoProforma : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Context kept from Inicializar; RellenarCombo reads it to pick the state source and to
        /// query it.
        /// </summary>
        string instancia;
        int numEmpresa;
        config configuracion;
        Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura;
        bool esRecibida;

        private System.Windows.Forms.Label lblEstado;
        private System.Windows.Forms.ComboBox txtEstado;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns the combo's text, typed or picked, not a bound value, so a state absent from the
        /// list can still come through, up to MaxLength 50.
        /// </summary>
        public string Estado
        {
            get { return txtEstado.Text; }
        }

        public pnlEstadoProforma()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa, config configuracion, Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura)
        {
            Inicializar(instancia, numEmpresa, configuracion, tipoFactura, false);
        }

        /// <summary>
        /// Must run before CargarDatos, because RellenarCombo ends by blanking Text and would wipe
        /// a value loaded earlier.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion, Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura, bool esRecibida)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.tipoFactura = tipoFactura;
            this.esRecibida = esRecibida;
            RellenarCombo();
        }
        
        private void RellenarCombo()
        {
            // Display and value both read each item's "valor" member, so the visible Text is that
            // same state string.
            txtEstado.DisplayMember = txtEstado.ValueMember = "valor";
            if (esRecibida)
                txtEstado.DataSource = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.obtenerEstados(instancia, numEmpresa, tipoFactura);
            else
                txtEstado.DataSource = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerEstadosProformas(instancia, numEmpresa, tipoFactura);
            
            // Binding a data source selects its first item; clearing the index and text keeps the
            // box empty until CargarDatos fills it.
            txtEstado.SelectedIndex = -1;
            txtEstado.Text = string.Empty;
        }

        public void CargarDatos(proforma proforma)
        {
            txtEstado.Text = proforma.estado;
        }

        public void CargarDatos(contagastos factRecibida)
        {
            txtEstado.Text = factRecibida.estadoPedido;
        }

        /// <summary>
        /// Writes whatever Text holds, empty included, straight into the entity with no check
        /// against the list.
        /// </summary>
        public void GuardarDatos(proforma proforma)
        {
            proforma.estado = txtEstado.Text;
        }

        public void GuardarDatos(contagastos factRecibida)
        {
            factRecibida.estadoPedido = txtEstado.Text;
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
            this.lblEstado = new System.Windows.Forms.Label();
            this.txtEstado = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblEstado.Location = new System.Drawing.Point(-2, 1);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(34, 12);
            this.lblEstado.TabIndex = 10;
            this.lblEstado.Text = "Estado";
            // 
            // txtEstado
            // 
            this.txtEstado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstado.FormattingEnabled = true;
            this.txtEstado.Location = new System.Drawing.Point(0, 13);
            this.txtEstado.MaxLength = 50;
            this.txtEstado.Name = "txtEstado";
            this.txtEstado.Size = new System.Drawing.Size(225, 21);
            this.txtEstado.TabIndex = 9;
            // 
            // pnlEstadoProforma
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEstado);
            this.Controls.Add(this.txtEstado);
            this.Name = "pnlEstadoProforma";
            this.Size = new System.Drawing.Size(225, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
