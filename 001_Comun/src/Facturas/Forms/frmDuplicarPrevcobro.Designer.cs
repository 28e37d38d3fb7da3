using static Modelo.Configuracion.Visualizacion;

namespace Comun.Facturas.Forms
{
    partial class frmDuplicarPrevcobro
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlFechas = new Controles.IxraLix.MNPanel();
            this.flowFechas = new System.Windows.Forms.FlowLayoutPanel();
            this.mnFechaCobro = new Controles.MNCampo();
            this.mnFechaVenci = new Controles.MNCampo();
            this.mnFechaHasta = new Controles.MNCampo();
            this.mnAnhoFecha = new Controles.MNCampo();
            this.pnlEtiqueta = new Controles.IxraLix.MNPanel();
            this.labelMN1 = new Controles.LabelMN();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCombo = new Controles.IxraLix.MNPanel();
            this.mnNumVeces = new Controles.MNCampo();
            this.mnCmbFrecuencia = new Controles.MNCampo();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlFechas.SuspendLayout();
            this.flowFechas.SuspendLayout();
            this.pnlEtiqueta.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlCombo.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFechas
            // 
            this.pnlFechas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFechas.Controls.Add(this.flowFechas);
            this.pnlFechas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFechas.Location = new System.Drawing.Point(0, 61);
            this.pnlFechas.Margin = new System.Windows.Forms.Padding(5);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Size = new System.Drawing.Size(432, 50);
            this.pnlFechas.TabIndex = 1;
            // 
            // flowFechas
            // 
            this.flowFechas.Controls.Add(this.mnFechaCobro);
            this.flowFechas.Controls.Add(this.mnFechaVenci);
            this.flowFechas.Controls.Add(this.mnFechaHasta);
            this.flowFechas.Controls.Add(this.mnAnhoFecha);
            this.flowFechas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowFechas.Location = new System.Drawing.Point(0, 0);
            this.flowFechas.Name = "flowFechas";
            this.flowFechas.Size = new System.Drawing.Size(432, 50);
            this.flowFechas.TabIndex = 2;
            // 
            // mnFechaCobro
            // 
            this.mnFechaCobro.AutoHideBorder = false;
            this.mnFechaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaCobro.ColumnasQueOcupa = 0;
            this.mnFechaCobro.Etiqueta = "Fecha de Alta";
            this.mnFechaCobro.FilasQueOcupa = 0;
            this.mnFechaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaCobro.Location = new System.Drawing.Point(3, 3);
            this.mnFechaCobro.MaxLength = 0;
            this.mnFechaCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaCobro.Name = "mnFechaCobro";
            this.mnFechaCobro.Size = new System.Drawing.Size(136, 46);
            this.mnFechaCobro.SoloLectura = false;
            this.mnFechaCobro.TabIndex = 1;
            this.mnFechaCobro.Tipo = TipoCampo.Fecha;
            this.mnFechaCobro.Valor = null;
            // 
            // mnFechaVenci
            // 
            this.mnFechaVenci.AutoHideBorder = false;
            this.mnFechaVenci.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaVenci.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaVenci.ColumnasQueOcupa = 0;
            this.mnFechaVenci.Etiqueta = "Fecha Vencimiento";
            this.mnFechaVenci.FilasQueOcupa = 0;
            this.mnFechaVenci.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaVenci.Location = new System.Drawing.Point(145, 3);
            this.mnFechaVenci.MaxLength = 0;
            this.mnFechaVenci.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaVenci.Name = "mnFechaVenci";
            this.mnFechaVenci.Size = new System.Drawing.Size(136, 46);
            this.mnFechaVenci.SoloLectura = false;
            this.mnFechaVenci.TabIndex = 0;
            this.mnFechaVenci.Tipo = TipoCampo.Fecha;
            this.mnFechaVenci.Valor = null;
            // 
            // mnFechaHasta
            // 
            this.mnFechaHasta.AutoHideBorder = false;
            this.mnFechaHasta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaHasta.ColumnasQueOcupa = 0;
            this.mnFechaHasta.Etiqueta = "Generar Hasta";
            this.mnFechaHasta.FilasQueOcupa = 0;
            this.mnFechaHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaHasta.Location = new System.Drawing.Point(287, 3);
            this.mnFechaHasta.MaxLength = 0;
            this.mnFechaHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaHasta.Name = "mnFechaHasta";
            this.mnFechaHasta.Size = new System.Drawing.Size(136, 46);
            this.mnFechaHasta.SoloLectura = false;
            this.mnFechaHasta.TabIndex = 2;
            this.mnFechaHasta.Tipo = TipoCampo.Fecha;
            this.mnFechaHasta.Valor = null;
            // 
            // mnAnhoFecha
            // 
            this.mnAnhoFecha.AutoHideBorder = false;
            this.mnAnhoFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnAnhoFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAnhoFecha.ColumnasQueOcupa = 0;
            this.mnAnhoFecha.Etiqueta = "Año de Fecha Alta";
            this.mnAnhoFecha.FilasQueOcupa = 0;
            this.mnAnhoFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAnhoFecha.Location = new System.Drawing.Point(3, 55);
            this.mnAnhoFecha.MaxLength = 0;
            this.mnAnhoFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAnhoFecha.Name = "mnAnhoFecha";
            this.mnAnhoFecha.Size = new System.Drawing.Size(107, 46);
            this.mnAnhoFecha.SoloLectura = false;
            this.mnAnhoFecha.TabIndex = 3;
            this.mnAnhoFecha.Tipo = TipoCampo.Numero;
            this.mnAnhoFecha.Valor = null;
            // 
            // pnlEtiqueta
            // 
            this.pnlEtiqueta.BackColor = System.Drawing.Color.White;
            this.pnlEtiqueta.Controls.Add(this.labelMN1);
            this.pnlEtiqueta.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEtiqueta.Location = new System.Drawing.Point(0, 0);
            this.pnlEtiqueta.Name = "pnlEtiqueta";
            this.pnlEtiqueta.Size = new System.Drawing.Size(432, 61);
            this.pnlEtiqueta.TabIndex = 1;
            // 
            // labelMN1
            // 
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(0, 0);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(432, 61);
            this.labelMN1.TabIndex = 0;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Los nuevos cobros se generarán sin marca de Facturado, sin marca de Remesado y sin marca de Cobrado/Impagado.";
            this.labelMN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(3, 171);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(432, 53);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(219, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(123, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlCombo
            // 
            this.pnlCombo.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCombo.BorderColor = System.Drawing.Color.White;
            this.pnlCombo.Controls.Add(this.mnNumVeces);
            this.pnlCombo.Controls.Add(this.mnCmbFrecuencia);
            this.pnlCombo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCombo.Location = new System.Drawing.Point(0, 111);
            this.pnlCombo.Name = "pnlCombo";
            this.pnlCombo.OcultarBorde = true;
            this.pnlCombo.Size = new System.Drawing.Size(432, 54);
            this.pnlCombo.TabIndex = 2;
            // 
            // mnNumVeces
            // 
            this.mnNumVeces.AutoHideBorder = false;
            this.mnNumVeces.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumVeces.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumVeces.ColumnasQueOcupa = 0;
            this.mnNumVeces.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnNumVeces.Etiqueta = "";
            this.mnNumVeces.FilasQueOcupa = 0;
            this.mnNumVeces.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumVeces.Location = new System.Drawing.Point(338, 0);
            this.mnNumVeces.MaxLength = 0;
            this.mnNumVeces.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumVeces.Name = "mnNumVeces";
            this.mnNumVeces.Size = new System.Drawing.Size(85, 54);
            this.mnNumVeces.SoloLectura = false;
            this.mnNumVeces.TabIndex = 3;
            this.mnNumVeces.Tipo = TipoCampo.Numero;
            this.mnNumVeces.Valor = null;
            // 
            // mnCmbFrecuencia
            // 
            this.mnCmbFrecuencia.AutoHideBorder = false;
            this.mnCmbFrecuencia.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbFrecuencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCmbFrecuencia.ColumnasQueOcupa = 0;
            this.mnCmbFrecuencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnCmbFrecuencia.Etiqueta = "Frecuencia";
            this.mnCmbFrecuencia.FilasQueOcupa = 0;
            this.mnCmbFrecuencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbFrecuencia.Location = new System.Drawing.Point(0, 0);
            this.mnCmbFrecuencia.MaxLength = 0;
            this.mnCmbFrecuencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCmbFrecuencia.Name = "mnCmbFrecuencia";
            this.mnCmbFrecuencia.Size = new System.Drawing.Size(338, 54);
            this.mnCmbFrecuencia.SoloLectura = false;
            this.mnCmbFrecuencia.TabIndex = 2;
            this.mnCmbFrecuencia.Tipo = TipoCampo.Combo;
            this.mnCmbFrecuencia.Valor = "";
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlCombo);
            this.pnlContenido.Controls.Add(this.pnlFechas);
            this.pnlContenido.Controls.Add(this.pnlEtiqueta);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(3, 3);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(432, 168);
            this.pnlContenido.TabIndex = 30;
            // 
            // frmDuplicarPrevcobro
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(438, 227);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDuplicarPrevcobro";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Duplicar Cobro";
            this.Load += new System.EventHandler(this.frmDuplicarCobro_Load);
            this.pnlFechas.ResumeLayout(false);
            this.flowFechas.ResumeLayout(false);
            this.pnlEtiqueta.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlCombo.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel pnlFechas;
        private Controles.IxraLix.MNPanel pnlEtiqueta;
        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.MNPanel pnlCombo;
        private Controles.MNCampo mnFechaVenci;
        private Controles.IxraLix.MNPanel pnlContenido;
        private System.Windows.Forms.FlowLayoutPanel flowFechas;
        private Controles.MNCampo mnFechaCobro;
        private Controles.MNCampo mnFechaHasta;
        private Controles.MNCampo mnCmbFrecuencia;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo mnAnhoFecha;
        private Controles.MNCampo mnNumVeces;
    }
}
