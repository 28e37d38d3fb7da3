namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaClientes
    {
        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAFicha = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPrincipal = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGestionMatricula = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBuscar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImpDiploma = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnTraspasar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaCobroPerCurso = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPoderes = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAFicha2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPrincipal2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGestionMatricula2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBuscar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImpDiploma2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnTraspasar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaCobroPerCurso2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPoderes2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltroPestaña = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.pnlIndicadoresPlazas = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.numPlazas = new Controles.IxraLix.MNNumEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.numOcupadas = new Controles.IxraLix.MNNumEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.numDisponibles = new Controles.IxraLix.MNNumEdit();
            this.pnlGrid = new System.Windows.Forms.TableLayoutPanel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlIndicadoresPie = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrincipal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorTraspasar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTraspasar = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorImprimir = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImprimir = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlFiltroPestaña.SuspendLayout();
            this.pnlIndicadoresPlazas.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(784, 40);
            this.pnlBotonera.TabIndex = 0;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnIrAFicha);
            this.pnlBotonesGrid.Controls.Add(this.btnPrincipal);
            this.pnlBotonesGrid.Controls.Add(this.btnGestionMatricula);
            this.pnlBotonesGrid.Controls.Add(this.btnBuscar);
            this.pnlBotonesGrid.Controls.Add(this.btnImpDiploma);
            this.pnlBotonesGrid.Controls.Add(this.btnTraspasar);
            this.pnlBotonesGrid.Controls.Add(this.btnAltaCobroPerCurso);
            this.pnlBotonesGrid.Controls.Add(this.btnPoderes);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Size = new System.Drawing.Size(784, 40);
            this.pnlBotonesGrid.TabIndex = 0;
            // 
            // btnAltas
            // 
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(75, 32);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "Alta";
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(75, 32);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "Baja";
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnIrAFicha
            // 
            this.btnIrAFicha.Name = "btnIrAFicha";
            this.btnIrAFicha.Size = new System.Drawing.Size(75, 32);
            this.btnIrAFicha.TabIndex = 2;
            this.btnIrAFicha.Text = "Ir a ficha";
            this.btnIrAFicha.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // btnPrincipal
            // 
            this.btnPrincipal.Name = "btnPrincipal";
            this.btnPrincipal.Size = new System.Drawing.Size(75, 32);
            this.btnPrincipal.TabIndex = 3;
            this.btnPrincipal.Text = "Principal";
            this.btnPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // btnGestionMatricula
            // 
            this.btnGestionMatricula.Name = "btnGestionMatricula";
            this.btnGestionMatricula.Size = new System.Drawing.Size(75, 32);
            this.btnGestionMatricula.TabIndex = 4;
            this.btnGestionMatricula.Text = "Matrícula";
            this.btnGestionMatricula.Click += new System.EventHandler(this.btnGestionMatricula_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(75, 32);
            this.btnBuscar.TabIndex = 5;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnImpDiploma
            // 
            this.btnImpDiploma.Name = "btnImpDiploma";
            this.btnImpDiploma.Size = new System.Drawing.Size(75, 32);
            this.btnImpDiploma.TabIndex = 6;
            this.btnImpDiploma.Text = "Diploma";
            this.btnImpDiploma.Click += new System.EventHandler(this.btnImpDiploma_Click);
            // 
            // btnTraspasar
            // 
            this.btnTraspasar.Name = "btnTraspasar";
            this.btnTraspasar.Size = new System.Drawing.Size(75, 32);
            this.btnTraspasar.TabIndex = 7;
            this.btnTraspasar.Text = "Traspasar";
            this.btnTraspasar.Click += new System.EventHandler(this.btnTraspasar_Click);
            // 
            // btnAltaCobroPerCurso
            // 
            this.btnAltaCobroPerCurso.Name = "btnAltaCobroPerCurso";
            this.btnAltaCobroPerCurso.Size = new System.Drawing.Size(75, 32);
            this.btnAltaCobroPerCurso.TabIndex = 8;
            this.btnAltaCobroPerCurso.Text = "Alta cobro";
            this.btnAltaCobroPerCurso.Click += new System.EventHandler(this.btnAltaCobroPerCurso_Click);
            // 
            // btnPoderes
            // 
            this.btnPoderes.Name = "btnPoderes";
            this.btnPoderes.Size = new System.Drawing.Size(75, 32);
            this.btnPoderes.TabIndex = 9;
            this.btnPoderes.Text = "Poderes";
            this.btnPoderes.Click += new System.EventHandler(this.btnPoderes_Click);
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnIrAFicha2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnPrincipal2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnGestionMatricula2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBuscar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImpDiploma2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnTraspasar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltaCobroPerCurso2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnPoderes2);
            this.pnlBotonesGridImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(784, 40);
            this.pnlBotonesGridImagen.TabIndex = 1;
            this.pnlBotonesGridImagen.Visible = false;
            // 
            // btnAltas2
            // 
            this.btnAltas2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(32, 32);
            this.btnAltas2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnAltas2, "Alta");
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(32, 32);
            this.btnBajas2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnBajas2, "Baja");
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnIrAFicha2
            // 
            this.btnIrAFicha2.Image = global::Comun.Properties.Resources.btn_modificar;
            this.btnIrAFicha2.Name = "btnIrAFicha2";
            this.btnIrAFicha2.Size = new System.Drawing.Size(32, 32);
            this.btnIrAFicha2.TabIndex = 2;
            this.ToolTip.SetToolTip(this.btnIrAFicha2, "Ir a ficha");
            this.btnIrAFicha2.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // btnPrincipal2
            // 
            this.btnPrincipal2.Name = "btnPrincipal2";
            this.btnPrincipal2.Size = new System.Drawing.Size(32, 32);
            this.btnPrincipal2.TabIndex = 3;
            this.ToolTip.SetToolTip(this.btnPrincipal2, "Principal");
            this.btnPrincipal2.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // btnGestionMatricula2
            // 
            this.btnGestionMatricula2.Name = "btnGestionMatricula2";
            this.btnGestionMatricula2.Size = new System.Drawing.Size(32, 32);
            this.btnGestionMatricula2.TabIndex = 4;
            this.ToolTip.SetToolTip(this.btnGestionMatricula2, "Matrícula");
            this.btnGestionMatricula2.Click += new System.EventHandler(this.btnGestionMatricula_Click);
            // 
            // btnBuscar2
            // 
            this.btnBuscar2.Name = "btnBuscar2";
            this.btnBuscar2.Size = new System.Drawing.Size(32, 32);
            this.btnBuscar2.TabIndex = 5;
            this.ToolTip.SetToolTip(this.btnBuscar2, "Buscar");
            this.btnBuscar2.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnImpDiploma2
            // 
            this.btnImpDiploma2.Name = "btnImpDiploma2";
            this.btnImpDiploma2.Size = new System.Drawing.Size(32, 32);
            this.btnImpDiploma2.TabIndex = 6;
            this.ToolTip.SetToolTip(this.btnImpDiploma2, "Diploma");
            this.btnImpDiploma2.Click += new System.EventHandler(this.btnImpDiploma_Click);
            // 
            // btnTraspasar2
            // 
            this.btnTraspasar2.Name = "btnTraspasar2";
            this.btnTraspasar2.Size = new System.Drawing.Size(32, 32);
            this.btnTraspasar2.TabIndex = 7;
            this.ToolTip.SetToolTip(this.btnTraspasar2, "Traspasar");
            this.btnTraspasar2.Click += new System.EventHandler(this.btnTraspasar_Click);
            // 
            // btnAltaCobroPerCurso2
            // 
            this.btnAltaCobroPerCurso2.Name = "btnAltaCobroPerCurso2";
            this.btnAltaCobroPerCurso2.Size = new System.Drawing.Size(32, 32);
            this.btnAltaCobroPerCurso2.TabIndex = 8;
            this.ToolTip.SetToolTip(this.btnAltaCobroPerCurso2, "Alta cobro");
            this.btnAltaCobroPerCurso2.Click += new System.EventHandler(this.btnAltaCobroPerCurso_Click);
            // 
            // btnPoderes2
            // 
            this.btnPoderes2.Name = "btnPoderes2";
            this.btnPoderes2.Size = new System.Drawing.Size(32, 32);
            this.btnPoderes2.TabIndex = 9;
            this.ToolTip.SetToolTip(this.btnPoderes2, "Poderes");
            this.btnPoderes2.Click += new System.EventHandler(this.btnPoderes_Click);
            // 
            // pnlFiltroPestaña
            // 
            this.pnlFiltroPestaña.Controls.Add(this.pnlFiltro);
            this.pnlFiltroPestaña.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltroPestaña.Location = new System.Drawing.Point(0, 40);
            this.pnlFiltroPestaña.Name = "pnlFiltroPestaña";
            this.pnlFiltroPestaña.Size = new System.Drawing.Size(784, 35);
            this.pnlFiltroPestaña.TabIndex = 1;
            this.pnlFiltroPestaña.Visible = false;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Size = new System.Drawing.Size(784, 35);
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.Visible = false;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlIndicadoresPlazas
            // 
            this.pnlIndicadoresPlazas.Controls.Add(this.label1);
            this.pnlIndicadoresPlazas.Controls.Add(this.numPlazas);
            this.pnlIndicadoresPlazas.Controls.Add(this.label2);
            this.pnlIndicadoresPlazas.Controls.Add(this.numOcupadas);
            this.pnlIndicadoresPlazas.Controls.Add(this.label3);
            this.pnlIndicadoresPlazas.Controls.Add(this.numDisponibles);
            this.pnlIndicadoresPlazas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIndicadoresPlazas.Location = new System.Drawing.Point(0, 75);
            this.pnlIndicadoresPlazas.Name = "pnlIndicadoresPlazas";
            this.pnlIndicadoresPlazas.Size = new System.Drawing.Size(784, 28);
            this.pnlIndicadoresPlazas.TabIndex = 2;
            this.pnlIndicadoresPlazas.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Plazas";
            // 
            // numPlazas
            // 
            this.numPlazas.Location = new System.Drawing.Point(55, 4);
            this.numPlazas.Name = "numPlazas";
            this.numPlazas.Size = new System.Drawing.Size(60, 20);
            this.numPlazas.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ocupadas";
            // 
            // numOcupadas
            // 
            this.numOcupadas.Location = new System.Drawing.Point(195, 4);
            this.numOcupadas.Name = "numOcupadas";
            this.numOcupadas.ReadOnly = true;
            this.numOcupadas.Size = new System.Drawing.Size(60, 20);
            this.numOcupadas.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Disponibles";
            // 
            // numDisponibles
            // 
            this.numDisponibles.Location = new System.Drawing.Point(340, 4);
            this.numDisponibles.Name = "numDisponibles";
            this.numDisponibles.ReadOnly = true;
            this.numDisponibles.Size = new System.Drawing.Size(60, 20);
            this.numDisponibles.TabIndex = 5;
            // 
            // pnlGrid
            // 
            this.pnlGrid.ColumnCount = 1;
            this.pnlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlGrid.Controls.Add(this.grid, 0, 0);
            this.pnlGrid.Controls.Add(this.pnlIndicadoresPie, 0, 1);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 103);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.RowCount = 2;
            this.pnlGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.pnlGrid.Size = new System.Drawing.Size(784, 73);
            this.pnlGrid.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.ContextMenuStrip = this.menuContextual;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(3, 3);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(778, 27);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
            // 
            // pnlIndicadoresPie
            // 
            this.pnlIndicadoresPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndicadoresPie.Location = new System.Drawing.Point(3, 36);
            this.pnlIndicadoresPie.Name = "pnlIndicadoresPie";
            this.pnlIndicadoresPie.Size = new System.Drawing.Size(778, 34);
            this.pnlIndicadoresPie.TabIndex = 1;
            this.pnlIndicadoresPie.Visible = false;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar,
            this.toolStripSeparator2,
            this.mnuPrincipal,
            this.toolStripSeparator1,
            this.mnuBuscar,
            this.separadorTraspasar,
            this.mnuTraspasar,
            this.separadorImprimir,
            this.mnuImprimir});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(178, 182);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(177, 22);
            this.mnuAlta.Text = "Alta";
            this.mnuAlta.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(177, 22);
            this.mnuBaja.Text = "Baja";
            this.mnuBaja.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(177, 22);
            this.mnuModificar.Text = "Modificar";
            this.mnuModificar.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuPrincipal
            // 
            this.mnuPrincipal.Name = "mnuPrincipal";
            this.mnuPrincipal.Size = new System.Drawing.Size(177, 22);
            this.mnuPrincipal.Text = "Principal";
            this.mnuPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(177, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // separadorTraspasar
            // 
            this.separadorTraspasar.Name = "separadorTraspasar";
            this.separadorTraspasar.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuTraspasar
            // 
            this.mnuTraspasar.Name = "mnuTraspasar";
            this.mnuTraspasar.Size = new System.Drawing.Size(177, 22);
            this.mnuTraspasar.Text = "Traspasar";
            this.mnuTraspasar.Click += new System.EventHandler(this.btnTraspasar_Click);
            // 
            // separadorImprimir
            // 
            this.separadorImprimir.Name = "separadorImprimir";
            this.separadorImprimir.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Name = "mnuImprimir";
            this.mnuImprimir.Size = new System.Drawing.Size(177, 22);
            this.mnuImprimir.Text = "Imprimir diploma";
            this.mnuImprimir.Click += new System.EventHandler(this.btnImpDiploma_Click);
            // 
            // pnlPestañaClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlIndicadoresPlazas);
            this.Controls.Add(this.pnlFiltroPestaña);
            this.Controls.Add(this.pnlBotonera);
            this.Name = "pnlPestañaClientes";
            this.Size = new System.Drawing.Size(784, 176);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlFiltroPestaña.ResumeLayout(false);
            this.pnlIndicadoresPlazas.ResumeLayout(false);
            this.pnlIndicadoresPlazas.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
