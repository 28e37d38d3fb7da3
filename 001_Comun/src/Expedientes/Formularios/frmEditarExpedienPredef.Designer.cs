namespace Comun.Expedientes.Formularios
{
    partial class frmEditarExpedienPredef
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlPropiedades;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlPaneles;
        private Controles.IxraLix.MNTabControl mnTabControl1;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancel;
        private Controles.MNCampo campoContador;
        private Controles.MNCampo campoDescripcion;
        private Controles.MNCampo campoorden;
        private Controles.MNCampo campoProcedimiento;
        private Controles.MNCampo CampoAsunto;
        private Controles.MNCampo campoTipoExp;
        private System.Windows.Forms.Panel pnlDown;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlTipoConfig;
        private Controles.LabelMN lbltipoConfig;
        private DevExpress.XtraTab.XtraTabPage pgFases;
        private Comun.Expedientes.Pestañas.pnlPestañaFasesPredef pnlPestañaFases;
        private DevExpress.XtraTab.XtraTabPage tabFormacionBonificada;
        private Comun.FormacionBonificada.Pestañas.pnlDatosGeneralesFBonificada pnlDatosGeneralesFBonificada;
        private Controles.IxraLix.DaltaVia_WinForms btnConfigPes;
        private XtraTabWithButtons.XtraTabPageDescendant tabModalidadCobro;
        private Comun.Expedientes.Pestañas.Predefinidos.pnlModalidadesCobroExp pnlModalidadesCobroExp;
        private System.Windows.Forms.CheckBox chkCrearPestaña;
        private System.Windows.Forms.Label label1;
        private Controles.MNCampo campoRefExp;
        private XtraTabWithButtons.XtraTabPageDescendant tabTareasRelacionadas;
        private Comun.Expedientes.Pestañas.Predefinidos.pnlTareasRelacionadasExp pnlTareasRelacionadasExp;
        private Controles.MNCampo backcolor;
        private XtraTabWithButtons.XtraTabPageDescendant tabReservaOnlinePredef;
        private Historial.CitaOnline.pnlReservaOnlinePredef pnlReservaOnlinePredef;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPropiedades = new System.Windows.Forms.Panel();
            this.backcolor = new Controles.MNCampo();
            this.campoRefExp = new Controles.MNCampo();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCrearPestaña = new System.Windows.Forms.CheckBox();
            this.campoorden = new Controles.MNCampo();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.campoProcedimiento = new Controles.MNCampo();
            this.CampoAsunto = new Controles.MNCampo();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.campoTipoExp = new Controles.MNCampo();
            this.campoContador = new Controles.MNCampo();
            this.campoDescripcion = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnConfigPes = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancel = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlPaneles = new System.Windows.Forms.Panel();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.pgFases = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaFases = new Comun.Expedientes.Pestañas.pnlPestañaFasesPredef();
            this.tabFormacionBonificada = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDatosGeneralesFBonificada = new Comun.FormacionBonificada.Pestañas.pnlDatosGeneralesFBonificada();
            this.tabModalidadCobro = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlModalidadesCobroExp = new Comun.Expedientes.Pestañas.Predefinidos.pnlModalidadesCobroExp();
            this.tabTareasRelacionadas = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlTareasRelacionadasExp = new Comun.Expedientes.Pestañas.Predefinidos.pnlTareasRelacionadasExp();
            this.tabReservaOnlinePredef = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlReservaOnlinePredef = new Comun.Historial.CitaOnline.pnlReservaOnlinePredef();
            this.pnlTipoConfig = new System.Windows.Forms.Panel();
            this.lbltipoConfig = new Controles.LabelMN();
            this.pnlPropiedades.SuspendLayout();
            this.pnlDown.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlPaneles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.pgFases.SuspendLayout();
            this.tabFormacionBonificada.SuspendLayout();
            this.tabModalidadCobro.SuspendLayout();
            this.tabTareasRelacionadas.SuspendLayout();
            this.tabReservaOnlinePredef.SuspendLayout();
            this.pnlTipoConfig.SuspendLayout();
            this.SuspendLayout();
            //
            //pnlPropiedades
            //
            this.pnlPropiedades.AutoSize = true;
            this.pnlPropiedades.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPropiedades.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPropiedades.Controls.Add(this.backcolor);
            this.pnlPropiedades.Controls.Add(this.campoRefExp);
            this.pnlPropiedades.Controls.Add(this.label1);
            this.pnlPropiedades.Controls.Add(this.chkCrearPestaña);
            this.pnlPropiedades.Controls.Add(this.campoorden);
            this.pnlPropiedades.Controls.Add(this.pnlDown);
            this.pnlPropiedades.Controls.Add(this.pnlTop);
            this.pnlPropiedades.Controls.Add(this.campoDescripcion);
            this.pnlPropiedades.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPropiedades.Location = new System.Drawing.Point(10, 36);
            this.pnlPropiedades.Name = "pnlPropiedades";
            this.pnlPropiedades.Size = new System.Drawing.Size(662, 216);
            this.pnlPropiedades.TabIndex = 0;
            //
            //backcolor
            //
            this.backcolor.AutoHideBorder = false;
            this.backcolor.BackColor = System.Drawing.SystemColors.Window;
            this.backcolor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.backcolor.ColumnasQueOcupa = 2;
            this.backcolor.Etiqueta = "Color";
            this.backcolor.FilasQueOcupa = 0;
            this.backcolor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.backcolor.Location = new System.Drawing.Point(10, 167);
            this.backcolor.MaxLength = 0;
            this.backcolor.MinimumSize = new System.Drawing.Size(0, 45);
            this.backcolor.Name = "backcolor";
            this.backcolor.Size = new System.Drawing.Size(170, 46);
            this.backcolor.SoloLectura = false;
            this.backcolor.TabIndex = 19;
            this.backcolor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Color;
            this.backcolor.Valor = 16777215;
            //
            //campoRefExp
            //
            this.campoRefExp.AutoHideBorder = false;
            this.campoRefExp.BackColor = System.Drawing.SystemColors.Window;
            this.campoRefExp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.campoRefExp.ColumnasQueOcupa = 0;
            this.campoRefExp.Etiqueta = "Ref. Expediente";
            this.campoRefExp.FilasQueOcupa = 0;
            this.campoRefExp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campoRefExp.Location = new System.Drawing.Point(348, 12);
            this.campoRefExp.MaxLength = 100;
            this.campoRefExp.MinimumSize = new System.Drawing.Size(0, 45);
            this.campoRefExp.Name = "campoRefExp";
            this.campoRefExp.Size = new System.Drawing.Size(216, 46);
            this.campoRefExp.SoloLectura = false;
            this.campoRefExp.TabIndex = 9;
            this.campoRefExp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.campoRefExp.Valor = "";
            //
            //label1
            //
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(583, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Crear Pestaña";
            //
            //chkCrearPestaña
            //
            this.chkCrearPestaña.AutoSize = true;
            this.chkCrearPestaña.Location = new System.Drawing.Point(611, 35);
            this.chkCrearPestaña.Name = "chkCrearPestaña";
            this.chkCrearPestaña.Size = new System.Drawing.Size(15, 14);
            this.chkCrearPestaña.TabIndex = 7;
            this.chkCrearPestaña.UseVisualStyleBackColor = true;
            //
            //campoorden
            //
            this.campoorden.AutoHideBorder = false;
            this.campoorden.BackColor = System.Drawing.SystemColors.Window;
            this.campoorden.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.campoorden.ColumnasQueOcupa = 0;
            this.campoorden.Etiqueta = "Orden";
            this.campoorden.FilasQueOcupa = 0;
            this.campoorden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campoorden.Location = new System.Drawing.Point(10, 12);
            this.campoorden.MaxLength = 0;
            this.campoorden.MinimumSize = new System.Drawing.Size(0, 45);
            this.campoorden.Name = "campoorden";
            this.campoorden.Size = new System.Drawing.Size(70, 46);
            this.campoorden.SoloLectura = false;
            this.campoorden.TabIndex = 0;
            this.campoorden.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero32;
            this.campoorden.Valor = null;
            //
            //pnlDown
            //
            this.pnlDown.Controls.Add(this.campoProcedimiento);
            this.pnlDown.Controls.Add(this.CampoAsunto);
            this.pnlDown.Location = new System.Drawing.Point(10, 112);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(554, 52);
            this.pnlDown.TabIndex = 6;
            //
            //campoProcedimiento
            //
            this.campoProcedimiento.AutoHideBorder = false;
            this.campoProcedimiento.AutoSize = true;
            this.campoProcedimiento.BackColor = System.Drawing.SystemColors.Window;
            this.campoProcedimiento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.campoProcedimiento.ColumnasQueOcupa = 0;
            this.campoProcedimiento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.campoProcedimiento.Etiqueta = "Procedimiento";
            this.campoProcedimiento.FilasQueOcupa = 0;
            this.campoProcedimiento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campoProcedimiento.Location = new System.Drawing.Point(231, 0);
            this.campoProcedimiento.MaxLength = 0;
            this.campoProcedimiento.MinimumSize = new System.Drawing.Size(0, 45);
            this.campoProcedimiento.Name = "campoProcedimiento";
            this.campoProcedimiento.Size = new System.Drawing.Size(323, 52);
            this.campoProcedimiento.SoloLectura = true;
            this.campoProcedimiento.TabIndex = 5;
            this.campoProcedimiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.campoProcedimiento.Valor = "";
            //
            //CampoAsunto
            //
            this.CampoAsunto.AutoHideBorder = false;
            this.CampoAsunto.AutoSize = true;
            this.CampoAsunto.BackColor = System.Drawing.SystemColors.Window;
            this.CampoAsunto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.CampoAsunto.ColumnasQueOcupa = 0;
            this.CampoAsunto.Dock = System.Windows.Forms.DockStyle.Left;
            this.CampoAsunto.Etiqueta = "Asunto";
            this.CampoAsunto.FilasQueOcupa = 0;
            this.CampoAsunto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CampoAsunto.Location = new System.Drawing.Point(0, 0);
            this.CampoAsunto.MaxLength = 0;
            this.CampoAsunto.MinimumSize = new System.Drawing.Size(0, 45);
            this.CampoAsunto.Name = "CampoAsunto";
            this.CampoAsunto.Size = new System.Drawing.Size(231, 52);
            this.CampoAsunto.SoloLectura = true;
            this.CampoAsunto.TabIndex = 4;
            this.CampoAsunto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.CampoAsunto.Valor = "";
            //
            //pnlTop
            //
            this.pnlTop.Controls.Add(this.campoTipoExp);
            this.pnlTop.Controls.Add(this.campoContador);
            this.pnlTop.Location = new System.Drawing.Point(79, 12);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(263, 46);
            this.pnlTop.TabIndex = 0;
            //
            //campoTipoExp
            //
            this.campoTipoExp.AutoHideBorder = false;
            this.campoTipoExp.AutoSize = true;
            this.campoTipoExp.BackColor = System.Drawing.SystemColors.Window;
            this.campoTipoExp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.campoTipoExp.ColumnasQueOcupa = 0;
            this.campoTipoExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.campoTipoExp.Etiqueta = "Tipo de Expediente";
            this.campoTipoExp.FilasQueOcupa = 0;
            this.campoTipoExp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campoTipoExp.Location = new System.Drawing.Point(70, 0);
            this.campoTipoExp.MaxLength = 50;
            this.campoTipoExp.MinimumSize = new System.Drawing.Size(0, 45);
            this.campoTipoExp.Name = "campoTipoExp";
            this.campoTipoExp.Size = new System.Drawing.Size(193, 46);
            this.campoTipoExp.SoloLectura = false;
            this.campoTipoExp.TabIndex = 2;
            this.campoTipoExp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.campoTipoExp.Valor = "";
            //
            //campoContador
            //
            this.campoContador.AutoHideBorder = false;
            this.campoContador.BackColor = System.Drawing.SystemColors.Window;
            this.campoContador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.campoContador.ColumnasQueOcupa = 0;
            this.campoContador.Dock = System.Windows.Forms.DockStyle.Left;
            this.campoContador.Etiqueta = "Contador";
            this.campoContador.FilasQueOcupa = 0;
            this.campoContador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campoContador.Location = new System.Drawing.Point(0, 0);
            this.campoContador.MaxLength = 0;
            this.campoContador.MinimumSize = new System.Drawing.Size(0, 45);
            this.campoContador.Name = "campoContador";
            this.campoContador.Size = new System.Drawing.Size(70, 46);
            this.campoContador.SoloLectura = false;
            this.campoContador.TabIndex = 1;
            this.campoContador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero32;
            this.campoContador.Valor = null;
            //
            //campoDescripcion
            //
            this.campoDescripcion.AutoHideBorder = false;
            this.campoDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.campoDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.campoDescripcion.ColumnasQueOcupa = 0;
            this.campoDescripcion.Etiqueta = "Descripción Expediente";
            this.campoDescripcion.FilasQueOcupa = 0;
            this.campoDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.campoDescripcion.Location = new System.Drawing.Point(10, 60);
            this.campoDescripcion.MaxLength = 100;
            this.campoDescripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.campoDescripcion.Name = "campoDescripcion";
            this.campoDescripcion.Size = new System.Drawing.Size(554, 46);
            this.campoDescripcion.SoloLectura = false;
            this.campoDescripcion.TabIndex = 3;
            this.campoDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.campoDescripcion.Valor = "";
            //
            //pnlBotones
            //
            this.pnlBotones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlBotones.Controls.Add(this.btnConfigPes);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancel);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 520);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(662, 51);
            this.pnlBotones.TabIndex = 2;
            //
            //btnConfigPes
            //
            this.btnConfigPes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnConfigPes.FlatAppearance.BorderSize = 0;
            this.btnConfigPes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnConfigPes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnConfigPes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigPes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigPes.ForeColor = System.Drawing.Color.White;
            this.btnConfigPes.Location = new System.Drawing.Point(10, 6);
            this.btnConfigPes.Name = "btnConfigPes";
            this.btnConfigPes.Size = new System.Drawing.Size(90, 40);
            this.btnConfigPes.TabIndex = 2;
            this.btnConfigPes.Text = "&Configuración Pestañas";
            this.btnConfigPes.UseVisualStyleBackColor = false;
            this.btnConfigPes.Visible = false;
            this.btnConfigPes.Click += new System.EventHandler(this.btnConfigPes_Click);
            //
            //btnAceptar
            //
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(212, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            //
            //btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(311, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 40);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //pnlPaneles
            //
            this.pnlPaneles.Controls.Add(this.mnTabControl1);
            this.pnlPaneles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPaneles.ForeColor = System.Drawing.SystemColors.Window;
            this.pnlPaneles.Location = new System.Drawing.Point(10, 252);
            this.pnlPaneles.Name = "pnlPaneles";
            this.pnlPaneles.Size = new System.Drawing.Size(662, 268);
            this.pnlPaneles.TabIndex = 1;
            //
            //mnTabControl1
            //
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl1.Location = new System.Drawing.Point(0, 0);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.pgFases;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(662, 268);
            this.mnTabControl1.TabIndex = 0;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.pgFases, this.tabFormacionBonificada, this.tabModalidadCobro, this.tabTareasRelacionadas, this.tabReservaOnlinePredef });
            this.mnTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            //
            //pgFases
            //
            this.pgFases.Controls.Add(this.pnlPestañaFases);
            this.pgFases.Name = "pgFases";
            this.pgFases.Size = new System.Drawing.Size(662, 238);
            this.pgFases.Tag = "0";
            this.pgFases.Text = "Fases";
            //
            //pnlPestañaFases
            //
            this.pnlPestañaFases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaFases.fasesPredefinidas = false;
            this.pnlPestañaFases.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaFases.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaFasesPredef.EMostrarFiltros.Siempre;
            this.pnlPestañaFases.Name = "pnlPestañaFases";
            this.pnlPestañaFases.Size = new System.Drawing.Size(662, 238);
            this.pnlPestañaFases.TabIndex = 0;
            this.pnlPestañaFases.UsarGridDevExpress = false;
            //
            //tabFormacionBonificada
            //
            this.tabFormacionBonificada.Controls.Add(this.pnlDatosGeneralesFBonificada);
            this.tabFormacionBonificada.Name = "tabFormacionBonificada";
            this.tabFormacionBonificada.Size = new System.Drawing.Size(662, 238);
            this.tabFormacionBonificada.Tag = "1";
            this.tabFormacionBonificada.Text = "Formación Bonificada";
            //
            //pnlDatosGeneralesFBonificada
            //
            this.pnlDatosGeneralesFBonificada.AutoScroll = true;
            this.pnlDatosGeneralesFBonificada.AutoSize = true;
            this.pnlDatosGeneralesFBonificada.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGeneralesFBonificada.expediente = null;
            this.pnlDatosGeneralesFBonificada.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGeneralesFBonificada.Name = "pnlDatosGeneralesFBonificada";
            this.pnlDatosGeneralesFBonificada.Size = new System.Drawing.Size(662, 238);
            this.pnlDatosGeneralesFBonificada.TabIndex = 0;
            this.pnlDatosGeneralesFBonificada.tipoexpediente = null;
            //
            //tabModalidadCobro
            //
            this.tabModalidadCobro.Controls.Add(this.pnlModalidadesCobroExp);
            this.tabModalidadCobro.Name = "tabModalidadCobro";
            this.tabModalidadCobro.Size = new System.Drawing.Size(662, 238);
            this.tabModalidadCobro.Tag = "2";
            this.tabModalidadCobro.Text = "Modalidades Cobros";
            this.tabModalidadCobro.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            //
            //pnlModalidadesCobroExp
            //
            this.pnlModalidadesCobroExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlModalidadesCobroExp.elementoEliminar = "Modalidad Cobro";
            this.pnlModalidadesCobroExp.filtroBase = "";
            this.pnlModalidadesCobroExp.filtroRapido = "";
            this.pnlModalidadesCobroExp.GridRefreshing = false;
            this.pnlModalidadesCobroExp.GridStandardTab = true;
            this.pnlModalidadesCobroExp.Location = new System.Drawing.Point(0, 0);
            this.pnlModalidadesCobroExp.Name = "pnlModalidadesCobroExp";
            this.pnlModalidadesCobroExp.Size = new System.Drawing.Size(662, 238);
            this.pnlModalidadesCobroExp.TabIndex = 0;
            //
            //tabTareasRelacionadas
            //
            this.tabTareasRelacionadas.Controls.Add(this.pnlTareasRelacionadasExp);
            this.tabTareasRelacionadas.Name = "tabTareasRelacionadas";
            this.tabTareasRelacionadas.Size = new System.Drawing.Size(662, 238);
            this.tabTareasRelacionadas.Tag = "3";
            this.tabTareasRelacionadas.Text = "Tareas";
            this.tabTareasRelacionadas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            //
            //pnlTareasRelacionadasExp
            //
            this.pnlTareasRelacionadasExp.elementoEliminar = "Tarea Relacionada";
            this.pnlTareasRelacionadasExp.filtroBase = "";
            this.pnlTareasRelacionadasExp.filtroRapido = "";
            this.pnlTareasRelacionadasExp.GridRefreshing = false;
            this.pnlTareasRelacionadasExp.GridStandardTab = true;
            this.pnlTareasRelacionadasExp.Location = new System.Drawing.Point(0, 0);
            this.pnlTareasRelacionadasExp.Name = "pnlTareasRelacionadasExp";
            this.pnlTareasRelacionadasExp.Size = new System.Drawing.Size(662, 281);
            this.pnlTareasRelacionadasExp.TabIndex = 0;
            //
            //tabReservaOnlinePredef
            //
            this.tabReservaOnlinePredef.Controls.Add(this.pnlReservaOnlinePredef);
            this.tabReservaOnlinePredef.Name = "tabReservaOnline";
            this.tabReservaOnlinePredef.Size = new System.Drawing.Size(662, 238);
            this.tabReservaOnlinePredef.Text = "Reserva Online";
            this.tabReservaOnlinePredef.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            //
            //pnlReservaOnlinePredef
            //
            this.pnlReservaOnlinePredef.BackColor = System.Drawing.Color.White;
            this.pnlReservaOnlinePredef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReservaOnlinePredef.Location = new System.Drawing.Point(0, 0);
            this.pnlReservaOnlinePredef.Name = "pnlReservaOnlinePredef";
            this.pnlReservaOnlinePredef.Size = new System.Drawing.Size(662, 238);
            this.pnlReservaOnlinePredef.TabIndex = 0;
            //
            //pnlTipoConfig
            //
            this.pnlTipoConfig.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTipoConfig.Controls.Add(this.lbltipoConfig);
            this.pnlTipoConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipoConfig.Location = new System.Drawing.Point(10, 10);
            this.pnlTipoConfig.Name = "pnlTipoConfig";
            this.pnlTipoConfig.Size = new System.Drawing.Size(662, 26);
            this.pnlTipoConfig.TabIndex = 7;
            this.pnlTipoConfig.Visible = false;
            //
            //lbltipoConfig
            //
            this.lbltipoConfig.AutoSize = true;
            this.lbltipoConfig.campoTipoFicherocli = null;
            this.lbltipoConfig.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lbltipoConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltipoConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lbltipoConfig.LlaveEtiexcel = null;
            this.lbltipoConfig.LlaveIni = null;
            this.lbltipoConfig.Location = new System.Drawing.Point(7, 5);
            this.lbltipoConfig.Name = "lbltipoConfig";
            this.lbltipoConfig.SeccionIni = null;
            this.lbltipoConfig.Size = new System.Drawing.Size(335, 13);
            this.lbltipoConfig.TabIndex = 0;
            this.lbltipoConfig.TablaEtiexcel = null;
            this.lbltipoConfig.Text = CONFIG_TODOS;
            //
            //frmEditarExpedienPredef
            //
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(682, 581);
            this.Controls.Add(this.pnlPaneles);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlPropiedades);
            this.Controls.Add(this.pnlTipoConfig);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Caption;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarExpedienPredef";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tipo Expediente";
            this.Load += new System.EventHandler(this.frmEditarExpedienPredef_Load);
            this.pnlPropiedades.ResumeLayout(false);
            this.pnlPropiedades.PerformLayout();
            this.pnlDown.ResumeLayout(false);
            this.pnlDown.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlPaneles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.pgFases.ResumeLayout(false);
            this.tabFormacionBonificada.ResumeLayout(false);
            this.tabFormacionBonificada.PerformLayout();
            this.tabModalidadCobro.ResumeLayout(false);
            this.tabTareasRelacionadas.ResumeLayout(false);
            this.tabReservaOnlinePredef.ResumeLayout(false);
            this.pnlTipoConfig.ResumeLayout(false);
            this.pnlTipoConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
