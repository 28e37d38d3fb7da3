using System.ComponentModel;

using System.Windows.Forms;

using DevExpress.XtraEditors;

using Modelo;

using Modelo.Entidades;
using Modelo.Servicios;

namespace Comun.Oportunidades.Pestañas
{
    using static Modelo.Factorias.Servicios;
    partial class pnlConfigCompras : UserControl
    {
        #region Propiedades

        private Modelo.Contexto.ContextoUsu contexto ;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkCrearActuGasto;
        private System.Windows.Forms.CheckBox chkFactUnicaProveedor;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructores

        public pnlConfigCompras()
        {
            InitializeComponent();
        }

        #endregion
        #region Métodos

        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto)
        {
            this.contexto = contexto;

            chkCrearActuGasto.Checked = contexto.configuracion.bCrearTRGastoCompra;
            chkFactUnicaProveedor.Checked = contexto.configuracion.bFactUnicaProveedor;
        }

        public void GuardarDatos()
        {
            if(contexto.configuracion.bCrearTRGastoCompra != chkCrearActuGasto.Checked)
            {
                contexto.configuracion.setValorConfigVisualizacion("bCrearTRGastoCompra", chkCrearActuGasto.Checked);
                ServicioComun.actualizarConfigVisualizacion(((Modelo.Contexto.ContextoCom)contexto).instancia, contexto.numEmpresa, chkCrearActuGasto.Checked, "bCrearTRGastoCompra");
            }
            if(contexto.configuracion.bFactUnicaProveedor != chkFactUnicaProveedor.Checked)
            {
                contexto.configuracion.setValorConfigVisualizacion("bFactUnicaProveedor", chkFactUnicaProveedor.Checked);
                ServicioComun.actualizarConfigVisualizacion(((Modelo.Contexto.ContextoCom)contexto).instancia, contexto.numEmpresa, chkFactUnicaProveedor.Checked, "bFactUnicaProveedor");

            }
        }
        #endregion
        #region Diseñador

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkCrearActuGasto = new System.Windows.Forms.CheckBox();
            this.chkFactUnicaProveedor = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.chkFactUnicaProveedor);
            this.panel1.Controls.Add(this.chkCrearActuGasto);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 150);
            this.panel1.TabIndex = 0;
            // 
            // chkCrearActuGasto
            // 
            this.chkCrearActuGasto.AutoSize = true;
            this.chkCrearActuGasto.Location = new System.Drawing.Point(28, 32);
            this.chkCrearActuGasto.Name = "chkCrearActuGasto";
            this.chkCrearActuGasto.Size = new System.Drawing.Size(361, 17);
            this.chkCrearActuGasto.TabIndex = 0;
            this.chkCrearActuGasto.Text = "Crear actuación de Time Report Gasto al asociar la compra a una ficha";
            this.chkCrearActuGasto.UseVisualStyleBackColor = true;
            // 
            // chkFactUnicaProveedor
            // 
            this.chkFactUnicaProveedor.AutoSize = true;
            this.chkFactUnicaProveedor.Location = new System.Drawing.Point(28, 65);
            this.chkFactUnicaProveedor.Name = "chkFactUnicaProveedor";
            this.chkFactUnicaProveedor.Size = new System.Drawing.Size(216, 17);
            this.chkFactUnicaProveedor.TabIndex = 1;
            this.chkFactUnicaProveedor.Text = "Generar una única Factura al Proveedor";
            this.chkFactUnicaProveedor.UseVisualStyleBackColor = true;
            // 
            // pnlConfigCompras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "pnlConfigCompras";
            this.Size = new System.Drawing.Size(484, 150);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
