namespace Comun.Clientes.Pestañas.DatosSociales
{
    partial class pnlDatosSocialesComunInferior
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
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.mnSplit = new System.Windows.Forms.SplitContainer();
            this.mnFechaPoder = new Controles.MNCampo();
            this.mnInscripcion = new Controles.MNCampo();
            this.mnCargo = new Controles.MNCampo();
            this.mnAuxiliarCombo = new Controles.MNCampo();
            this.mnNotario = new Controles.MNCampo();
            this.mnDuracion = new Controles.MNCampo();
            this.mnFechaVence = new Controles.MNCampo();
            this.mnFechaCese = new Controles.MNCampo();
            this.mnFechaNomb = new Controles.MNCampo();
            this.mnTabControl = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas = new Comun.Pestañas.pnlPestañaNotas();
            this.pnlDatosGenerales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplit)).BeginInit();
            this.mnSplit.Panel1.SuspendLayout();
            this.mnSplit.Panel2.SuspendLayout();
            this.mnSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).BeginInit();
            this.mnTabControl.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.mnSplit);
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(760, 340);
            this.pnlDatosGenerales.TabIndex = 1;
            // 
            // mnSplit
            // 
            this.mnSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplit.Location = new System.Drawing.Point(0, 0);
            this.mnSplit.Name = "mnSplit";
            this.mnSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mnSplit.Panel1.Controls.Add(this.mnFechaPoder);
            this.mnSplit.Panel1.Controls.Add(this.mnInscripcion);
            this.mnSplit.Panel1.Controls.Add(this.mnCargo);
            this.mnSplit.Panel1.Controls.Add(this.mnAuxiliarCombo);
            this.mnSplit.Panel1.Controls.Add(this.mnNotario);
            this.mnSplit.Panel1.Controls.Add(this.mnDuracion);
            this.mnSplit.Panel1.Controls.Add(this.mnFechaVence);
            this.mnSplit.Panel1.Controls.Add(this.mnFechaCese);
            this.mnSplit.Panel1.Controls.Add(this.mnFechaNomb);
            this.mnSplit.Panel1MinSize = 120;
            this.mnSplit.Panel2.Controls.Add(this.mnTabControl);
            this.mnSplit.Size = new System.Drawing.Size(760, 340);
            this.mnSplit.SplitterDistance = 120;
            this.mnSplit.TabIndex = 41;
            // 
            // mnFechaPoder
            // 
            this.mnFechaPoder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaPoder.AutoHideBorder = false;
            this.mnFechaPoder.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaPoder.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaPoder.ColumnasQueOcupa = 0;
            this.mnFechaPoder.Etiqueta = "F. Poder/Elevación escritura pública";
            this.mnFechaPoder.FilasQueOcupa = 0;
            this.mnFechaPoder.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaPoder.Location = new System.Drawing.Point(531, 13);
            this.mnFechaPoder.MaxLength = 0;
            this.mnFechaPoder.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaPoder.Name = "mnFechaPoder";
            this.mnFechaPoder.Size = new System.Drawing.Size(215, 46);
            this.mnFechaPoder.SoloLectura = false;
            this.mnFechaPoder.TabIndex = 3;
            this.mnFechaPoder.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaPoder.Valor = null;
            // 
            // mnInscripcion
            // 
            this.mnInscripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnInscripcion.AutoHideBorder = false;
            this.mnInscripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnInscripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnInscripcion.ColumnasQueOcupa = 0;
            this.mnInscripcion.Etiqueta = "Inscripción";
            this.mnInscripcion.FilasQueOcupa = 0;
            this.mnInscripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnInscripcion.Location = new System.Drawing.Point(7, 117);
            this.mnInscripcion.MaxLength = 100;
            this.mnInscripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnInscripcion.Name = "mnInscripcion";
            this.mnInscripcion.Size = new System.Drawing.Size(740, 46);
            this.mnInscripcion.SoloLectura = false;
            this.mnInscripcion.TabIndex = 8;
            this.mnInscripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnInscripcion.Valor = "";
            this.mnInscripcion.Visible = false;
            // 
            // mnCargo
            // 
            this.mnCargo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCargo.AutoHideBorder = false;
            this.mnCargo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCargo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCargo.ColumnasQueOcupa = 0;
            this.mnCargo.Etiqueta = "Cargo";
            this.mnCargo.FilasQueOcupa = 0;
            this.mnCargo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCargo.Location = new System.Drawing.Point(7, 13);
            this.mnCargo.MaxLength = 0;
            this.mnCargo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCargo.Name = "mnCargo";
            this.mnCargo.Size = new System.Drawing.Size(171, 46);
            this.mnCargo.SoloLectura = false;
            this.mnCargo.TabIndex = 0;
            this.mnCargo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable;
            this.mnCargo.Valor = "";
            // 
            // mnAuxiliarCombo
            // 
            this.mnAuxiliarCombo.AutoHideBorder = false;
            this.mnAuxiliarCombo.BackColor = System.Drawing.SystemColors.Window;
            this.mnAuxiliarCombo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAuxiliarCombo.ColumnasQueOcupa = 0;
            this.mnAuxiliarCombo.Etiqueta = "Naturaleza Poder";
            this.mnAuxiliarCombo.FilasQueOcupa = 0;
            this.mnAuxiliarCombo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAuxiliarCombo.Location = new System.Drawing.Point(184, 13);
            this.mnAuxiliarCombo.MaxLength = 70;
            this.mnAuxiliarCombo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAuxiliarCombo.Name = "mnAuxiliarCombo";
            this.mnAuxiliarCombo.Size = new System.Drawing.Size(149, 43);
            this.mnAuxiliarCombo.SoloLectura = false;
            this.mnAuxiliarCombo.TabIndex = 1;
            this.mnAuxiliarCombo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable;
            this.mnAuxiliarCombo.Valor = "";
            // 
            // mnNotario
            // 
            this.mnNotario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNotario.AutoHideBorder = false;
            this.mnNotario.BackColor = System.Drawing.SystemColors.Window;
            this.mnNotario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNotario.ColumnasQueOcupa = 0;
            this.mnNotario.Etiqueta = "Notario";
            this.mnNotario.FilasQueOcupa = 0;
            this.mnNotario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNotario.Location = new System.Drawing.Point(339, 13);
            this.mnNotario.MaxLength = 0;
            this.mnNotario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNotario.Name = "mnNotario";
            this.mnNotario.Size = new System.Drawing.Size(186, 43);
            this.mnNotario.SoloLectura = true;
            this.mnNotario.TabIndex = 2;
            this.mnNotario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNotario.Valor = "";
            // 
            // mnDuracion
            // 
            this.mnDuracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDuracion.AutoHideBorder = false;
            this.mnDuracion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDuracion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDuracion.ColumnasQueOcupa = 0;
            this.mnDuracion.Etiqueta = "Duración (años)";
            this.mnDuracion.FilasQueOcupa = 0;
            this.mnDuracion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDuracion.Location = new System.Drawing.Point(184, 65);
            this.mnDuracion.MaxLength = 0;
            this.mnDuracion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDuracion.Name = "mnDuracion";
            this.mnDuracion.Size = new System.Drawing.Size(149, 46);
            this.mnDuracion.SoloLectura = false;
            this.mnDuracion.TabIndex = 5;
            this.mnDuracion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numerico;
            this.mnDuracion.Valor = null;
            // 
            // mnFechaVence
            // 
            this.mnFechaVence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaVence.AutoHideBorder = false;
            this.mnFechaVence.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaVence.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaVence.ColumnasQueOcupa = 0;
            this.mnFechaVence.Etiqueta = "Fecha Vencimiento";
            this.mnFechaVence.FilasQueOcupa = 0;
            this.mnFechaVence.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaVence.Location = new System.Drawing.Point(339, 65);
            this.mnFechaVence.MaxLength = 0;
            this.mnFechaVence.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaVence.Name = "mnFechaVence";
            this.mnFechaVence.Size = new System.Drawing.Size(186, 46);
            this.mnFechaVence.SoloLectura = false;
            this.mnFechaVence.TabIndex = 6;
            this.mnFechaVence.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaVence.Valor = null;
            // 
            // mnFechaCese
            // 
            this.mnFechaCese.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaCese.AutoHideBorder = false;
            this.mnFechaCese.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaCese.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaCese.ColumnasQueOcupa = 0;
            this.mnFechaCese.Etiqueta = "Fecha Cese";
            this.mnFechaCese.FilasQueOcupa = 0;
            this.mnFechaCese.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaCese.Location = new System.Drawing.Point(531, 65);
            this.mnFechaCese.MaxLength = 0;
            this.mnFechaCese.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaCese.Name = "mnFechaCese";
            this.mnFechaCese.Size = new System.Drawing.Size(215, 46);
            this.mnFechaCese.SoloLectura = false;
            this.mnFechaCese.TabIndex = 7;
            this.mnFechaCese.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaCese.Valor = null;
            // 
            // mnFechaNomb
            // 
            this.mnFechaNomb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaNomb.AutoHideBorder = false;
            this.mnFechaNomb.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaNomb.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaNomb.ColumnasQueOcupa = 0;
            this.mnFechaNomb.Etiqueta = "Fecha Nombramiento";
            this.mnFechaNomb.FilasQueOcupa = 0;
            this.mnFechaNomb.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaNomb.Location = new System.Drawing.Point(7, 65);
            this.mnFechaNomb.MaxLength = 0;
            this.mnFechaNomb.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaNomb.Name = "mnFechaNomb";
            this.mnFechaNomb.Size = new System.Drawing.Size(171, 46);
            this.mnFechaNomb.SoloLectura = false;
            this.mnFechaNomb.TabIndex = 4;
            this.mnFechaNomb.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaNomb.Valor = null;
            // 
            // mnTabControl
            // 
            this.mnTabControl.AllowDrop = true;
            this.mnTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl.Appearance.Options.UseBackColor = true;
            this.mnTabControl.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl.Location = new System.Drawing.Point(0, 0);
            this.mnTabControl.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl.Name = "mnTabControl";
            this.mnTabControl.SelectedTabPage = this.tabNotas;
            this.mnTabControl.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl.Size = new System.Drawing.Size(760, 216);
            this.mnTabControl.TabIndex = 40;
            this.mnTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlPestañaNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(760, 186);
            this.tabNotas.Text = "Notas";
            // 
            // pnlPestañaNotas
            // 
            this.pnlPestañaNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas.mostrarBtnArchivar = false;
            this.pnlPestañaNotas.Name = "pnlPestañaNotas";
            this.pnlPestañaNotas.Size = new System.Drawing.Size(760, 186);
            this.pnlPestañaNotas.TabIndex = 1;
            this.pnlPestañaNotas.TituloNotasMaximizda = "";
            // 
            // pnlDatosSocialesComunInferior
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatosGenerales);
            this.Name = "pnlDatosSocialesComunInferior";
            this.Size = new System.Drawing.Size(760, 340);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.mnSplit.Panel1.ResumeLayout(false);
            this.mnSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplit)).EndInit();
            this.mnSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).EndInit();
            this.mnTabControl.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlDatosGenerales;
        private Controles.MNCampo mnFechaCese;
        private Controles.MNCampo mnFechaVence;
        private Controles.MNCampo mnDuracion;
        private Controles.MNCampo mnFechaNomb;
        private Controles.IxraLix.MNTabControl mnTabControl;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas;
        private Controles.MNCampo mnNotario;
        private Controles.MNCampo mnCargo;
        private Controles.MNCampo mnInscripcion;
        private Controles.MNCampo mnAuxiliarCombo;
        private System.Windows.Forms.SplitContainer mnSplit;
        private Controles.MNCampo mnFechaPoder;
    }
}
