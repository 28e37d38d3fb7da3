namespace Comun.Bonos
{
    partial class frmEditarBono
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
            this.components = new System.ComponentModel.Container();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDatosGeneralesBonos = new Comun.Bonos.Paneles.pnlDatosGeneralesBonos();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabNotas1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas2 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas3 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas4 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas5 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas6 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabActuaciones = new DevExpress.XtraTab.XtraTabPage();
            this.pnlActuaciones = new Comun.Historial.panelActuaciones();
            this.tabRecargas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlRecargas = new Comun.Bonos.Pestañas.pnlRecargas();
            this.tabActuAutorizadas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlActuacionesAutorizadas = new Comun.Bonos.Pestañas.pnlActuacionesAutorizadas();
            this.tabUsuarios = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaUsuarios = new Comun.Bonos.Pestañas.pnlPestañaUsuarios();
            this.menuNotas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cambiarEtiquetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotonera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabNotas1.SuspendLayout();
            this.tabNotas2.SuspendLayout();
            this.tabNotas3.SuspendLayout();
            this.tabNotas4.SuspendLayout();
            this.tabNotas5.SuspendLayout();
            this.tabNotas6.SuspendLayout();
            this.tabActuaciones.SuspendLayout();
            this.tabRecargas.SuspendLayout();
            this.tabActuAutorizadas.SuspendLayout();
            this.tabUsuarios.SuspendLayout();
            this.menuNotas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 507);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(830, 50);
            this.pnlBotonera.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(420, 5);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 14;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.Location = new System.Drawing.Point(321, 5);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 13;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlDatosGeneralesBonos
            // 
            this.pnlDatosGeneralesBonos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGeneralesBonos.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosGeneralesBonos.Name = "pnlDatosGeneralesBonos";
            this.pnlDatosGeneralesBonos.Size = new System.Drawing.Size(806, 186);
            this.pnlDatosGeneralesBonos.TabIndex = 0;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\EditarBono\\tabPrincipal";
            this.tabPrincipal.Location = new System.Drawing.Point(12, 217);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabNotas1;
            this.tabPrincipal.Size = new System.Drawing.Size(806, 276);
            this.tabPrincipal.TabIndex = 1;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas1,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabActuaciones,
            this.tabRecargas,
            this.tabActuAutorizadas,
            this.tabUsuarios});
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabNotas_SelectedPageChanged);
            this.tabPrincipal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPrincipal_MouseClick);
            // 
            // tabNotas1
            // 
            this.tabNotas1.Controls.Add(this.pnlPestañaNotas1);
            this.tabNotas1.Name = "tabNotas1";
            this.tabNotas1.Size = new System.Drawing.Size(800, 237);
            this.tabNotas1.Tag = "notas1";
            this.tabNotas1.Text = "Notas 1";
            // 
            // pnlPestañaNotas1
            // 
            this.pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas1.mostrarBtnArchivar = false;
            this.pnlPestañaNotas1.Name = "pnlPestañaNotas1";
            this.pnlPestañaNotas1.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaNotas1.TabIndex = 0;
            this.pnlPestañaNotas1.TituloNotasMaximizda = "";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Controls.Add(this.pnlPestañaNotas2);
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.Size = new System.Drawing.Size(800, 237);
            this.tabNotas2.Tag = "notas2";
            this.tabNotas2.Text = "Notas 2";
            // 
            // pnlPestañaNotas2
            // 
            this.pnlPestañaNotas2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas2.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas2.mostrarBtnArchivar = false;
            this.pnlPestañaNotas2.Name = "pnlPestañaNotas2";
            this.pnlPestañaNotas2.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaNotas2.TabIndex = 1;
            this.pnlPestañaNotas2.TituloNotasMaximizda = "";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Controls.Add(this.pnlPestañaNotas3);
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.Size = new System.Drawing.Size(800, 237);
            this.tabNotas3.Tag = "notas3";
            this.tabNotas3.Text = "Notas 3";
            // 
            // pnlPestañaNotas3
            // 
            this.pnlPestañaNotas3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas3.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas3.mostrarBtnArchivar = false;
            this.pnlPestañaNotas3.Name = "pnlPestañaNotas3";
            this.pnlPestañaNotas3.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaNotas3.TabIndex = 1;
            this.pnlPestañaNotas3.TituloNotasMaximizda = "";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Controls.Add(this.pnlPestañaNotas4);
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.Size = new System.Drawing.Size(800, 237);
            this.tabNotas4.Tag = "notas4";
            this.tabNotas4.Text = "Notas 4";
            // 
            // pnlPestañaNotas4
            // 
            this.pnlPestañaNotas4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas4.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas4.mostrarBtnArchivar = false;
            this.pnlPestañaNotas4.Name = "pnlPestañaNotas4";
            this.pnlPestañaNotas4.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaNotas4.TabIndex = 1;
            this.pnlPestañaNotas4.TituloNotasMaximizda = "";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Controls.Add(this.pnlPestañaNotas5);
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.Size = new System.Drawing.Size(800, 237);
            this.tabNotas5.Tag = "notas5";
            this.tabNotas5.Text = "Notas 5";
            // 
            // pnlPestañaNotas5
            // 
            this.pnlPestañaNotas5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas5.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas5.mostrarBtnArchivar = false;
            this.pnlPestañaNotas5.Name = "pnlPestañaNotas5";
            this.pnlPestañaNotas5.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaNotas5.TabIndex = 1;
            this.pnlPestañaNotas5.TituloNotasMaximizda = "";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Controls.Add(this.pnlPestañaNotas6);
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.Size = new System.Drawing.Size(800, 237);
            this.tabNotas6.Tag = "notas6";
            this.tabNotas6.Text = "Notas 6";
            // 
            // pnlPestañaNotas6
            // 
            this.pnlPestañaNotas6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas6.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas6.mostrarBtnArchivar = false;
            this.pnlPestañaNotas6.Name = "pnlPestañaNotas6";
            this.pnlPestañaNotas6.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaNotas6.TabIndex = 1;
            this.pnlPestañaNotas6.TituloNotasMaximizda = "";
            // 
            // tabActuaciones
            // 
            this.tabActuaciones.Controls.Add(this.pnlActuaciones);
            this.tabActuaciones.Name = "tabActuaciones";
            this.tabActuaciones.Size = new System.Drawing.Size(800, 237);
            this.tabActuaciones.Text = "Actuaciones";
            // 
            // pnlActuaciones
            // 
            this.pnlActuaciones.DatosCargados = false;
            this.pnlActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActuaciones.Estilo = Comun.Historial.panelActuaciones.EEstilo.Oscuro;
            this.pnlActuaciones.FiltrosVisibles = false;
            this.pnlActuaciones.Location = new System.Drawing.Point(0, 0);
            this.pnlActuaciones.MostrarEtiquetaNoExistenDatos = false;
            this.pnlActuaciones.Name = "pnlActuaciones";
            this.pnlActuaciones.NotasVisibles = false;
            this.pnlActuaciones.Size = new System.Drawing.Size(800, 237);
            this.pnlActuaciones.TabIndex = 0;
            // 
            // tabRecargas
            // 
            this.tabRecargas.Controls.Add(this.pnlRecargas);
            this.tabRecargas.Name = "tabRecargas";
            this.tabRecargas.Size = new System.Drawing.Size(800, 237);
            this.tabRecargas.Text = "Recargas";
            // 
            // pnlRecargas
            // 
            this.pnlRecargas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRecargas.Location = new System.Drawing.Point(0, 0);
            this.pnlRecargas.Name = "pnlRecargas";
            this.pnlRecargas.Size = new System.Drawing.Size(800, 237);
            this.pnlRecargas.TabIndex = 0;
            // 
            // tabActuAutorizadas
            // 
            this.tabActuAutorizadas.Controls.Add(this.pnlActuacionesAutorizadas);
            this.tabActuAutorizadas.Name = "tabActuAutorizadas";
            this.tabActuAutorizadas.Size = new System.Drawing.Size(800, 237);
            this.tabActuAutorizadas.Text = "Actuaciones Autorizadas";
            // 
            // pnlActuacionesAutorizadas
            // 
            this.pnlActuacionesAutorizadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActuacionesAutorizadas.Location = new System.Drawing.Point(0, 0);
            this.pnlActuacionesAutorizadas.Name = "pnlActuacionesAutorizadas";
            this.pnlActuacionesAutorizadas.Padding = new System.Windows.Forms.Padding(3);
            this.pnlActuacionesAutorizadas.Size = new System.Drawing.Size(800, 237);
            this.pnlActuacionesAutorizadas.TabIndex = 0;
            // 
            // tabUsuarios
            // 
            this.tabUsuarios.Controls.Add(this.pnlPestañaUsuarios);
            this.tabUsuarios.Name = "tabUsuarios";
            this.tabUsuarios.Size = new System.Drawing.Size(800, 237);
            this.tabUsuarios.Text = "Usuarios";
            // 
            // pnlPestañaUsuarios
            // 
            this.pnlPestañaUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaUsuarios.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaUsuarios.Name = "pnlPestañaUsuarios";
            this.pnlPestañaUsuarios.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPestañaUsuarios.Size = new System.Drawing.Size(800, 237);
            this.pnlPestañaUsuarios.TabIndex = 0;
            // 
            // menuNotas
            // 
            this.menuNotas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cambiarEtiquetaToolStripMenuItem});
            this.menuNotas.Name = "contextMenuStrip1";
            this.menuNotas.Size = new System.Drawing.Size(166, 26);
            // 
            // cambiarEtiquetaToolStripMenuItem
            // 
            this.cambiarEtiquetaToolStripMenuItem.Name = "cambiarEtiquetaToolStripMenuItem";
            this.cambiarEtiquetaToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.cambiarEtiquetaToolStripMenuItem.Text = "&Cambiar etiqueta";
            this.cambiarEtiquetaToolStripMenuItem.Click += new System.EventHandler(this.cambiarEtiquetaToolStripMenuItem_Click);
            // 
            // frmEditarBono
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(830, 557);
            this.Controls.Add(this.tabPrincipal);
            this.Controls.Add(this.pnlDatosGeneralesBonos);
            this.Controls.Add(this.pnlBotonera);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(846, 596);
            this.Name = "frmEditarBono";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bonos";
            this.Load += new System.EventHandler(this.frmEditarBono_Load);
            this.pnlBotonera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabNotas1.ResumeLayout(false);
            this.tabNotas2.ResumeLayout(false);
            this.tabNotas3.ResumeLayout(false);
            this.tabNotas4.ResumeLayout(false);
            this.tabNotas5.ResumeLayout(false);
            this.tabNotas6.ResumeLayout(false);
            this.tabActuaciones.ResumeLayout(false);
            this.tabRecargas.ResumeLayout(false);
            this.tabActuAutorizadas.ResumeLayout(false);
            this.tabUsuarios.ResumeLayout(false);
            this.menuNotas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlBotonera;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Comun.Bonos.Paneles.pnlDatosGeneralesBonos pnlDatosGeneralesBonos;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage tabNotas1;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6;
        private DevExpress.XtraTab.XtraTabPage tabActuaciones;
        private Comun.Historial.panelActuaciones pnlActuaciones;
        private DevExpress.XtraTab.XtraTabPage tabRecargas;
        private Comun.Bonos.Pestañas.pnlRecargas pnlRecargas;
        private DevExpress.XtraTab.XtraTabPage tabActuAutorizadas;
        private Comun.Bonos.Pestañas.pnlActuacionesAutorizadas pnlActuacionesAutorizadas;
        private DevExpress.XtraTab.XtraTabPage tabUsuarios;
        private Comun.Bonos.Pestañas.pnlPestañaUsuarios pnlPestañaUsuarios;
        private System.Windows.Forms.ContextMenuStrip menuNotas;
        private System.Windows.Forms.ToolStripMenuItem cambiarEtiquetaToolStripMenuItem;
    }
}
