namespace Comun.Facturas.Paneles
{
    partial class pnlConfigFact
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlOpcFact = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtDctoFact = new Controles.MNCampo();
            this.txtDctoCobro = new Controles.MNCampo();
            this.txtDcto2 = new Controles.MNCampo();
            this.txtDctoOdont = new Controles.MNCampo();
            this.txtSerie = new Controles.MNCampo();
            this.txtTipoTarifa = new Controles.MNCampo();
            this.pnlDctoArt = new System.Windows.Forms.Panel();
            this.daltaVia_WinForms1 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDctoImpFijo = new System.Windows.Forms.Panel();
            this.daltaVia_WinForms2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlOpcFact.SuspendLayout();
            this.pnlTitulo.SuspendLayout();
            this.pnlDctoArt.SuspendLayout();
            this.pnlDctoImpFijo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOpcFact
            // 
            this.pnlOpcFact.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOpcFact.Controls.Add(this.pnlTitulo);
            this.pnlOpcFact.Controls.Add(this.txtDctoFact);
            this.pnlOpcFact.Controls.Add(this.txtDctoCobro);
            this.pnlOpcFact.Controls.Add(this.txtDcto2);
            this.pnlOpcFact.Controls.Add(this.txtDctoOdont);
            this.pnlOpcFact.Controls.Add(this.txtSerie);
            this.pnlOpcFact.Controls.Add(this.txtTipoTarifa);
            this.pnlOpcFact.Controls.Add(this.pnlDctoArt);
            this.pnlOpcFact.Controls.Add(this.pnlDctoImpFijo);
            this.pnlOpcFact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOpcFact.Location = new System.Drawing.Point(0, 0);
            this.pnlOpcFact.Name = "pnlOpcFact";
            this.pnlOpcFact.Size = new System.Drawing.Size(264, 465);
            this.pnlOpcFact.TabIndex = 0;
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Controls.Add(this.lblHeader);
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(3, 3);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(256, 40);
            this.pnlTitulo.TabIndex = 9;
            this.pnlTitulo.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblHeader.Location = new System.Drawing.Point(1, 17);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(157, 20);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "Datos Facturación";
            // 
            // txtDctoFact
            // 
            this.txtDctoFact.AutoHideBorder = false;
            this.txtDctoFact.BackColor = System.Drawing.SystemColors.Window;
            this.txtDctoFact.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDctoFact.ColumnasQueOcupa = 0;
            this.txtDctoFact.Etiqueta = "% Dcto Facturas";
            this.txtDctoFact.FilasQueOcupa = 0;
            this.txtDctoFact.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDctoFact.Location = new System.Drawing.Point(3, 49);
            this.txtDctoFact.MaxLength = 0;
            this.txtDctoFact.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDctoFact.Name = "txtDctoFact";
            this.txtDctoFact.Size = new System.Drawing.Size(256, 46);
            this.txtDctoFact.SoloLectura = false;
            this.txtDctoFact.TabIndex = 3;
            this.txtDctoFact.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtDctoFact.Valor = null;
            // 
            // txtDctoCobro
            // 
            this.txtDctoCobro.AutoHideBorder = false;
            this.txtDctoCobro.BackColor = System.Drawing.SystemColors.Window;
            this.txtDctoCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDctoCobro.ColumnasQueOcupa = 0;
            this.txtDctoCobro.Etiqueta = "% Dcto Cobros";
            this.txtDctoCobro.FilasQueOcupa = 0;
            this.txtDctoCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDctoCobro.Location = new System.Drawing.Point(3, 101);
            this.txtDctoCobro.MaxLength = 0;
            this.txtDctoCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDctoCobro.Name = "txtDctoCobro";
            this.txtDctoCobro.Size = new System.Drawing.Size(256, 46);
            this.txtDctoCobro.SoloLectura = false;
            this.txtDctoCobro.TabIndex = 10;
            this.txtDctoCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtDctoCobro.Valor = null;
            // 
            // txtDcto2
            // 
            this.txtDcto2.AutoHideBorder = false;
            this.txtDcto2.BackColor = System.Drawing.SystemColors.Window;
            this.txtDcto2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDcto2.ColumnasQueOcupa = 0;
            this.txtDcto2.Etiqueta = "% Dcto 2";
            this.txtDcto2.FilasQueOcupa = 0;
            this.txtDcto2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDcto2.Location = new System.Drawing.Point(3, 153);
            this.txtDcto2.MaxLength = 0;
            this.txtDcto2.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDcto2.Name = "txtDcto2";
            this.txtDcto2.Size = new System.Drawing.Size(256, 46);
            this.txtDcto2.SoloLectura = false;
            this.txtDcto2.TabIndex = 11;
            this.txtDcto2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtDcto2.Valor = null;
            // 
            // txtDctoOdont
            // 
            this.txtDctoOdont.AutoHideBorder = false;
            this.txtDctoOdont.BackColor = System.Drawing.SystemColors.Window;
            this.txtDctoOdont.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDctoOdont.ColumnasQueOcupa = 0;
            this.txtDctoOdont.Etiqueta = "% Dcto Odont.";
            this.txtDctoOdont.FilasQueOcupa = 0;
            this.txtDctoOdont.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDctoOdont.Location = new System.Drawing.Point(3, 205);
            this.txtDctoOdont.MaxLength = 0;
            this.txtDctoOdont.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDctoOdont.Name = "txtDctoOdont";
            this.txtDctoOdont.Size = new System.Drawing.Size(256, 46);
            this.txtDctoOdont.SoloLectura = false;
            this.txtDctoOdont.TabIndex = 12;
            this.txtDctoOdont.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtDctoOdont.Valor = null;
            // 
            // txtSerie
            // 
            this.txtSerie.AutoHideBorder = false;
            this.txtSerie.BackColor = System.Drawing.SystemColors.Window;
            this.txtSerie.BotonSeleccion = true;
            this.txtSerie.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtSerie.ColumnasQueOcupa = 0;
            this.txtSerie.Etiqueta = "Serie";
            this.txtSerie.FilasQueOcupa = 0;
            this.txtSerie.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtSerie.Location = new System.Drawing.Point(3, 257);
            this.txtSerie.MaxLength = 0;
            this.txtSerie.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(256, 46);
            this.txtSerie.SoloLectura = false;
            this.txtSerie.TabIndex = 13;
            this.txtSerie.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtSerie.Valor = "";
            // 
            // txtTipoTarifa
            // 
            this.txtTipoTarifa.AutoHideBorder = false;
            this.txtTipoTarifa.BackColor = System.Drawing.SystemColors.Window;
            this.txtTipoTarifa.BotonSeleccion = true;
            this.txtTipoTarifa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTipoTarifa.ColumnasQueOcupa = 0;
            this.txtTipoTarifa.Etiqueta = "Tipo Tarifa";
            this.txtTipoTarifa.FilasQueOcupa = 0;
            this.txtTipoTarifa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTipoTarifa.Location = new System.Drawing.Point(3, 309);
            this.txtTipoTarifa.MaxLength = 0;
            this.txtTipoTarifa.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTipoTarifa.Name = "txtTipoTarifa";
            this.txtTipoTarifa.Size = new System.Drawing.Size(256, 46);
            this.txtTipoTarifa.SoloLectura = false;
            this.txtTipoTarifa.TabIndex = 14;
            this.txtTipoTarifa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtTipoTarifa.Valor = "";
            // 
            // pnlDctoArt
            // 
            this.pnlDctoArt.Controls.Add(this.daltaVia_WinForms1);
            this.pnlDctoArt.Location = new System.Drawing.Point(3, 361);
            this.pnlDctoArt.Name = "pnlDctoArt";
            this.pnlDctoArt.Size = new System.Drawing.Size(256, 46);
            this.pnlDctoArt.TabIndex = 15;
            // 
            // daltaVia_WinForms1
            // 
            this.daltaVia_WinForms1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.daltaVia_WinForms1.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.daltaVia_WinForms1.FlatAppearance.BorderSize = 0;
            this.daltaVia_WinForms1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.daltaVia_WinForms1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.daltaVia_WinForms1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.daltaVia_WinForms1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.daltaVia_WinForms1.ForeColor = System.Drawing.Color.White;
            this.daltaVia_WinForms1.Location = new System.Drawing.Point(5, 6);
            this.daltaVia_WinForms1.Name = "daltaVia_WinForms1";
            this.daltaVia_WinForms1.Size = new System.Drawing.Size(248, 37);
            this.daltaVia_WinForms1.TabIndex = 16;
            this.daltaVia_WinForms1.Text = "Dcto por Tipo Articulo";
            this.daltaVia_WinForms1.UseVisualStyleBackColor = false;
            // 
            // pnlDctoImpFijo
            // 
            this.pnlDctoImpFijo.Controls.Add(this.daltaVia_WinForms2);
            this.pnlDctoImpFijo.Location = new System.Drawing.Point(3, 413);
            this.pnlDctoImpFijo.Name = "pnlDctoImpFijo";
            this.pnlDctoImpFijo.Size = new System.Drawing.Size(256, 46);
            this.pnlDctoImpFijo.TabIndex = 16;
            // 
            // daltaVia_WinForms2
            // 
            this.daltaVia_WinForms2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.daltaVia_WinForms2.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.daltaVia_WinForms2.FlatAppearance.BorderSize = 0;
            this.daltaVia_WinForms2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.daltaVia_WinForms2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.daltaVia_WinForms2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.daltaVia_WinForms2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.daltaVia_WinForms2.ForeColor = System.Drawing.Color.White;
            this.daltaVia_WinForms2.Location = new System.Drawing.Point(5, 6);
            this.daltaVia_WinForms2.Name = "daltaVia_WinForms2";
            this.daltaVia_WinForms2.Size = new System.Drawing.Size(248, 37);
            this.daltaVia_WinForms2.TabIndex = 16;
            this.daltaVia_WinForms2.Text = "Dcto por Importe Fijo";
            this.daltaVia_WinForms2.UseVisualStyleBackColor = false;
            // 
            // pnlConfigFact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOpcFact);
            this.Name = "pnlConfigFact";
            this.Size = new System.Drawing.Size(264, 465);
            this.pnlOpcFact.ResumeLayout(false);
            this.pnlTitulo.ResumeLayout(false);
            this.pnlTitulo.PerformLayout();
            this.pnlDctoArt.ResumeLayout(false);
            this.pnlDctoImpFijo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNFlowLayoutPanel pnlOpcFact;
        private System.Windows.Forms.Panel pnlTitulo;
        private System.Windows.Forms.Label lblHeader;
        private Controles.MNCampo txtDctoFact;
        private Controles.MNCampo txtDctoCobro;
        private Controles.MNCampo txtDcto2;
        private Controles.MNCampo txtDctoOdont;
        private Controles.MNCampo txtSerie;
        private Controles.MNCampo txtTipoTarifa;
        private System.Windows.Forms.Panel pnlDctoArt;
        private Controles.IxraLix.DaltaVia_WinForms daltaVia_WinForms1;
        private System.Windows.Forms.Panel pnlDctoImpFijo;
        private Controles.IxraLix.DaltaVia_WinForms daltaVia_WinForms2;
    }
}
