/*
 * Lets the user choose which kind of document to produce: an official invoice, the middle option
 * (Albarán or Proforma) or Pedido. Inicializar takes the document type the panel is opened from
 * and decides traspaso mode, which buttons show and where they sit. TipoSeleccionado reads the
 * choice on demand. Each radio click also raises CheckCambiado with the type worked out the same
 * way. Inicializar must run first, because the meaning of the middle button depends on the
 * traspasar flag it sets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Servicios;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion;

namespace Comun.Facturas.Paneles
{
    public class pnlFacturar : Controles.IxraLix.MNUserControl
    {
        config config;
        private ServicioFacturacion.ClaseCuenta tipo = 0;
        /// <summary>
        /// True when the source type is neither ALBARAN nor PROFORMA; it drives both the layout and
        /// the type the middle button stands for.
        /// </summary>
        private bool traspasar = false;

        private System.Windows.Forms.Panel pnlCheck;
        private System.Windows.Forms.RadioButton radOficial;
        private System.Windows.Forms.RadioButton radProfAlb;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbTipoProf;
        private System.Windows.Forms.RadioButton radPedido;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Handlers get the clicked radio button and the document type it maps to.
        /// </summary>
        public delegate void CheckCambiadoHandler(Object sender, ServicioFacturacion.ClaseCuenta tipoCuenta);
        public event CheckCambiadoHandler CheckCambiado;
        
        public pnlFacturar()
        {
            InitializeComponent();
        }

        private void RellenarComboTipo()
        {
            cmbTipoProf.Items.Clear();
            cmbTipoProf.Items.Add("Albarán");
            cmbTipoProf.Items.Add("Proforma");
            cmbTipoProf.Items.Add("Presupuesto");
            cmbTipoProf.Items.Add("Pedido");
            cmbTipoProf.Items.Add("Orden de Trabajo");
        }

        public void Inicializar(config config, ServicioFacturacion.ClaseCuenta tipo)
        {
            this.config = config;
            this.tipo = tipo;
            // For example, opening from PEDIDO gives traspasar true, yet radPedido is then hidden,
            // so only Oficial and, if bverAlbaran is 1, Albarán remain.
            traspasar = (tipo != ServicioFacturacion.ClaseCuenta.ALBARAN) && (tipo != ServicioFacturacion.ClaseCuenta.PROFORMA);
            
            if (traspasar)
            {
                radProfAlb.Visible = (config.bverAlbaran == 1);
                radProfAlb.Text = "Albarán";
                // Moves Pedido left from its designer x of 213 so that it sits next to the shorter
                // Albarán caption.
                radPedido.Location = new System.Drawing.Point(167, radPedido.Location.Y);

                radPedido.Visible =  tipo!=ServicioFacturacion.ClaseCuenta.PEDIDO && tipo!=ServicioFacturacion.ClaseCuenta.PRESUPUESTO && (config.bverPedido == 1);
                // With Albarán hidden, Pedido takes its slot at x 100, so no gap is left after
                // Oficial.
                if (!radProfAlb.Visible && radPedido.Visible)
                    radPedido.Location = radProfAlb.Location;
                
                RellenarComboTipo();
                
            }
            else
            {
                // For ALBARAN or PROFORMA the middle button stays visible with its Factura
                // Proforma caption but cannot be clicked, and Pedido is hidden.
                radPedido.Visible = false;
                radProfAlb.Enabled = false;
            }            
        }

        public ServicioFacturacion.ClaseCuenta TipoSeleccionado()
        {
            // Only a button that is both visible and checked counts, so a hidden button left
            // checked is ignored. If no button matches, OFICIAL is returned. The middle button
            // means PROFORMA in traspaso mode and ALBARAN otherwise.
            if (radOficial.Visible && radOficial.Checked)
                return ServicioFacturacion.ClaseCuenta.OFICIAL;
            else if (radProfAlb.Visible && radProfAlb.Checked)
                if (traspasar)
                    return ServicioFacturacion.ClaseCuenta.PROFORMA;
                else
                    return ServicioFacturacion.ClaseCuenta.ALBARAN;
            else if (radPedido.Visible && radPedido.Checked)
                return ServicioFacturacion.ClaseCuenta.PEDIDO;
            else
                return ServicioFacturacion.ClaseCuenta.OFICIAL;
        }

        /// <summary>
        /// Runs on every click of any of the three buttons, including one that is already checked.
        /// It maps the buttons as TipoSeleccionado does, but starts from ALBARAN, which is what
        /// goes out when no visible button is checked.
        /// </summary>
        private void radio_Click(object sender, EventArgs e)
        {
            ServicioFacturacion.ClaseCuenta tipo = ServicioFacturacion.ClaseCuenta.ALBARAN;
            if ( traspasar){
               // para cuando es traspaso

               if (radOficial.Visible && radOficial.Checked)
                   tipo = ServicioFacturacion.ClaseCuenta.OFICIAL;
               else if (radProfAlb.Visible && radProfAlb.Checked)
                   tipo = ServicioFacturacion.ClaseCuenta.PROFORMA;
               else if (radPedido.Visible && radPedido.Checked)
                   tipo = ServicioFacturacion.ClaseCuenta.PEDIDO;   
 
                // With no subscribers the click only changes the radio state; nothing is raised.
                if (CheckCambiado != null)
                    CheckCambiado(sender, tipo);
            }
            else{
                // para cuando es planilla de  ventas sin traspaso
                if (radOficial.Visible && radOficial.Checked)
                    tipo = ServicioFacturacion.ClaseCuenta.OFICIAL;
                else if (radProfAlb.Visible && radProfAlb.Checked)
                    tipo = ServicioFacturacion.ClaseCuenta.ALBARAN;

                if (CheckCambiado != null)
                    CheckCambiado(sender, tipo);
            }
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
            this.pnlCheck = new System.Windows.Forms.Panel();
            this.radPedido = new System.Windows.Forms.RadioButton();
            this.radProfAlb = new System.Windows.Forms.RadioButton();
            this.radOficial = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbTipoProf = new System.Windows.Forms.ComboBox();
            this.pnlCheck.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCheck
            // 
            this.pnlCheck.Controls.Add(this.radPedido);
            this.pnlCheck.Controls.Add(this.radProfAlb);
            this.pnlCheck.Controls.Add(this.radOficial);
            this.pnlCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCheck.Location = new System.Drawing.Point(0, 0);
            this.pnlCheck.Name = "pnlCheck";
            this.pnlCheck.Size = new System.Drawing.Size(277, 35);
            this.pnlCheck.TabIndex = 0;
            // 
            // radPedido
            // 
            this.radPedido.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radPedido.AutoSize = true;
            this.radPedido.Location = new System.Drawing.Point(213, 9);
            this.radPedido.Name = "radPedido";
            this.radPedido.Size = new System.Drawing.Size(58, 17);
            this.radPedido.TabIndex = 2;
            this.radPedido.Text = "Pedido";
            this.radPedido.UseVisualStyleBackColor = true;
            this.radPedido.Click += new System.EventHandler(this.radio_Click);
            // 
            // radProfAlb
            // 
            this.radProfAlb.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radProfAlb.AutoSize = true;
            this.radProfAlb.Location = new System.Drawing.Point(100, 9);
            this.radProfAlb.Name = "radProfAlb";
            this.radProfAlb.Size = new System.Drawing.Size(106, 17);
            this.radProfAlb.TabIndex = 1;
            this.radProfAlb.Text = "Factura Proforma";
            this.radProfAlb.UseVisualStyleBackColor = true;
            this.radProfAlb.Click += new System.EventHandler(this.radio_Click);
            // 
            // radOficial
            // 
            this.radOficial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radOficial.AutoSize = true;
            this.radOficial.Checked = true;
            this.radOficial.Location = new System.Drawing.Point(3, 9);
            this.radOficial.Name = "radOficial";
            this.radOficial.Size = new System.Drawing.Size(91, 17);
            this.radOficial.TabIndex = 0;
            this.radOficial.TabStop = true;
            this.radOficial.Text = "Factura oficial";
            this.radOficial.UseVisualStyleBackColor = true;
            this.radOficial.Click += new System.EventHandler(this.radio_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbTipoProf);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(277, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(223, 35);
            this.panel1.TabIndex = 1;
            // 
            // cmbTipoProf
            // 
            this.cmbTipoProf.FormattingEnabled = true;
            this.cmbTipoProf.Location = new System.Drawing.Point(7, 9);
            this.cmbTipoProf.Name = "cmbTipoProf";
            this.cmbTipoProf.Size = new System.Drawing.Size(121, 21);
            this.cmbTipoProf.TabIndex = 0;
            this.cmbTipoProf.Visible = false;
            // 
            // pnlFacturar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlCheck);
            this.Name = "pnlFacturar";
            this.Size = new System.Drawing.Size(500, 35);
            this.pnlCheck.ResumeLayout(false);
            this.pnlCheck.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
