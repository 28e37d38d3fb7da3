using Controles;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Expedientes.Paneles
{
    partial class pnlDatosPersonalizados
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pnlFilasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.lblDatosPersonalizados = new System.Windows.Forms.Label();
            this.campotipo1 = new Controles.MNCampo();
            this.campotipo4 = new Controles.MNCampo();
            this.campofechatipo1 = new Controles.MNCampo();
            this.campotipo2 = new Controles.MNCampo();
            this.campotipo5 = new Controles.MNCampo();
            this.campofechatipo2 = new Controles.MNCampo();
            this.campotipo3 = new Controles.MNCampo();
            this.campotipo6 = new Controles.MNCampo();
            this.campofechatipo3 = new Controles.MNCampo();
            this.campotipo7 = new Controles.MNCampo();
            this.pnlFilasDatos.SuspendLayout();
            this.pnlCabecera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilasDatos
            // 
            this.pnlFilasDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFilasDatos.Controls.Add(this.campotipo1);
            this.pnlFilasDatos.Controls.Add(this.campotipo4);
            this.pnlFilasDatos.Controls.Add(this.campofechatipo1);
            this.pnlFilasDatos.Controls.Add(this.campotipo2);
            this.pnlFilasDatos.Controls.Add(this.campotipo5);
            this.pnlFilasDatos.Controls.Add(this.campofechatipo2);
            this.pnlFilasDatos.Controls.Add(this.campotipo3);
            this.pnlFilasDatos.Controls.Add(this.campotipo6);
            this.pnlFilasDatos.Controls.Add(this.campofechatipo3);
            this.pnlFilasDatos.Controls.Add(this.campotipo7);
            this.pnlFilasDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilasDatos.Location = new System.Drawing.Point(0, 54);
            this.pnlFilasDatos.Name = "pnlFilasDatos";
            this.pnlFilasDatos.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.pnlFilasDatos.Size = new System.Drawing.Size(531, 354);
            this.pnlFilasDatos.TabIndex = 12;
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCabecera.Controls.Add(this.lblDatosPersonalizados);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(531, 54);
            this.pnlCabecera.TabIndex = 13;
            // 
            // lblDatosPersonalizados
            // 
            this.lblDatosPersonalizados.AutoSize = true;
            this.lblDatosPersonalizados.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDatosPersonalizados.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblDatosPersonalizados.Location = new System.Drawing.Point(5, 31);
            this.lblDatosPersonalizados.Name = "lblDatosPersonalizados";
            this.lblDatosPersonalizados.Size = new System.Drawing.Size(258, 20);
            this.lblDatosPersonalizados.TabIndex = 0;
            this.lblDatosPersonalizados.Tag = "Inf";
            this.lblDatosPersonalizados.Text = "Ficha de Datos Personalizados";
            this.lblDatosPersonalizados.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // campotipo1
            // 
            this.campotipo1.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo1.ColumnasQueOcupa = 1;
            this.campotipo1.Etiqueta = "Nombre Campo";
            this.campotipo1.FilasQueOcupa = 0;
            this.campotipo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo1.Location = new System.Drawing.Point(3, 3);
            this.campotipo1.MaxLength = 0;
            this.campotipo1.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo1.Name = "campotipo1";
            this.campotipo1.Size = new System.Drawing.Size(170, 46);
            this.campotipo1.SoloLectura = false;
            this.campotipo1.TabIndex = 0;
            this.campotipo1.Tipo = TipoCampo.Texto;
            this.campotipo1.Valor = "";
            // 
            // campotipo4
            // 
            this.campotipo4.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo4.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo4.ColumnasQueOcupa = 1;
            this.campotipo4.Etiqueta = "Nombre Campo";
            this.campotipo4.FilasQueOcupa = 0;
            this.campotipo4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo4.Location = new System.Drawing.Point(179, 3);
            this.campotipo4.MaxLength = 0;
            this.campotipo4.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo4.Name = "campotipo4";
            this.campotipo4.Size = new System.Drawing.Size(170, 46);
            this.campotipo4.SoloLectura = false;
            this.campotipo4.TabIndex = 1;
            this.campotipo4.Tipo = TipoCampo.Combo;
            this.campotipo4.Valor = "";
            // 
            // campofechatipo1
            // 
            this.campofechatipo1.BackColor = System.Drawing.SystemColors.Window;
            this.campofechatipo1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campofechatipo1.ColumnasQueOcupa = 1;
            this.campofechatipo1.Etiqueta = "Nombre Campo";
            this.campofechatipo1.FilasQueOcupa = 0;
            this.campofechatipo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campofechatipo1.Location = new System.Drawing.Point(3, 55);
            this.campofechatipo1.MaxLength = 0;
            this.campofechatipo1.MinimumSize = new System.Drawing.Size(0, 45);
            this.campofechatipo1.Name = "campofechatipo1";
            this.campofechatipo1.Size = new System.Drawing.Size(170, 46);
            this.campofechatipo1.SoloLectura = false;
            this.campofechatipo1.TabIndex = 2;
            this.campofechatipo1.Tipo = TipoCampo.Fecha;
            this.campofechatipo1.Valor = null;
            // 
            // campotipo2
            // 
            this.campotipo2.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo2.ColumnasQueOcupa = 1;
            this.campotipo2.Etiqueta = "Nombre Campo";
            this.campotipo2.FilasQueOcupa = 0;
            this.campotipo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo2.Location = new System.Drawing.Point(179, 55);
            this.campotipo2.MaxLength = 0;
            this.campotipo2.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo2.Name = "campotipo2";
            this.campotipo2.Size = new System.Drawing.Size(170, 46);
            this.campotipo2.SoloLectura = false;
            this.campotipo2.TabIndex = 3;
            this.campotipo2.Tipo = TipoCampo.Texto;
            this.campotipo2.Valor = "";
            // 
            // campotipo5
            // 
            this.campotipo5.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo5.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo5.ColumnasQueOcupa = 1;
            this.campotipo5.Etiqueta = "Nombre Campo";
            this.campotipo5.FilasQueOcupa = 0;
            this.campotipo5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo5.Location = new System.Drawing.Point(3, 107);
            this.campotipo5.MaxLength = 0;
            this.campotipo5.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo5.Name = "campotipo5";
            this.campotipo5.Size = new System.Drawing.Size(170, 46);
            this.campotipo5.SoloLectura = false;
            this.campotipo5.TabIndex = 4;
            this.campotipo5.Tipo = TipoCampo.Combo;
            this.campotipo5.Valor = "";
            // 
            // campofechatipo2
            // 
            this.campofechatipo2.BackColor = System.Drawing.SystemColors.Window;
            this.campofechatipo2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campofechatipo2.ColumnasQueOcupa = 1;
            this.campofechatipo2.Etiqueta = "Nombre Campo";
            this.campofechatipo2.FilasQueOcupa = 0;
            this.campofechatipo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campofechatipo2.Location = new System.Drawing.Point(179, 107);
            this.campofechatipo2.MaxLength = 0;
            this.campofechatipo2.MinimumSize = new System.Drawing.Size(0, 45);
            this.campofechatipo2.Name = "campofechatipo2";
            this.campofechatipo2.Size = new System.Drawing.Size(170, 46);
            this.campofechatipo2.SoloLectura = false;
            this.campofechatipo2.TabIndex = 5;
            this.campofechatipo2.Tipo = TipoCampo.Fecha;
            this.campofechatipo2.Valor = null;
            // 
            // campotipo3
            // 
            this.campotipo3.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo3.ColumnasQueOcupa = 1;
            this.campotipo3.Etiqueta = "Nombre Campo";
            this.campotipo3.FilasQueOcupa = 0;
            this.campotipo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo3.Location = new System.Drawing.Point(3, 159);
            this.campotipo3.MaxLength = 0;
            this.campotipo3.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo3.Name = "campotipo3";
            this.campotipo3.Size = new System.Drawing.Size(170, 46);
            this.campotipo3.SoloLectura = false;
            this.campotipo3.TabIndex = 6;
            this.campotipo3.Tipo = TipoCampo.Texto;
            this.campotipo3.Valor = "";
            // 
            // campotipo6
            // 
            this.campotipo6.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo6.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo6.ColumnasQueOcupa = 1;
            this.campotipo6.Etiqueta = "Nombre Campo";
            this.campotipo6.FilasQueOcupa = 0;
            this.campotipo6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo6.Location = new System.Drawing.Point(179, 159);
            this.campotipo6.MaxLength = 0;
            this.campotipo6.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo6.Name = "campotipo6";
            this.campotipo6.Size = new System.Drawing.Size(170, 46);
            this.campotipo6.SoloLectura = false;
            this.campotipo6.TabIndex = 7;
            this.campotipo6.Tipo = TipoCampo.Combo;
            this.campotipo6.Valor = "";
            // 
            // campofechatipo3
            // 
            this.campofechatipo3.BackColor = System.Drawing.SystemColors.Window;
            this.campofechatipo3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campofechatipo3.ColumnasQueOcupa = 1;
            this.campofechatipo3.Etiqueta = "Nombre Campo";
            this.campofechatipo3.FilasQueOcupa = 0;
            this.campofechatipo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campofechatipo3.Location = new System.Drawing.Point(3, 211);
            this.campofechatipo3.MaxLength = 0;
            this.campofechatipo3.MinimumSize = new System.Drawing.Size(0, 45);
            this.campofechatipo3.Name = "campofechatipo3";
            this.campofechatipo3.Size = new System.Drawing.Size(170, 46);
            this.campofechatipo3.SoloLectura = false;
            this.campofechatipo3.TabIndex = 8;
            this.campofechatipo3.Tipo = TipoCampo.Fecha;
            this.campofechatipo3.Valor = null;
            // 
            // campotipo7
            // 
            this.campotipo7.BackColor = System.Drawing.SystemColors.Window;
            this.campotipo7.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.campotipo7.ColumnasQueOcupa = 3;
            this.campotipo7.Etiqueta = "Nombre Campo";
            this.campotipo7.FilasQueOcupa = 3;
            this.campotipo7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campotipo7.Location = new System.Drawing.Point(179, 211);
            this.campotipo7.MaxLength = 0;
            this.campotipo7.MinimumSize = new System.Drawing.Size(0, 45);
            this.campotipo7.Name = "campotipo7";
            this.campotipo7.Size = new System.Drawing.Size(170, 46);
            this.campotipo7.SoloLectura = false;
            this.campotipo7.TabIndex = 11;
            this.campotipo7.Tipo = TipoCampo.TextoGrande;
            this.campotipo7.Valor = "";
            // 
            // pnlDatosPersonalizados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFilasDatos);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlDatosPersonalizados";
            this.Size = new System.Drawing.Size(531, 408);
            this.pnlFilasDatos.ResumeLayout(false);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel pnlFilasDatos;
        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Label lblDatosPersonalizados;
        private Controles.MNCampo campotipo1;
        private Controles.MNCampo campotipo4;
        private Controles.MNCampo campofechatipo1;
        private Controles.MNCampo campotipo2;
        private Controles.MNCampo campotipo5;
        private Controles.MNCampo campofechatipo2;
        private Controles.MNCampo campotipo3;
        private Controles.MNCampo campotipo6;
        private Controles.MNCampo campofechatipo3;
        private Controles.MNCampo campotipo7;
    }
}
