namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    partial class frmTurnoLaboral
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlVistaAvanzada = new System.Windows.Forms.Panel();
            this.pnlANotas = new System.Windows.Forms.Panel();
            this.mnTabControl = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas = new Comun.Pestañas.pnlPestañaNotas();
            this.pnlCentros = new System.Windows.Forms.Panel();
            this.btnSelecCentro = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnCentro = new Controles.MNCampo();
            this.pnlPeriodicidad = new System.Windows.Forms.Panel();
            this.chkTodos = new System.Windows.Forms.CheckBox();
            this.labelMN2 = new Controles.LabelMN();
            this.chkDomingo = new System.Windows.Forms.CheckBox();
            this.chkViernes = new System.Windows.Forms.CheckBox();
            this.chkJueves = new System.Windows.Forms.CheckBox();
            this.chkMiercoles = new System.Windows.Forms.CheckBox();
            this.chkMartes = new System.Windows.Forms.CheckBox();
            this.chkLunes = new System.Windows.Forms.CheckBox();
            this.chkSabado = new System.Windows.Forms.CheckBox();
            this.mnFechaHasta = new Controles.MNCampo();
            this.mnFechaDesde = new Controles.MNCampo();
            this.labelMN1 = new Controles.LabelMN();
            this.pnlFestivos = new System.Windows.Forms.Panel();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnTipoFestivo = new Controles.MNCampo();
            this.pnlHAGeneral = new System.Windows.Forms.Panel();
            this.btnTurnosPredefinidos = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnRef = new Controles.MNCampo();
            this.mnDescripcionTurno = new Controles.MNCampo();
            this.chkAltaPeriodica = new System.Windows.Forms.CheckBox();
            this.mnDisponibilidad = new Controles.MNCampo();
            this.mnTotalHoras = new Controles.MNCampo();
            this.mnTipoTurno = new Controles.MNCampo();
            this.mnHAHoraFin = new Controles.MNCampo();
            this.mnHAHoraInicio = new Controles.MNCampo();
            this.chkFestivos = new System.Windows.Forms.CheckBox();
            this.mnFechaTurno = new Controles.MNCampo();
            this.pnlVistaSimple = new System.Windows.Forms.Panel();
            this.pnlHSTurno2 = new System.Windows.Forms.Panel();
            this.lblHorario2 = new Controles.LabelMN();
            this.mnHSTurno2Ini = new Controles.MNCampo();
            this.mnHSTurno2Fin = new Controles.MNCampo();
            this.pnlHSTurno1 = new System.Windows.Forms.Panel();
            this.mnHSTurno1Ini = new Controles.MNCampo();
            this.mnHSTurno1Fin = new Controles.MNCampo();
            this.lblHorario1 = new Controles.LabelMN();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGeneral.SuspendLayout();
            this.pnlVistaAvanzada.SuspendLayout();
            this.pnlANotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).BeginInit();
            this.mnTabControl.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.pnlCentros.SuspendLayout();
            this.pnlPeriodicidad.SuspendLayout();
            this.pnlFestivos.SuspendLayout();
            this.pnlHAGeneral.SuspendLayout();
            this.pnlVistaSimple.SuspendLayout();
            this.pnlHSTurno2.SuspendLayout();
            this.pnlHSTurno1.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.pnlVistaAvanzada);
            this.pnlGeneral.Controls.Add(this.pnlVistaSimple);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(15, 15, 15, 0);
            this.pnlGeneral.Size = new System.Drawing.Size(784, 551);
            this.pnlGeneral.TabIndex = 0;
            // 
            // pnlVistaAvanzada
            // 
            this.pnlVistaAvanzada.Controls.Add(this.pnlANotas);
            this.pnlVistaAvanzada.Controls.Add(this.pnlCentros);
            this.pnlVistaAvanzada.Controls.Add(this.pnlPeriodicidad);
            this.pnlVistaAvanzada.Controls.Add(this.pnlFestivos);
            this.pnlVistaAvanzada.Controls.Add(this.pnlHAGeneral);
            this.pnlVistaAvanzada.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaAvanzada.Location = new System.Drawing.Point(15, 15);
            this.pnlVistaAvanzada.Name = "pnlVistaAvanzada";
            this.pnlVistaAvanzada.Size = new System.Drawing.Size(754, 536);
            this.pnlVistaAvanzada.TabIndex = 3;
            // 
            // pnlANotas
            // 
            this.pnlANotas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlANotas.Controls.Add(this.mnTabControl);
            this.pnlANotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlANotas.Location = new System.Drawing.Point(0, 355);
            this.pnlANotas.Name = "pnlANotas";
            this.pnlANotas.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlANotas.Size = new System.Drawing.Size(754, 181);
            this.pnlANotas.TabIndex = 4;
            // 
            // mnTabControl
            // 
            this.mnTabControl.AllowDrop = true;
            this.mnTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl.Appearance.Options.UseBackColor = true;
            this.mnTabControl.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl.Location = new System.Drawing.Point(0, 10);
            this.mnTabControl.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl.Name = "mnTabControl";
            this.mnTabControl.SelectedTabPage = this.tabNotas;
            this.mnTabControl.Size = new System.Drawing.Size(754, 171);
            this.mnTabControl.TabIndex = 0;
            this.mnTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlPestañaNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(748, 132);
            this.tabNotas.Text = "Notas";
            // 
            // pnlPestañaNotas
            // 
            this.pnlPestañaNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
            this.pnlPestañaNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas.mostrarBtnArchivar = false;
            this.pnlPestañaNotas.Name = "pnlPestañaNotas";
            this.pnlPestañaNotas.Size = new System.Drawing.Size(748, 132);
            this.pnlPestañaNotas.TabIndex = 0;
            this.pnlPestañaNotas.TituloNotasMaximizda = "";
            // 
            // pnlCentros
            // 
            this.pnlCentros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCentros.BackColor = System.Drawing.Color.White;
            this.pnlCentros.Controls.Add(this.btnSelecCentro);
            this.pnlCentros.Controls.Add(this.mnCentro);
            this.pnlCentros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCentros.Location = new System.Drawing.Point(0, 291);
            this.pnlCentros.Name = "pnlCentros";
            this.pnlCentros.Size = new System.Drawing.Size(754, 64);
            this.pnlCentros.TabIndex = 3;
            this.pnlCentros.Visible = false;
            // 
            // btnSelecCentro
            // 
            this.btnSelecCentro.BackColor = System.Drawing.Color.White;
            this.btnSelecCentro.BackgroundImage = Comun.Properties.Resources.opciones;
            this.btnSelecCentro.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSelecCentro.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            this.btnSelecCentro.FlatAppearance.BorderSize = 0;
            this.btnSelecCentro.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSelecCentro.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSelecCentro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelecCentro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelecCentro.ForeColor = System.Drawing.Color.White;
            this.btnSelecCentro.Location = new System.Drawing.Point(411, 25);
            this.btnSelecCentro.Name = "btnSelecCentro";
            this.btnSelecCentro.Size = new System.Drawing.Size(24, 24);
            this.btnSelecCentro.TabIndex = 1;
            this.btnSelecCentro.UseVisualStyleBackColor = false;
            this.btnSelecCentro.Click += new System.EventHandler(this.btnSelecCentro_Click);
            // 
            // mnCentro
            // 
            this.mnCentro.AutoHideBorder = false;
            this.mnCentro.BackColor = System.Drawing.SystemColors.Window;
            this.mnCentro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCentro.ColumnasQueOcupa = 0;
            this.mnCentro.Etiqueta = "Centro";
            this.mnCentro.FilasQueOcupa = 0;
            this.mnCentro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCentro.Location = new System.Drawing.Point(17, 8);
            this.mnCentro.MaxLength = 0;
            this.mnCentro.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCentro.Name = "mnCentro";
            this.mnCentro.Size = new System.Drawing.Size(391, 46);
            this.mnCentro.SoloLectura = false;
            this.mnCentro.TabIndex = 0;
            this.mnCentro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCentro.Valor = "";
            // 
            // pnlPeriodicidad
            // 
            this.pnlPeriodicidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPeriodicidad.BackColor = System.Drawing.Color.White;
            this.pnlPeriodicidad.Controls.Add(this.chkTodos);
            this.pnlPeriodicidad.Controls.Add(this.labelMN2);
            this.pnlPeriodicidad.Controls.Add(this.chkDomingo);
            this.pnlPeriodicidad.Controls.Add(this.chkViernes);
            this.pnlPeriodicidad.Controls.Add(this.chkJueves);
            this.pnlPeriodicidad.Controls.Add(this.chkMiercoles);
            this.pnlPeriodicidad.Controls.Add(this.chkMartes);
            this.pnlPeriodicidad.Controls.Add(this.chkLunes);
            this.pnlPeriodicidad.Controls.Add(this.chkSabado);
            this.pnlPeriodicidad.Controls.Add(this.mnFechaHasta);
            this.pnlPeriodicidad.Controls.Add(this.mnFechaDesde);
            this.pnlPeriodicidad.Controls.Add(this.labelMN1);
            this.pnlPeriodicidad.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPeriodicidad.Location = new System.Drawing.Point(0, 191);
            this.pnlPeriodicidad.Name = "pnlPeriodicidad";
            this.pnlPeriodicidad.Size = new System.Drawing.Size(754, 100);
            this.pnlPeriodicidad.TabIndex = 2;
            // 
            // chkTodos
            // 
            this.chkTodos.AutoSize = true;
            this.chkTodos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkTodos.Location = new System.Drawing.Point(591, 65);
            this.chkTodos.Name = "chkTodos";
            this.chkTodos.Size = new System.Drawing.Size(96, 17);
            this.chkTodos.TabIndex = 9;
            this.chkTodos.Text = "Todos los días";
            this.chkTodos.UseVisualStyleBackColor = true;
            this.chkTodos.CheckedChanged += new System.EventHandler(this.chkTodos_CheckedChanged);
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(344, 14);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(68, 13);
            this.labelMN2.TabIndex = 21;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Repetición";
            // 
            // chkDomingo
            // 
            this.chkDomingo.AutoSize = true;
            this.chkDomingo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkDomingo.Location = new System.Drawing.Point(503, 65);
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Size = new System.Drawing.Size(68, 17);
            this.chkDomingo.TabIndex = 8;
            this.chkDomingo.Text = "Domingo";
            this.chkDomingo.UseVisualStyleBackColor = true;
            // 
            // chkViernes
            // 
            this.chkViernes.AutoSize = true;
            this.chkViernes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkViernes.Location = new System.Drawing.Point(347, 65);
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Size = new System.Drawing.Size(61, 17);
            this.chkViernes.TabIndex = 6;
            this.chkViernes.Text = "Viernes";
            this.chkViernes.UseVisualStyleBackColor = true;
            // 
            // chkJueves
            // 
            this.chkJueves.AutoSize = true;
            this.chkJueves.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkJueves.Location = new System.Drawing.Point(591, 42);
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Size = new System.Drawing.Size(60, 17);
            this.chkJueves.TabIndex = 5;
            this.chkJueves.Text = "Jueves";
            this.chkJueves.UseVisualStyleBackColor = true;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles.AutoSize = true;
            this.chkMiercoles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkMiercoles.Location = new System.Drawing.Point(503, 42);
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Size = new System.Drawing.Size(71, 17);
            this.chkMiercoles.TabIndex = 4;
            this.chkMiercoles.Text = "Miércoles";
            this.chkMiercoles.UseVisualStyleBackColor = true;
            // 
            // chkMartes
            // 
            this.chkMartes.AutoSize = true;
            this.chkMartes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkMartes.Location = new System.Drawing.Point(425, 42);
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Size = new System.Drawing.Size(58, 17);
            this.chkMartes.TabIndex = 3;
            this.chkMartes.Text = "Martes";
            this.chkMartes.UseVisualStyleBackColor = true;
            // 
            // chkLunes
            // 
            this.chkLunes.AutoSize = true;
            this.chkLunes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkLunes.Location = new System.Drawing.Point(347, 42);
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Size = new System.Drawing.Size(55, 17);
            this.chkLunes.TabIndex = 2;
            this.chkLunes.Text = "Lunes";
            this.chkLunes.UseVisualStyleBackColor = true;
            // 
            // chkSabado
            // 
            this.chkSabado.AutoSize = true;
            this.chkSabado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkSabado.Location = new System.Drawing.Point(425, 65);
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Size = new System.Drawing.Size(63, 17);
            this.chkSabado.TabIndex = 7;
            this.chkSabado.Text = "Sábado";
            this.chkSabado.UseVisualStyleBackColor = true;
            // 
            // mnFechaHasta
            // 
            this.mnFechaHasta.AutoHideBorder = false;
            this.mnFechaHasta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaHasta.ColumnasQueOcupa = 0;
            this.mnFechaHasta.Etiqueta = "Hasta";
            this.mnFechaHasta.FilasQueOcupa = 0;
            this.mnFechaHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaHasta.Location = new System.Drawing.Point(143, 42);
            this.mnFechaHasta.MaxLength = 0;
            this.mnFechaHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaHasta.Name = "mnFechaHasta";
            this.mnFechaHasta.Size = new System.Drawing.Size(120, 46);
            this.mnFechaHasta.SoloLectura = false;
            this.mnFechaHasta.TabIndex = 1;
            this.mnFechaHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaHasta.Valor = null;
            // 
            // mnFechaDesde
            // 
            this.mnFechaDesde.AutoHideBorder = false;
            this.mnFechaDesde.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaDesde.ColumnasQueOcupa = 0;
            this.mnFechaDesde.Etiqueta = "Desde";
            this.mnFechaDesde.FilasQueOcupa = 0;
            this.mnFechaDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaDesde.Location = new System.Drawing.Point(17, 42);
            this.mnFechaDesde.MaxLength = 0;
            this.mnFechaDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaDesde.Name = "mnFechaDesde";
            this.mnFechaDesde.Size = new System.Drawing.Size(120, 46);
            this.mnFechaDesde.SoloLectura = false;
            this.mnFechaDesde.TabIndex = 0;
            this.mnFechaDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaDesde.Valor = null;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(14, 14);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(77, 13);
            this.labelMN1.TabIndex = 0;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Periodicidad";
            // 
            // pnlFestivos
            // 
            this.pnlFestivos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFestivos.BackColor = System.Drawing.Color.White;
            this.pnlFestivos.Controls.Add(this.mnPoblacion);
            this.pnlFestivos.Controls.Add(this.mnProvincia);
            this.pnlFestivos.Controls.Add(this.mnTipoFestivo);
            this.pnlFestivos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFestivos.Location = new System.Drawing.Point(0, 127);
            this.pnlFestivos.Name = "pnlFestivos";
            this.pnlFestivos.Size = new System.Drawing.Size(754, 64);
            this.pnlFestivos.TabIndex = 1;
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPoblacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPoblacion.ColumnasQueOcupa = 0;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new System.Drawing.Point(441, 7);
            this.mnPoblacion.MaxLength = 0;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(293, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 2;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnPoblacion.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(143, 7);
            this.mnProvincia.MaxLength = 0;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(292, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 1;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnProvincia.Valor = "";
            // 
            // mnTipoFestivo
            // 
            this.mnTipoFestivo.AutoHideBorder = false;
            this.mnTipoFestivo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoFestivo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoFestivo.ColumnasQueOcupa = 0;
            this.mnTipoFestivo.Etiqueta = "Tipo de Festivo";
            this.mnTipoFestivo.FilasQueOcupa = 0;
            this.mnTipoFestivo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoFestivo.Location = new System.Drawing.Point(17, 6);
            this.mnTipoFestivo.MaxLength = 0;
            this.mnTipoFestivo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoFestivo.Name = "mnTipoFestivo";
            this.mnTipoFestivo.Size = new System.Drawing.Size(120, 46);
            this.mnTipoFestivo.SoloLectura = false;
            this.mnTipoFestivo.TabIndex = 0;
            this.mnTipoFestivo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoFestivo.Valor = "";
            // 
            // pnlHAGeneral
            // 
            this.pnlHAGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlHAGeneral.BackColor = System.Drawing.Color.White;
            this.pnlHAGeneral.Controls.Add(this.btnTurnosPredefinidos);
            this.pnlHAGeneral.Controls.Add(this.mnRef);
            this.pnlHAGeneral.Controls.Add(this.mnDescripcionTurno);
            this.pnlHAGeneral.Controls.Add(this.chkAltaPeriodica);
            this.pnlHAGeneral.Controls.Add(this.mnDisponibilidad);
            this.pnlHAGeneral.Controls.Add(this.mnTotalHoras);
            this.pnlHAGeneral.Controls.Add(this.mnTipoTurno);
            this.pnlHAGeneral.Controls.Add(this.mnHAHoraFin);
            this.pnlHAGeneral.Controls.Add(this.mnHAHoraInicio);
            this.pnlHAGeneral.Controls.Add(this.chkFestivos);
            this.pnlHAGeneral.Controls.Add(this.mnFechaTurno);
            this.pnlHAGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHAGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlHAGeneral.Name = "pnlHAGeneral";
            this.pnlHAGeneral.Size = new System.Drawing.Size(754, 127);
            this.pnlHAGeneral.TabIndex = 0;
            // 
            // btnTurnosPredefinidos
            // 
            this.btnTurnosPredefinidos.BackColor = System.Drawing.Color.White;
            this.btnTurnosPredefinidos.BackgroundImage = Comun.Properties.Resources.opciones;
            this.btnTurnosPredefinidos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTurnosPredefinidos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            this.btnTurnosPredefinidos.FlatAppearance.BorderSize = 0;
            this.btnTurnosPredefinidos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnTurnosPredefinidos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnTurnosPredefinidos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTurnosPredefinidos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTurnosPredefinidos.ForeColor = System.Drawing.Color.White;
            this.btnTurnosPredefinidos.Location = new System.Drawing.Point(411, 27);
            this.btnTurnosPredefinidos.Name = "btnTurnosPredefinidos";
            this.btnTurnosPredefinidos.Size = new System.Drawing.Size(24, 24);
            this.btnTurnosPredefinidos.TabIndex = 2;
            this.btnTurnosPredefinidos.UseVisualStyleBackColor = false;
            this.btnTurnosPredefinidos.Click += new System.EventHandler(this.btnTurnosPredefinidos_Click);
            // 
            // mnRef
            // 
            this.mnRef.AutoHideBorder = false;
            this.mnRef.BackColor = System.Drawing.SystemColors.Window;
            this.mnRef.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnRef.ColumnasQueOcupa = 0;
            this.mnRef.Etiqueta = "Ref.";
            this.mnRef.FilasQueOcupa = 0;
            this.mnRef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRef.Location = new System.Drawing.Point(17, 10);
            this.mnRef.MaxLength = 0;
            this.mnRef.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRef.Name = "mnRef";
            this.mnRef.Size = new System.Drawing.Size(62, 46);
            this.mnRef.SoloLectura = false;
            this.mnRef.TabIndex = 0;
            this.mnRef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnRef.Valor = "";
            // 
            // mnDescripcionTurno
            // 
            this.mnDescripcionTurno.AutoHideBorder = false;
            this.mnDescripcionTurno.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcionTurno.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcionTurno.ColumnasQueOcupa = 0;
            this.mnDescripcionTurno.Etiqueta = "Descripción";
            this.mnDescripcionTurno.FilasQueOcupa = 0;
            this.mnDescripcionTurno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcionTurno.Location = new System.Drawing.Point(85, 10);
            this.mnDescripcionTurno.MaxLength = 0;
            this.mnDescripcionTurno.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcionTurno.Name = "mnDescripcionTurno";
            this.mnDescripcionTurno.Size = new System.Drawing.Size(323, 46);
            this.mnDescripcionTurno.SoloLectura = false;
            this.mnDescripcionTurno.TabIndex = 1;
            this.mnDescripcionTurno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcionTurno.Valor = "";
            // 
            // chkAltaPeriodica
            // 
            this.chkAltaPeriodica.AutoSize = true;
            this.chkAltaPeriodica.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkAltaPeriodica.Location = new System.Drawing.Point(596, 96);
            this.chkAltaPeriodica.Name = "chkAltaPeriodica";
            this.chkAltaPeriodica.Size = new System.Drawing.Size(91, 17);
            this.chkAltaPeriodica.TabIndex = 10;
            this.chkAltaPeriodica.Text = "Alta Periódica";
            this.chkAltaPeriodica.UseVisualStyleBackColor = true;
            this.chkAltaPeriodica.CheckedChanged += new System.EventHandler(this.chkAltaPeriodica_CheckedChanged);
            // 
            // mnDisponibilidad
            // 
            this.mnDisponibilidad.AutoHideBorder = false;
            this.mnDisponibilidad.BackColor = System.Drawing.SystemColors.Window;
            this.mnDisponibilidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDisponibilidad.ColumnasQueOcupa = 0;
            this.mnDisponibilidad.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnDisponibilidad.Etiqueta = "Disponibilidad";
            this.mnDisponibilidad.FilasQueOcupa = 0;
            this.mnDisponibilidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDisponibilidad.Location = new System.Drawing.Point(591, 10);
            this.mnDisponibilidad.MaxLength = 0;
            this.mnDisponibilidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDisponibilidad.Name = "mnDisponibilidad";
            this.mnDisponibilidad.Size = new System.Drawing.Size(143, 46);
            this.mnDisponibilidad.SoloLectura = false;
            this.mnDisponibilidad.TabIndex = 4;
            this.mnDisponibilidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnDisponibilidad.Valor = "";
            // 
            // mnTotalHoras
            // 
            this.mnTotalHoras.AutoHideBorder = false;
            this.mnTotalHoras.BackColor = System.Drawing.SystemColors.Window;
            this.mnTotalHoras.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTotalHoras.ColumnasQueOcupa = 0;
            this.mnTotalHoras.Etiqueta = "Tiempo Total";
            this.mnTotalHoras.FilasQueOcupa = 0;
            this.mnTotalHoras.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTotalHoras.Location = new System.Drawing.Point(347, 72);
            this.mnTotalHoras.MaxLength = 0;
            this.mnTotalHoras.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTotalHoras.Name = "mnTotalHoras";
            this.mnTotalHoras.Size = new System.Drawing.Size(88, 46);
            this.mnTotalHoras.SoloLectura = false;
            this.mnTotalHoras.TabIndex = 8;
            this.mnTotalHoras.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnTotalHoras.Valor = 0;
            // 
            // mnTipoTurno
            // 
            this.mnTipoTurno.AutoHideBorder = false;
            this.mnTipoTurno.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoTurno.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoTurno.ColumnasQueOcupa = 0;
            this.mnTipoTurno.Etiqueta = "Tipo de Turno";
            this.mnTipoTurno.FilasQueOcupa = 0;
            this.mnTipoTurno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoTurno.Location = new System.Drawing.Point(441, 10);
            this.mnTipoTurno.MaxLength = 0;
            this.mnTipoTurno.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoTurno.Name = "mnTipoTurno";
            this.mnTipoTurno.Size = new System.Drawing.Size(144, 46);
            this.mnTipoTurno.SoloLectura = false;
            this.mnTipoTurno.TabIndex = 3;
            this.mnTipoTurno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoTurno.Valor = "";
            // 
            // mnHAHoraFin
            // 
            this.mnHAHoraFin.AutoHideBorder = false;
            this.mnHAHoraFin.BackColor = System.Drawing.SystemColors.Window;
            this.mnHAHoraFin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHAHoraFin.ColumnasQueOcupa = 0;
            this.mnHAHoraFin.Etiqueta = "Hora Fin";
            this.mnHAHoraFin.FilasQueOcupa = 0;
            this.mnHAHoraFin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHAHoraFin.Location = new System.Drawing.Point(245, 72);
            this.mnHAHoraFin.MaxLength = 0;
            this.mnHAHoraFin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHAHoraFin.Name = "mnHAHoraFin";
            this.mnHAHoraFin.Size = new System.Drawing.Size(96, 46);
            this.mnHAHoraFin.SoloLectura = false;
            this.mnHAHoraFin.TabIndex = 7;
            this.mnHAHoraFin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHAHoraFin.Valor = 0;
            // 
            // mnHAHoraInicio
            // 
            this.mnHAHoraInicio.AutoHideBorder = false;
            this.mnHAHoraInicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnHAHoraInicio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHAHoraInicio.ColumnasQueOcupa = 0;
            this.mnHAHoraInicio.Etiqueta = "Hora Inicio";
            this.mnHAHoraInicio.FilasQueOcupa = 0;
            this.mnHAHoraInicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHAHoraInicio.Location = new System.Drawing.Point(143, 72);
            this.mnHAHoraInicio.MaxLength = 0;
            this.mnHAHoraInicio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHAHoraInicio.Name = "mnHAHoraInicio";
            this.mnHAHoraInicio.Size = new System.Drawing.Size(96, 46);
            this.mnHAHoraInicio.SoloLectura = false;
            this.mnHAHoraInicio.TabIndex = 6;
            this.mnHAHoraInicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHAHoraInicio.Valor = 0;
            // 
            // chkFestivos
            // 
            this.chkFestivos.AutoSize = true;
            this.chkFestivos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.chkFestivos.Location = new System.Drawing.Point(445, 95);
            this.chkFestivos.Name = "chkFestivos";
            this.chkFestivos.Size = new System.Drawing.Size(119, 17);
            this.chkFestivos.TabIndex = 9;
            this.chkFestivos.Text = "Comprobar Festivos";
            this.chkFestivos.UseVisualStyleBackColor = true;
            this.chkFestivos.CheckedChanged += new System.EventHandler(this.chkFestivos_CheckedChanged);
            // 
            // mnFechaTurno
            // 
            this.mnFechaTurno.AutoHideBorder = false;
            this.mnFechaTurno.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaTurno.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaTurno.ColumnasQueOcupa = 0;
            this.mnFechaTurno.Etiqueta = "Fecha del Turno";
            this.mnFechaTurno.FilasQueOcupa = 0;
            this.mnFechaTurno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaTurno.Location = new System.Drawing.Point(17, 72);
            this.mnFechaTurno.MaxLength = 0;
            this.mnFechaTurno.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaTurno.Name = "mnFechaTurno";
            this.mnFechaTurno.Size = new System.Drawing.Size(120, 46);
            this.mnFechaTurno.SoloLectura = false;
            this.mnFechaTurno.TabIndex = 5;
            this.mnFechaTurno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaTurno.Valor = null;
            // 
            // pnlVistaSimple
            // 
            this.pnlVistaSimple.BackColor = System.Drawing.Color.White;
            this.pnlVistaSimple.Controls.Add(this.pnlHSTurno2);
            this.pnlVistaSimple.Controls.Add(this.pnlHSTurno1);
            this.pnlVistaSimple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaSimple.Location = new System.Drawing.Point(15, 15);
            this.pnlVistaSimple.Name = "pnlVistaSimple";
            this.pnlVistaSimple.Size = new System.Drawing.Size(754, 536);
            this.pnlVistaSimple.TabIndex = 2;
            // 
            // pnlHSTurno2
            // 
            this.pnlHSTurno2.Controls.Add(this.lblHorario2);
            this.pnlHSTurno2.Controls.Add(this.mnHSTurno2Ini);
            this.pnlHSTurno2.Controls.Add(this.mnHSTurno2Fin);
            this.pnlHSTurno2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHSTurno2.Location = new System.Drawing.Point(0, 86);
            this.pnlHSTurno2.Name = "pnlHSTurno2";
            this.pnlHSTurno2.Size = new System.Drawing.Size(754, 92);
            this.pnlHSTurno2.TabIndex = 7;
            // 
            // lblHorario2
            // 
            this.lblHorario2.AutoSize = true;
            this.lblHorario2.campoTipoFicherocli = null;
            this.lblHorario2.LlaveEtiexcel = null;
            this.lblHorario2.LlaveIni = null;
            this.lblHorario2.Location = new System.Drawing.Point(30, 10);
            this.lblHorario2.Name = "lblHorario2";
            this.lblHorario2.SeccionIni = null;
            this.lblHorario2.Size = new System.Drawing.Size(87, 13);
            this.lblHorario2.TabIndex = 5;
            this.lblHorario2.TablaEtiexcel = null;
            this.lblHorario2.Text = "Horario de Tarde";
            // 
            // mnHSTurno2Ini
            // 
            this.mnHSTurno2Ini.AutoHideBorder = false;
            this.mnHSTurno2Ini.BackColor = System.Drawing.SystemColors.Window;
            this.mnHSTurno2Ini.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHSTurno2Ini.ColumnasQueOcupa = 0;
            this.mnHSTurno2Ini.Etiqueta = "Hora Inicio";
            this.mnHSTurno2Ini.FilasQueOcupa = 0;
            this.mnHSTurno2Ini.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHSTurno2Ini.Location = new System.Drawing.Point(27, 35);
            this.mnHSTurno2Ini.MaxLength = 0;
            this.mnHSTurno2Ini.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHSTurno2Ini.Name = "mnHSTurno2Ini";
            this.mnHSTurno2Ini.Size = new System.Drawing.Size(100, 46);
            this.mnHSTurno2Ini.SoloLectura = false;
            this.mnHSTurno2Ini.TabIndex = 3;
            this.mnHSTurno2Ini.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHSTurno2Ini.Valor = 0;
            // 
            // mnHSTurno2Fin
            // 
            this.mnHSTurno2Fin.AutoHideBorder = false;
            this.mnHSTurno2Fin.BackColor = System.Drawing.SystemColors.Window;
            this.mnHSTurno2Fin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHSTurno2Fin.ColumnasQueOcupa = 0;
            this.mnHSTurno2Fin.Etiqueta = "Hora Fin";
            this.mnHSTurno2Fin.FilasQueOcupa = 0;
            this.mnHSTurno2Fin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHSTurno2Fin.Location = new System.Drawing.Point(143, 35);
            this.mnHSTurno2Fin.MaxLength = 0;
            this.mnHSTurno2Fin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHSTurno2Fin.Name = "mnHSTurno2Fin";
            this.mnHSTurno2Fin.Size = new System.Drawing.Size(100, 46);
            this.mnHSTurno2Fin.SoloLectura = false;
            this.mnHSTurno2Fin.TabIndex = 4;
            this.mnHSTurno2Fin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHSTurno2Fin.Valor = 0;
            // 
            // pnlHSTurno1
            // 
            this.pnlHSTurno1.Controls.Add(this.mnHSTurno1Ini);
            this.pnlHSTurno1.Controls.Add(this.mnHSTurno1Fin);
            this.pnlHSTurno1.Controls.Add(this.lblHorario1);
            this.pnlHSTurno1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHSTurno1.Location = new System.Drawing.Point(0, 0);
            this.pnlHSTurno1.Name = "pnlHSTurno1";
            this.pnlHSTurno1.Size = new System.Drawing.Size(754, 86);
            this.pnlHSTurno1.TabIndex = 6;
            // 
            // mnHSTurno1Ini
            // 
            this.mnHSTurno1Ini.AutoHideBorder = false;
            this.mnHSTurno1Ini.BackColor = System.Drawing.SystemColors.Window;
            this.mnHSTurno1Ini.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHSTurno1Ini.ColumnasQueOcupa = 0;
            this.mnHSTurno1Ini.Etiqueta = "Hora Inicio";
            this.mnHSTurno1Ini.FilasQueOcupa = 0;
            this.mnHSTurno1Ini.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHSTurno1Ini.Location = new System.Drawing.Point(27, 35);
            this.mnHSTurno1Ini.MaxLength = 0;
            this.mnHSTurno1Ini.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHSTurno1Ini.Name = "mnHSTurno1Ini";
            this.mnHSTurno1Ini.Size = new System.Drawing.Size(100, 46);
            this.mnHSTurno1Ini.SoloLectura = false;
            this.mnHSTurno1Ini.TabIndex = 1;
            this.mnHSTurno1Ini.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHSTurno1Ini.Valor = 0;
            // 
            // mnHSTurno1Fin
            // 
            this.mnHSTurno1Fin.AutoHideBorder = false;
            this.mnHSTurno1Fin.BackColor = System.Drawing.SystemColors.Window;
            this.mnHSTurno1Fin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHSTurno1Fin.ColumnasQueOcupa = 0;
            this.mnHSTurno1Fin.Etiqueta = "Hora Fin";
            this.mnHSTurno1Fin.FilasQueOcupa = 0;
            this.mnHSTurno1Fin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHSTurno1Fin.Location = new System.Drawing.Point(143, 35);
            this.mnHSTurno1Fin.MaxLength = 0;
            this.mnHSTurno1Fin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHSTurno1Fin.Name = "mnHSTurno1Fin";
            this.mnHSTurno1Fin.Size = new System.Drawing.Size(100, 46);
            this.mnHSTurno1Fin.SoloLectura = false;
            this.mnHSTurno1Fin.TabIndex = 2;
            this.mnHSTurno1Fin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHSTurno1Fin.Valor = 0;
            // 
            // lblHorario1
            // 
            this.lblHorario1.AutoSize = true;
            this.lblHorario1.campoTipoFicherocli = null;
            this.lblHorario1.LlaveEtiexcel = null;
            this.lblHorario1.LlaveIni = null;
            this.lblHorario1.Location = new System.Drawing.Point(30, 10);
            this.lblHorario1.Name = "lblHorario1";
            this.lblHorario1.SeccionIni = null;
            this.lblHorario1.Size = new System.Drawing.Size(98, 13);
            this.lblHorario1.TabIndex = 1;
            this.lblHorario1.TablaEtiexcel = null;
            this.lblHorario1.Text = "Horario de Mañana";
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 551);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(784, 60);
            this.panelBotonera.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(400, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(304, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmTurnoLaboral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(784, 611);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.panelBotonera);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 650);
            this.MinimumSize = new System.Drawing.Size(320, 300);
            this.Name = "frmTurnoLaboral";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Horario Laboral - dia";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.Load += new System.EventHandler(this.frmTurnoLaboral_Load);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlVistaAvanzada.ResumeLayout(false);
            this.pnlANotas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).EndInit();
            this.mnTabControl.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.pnlCentros.ResumeLayout(false);
            this.pnlPeriodicidad.ResumeLayout(false);
            this.pnlPeriodicidad.PerformLayout();
            this.pnlFestivos.ResumeLayout(false);
            this.pnlHAGeneral.ResumeLayout(false);
            this.pnlHAGeneral.PerformLayout();
            this.pnlVistaSimple.ResumeLayout(false);
            this.pnlHSTurno2.ResumeLayout(false);
            this.pnlHSTurno2.PerformLayout();
            this.pnlHSTurno1.ResumeLayout(false);
            this.pnlHSTurno1.PerformLayout();
            this.panelBotonera.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Panel panelBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.MNCampo mnHSTurno1Ini;
        private System.Windows.Forms.Panel pnlVistaSimple;
        private Controles.MNCampo mnHSTurno2Fin;
        private Controles.LabelMN lblHorario2;
        private Controles.MNCampo mnHSTurno2Ini;
        private Controles.MNCampo mnHSTurno1Fin;
        private Controles.LabelMN lblHorario1;
        private System.Windows.Forms.Panel pnlVistaAvanzada;
        private System.Windows.Forms.Panel pnlHSTurno2;
        private System.Windows.Forms.Panel pnlHSTurno1;
        private Controles.MNCampo mnRef;
        private Controles.MNCampo mnDisponibilidad;
        private Controles.MNCampo mnTipoTurno;
        private Controles.MNCampo mnDescripcionTurno;
        private Controles.MNCampo mnHAHoraInicio;
        private Controles.MNCampo mnFechaTurno;
        private System.Windows.Forms.CheckBox chkFestivos;
        private Controles.MNCampo mnHAHoraFin;
        private System.Windows.Forms.CheckBox chkAltaPeriodica;
        private Controles.MNCampo mnTotalHoras;
        private System.Windows.Forms.Panel pnlHAGeneral;
        private System.Windows.Forms.Panel pnlPeriodicidad;
        private Controles.LabelMN labelMN2;
        private System.Windows.Forms.CheckBox chkDomingo;
        private System.Windows.Forms.CheckBox chkViernes;
        private System.Windows.Forms.CheckBox chkJueves;
        private System.Windows.Forms.CheckBox chkMiercoles;
        private System.Windows.Forms.CheckBox chkMartes;
        private System.Windows.Forms.CheckBox chkLunes;
        private System.Windows.Forms.CheckBox chkSabado;
        private Controles.MNCampo mnFechaHasta;
        private Controles.MNCampo mnFechaDesde;
        private Controles.LabelMN labelMN1;
        private System.Windows.Forms.Panel pnlANotas;
        private System.Windows.Forms.Panel pnlFestivos;
        private Controles.MNCampo mnPoblacion;
        private Controles.MNCampo mnProvincia;
        private Controles.MNCampo mnTipoFestivo;
        private Controles.IxraLix.MNTabControl mnTabControl;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas;
        private System.Windows.Forms.Panel pnlCentros;
        private Controles.MNCampo mnCentro;
        private System.Windows.Forms.CheckBox chkTodos;
        private Controles.IxraLix.DaltaVia_WinForms btnTurnosPredefinidos;
        private Controles.IxraLix.DaltaVia_WinForms btnSelecCentro;
    }
}
