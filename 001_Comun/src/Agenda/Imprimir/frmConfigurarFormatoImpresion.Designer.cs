namespace Comun.Agenda.Imprimir
{
    partial class frmConfigurarFormatoImpresion
    {
        private System.ComponentModel.IContainer components = null;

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
            this.mnBtnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnTiempoDesde = new Controles.MNCampo();
            this.mnComboEstiloImprimir = new Controles.MNCampo();
            this.mnTiempoHasta = new Controles.MNCampo();
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.mnPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnBtnAceptar
            // 
            this.mnBtnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.mnBtnAceptar.FlatAppearance.BorderSize = 0;
            this.mnBtnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.mnBtnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.mnBtnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mnBtnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnBtnAceptar.ForeColor = System.Drawing.Color.White;
            this.mnBtnAceptar.Location = new System.Drawing.Point(78, 204);
            this.mnBtnAceptar.Name = "mnBtnAceptar";
            this.mnBtnAceptar.Size = new System.Drawing.Size(90, 40);
            this.mnBtnAceptar.TabIndex = 9;
            this.mnBtnAceptar.Text = "Aceptar";
            this.mnBtnAceptar.UseVisualStyleBackColor = false;
            this.mnBtnAceptar.Click += new System.EventHandler(this.mnBtnAceptar_Click);
            // 
            // mnTiempoDesde
            // 
            this.mnTiempoDesde.AutoHideBorder = false;
            this.mnTiempoDesde.BackColor = System.Drawing.SystemColors.Window;
            this.mnTiempoDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTiempoDesde.ColumnasQueOcupa = 0;
            this.mnTiempoDesde.Etiqueta = "Desde:";
            this.mnTiempoDesde.FilasQueOcupa = 0;
            this.mnTiempoDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTiempoDesde.Location = new System.Drawing.Point(41, 86);
            this.mnTiempoDesde.MaxLength = 0;
            this.mnTiempoDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiempoDesde.Name = "mnTiempoDesde";
            this.mnTiempoDesde.Size = new System.Drawing.Size(170, 46);
            this.mnTiempoDesde.SoloLectura = false;
            this.mnTiempoDesde.TabIndex = 10;
            this.mnTiempoDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnTiempoDesde.Valor = 0;
            // 
            // mnComboEstiloImprimir
            // 
            this.mnComboEstiloImprimir.AutoHideBorder = false;
            this.mnComboEstiloImprimir.BackColor = System.Drawing.SystemColors.Window;
            this.mnComboEstiloImprimir.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnComboEstiloImprimir.ColumnasQueOcupa = 0;
            this.mnComboEstiloImprimir.Etiqueta = "Vista:";
            this.mnComboEstiloImprimir.FilasQueOcupa = 0;
            this.mnComboEstiloImprimir.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnComboEstiloImprimir.Location = new System.Drawing.Point(41, 22);
            this.mnComboEstiloImprimir.MaxLength = 0;
            this.mnComboEstiloImprimir.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnComboEstiloImprimir.Name = "mnComboEstiloImprimir";
            this.mnComboEstiloImprimir.Size = new System.Drawing.Size(170, 46);
            this.mnComboEstiloImprimir.SoloLectura = false;
            this.mnComboEstiloImprimir.TabIndex = 11;
            this.mnComboEstiloImprimir.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnComboEstiloImprimir.Valor = "";
            // 
            // mnTiempoHasta
            // 
            this.mnTiempoHasta.AutoHideBorder = false;
            this.mnTiempoHasta.BackColor = System.Drawing.SystemColors.Window;
            this.mnTiempoHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTiempoHasta.ColumnasQueOcupa = 0;
            this.mnTiempoHasta.Etiqueta = "Hasta:";
            this.mnTiempoHasta.FilasQueOcupa = 0;
            this.mnTiempoHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTiempoHasta.Location = new System.Drawing.Point(41, 138);
            this.mnTiempoHasta.MaxLength = 0;
            this.mnTiempoHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiempoHasta.Name = "mnTiempoHasta";
            this.mnTiempoHasta.Size = new System.Drawing.Size(170, 46);
            this.mnTiempoHasta.SoloLectura = false;
            this.mnTiempoHasta.TabIndex = 12;
            this.mnTiempoHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnTiempoHasta.Valor = 0;
            // 
            // mnPanel1
            // 
            this.mnPanel1.Controls.Add(this.mnComboEstiloImprimir);
            this.mnPanel1.Controls.Add(this.mnTiempoHasta);
            this.mnPanel1.Controls.Add(this.mnTiempoDesde);
            this.mnPanel1.Controls.Add(this.mnBtnAceptar);
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanel1.Location = new System.Drawing.Point(0, 0);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new System.Drawing.Size(255, 265);
            this.mnPanel1.TabIndex = 13;
            // 
            // frmConfigurarFormatoImpresion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(255, 265);
            this.Controls.Add(this.mnPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurarFormatoImpresion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Formato Impresión";
            this.Load += new System.EventHandler(this.frmConfigurarFormatoImpresion_Load);
            this.mnPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Controles.IxraLix.DaltaVia_WinForms mnBtnAceptar;
        private Controles.MNCampo mnTiempoDesde;
        private Controles.MNCampo mnComboEstiloImprimir;
        private Controles.MNCampo mnTiempoHasta;
        private Controles.IxraLix.MNPanel mnPanel1;
    }
}
