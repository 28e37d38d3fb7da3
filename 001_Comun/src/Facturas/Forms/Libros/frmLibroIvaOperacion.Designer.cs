using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Facturas.Forms.Libros
{
    partial class frmLibroIvaOperacion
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
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.pnlControles = new System.Windows.Forms.Panel();
            this.mnTipoImp = new Controles.MNCampo();
            this.chkExportar = new System.Windows.Forms.CheckBox();
            this.chkImprimirPantalla = new System.Windows.Forms.CheckBox();
            this.mnUsuarios = new Controles.MNCampo();
            this.dtFechaHasta = new Controles.MNCampo();
            this.dtFechaDesde = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCentral.SuspendLayout();
            this.pnlControles.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCentral
            // 
            this.pnlCentral.BackColor = System.Drawing.Color.White;
            this.pnlCentral.Controls.Add(this.pnlControles);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(456, 160);
            this.pnlCentral.TabIndex = 0;
            // 
            // pnlControles
            // 
            this.pnlControles.Controls.Add(this.mnTipoImp);
            this.pnlControles.Controls.Add(this.chkExportar);
            this.pnlControles.Controls.Add(this.chkImprimirPantalla);
            this.pnlControles.Controls.Add(this.mnUsuarios);
            this.pnlControles.Controls.Add(this.dtFechaHasta);
            this.pnlControles.Controls.Add(this.dtFechaDesde);
            this.pnlControles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControles.Location = new System.Drawing.Point(0, 0);
            this.pnlControles.Name = "pnlControles";
            this.pnlControles.Size = new System.Drawing.Size(456, 160);
            this.pnlControles.TabIndex = 0;
            // 
            // mnTipoImp
            // 
            this.mnTipoImp.AutoHideBorder = false;
            this.mnTipoImp.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoImp.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipoImp.ColumnasQueOcupa = 0;
            this.mnTipoImp.Etiqueta = "";
            this.mnTipoImp.FilasQueOcupa = 0;
            this.mnTipoImp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoImp.Location = new System.Drawing.Point(275, 86);
            this.mnTipoImp.MaxLength = 0;
            this.mnTipoImp.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoImp.Name = "mnTipoImp";
            this.mnTipoImp.Size = new System.Drawing.Size(131, 46);
            this.mnTipoImp.SoloLectura = false;
            this.mnTipoImp.TabIndex = 5;
            this.mnTipoImp.Tipo = TipoCampo.Combo;
            this.mnTipoImp.Valor = "";
            // 
            // chkExportar
            // 
            this.chkExportar.AutoSize = true;
            this.chkExportar.Location = new System.Drawing.Point(160, 105);
            this.chkExportar.Name = "chkExportar";
            this.chkExportar.Size = new System.Drawing.Size(109, 17);
            this.chkExportar.TabIndex = 4;
            this.chkExportar.Text = "Exportar a fichero";
            this.chkExportar.UseVisualStyleBackColor = true;
            this.chkExportar.CheckedChanged += new System.EventHandler(this.chkExportar_CheckedChanged);
            // 
            // chkImprimirPantalla
            // 
            this.chkImprimirPantalla.AutoSize = true;
            this.chkImprimirPantalla.Location = new System.Drawing.Point(28, 105);
            this.chkImprimirPantalla.Name = "chkImprimirPantalla";
            this.chkImprimirPantalla.Size = new System.Drawing.Size(119, 17);
            this.chkImprimirPantalla.TabIndex = 3;
            this.chkImprimirPantalla.Text = "Imprimir por pantalla";
            this.chkImprimirPantalla.UseVisualStyleBackColor = true;
            this.chkImprimirPantalla.CheckedChanged += new System.EventHandler(this.chkImprimirPantalla_CheckedChanged);
            // 
            // mnUsuarios
            // 
            this.mnUsuarios.AutoHideBorder = false;
            this.mnUsuarios.BackColor = System.Drawing.SystemColors.Window;
            this.mnUsuarios.BotonSeleccion = true;
            this.mnUsuarios.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnUsuarios.ColumnasQueOcupa = 0;
            this.mnUsuarios.Etiqueta = "Usuarios";
            this.mnUsuarios.FilasQueOcupa = 0;
            this.mnUsuarios.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUsuarios.Location = new System.Drawing.Point(256, 34);
            this.mnUsuarios.MaxLength = 0;
            this.mnUsuarios.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnUsuarios.Name = "mnUsuarios";
            this.mnUsuarios.Size = new System.Drawing.Size(170, 46);
            this.mnUsuarios.SoloLectura = false;
            this.mnUsuarios.TabIndex = 2;
            this.mnUsuarios.Tipo = TipoCampo.ComboSeleccionMultiple;
            this.mnUsuarios.Valor = "";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta.AutoHideBorder = false;
            this.dtFechaHasta.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaHasta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.dtFechaHasta.ColumnasQueOcupa = 0;
            this.dtFechaHasta.Etiqueta = "Hasta";
            this.dtFechaHasta.FilasQueOcupa = 0;
            this.dtFechaHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaHasta.Location = new System.Drawing.Point(140, 34);
            this.dtFechaHasta.MaxLength = 0;
            this.dtFechaHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(100, 46);
            this.dtFechaHasta.SoloLectura = false;
            this.dtFechaHasta.TabIndex = 1;
            this.dtFechaHasta.Tipo = TipoCampo.Fecha;
            this.dtFechaHasta.Valor = null;
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde.AutoHideBorder = false;
            this.dtFechaDesde.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaDesde.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.dtFechaDesde.ColumnasQueOcupa = 0;
            this.dtFechaDesde.Etiqueta = "Desde";
            this.dtFechaDesde.FilasQueOcupa = 0;
            this.dtFechaDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaDesde.Location = new System.Drawing.Point(24, 34);
            this.dtFechaDesde.MaxLength = 0;
            this.dtFechaDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(100, 46);
            this.dtFechaDesde.SoloLectura = false;
            this.dtFechaDesde.TabIndex = 0;
            this.dtFechaDesde.Tipo = TipoCampo.Fecha;
            this.dtFechaDesde.Valor = null;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 160);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(456, 45);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(233, 2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(138, 2);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmLibroIvaOperacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(456, 205);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLibroIvaOperacion";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Libro de IVA por Tipo de Operación";
            this.Load += new System.EventHandler(this.frmLibroIvaOperacion_Load);
            this.pnlCentral.ResumeLayout(false);
            this.pnlControles.ResumeLayout(false);
            this.pnlControles.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.Panel pnlControles;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.MNCampo mnUsuarios;
        private Controles.MNCampo dtFechaHasta;
        private Controles.MNCampo dtFechaDesde;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.MNCampo mnTipoImp;
        private System.Windows.Forms.CheckBox chkExportar;
        private System.Windows.Forms.CheckBox chkImprimirPantalla;
    }
}
