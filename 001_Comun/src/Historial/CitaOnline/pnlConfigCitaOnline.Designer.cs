namespace Comun.Historial.CitaOnline
{
    partial class pnlConfigCitaOnline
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
            this.pnlGlobal = new System.Windows.Forms.Panel();
            this.pnlRestoControles = new System.Windows.Forms.Panel();
            this.mnUsuariosServicios = new Controles.MNCampo();
            this.mnServicios = new Controles.MNCampo();
            this.mnNumCitas = new Controles.MNCampo();
            this.pnlHoras = new System.Windows.Forms.Panel();
            this.flowCamposHoras = new Controles.IxraLix.MNFlowLayoutPanel();
            this.mnHora = new Controles.MNCampo();
            this.btnAltaHora = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajaHora = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblHoras = new System.Windows.Forms.Label();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.mnFechaHasta = new Controles.MNCampo();
            this.pnlOpcionesAvanzadas = new System.Windows.Forms.Panel();
            this.mnNumSemanas = new Controles.MNCampo();
            this.lblRepetir = new System.Windows.Forms.Label();
            this.chkIncluirFestivos = new System.Windows.Forms.CheckBox();
            this.lblOpcionesAvanzadas = new System.Windows.Forms.LinkLabel();
            this.mnFechaDesde = new Controles.MNCampo();
            this.pnlSemanal = new System.Windows.Forms.Panel();
            this.chkJueves = new System.Windows.Forms.CheckBox();
            this.chkDomingo = new System.Windows.Forms.CheckBox();
            this.chkMiercoles = new System.Windows.Forms.CheckBox();
            this.chkSabado = new System.Windows.Forms.CheckBox();
            this.chkViernes = new System.Windows.Forms.CheckBox();
            this.chkMartes = new System.Windows.Forms.CheckBox();
            this.chkLunes = new System.Windows.Forms.CheckBox();
            this.pnlDiario = new System.Windows.Forms.Panel();
            this.txtNumDias = new Controles.MNCampo();
            this.rbFrecDiariaLaborales = new System.Windows.Forms.RadioButton();
            this.rbFrecDiariaRep = new System.Windows.Forms.RadioButton();
            this.pnlMensual = new System.Windows.Forms.Panel();
            this.txtDiaMes = new Controles.MNCampo();
            this.txtNumMeses = new Controles.MNCampo();
            this.lblMeses = new System.Windows.Forms.Label();
            this.pnlAnual = new System.Windows.Forms.Panel();
            this.cmbMesAnho = new Controles.MNCampo();
            this.mnDiaAnho = new Controles.MNCampo();
            this.lblDiaMes = new System.Windows.Forms.Label();
            this.lblPunto1 = new System.Windows.Forms.Label();
            this.pnlGlobal.SuspendLayout();
            this.pnlRestoControles.SuspendLayout();
            this.pnlHoras.SuspendLayout();
            this.flowCamposHoras.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlOpcionesAvanzadas.SuspendLayout();
            this.pnlSemanal.SuspendLayout();
            this.pnlDiario.SuspendLayout();
            this.pnlMensual.SuspendLayout();
            this.pnlAnual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGlobal
            // 
            this.pnlGlobal.BackColor = System.Drawing.Color.White;
            this.pnlGlobal.Controls.Add(this.pnlRestoControles);
            this.pnlGlobal.Controls.Add(this.pnlHoras);
            this.pnlGlobal.Controls.Add(this.pnlSuperior);
            this.pnlGlobal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGlobal.Location = new System.Drawing.Point(0, 0);
            this.pnlGlobal.Name = "pnlGlobal";
            this.pnlGlobal.Size = new System.Drawing.Size(608, 518);
            this.pnlGlobal.TabIndex = 0;
            // 
            // pnlRestoControles
            // 
            this.pnlRestoControles.AutoScroll = true;
            this.pnlRestoControles.Controls.Add(this.mnUsuariosServicios);
            this.pnlRestoControles.Controls.Add(this.mnServicios);
            this.pnlRestoControles.Controls.Add(this.mnNumCitas);
            this.pnlRestoControles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRestoControles.Location = new System.Drawing.Point(0, 286);
            this.pnlRestoControles.Name = "pnlRestoControles";
            this.pnlRestoControles.Size = new System.Drawing.Size(608, 232);
            this.pnlRestoControles.TabIndex = 3;
            // 
            // mnUsuariosServicios
            // 
            this.mnUsuariosServicios.AutoHideBorder = false;
            this.mnUsuariosServicios.BackColor = System.Drawing.SystemColors.Window;
            this.mnUsuariosServicios.BotonSeleccion = true;
            this.mnUsuariosServicios.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnUsuariosServicios.ColumnasQueOcupa = 0;
            this.mnUsuariosServicios.Etiqueta = "5- Selecciona a los usuarios que podrán realizar estos servicios";
            this.mnUsuariosServicios.FilasQueOcupa = 0;
            this.mnUsuariosServicios.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUsuariosServicios.Location = new System.Drawing.Point(21, 140);
            this.mnUsuariosServicios.MaxLength = 0;
            this.mnUsuariosServicios.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnUsuariosServicios.Name = "mnUsuariosServicios";
            this.mnUsuariosServicios.Size = new System.Drawing.Size(515, 46);
            this.mnUsuariosServicios.SoloLectura = true;
            this.mnUsuariosServicios.TabIndex = 6;
            this.mnUsuariosServicios.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnUsuariosServicios.Valor = "";
            // 
            // mnServicios
            // 
            this.mnServicios.AutoHideBorder = false;
            this.mnServicios.BackColor = System.Drawing.SystemColors.Window;
            this.mnServicios.BotonSeleccion = true;
            this.mnServicios.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnServicios.ColumnasQueOcupa = 0;
            this.mnServicios.Etiqueta = "4- Selecciona los servicios que podrán ocupar estos Huecos Disponibles";
            this.mnServicios.FilasQueOcupa = 0;
            this.mnServicios.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnServicios.Location = new System.Drawing.Point(21, 80);
            this.mnServicios.MaxLength = 0;
            this.mnServicios.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnServicios.Name = "mnServicios";
            this.mnServicios.Size = new System.Drawing.Size(515, 46);
            this.mnServicios.SoloLectura = true;
            this.mnServicios.TabIndex = 5;
            this.mnServicios.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnServicios.Valor = "";
            // 
            // mnNumCitas
            // 
            this.mnNumCitas.AutoHideBorder = false;
            this.mnNumCitas.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumCitas.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumCitas.ColumnasQueOcupa = 0;
            this.mnNumCitas.Etiqueta = "3- Indica el número de citas por cada Hueco Disponible";
            this.mnNumCitas.FilasQueOcupa = 0;
            this.mnNumCitas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumCitas.Location = new System.Drawing.Point(21, 20);
            this.mnNumCitas.MaxLength = 0;
            this.mnNumCitas.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumCitas.Name = "mnNumCitas";
            this.mnNumCitas.Size = new System.Drawing.Size(286, 46);
            this.mnNumCitas.SoloLectura = false;
            this.mnNumCitas.TabIndex = 3;
            this.mnNumCitas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NUMERO;
            this.mnNumCitas.Valor = null;
            // 
            // pnlHoras
            // 
            this.pnlHoras.Controls.Add(this.flowCamposHoras);
            this.pnlHoras.Controls.Add(this.lblHoras);
            this.pnlHoras.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHoras.Location = new System.Drawing.Point(0, 205);
            this.pnlHoras.Name = "pnlHoras";
            this.pnlHoras.Size = new System.Drawing.Size(608, 81);
            this.pnlHoras.TabIndex = 2;
            // 
            // flowCamposHoras
            // 
            this.flowCamposHoras.BackColor = System.Drawing.Color.White;
            this.flowCamposHoras.Controls.Add(this.mnHora);
            this.flowCamposHoras.Controls.Add(this.btnAltaHora);
            this.flowCamposHoras.Controls.Add(this.btnBajaHora);
            this.flowCamposHoras.Location = new System.Drawing.Point(21, 23);
            this.flowCamposHoras.Name = "flowCamposHoras";
            this.flowCamposHoras.Size = new System.Drawing.Size(578, 104);
            this.flowCamposHoras.TabIndex = 2;
            // 
            // mnHora
            // 
            this.mnHora.AutoHideBorder = false;
            this.mnHora.BackColor = System.Drawing.SystemColors.Window;
            this.mnHora.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHora.ColumnasQueOcupa = 0;
            this.mnHora.Etiqueta = "";
            this.mnHora.FilasQueOcupa = 0;
            this.mnHora.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHora.Location = new System.Drawing.Point(3, 3);
            this.mnHora.MaxLength = 0;
            this.mnHora.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHora.Name = "mnHora";
            this.mnHora.Size = new System.Drawing.Size(94, 46);
            this.mnHora.SoloLectura = false;
            this.mnHora.TabIndex = 1;
            this.mnHora.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.HORA;
            this.mnHora.Valor = 0;
            // 
            // btnAltaHora
            // 
            this.btnAltaHora.BackColor = System.Drawing.Color.Transparent;
            this.btnAltaHora.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltaHora.DibujarFoco = false;
            this.btnAltaHora.FlatAppearance.BorderSize = 0;
            this.btnAltaHora.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltaHora.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltaHora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaHora.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaHora.ForeColor = System.Drawing.Color.White;
            this.btnAltaHora.Image = global::Comun.Properties.Resources.mas_claro;
            this.btnAltaHora.Location = new System.Drawing.Point(103, 18);
            this.btnAltaHora.Margin = new System.Windows.Forms.Padding(3, 18, 3, 3);
            this.btnAltaHora.Name = "btnAltaHora";
            this.btnAltaHora.Size = new System.Drawing.Size(24, 24);
            this.btnAltaHora.TabIndex = 91;
            this.btnAltaHora.ToolTip = "Alta Hora";
            this.btnAltaHora.UseVisualStyleBackColor = false;
            this.btnAltaHora.Click += new System.EventHandler(this.btnAltaHora_Click);
            // 
            // btnBajaHora
            // 
            this.btnBajaHora.BackColor = System.Drawing.Color.Transparent;
            this.btnBajaHora.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajaHora.DibujarFoco = false;
            this.btnBajaHora.FlatAppearance.BorderSize = 0;
            this.btnBajaHora.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajaHora.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajaHora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajaHora.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajaHora.ForeColor = System.Drawing.Color.White;
            this.btnBajaHora.Image = global::Comun.Properties.Resources.menos_claro;
            this.btnBajaHora.Location = new System.Drawing.Point(133, 19);
            this.btnBajaHora.Margin = new System.Windows.Forms.Padding(3, 19, 3, 3);
            this.btnBajaHora.Name = "btnBajaHora";
            this.btnBajaHora.Size = new System.Drawing.Size(24, 24);
            this.btnBajaHora.TabIndex = 90;
            this.btnBajaHora.ToolTip = "Baja Hora";
            this.btnBajaHora.UseVisualStyleBackColor = false;
            this.btnBajaHora.Visible = false;
            this.btnBajaHora.Click += new System.EventHandler(this.btnBajaHora_Click);
            // 
            // lblHoras
            // 
            this.lblHoras.AutoSize = true;
            this.lblHoras.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHoras.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblHoras.Location = new System.Drawing.Point(22, 10);
            this.lblHoras.Name = "lblHoras";
            this.lblHoras.Size = new System.Drawing.Size(273, 13);
            this.lblHoras.TabIndex = 1;
            this.lblHoras.Text = "2- Indica a qué horas se crearán los Huecos Disponibles";
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.mnFechaHasta);
            this.pnlSuperior.Controls.Add(this.pnlOpcionesAvanzadas);
            this.pnlSuperior.Controls.Add(this.lblOpcionesAvanzadas);
            this.pnlSuperior.Controls.Add(this.mnFechaDesde);
            this.pnlSuperior.Controls.Add(this.pnlSemanal);
            this.pnlSuperior.Controls.Add(this.pnlDiario);
            this.pnlSuperior.Controls.Add(this.pnlMensual);
            this.pnlSuperior.Controls.Add(this.pnlAnual);
            this.pnlSuperior.Controls.Add(this.lblPunto1);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(608, 205);
            this.pnlSuperior.TabIndex = 1;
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
            this.mnFechaHasta.Location = new System.Drawing.Point(216, 112);
            this.mnFechaHasta.MaxLength = 0;
            this.mnFechaHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaHasta.Name = "mnFechaHasta";
            this.mnFechaHasta.Size = new System.Drawing.Size(170, 46);
            this.mnFechaHasta.SoloLectura = false;
            this.mnFechaHasta.TabIndex = 3;
            this.mnFechaHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.mnFechaHasta.Valor = null;
            // 
            // pnlOpcionesAvanzadas
            // 
            this.pnlOpcionesAvanzadas.Controls.Add(this.mnNumSemanas);
            this.pnlOpcionesAvanzadas.Controls.Add(this.lblRepetir);
            this.pnlOpcionesAvanzadas.Controls.Add(this.chkIncluirFestivos);
            this.pnlOpcionesAvanzadas.Location = new System.Drawing.Point(21, 190);
            this.pnlOpcionesAvanzadas.Name = "pnlOpcionesAvanzadas";
            this.pnlOpcionesAvanzadas.Size = new System.Drawing.Size(570, 48);
            this.pnlOpcionesAvanzadas.TabIndex = 5;
            this.pnlOpcionesAvanzadas.Visible = false;
            // 
            // mnNumSemanas
            // 
            this.mnNumSemanas.AutoHideBorder = false;
            this.mnNumSemanas.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumSemanas.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumSemanas.ColumnasQueOcupa = 0;
            this.mnNumSemanas.Etiqueta = "";
            this.mnNumSemanas.FilasQueOcupa = 0;
            this.mnNumSemanas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumSemanas.Location = new System.Drawing.Point(82, -3);
            this.mnNumSemanas.MaxLength = 0;
            this.mnNumSemanas.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumSemanas.Name = "mnNumSemanas";
            this.mnNumSemanas.Size = new System.Drawing.Size(51, 46);
            this.mnNumSemanas.SoloLectura = false;
            this.mnNumSemanas.TabIndex = 1;
            this.mnNumSemanas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NUMERO;
            this.mnNumSemanas.Valor = null;
            // 
            // lblRepetir
            // 
            this.lblRepetir.AutoSize = true;
            this.lblRepetir.Location = new System.Drawing.Point(12, 19);
            this.lblRepetir.Name = "lblRepetir";
            this.lblRepetir.Size = new System.Drawing.Size(190, 13);
            this.lblRepetir.TabIndex = 12;
            this.lblRepetir.Text = "Repetir cada                       semanas el";
            // 
            // chkIncluirFestivos
            // 
            this.chkIncluirFestivos.AutoSize = true;
            this.chkIncluirFestivos.Location = new System.Drawing.Point(258, 19);
            this.chkIncluirFestivos.Name = "chkIncluirFestivos";
            this.chkIncluirFestivos.Size = new System.Drawing.Size(117, 17);
            this.chkIncluirFestivos.TabIndex = 2;
            this.chkIncluirFestivos.Text = "Incluir días festivos";
            this.chkIncluirFestivos.UseVisualStyleBackColor = true;
            // 
            // lblOpcionesAvanzadas
            // 
            this.lblOpcionesAvanzadas.AutoSize = true;
            this.lblOpcionesAvanzadas.Location = new System.Drawing.Point(22, 173);
            this.lblOpcionesAvanzadas.Name = "lblOpcionesAvanzadas";
            this.lblOpcionesAvanzadas.Size = new System.Drawing.Size(108, 13);
            this.lblOpcionesAvanzadas.TabIndex = 4;
            this.lblOpcionesAvanzadas.TabStop = true;
            this.lblOpcionesAvanzadas.Text = "Opciones Avanzadas";
            this.lblOpcionesAvanzadas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOpcionesAvanzadas_LinkClicked);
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
            this.mnFechaDesde.Location = new System.Drawing.Point(23, 112);
            this.mnFechaDesde.MaxLength = 0;
            this.mnFechaDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaDesde.Name = "mnFechaDesde";
            this.mnFechaDesde.Size = new System.Drawing.Size(170, 46);
            this.mnFechaDesde.SoloLectura = false;
            this.mnFechaDesde.TabIndex = 2;
            this.mnFechaDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.FECHA;
            this.mnFechaDesde.Valor = null;
            // 
            // pnlSemanal
            // 
            this.pnlSemanal.Controls.Add(this.chkJueves);
            this.pnlSemanal.Controls.Add(this.chkDomingo);
            this.pnlSemanal.Controls.Add(this.chkMiercoles);
            this.pnlSemanal.Controls.Add(this.chkSabado);
            this.pnlSemanal.Controls.Add(this.chkViernes);
            this.pnlSemanal.Controls.Add(this.chkMartes);
            this.pnlSemanal.Controls.Add(this.chkLunes);
            this.pnlSemanal.Location = new System.Drawing.Point(23, 36);
            this.pnlSemanal.Name = "pnlSemanal";
            this.pnlSemanal.Size = new System.Drawing.Size(478, 70);
            this.pnlSemanal.TabIndex = 1;
            // 
            // chkJueves
            // 
            this.chkJueves.AutoSize = true;
            this.chkJueves.Location = new System.Drawing.Point(293, 17);
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Size = new System.Drawing.Size(60, 17);
            this.chkJueves.TabIndex = 9;
            this.chkJueves.Text = "Jueves";
            this.chkJueves.UseVisualStyleBackColor = true;
            // 
            // chkDomingo
            // 
            this.chkDomingo.AutoSize = true;
            this.chkDomingo.Location = new System.Drawing.Point(193, 40);
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Size = new System.Drawing.Size(68, 17);
            this.chkDomingo.TabIndex = 12;
            this.chkDomingo.Text = "Domingo";
            this.chkDomingo.UseVisualStyleBackColor = true;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles.AutoSize = true;
            this.chkMiercoles.Location = new System.Drawing.Point(193, 17);
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Size = new System.Drawing.Size(71, 17);
            this.chkMiercoles.TabIndex = 8;
            this.chkMiercoles.Text = "Miércoles";
            this.chkMiercoles.UseVisualStyleBackColor = true;
            // 
            // chkSabado
            // 
            this.chkSabado.AutoSize = true;
            this.chkSabado.Location = new System.Drawing.Point(103, 40);
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Size = new System.Drawing.Size(63, 17);
            this.chkSabado.TabIndex = 11;
            this.chkSabado.Text = "Sábado";
            this.chkSabado.UseVisualStyleBackColor = true;
            // 
            // chkViernes
            // 
            this.chkViernes.AutoSize = true;
            this.chkViernes.Location = new System.Drawing.Point(13, 40);
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Size = new System.Drawing.Size(61, 17);
            this.chkViernes.TabIndex = 10;
            this.chkViernes.Text = "Viernes";
            this.chkViernes.UseVisualStyleBackColor = true;
            // 
            // chkMartes
            // 
            this.chkMartes.AutoSize = true;
            this.chkMartes.Location = new System.Drawing.Point(103, 17);
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Size = new System.Drawing.Size(58, 17);
            this.chkMartes.TabIndex = 7;
            this.chkMartes.Text = "Martes";
            this.chkMartes.UseVisualStyleBackColor = true;
            // 
            // chkLunes
            // 
            this.chkLunes.AutoSize = true;
            this.chkLunes.Location = new System.Drawing.Point(13, 17);
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Size = new System.Drawing.Size(55, 17);
            this.chkLunes.TabIndex = 6;
            this.chkLunes.Text = "Lunes";
            this.chkLunes.UseVisualStyleBackColor = true;
            // 
            // pnlDiario
            // 
            this.pnlDiario.Controls.Add(this.txtNumDias);
            this.pnlDiario.Controls.Add(this.rbFrecDiariaLaborales);
            this.pnlDiario.Controls.Add(this.rbFrecDiariaRep);
            this.pnlDiario.Location = new System.Drawing.Point(500, 60);
            this.pnlDiario.Name = "pnlDiario";
            this.pnlDiario.Size = new System.Drawing.Size(478, 100);
            this.pnlDiario.TabIndex = 13;
            this.pnlDiario.Visible = false;
            // 
            // txtNumDias
            // 
            this.txtNumDias.AutoHideBorder = false;
            this.txtNumDias.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumDias.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumDias.ColumnasQueOcupa = 0;
            this.txtNumDias.Etiqueta = "";
            this.txtNumDias.FilasQueOcupa = 0;
            this.txtNumDias.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumDias.Location = new System.Drawing.Point(65, 4);
            this.txtNumDias.MaxLength = 0;
            this.txtNumDias.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumDias.Name = "txtNumDias";
            this.txtNumDias.Size = new System.Drawing.Size(55, 46);
            this.txtNumDias.SoloLectura = false;
            this.txtNumDias.TabIndex = 2;
            this.txtNumDias.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NUMERO;
            this.txtNumDias.Valor = null;
            // 
            // rbFrecDiariaLaborales
            // 
            this.rbFrecDiariaLaborales.AutoSize = true;
            this.rbFrecDiariaLaborales.Location = new System.Drawing.Point(17, 51);
            this.rbFrecDiariaLaborales.Name = "rbFrecDiariaLaborales";
            this.rbFrecDiariaLaborales.Size = new System.Drawing.Size(146, 17);
            this.rbFrecDiariaLaborales.TabIndex = 3;
            this.rbFrecDiariaLaborales.TabStop = true;
            this.rbFrecDiariaLaborales.Text = "Todos los días laborables";
            this.rbFrecDiariaLaborales.UseVisualStyleBackColor = true;
            // 
            // rbFrecDiariaRep
            // 
            this.rbFrecDiariaRep.AutoSize = true;
            this.rbFrecDiariaRep.Location = new System.Drawing.Point(17, 25);
            this.rbFrecDiariaRep.Name = "rbFrecDiariaRep";
            this.rbFrecDiariaRep.Size = new System.Drawing.Size(137, 17);
            this.rbFrecDiariaRep.TabIndex = 1;
            this.rbFrecDiariaRep.TabStop = true;
            this.rbFrecDiariaRep.Text = "Cada                      días";
            this.rbFrecDiariaRep.UseVisualStyleBackColor = true;
            // 
            // pnlMensual
            // 
            this.pnlMensual.Controls.Add(this.txtDiaMes);
            this.pnlMensual.Controls.Add(this.txtNumMeses);
            this.pnlMensual.Controls.Add(this.lblMeses);
            this.pnlMensual.Location = new System.Drawing.Point(500, 60);
            this.pnlMensual.Name = "pnlMensual";
            this.pnlMensual.Size = new System.Drawing.Size(478, 100);
            this.pnlMensual.TabIndex = 14;
            this.pnlMensual.Visible = false;
            // 
            // txtDiaMes
            // 
            this.txtDiaMes.AutoHideBorder = false;
            this.txtDiaMes.BackColor = System.Drawing.SystemColors.Window;
            this.txtDiaMes.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDiaMes.ColumnasQueOcupa = 0;
            this.txtDiaMes.Etiqueta = "";
            this.txtDiaMes.FilasQueOcupa = 0;
            this.txtDiaMes.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDiaMes.Location = new System.Drawing.Point(50, 3);
            this.txtDiaMes.MaxLength = 0;
            this.txtDiaMes.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDiaMes.Name = "txtDiaMes";
            this.txtDiaMes.Size = new System.Drawing.Size(55, 46);
            this.txtDiaMes.SoloLectura = false;
            this.txtDiaMes.TabIndex = 1;
            this.txtDiaMes.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NUMERO;
            this.txtDiaMes.Valor = null;
            // 
            // txtNumMeses
            // 
            this.txtNumMeses.AutoHideBorder = false;
            this.txtNumMeses.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumMeses.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumMeses.ColumnasQueOcupa = 0;
            this.txtNumMeses.Etiqueta = "";
            this.txtNumMeses.FilasQueOcupa = 0;
            this.txtNumMeses.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumMeses.Location = new System.Drawing.Point(152, 3);
            this.txtNumMeses.MaxLength = 0;
            this.txtNumMeses.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumMeses.Name = "txtNumMeses";
            this.txtNumMeses.Size = new System.Drawing.Size(55, 46);
            this.txtNumMeses.SoloLectura = false;
            this.txtNumMeses.TabIndex = 2;
            this.txtNumMeses.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NUMERO;
            this.txtNumMeses.Valor = null;
            // 
            // lblMeses
            // 
            this.lblMeses.AutoSize = true;
            this.lblMeses.Location = new System.Drawing.Point(17, 25);
            this.lblMeses.Name = "lblMeses";
            this.lblMeses.Size = new System.Drawing.Size(230, 13);
            this.lblMeses.TabIndex = 7;
            this.lblMeses.Text = "El día                     de cada                     meses";
            // 
            // pnlAnual
            // 
            this.pnlAnual.Controls.Add(this.cmbMesAnho);
            this.pnlAnual.Controls.Add(this.mnDiaAnho);
            this.pnlAnual.Controls.Add(this.lblDiaMes);
            this.pnlAnual.Location = new System.Drawing.Point(500, 60);
            this.pnlAnual.Name = "pnlAnual";
            this.pnlAnual.Size = new System.Drawing.Size(478, 100);
            this.pnlAnual.TabIndex = 15;
            this.pnlAnual.Visible = false;
            // 
            // cmbMesAnho
            // 
            this.cmbMesAnho.AutoHideBorder = false;
            this.cmbMesAnho.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMesAnho.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbMesAnho.ColumnasQueOcupa = 0;
            this.cmbMesAnho.Etiqueta = "";
            this.cmbMesAnho.FilasQueOcupa = 0;
            this.cmbMesAnho.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbMesAnho.Location = new System.Drawing.Point(155, 4);
            this.cmbMesAnho.MaxLength = 0;
            this.cmbMesAnho.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbMesAnho.Name = "cmbMesAnho";
            this.cmbMesAnho.Size = new System.Drawing.Size(98, 46);
            this.cmbMesAnho.SoloLectura = false;
            this.cmbMesAnho.TabIndex = 2;
            this.cmbMesAnho.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.cmbMesAnho.Valor = "";
            // 
            // mnDiaAnho
            // 
            this.mnDiaAnho.AutoHideBorder = false;
            this.mnDiaAnho.BackColor = System.Drawing.SystemColors.Window;
            this.mnDiaAnho.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDiaAnho.ColumnasQueOcupa = 0;
            this.mnDiaAnho.Etiqueta = "";
            this.mnDiaAnho.FilasQueOcupa = 0;
            this.mnDiaAnho.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDiaAnho.Location = new System.Drawing.Point(52, 4);
            this.mnDiaAnho.MaxLength = 0;
            this.mnDiaAnho.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDiaAnho.Name = "mnDiaAnho";
            this.mnDiaAnho.Size = new System.Drawing.Size(55, 46);
            this.mnDiaAnho.SoloLectura = false;
            this.mnDiaAnho.TabIndex = 1;
            this.mnDiaAnho.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NUMERO;
            this.mnDiaAnho.Valor = null;
            // 
            // lblDiaMes
            // 
            this.lblDiaMes.AutoSize = true;
            this.lblDiaMes.Location = new System.Drawing.Point(17, 25);
            this.lblDiaMes.Name = "lblDiaMes";
            this.lblDiaMes.Size = new System.Drawing.Size(122, 13);
            this.lblDiaMes.TabIndex = 4;
            this.lblDiaMes.Text = "Cada                          de";
            // 
            // lblPunto1
            // 
            this.lblPunto1.AutoSize = true;
            this.lblPunto1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPunto1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblPunto1.Location = new System.Drawing.Point(18, 20);
            this.lblPunto1.Name = "lblPunto1";
            this.lblPunto1.Size = new System.Drawing.Size(330, 13);
            this.lblPunto1.TabIndex = 0;
            this.lblPunto1.Text = "1- Selecciona los días en los que se crearán los Huecos Disponibles";
            // 
            // pnlConfigCitaOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGlobal);
            this.Name = "pnlConfigCitaOnline";
            this.Size = new System.Drawing.Size(608, 518);
            this.pnlGlobal.ResumeLayout(false);
            this.pnlRestoControles.ResumeLayout(false);
            this.pnlHoras.ResumeLayout(false);
            this.pnlHoras.PerformLayout();
            this.flowCamposHoras.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            this.pnlOpcionesAvanzadas.ResumeLayout(false);
            this.pnlOpcionesAvanzadas.PerformLayout();
            this.pnlSemanal.ResumeLayout(false);
            this.pnlSemanal.PerformLayout();
            this.pnlDiario.ResumeLayout(false);
            this.pnlDiario.PerformLayout();
            this.pnlMensual.ResumeLayout(false);
            this.pnlMensual.PerformLayout();
            this.pnlAnual.ResumeLayout(false);
            this.pnlAnual.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGlobal;
        private Controles.MNCampo mnNumCitas;
        private System.Windows.Forms.Label lblHoras;
        private System.Windows.Forms.Label lblPunto1;
        private System.Windows.Forms.CheckBox chkJueves;
        private System.Windows.Forms.CheckBox chkDomingo;
        private System.Windows.Forms.CheckBox chkMiercoles;
        private System.Windows.Forms.CheckBox chkSabado;
        private System.Windows.Forms.CheckBox chkViernes;
        private System.Windows.Forms.CheckBox chkMartes;
        private System.Windows.Forms.CheckBox chkLunes;
        private Controles.MNCampo mnNumSemanas;
        private System.Windows.Forms.Label lblRepetir;
        private Controles.MNCampo mnHora;
        private Controles.MNCampo mnServicios;
        private System.Windows.Forms.Panel pnlHoras;
        private Controles.IxraLix.MNFlowLayoutPanel flowCamposHoras;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlRestoControles;
        private Controles.MNCampo mnUsuariosServicios;
        protected Controles.IxraLix.DaltaVia_WinForms btnBajaHora;
        protected Controles.IxraLix.DaltaVia_WinForms btnAltaHora;
        private System.Windows.Forms.Panel pnlSemanal;
        private System.Windows.Forms.Panel pnlDiario;
        private System.Windows.Forms.RadioButton rbFrecDiariaLaborales;
        private System.Windows.Forms.RadioButton rbFrecDiariaRep;
        private Controles.MNCampo txtNumDias;
        private System.Windows.Forms.Panel pnlAnual;
        private System.Windows.Forms.Label lblDiaMes;
        private Controles.MNCampo cmbMesAnho;
        private Controles.MNCampo mnDiaAnho;
        private System.Windows.Forms.Panel pnlMensual;
        private System.Windows.Forms.Label lblMeses;
        private Controles.MNCampo txtDiaMes;
        private Controles.MNCampo txtNumMeses;
        private System.Windows.Forms.CheckBox chkIncluirFestivos;
        private System.Windows.Forms.Panel pnlOpcionesAvanzadas;
        private System.Windows.Forms.LinkLabel lblOpcionesAvanzadas;
        private Controles.MNCampo mnFechaDesde;
        private Controles.MNCampo mnFechaHasta;
    }
}
