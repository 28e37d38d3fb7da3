using System.Windows.Forms;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using System.Drawing;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Controles;
using Comun.Pestañas;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Conversores;
using Comun.Auxiliar;
using Comun.Articulos.Paneles;
using Comun.Expedientes.Pestañas;
using Controles.Auxiliar.Extensiones;
using XtraTabWithButtons;

namespace Comun.Articulos
{
    using static Modelo.Factorias.Servicios;
    partial class frmEditarArticulo
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Inicialización de componentes

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
            this.components = new System.ComponentModel.Container();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlPestanas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabNotas1 = new DevExpress.XtraTab.XtraTabPage();
            this.tabProveedores = new DevExpress.XtraTab.XtraTabPage();
            this.tabAdjuntos = new DevExpress.XtraTab.XtraTabPage();
            this.tabPropiedades = new DevExpress.XtraTab.XtraTabPage();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.tabNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.tabTarifas = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabMovStock = new XtraTabWithButtons.XtraTabPageDescendant();
            this.tabCuentasArt = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.pnlDatosGenerales = new Comun.Articulos.Paneles.pnlDatosGenerales();
            this.pnlIndicadores = new Comun.Articulos.Paneles.pnlIndicadores();
            this.mnuConfiguracionFicha = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPersonalizarFichas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfCampos = new System.Windows.Forms.ToolStripMenuItem();
            this.pestañasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfIndicadores = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSplitter = new Controles.IxraLix.MNSplitContainer();
            this.pnlSPanel1 = new System.Windows.Forms.Panel();
            this.pnlEtiqueta = new System.Windows.Forms.Panel();
            this.lnkOpciones = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuNotas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cambiarEtiquetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.tabDatosStock = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlInferior.SuspendLayout();
            this.pnlPestanas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.mnuConfiguracionFicha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitter)).BeginInit();
            this.mnSplitter.Panel1.SuspendLayout();
            this.mnSplitter.Panel2.SuspendLayout();
            this.mnSplitter.SuspendLayout();
            this.pnlSPanel1.SuspendLayout();
            this.pnlEtiqueta.SuspendLayout();
            this.menuNotas.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnGuardar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 411);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(975, 40);
            this.pnlInferior.TabIndex = 1;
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
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(489, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(393, 0);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlPestanas
            // 
            this.pnlPestanas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlPestanas.Controls.Add(this.tabPrincipal);
            this.pnlPestanas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestanas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestanas.Name = "pnlPestanas";
            this.pnlPestanas.Size = new System.Drawing.Size(973, 41);
            this.pnlPestanas.TabIndex = 0;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\EditarArticulo\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabNotas1;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(973, 41);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabProveedores,
            this.tabAdjuntos,
            this.tabPropiedades,
            this.tabOtrosDatos,
            this.tabNotas1,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabTarifas,
            this.tabMovStock,
            this.tabCuentasArt,
            this.tabDatosStock});
            this.tabPrincipal.Tag = "3";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            this.tabPrincipal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPrincipal_MouseClick);
            // 
            // tabNotas1
            // 
            this.tabNotas1.Name = "tabNotas1";
            this.tabNotas1.Size = new System.Drawing.Size(973, 11);
            this.tabNotas1.Tag = "0";
            this.tabNotas1.Text = "Notas";
            // 
            // tabProveedores
            // 
            this.tabProveedores.Name = "tabProveedores";
            this.tabProveedores.Size = new System.Drawing.Size(973, 11);
            this.tabProveedores.Tag = "1";
            this.tabProveedores.Text = "Proveedores";
            // 
            // tabAdjuntos
            // 
            this.tabAdjuntos.Name = "tabAdjuntos";
            this.tabAdjuntos.Size = new System.Drawing.Size(973, 11);
            this.tabAdjuntos.Tag = "2";
            this.tabAdjuntos.Text = "Adjuntos";
            // 
            // tabPropiedades
            // 
            this.tabPropiedades.Name = "tabPropiedades";
            this.tabPropiedades.Size = new System.Drawing.Size(973, 11);
            this.tabPropiedades.Tag = "3";
            this.tabPropiedades.Text = "Propiedades";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new System.Drawing.Size(973, 11);
            this.tabOtrosDatos.Tag = "4";
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.Size = new System.Drawing.Size(973, 11);
            this.tabNotas2.Tag = "0";
            this.tabNotas2.Text = "Notas2";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.Size = new System.Drawing.Size(973, 11);
            this.tabNotas3.Tag = "0";
            this.tabNotas3.Text = "Notas3";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.Size = new System.Drawing.Size(973, 11);
            this.tabNotas4.Tag = "0";
            this.tabNotas4.Text = "Notas4";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.Size = new System.Drawing.Size(973, 11);
            this.tabNotas5.Tag = "0";
            this.tabNotas5.Text = "Notas5";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.Size = new System.Drawing.Size(973, 11);
            this.tabNotas6.Tag = "0";
            this.tabNotas6.Text = "Notas6";
            // 
            // tabTarifas
            // 
            this.tabTarifas.Name = "tabTarifas";
            this.tabTarifas.Size = new System.Drawing.Size(973, 11);
            this.tabTarifas.Tag = "5";
            this.tabTarifas.Text = "Tarifas";
            this.tabTarifas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabMovStock
            // 
            this.tabMovStock.Name = "tabMovStock";
            this.tabMovStock.Size = new System.Drawing.Size(973, 11);
            this.tabMovStock.Tag = "6";
            this.tabMovStock.Text = "Movimientos Stock";
            this.tabMovStock.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabCuentasArt
            // 
            this.tabCuentasArt.Name = "tabCuentasArt";
            this.tabCuentasArt.Size = new System.Drawing.Size(973, 11);
            this.tabCuentasArt.Tag = "7";
            this.tabCuentasArt.Text = "Cuentas";
            this.tabCuentasArt.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoSize = true;
            this.pnlDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.pnlBotones);
            this.pnlDatos.Controls.Add(this.pnlDatosGenerales);
            this.pnlDatos.Controls.Add(this.pnlIndicadores);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(973, 315);
            this.pnlDatos.TabIndex = 1;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBotones.AutoSize = true;
            this.pnlBotones.Controls.Add(this.btnConfiguracion);
            this.pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlBotones.Location = new System.Drawing.Point(941, 0);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(36, 35);
            this.pnlBotones.TabIndex = 4;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(6, 5);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(5);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 25);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnConfiguracion.TabIndex = 11;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.AutoSize = true;
            this.pnlDatosGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDatosGenerales.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatosGenerales.datosGenerales = null;
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(768, 315);
            this.pnlDatosGenerales.TabIndex = 0;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.BackColor = System.Drawing.SystemColors.Window;
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlIndicadores.Location = new System.Drawing.Point(768, 0);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlIndicadores.Size = new System.Drawing.Size(205, 315);
            this.pnlIndicadores.TabIndex = 1;
            this.pnlIndicadores.TabStop = false;
            // 
            // mnuConfiguracionFicha
            // 
            this.mnuConfiguracionFicha.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPersonalizarFichas,
            this.mnuConfIndicadores});
            this.mnuConfiguracionFicha.Name = "mnuConfiguracionFicha";
            this.mnuConfiguracionFicha.Size = new System.Drawing.Size(172, 48);
            // 
            // mnuPersonalizarFichas
            // 
            this.mnuPersonalizarFichas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfCampos,
            this.pestañasToolStripMenuItem});
            this.mnuPersonalizarFichas.Name = "mnuPersonalizarFichas";
            this.mnuPersonalizarFichas.Size = new System.Drawing.Size(171, 22);
            this.mnuPersonalizarFichas.Text = "Personalizar fichas";
            // 
            // mnuConfCampos
            // 
            this.mnuConfCampos.Name = "mnuConfCampos";
            this.mnuConfCampos.Size = new System.Drawing.Size(120, 22);
            this.mnuConfCampos.Text = "Campos";
            this.mnuConfCampos.Click += new System.EventHandler(this.confCampos_Click);
            // 
            // pestañasToolStripMenuItem
            // 
            this.pestañasToolStripMenuItem.Name = "pestañasToolStripMenuItem";
            this.pestañasToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.pestañasToolStripMenuItem.Text = "Pestañas";
            this.pestañasToolStripMenuItem.Click += new System.EventHandler(this.configurarPestanas_Click);
            // 
            // mnuConfIndicadores
            // 
            this.mnuConfIndicadores.Name = "mnuConfIndicadores";
            this.mnuConfIndicadores.Size = new System.Drawing.Size(171, 22);
            this.mnuConfIndicadores.Text = "Indicadores";
            this.mnuConfIndicadores.Click += new System.EventHandler(this.confIndicadores_Click);
            // 
            // mnSplitter
            // 
            this.mnSplitter.BackColor = System.Drawing.Color.White;
            this.mnSplitter.ClaveRegistro = null;
            this.mnSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnSplitter.IsSplitterFixed = true;
            this.mnSplitter.Location = new System.Drawing.Point(1, 1);
            this.mnSplitter.Name = "mnSplitter";
            this.mnSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mnSplitter.Panel1
            // 
            this.mnSplitter.Panel1.AutoScroll = true;
            this.mnSplitter.Panel1.BackColor = System.Drawing.Color.White;
            this.mnSplitter.Panel1.Controls.Add(this.pnlSPanel1);
            this.mnSplitter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // mnSplitter.Panel2
            // 
            this.mnSplitter.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.mnSplitter.Panel2.Controls.Add(this.pnlPestanas);
            this.mnSplitter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitter.Panel2MinSize = 0;
            this.mnSplitter.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Inferior;
            this.mnSplitter.Size = new System.Drawing.Size(973, 395);
            this.mnSplitter.SplitterDistance = 350;
            this.mnSplitter.TabIndex = 0;
            this.mnSplitter.TabStop = false;
            // 
            // pnlSPanel1
            // 
            this.pnlSPanel1.Controls.Add(this.pnlDatos);
            this.pnlSPanel1.Controls.Add(this.pnlEtiqueta);
            this.pnlSPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSPanel1.Location = new System.Drawing.Point(0, 0);
            this.pnlSPanel1.Name = "pnlSPanel1";
            this.pnlSPanel1.Size = new System.Drawing.Size(973, 350);
            this.pnlSPanel1.TabIndex = 5;
            // 
            // pnlEtiqueta
            // 
            this.pnlEtiqueta.Controls.Add(this.lnkOpciones);
            this.pnlEtiqueta.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEtiqueta.Location = new System.Drawing.Point(0, 315);
            this.pnlEtiqueta.Name = "pnlEtiqueta";
            this.pnlEtiqueta.Size = new System.Drawing.Size(973, 35);
            this.pnlEtiqueta.TabIndex = 10;
            // 
            // lnkOpciones
            // 
            this.lnkOpciones.AutoSize = true;
            this.lnkOpciones.Location = new System.Drawing.Point(17, 12);
            this.lnkOpciones.Name = "lnkOpciones";
            this.lnkOpciones.Size = new System.Drawing.Size(108, 13);
            this.lnkOpciones.TabIndex = 0;
            this.lnkOpciones.TabStop = true;
            this.lnkOpciones.Text = "Opciones Avanzadas";
            this.lnkOpciones.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpciones_LinkClicked);
            // 
            // menuNotas
            // 
            this.menuNotas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cambiarEtiquetaToolStripMenuItem});
            this.menuNotas.Name = "menuNotas";
            this.menuNotas.Size = new System.Drawing.Size(166, 26);
            // 
            // cambiarEtiquetaToolStripMenuItem
            // 
            this.cambiarEtiquetaToolStripMenuItem.Name = "cambiarEtiquetaToolStripMenuItem";
            this.cambiarEtiquetaToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.cambiarEtiquetaToolStripMenuItem.Text = "&Cambiar etiqueta";
            this.cambiarEtiquetaToolStripMenuItem.Click += new System.EventHandler(this.cambiarEtiquetaToolStripMenuItem_Click);
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparador.Location = new System.Drawing.Point(10, 401);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(975, 10);
            this.pnlSeparador.TabIndex = 7;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.mnSplitter);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 4);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(975, 397);
            this.pnlContenido.TabIndex = 0;
            // 
            // tabDatosStock
            // 
            this.tabDatosStock.Name = "tabDatosStock";
            this.tabDatosStock.Size = new System.Drawing.Size(973, 11);
            this.tabDatosStock.Tag = "8";
            this.tabDatosStock.Text = "Stock";
            // 
            // frmEditarArticulo
            // 
            this.AceptaCorreos = true;
            this.AceptaCorreosOutlook = true;
            this.AceptaDocumentos = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClaveRegistro = "Comun\\EditarCliente";
            this.ClientSize = new System.Drawing.Size(995, 461);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlSeparador);
            this.Controls.Add(this.pnlInferior);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Azul;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(700, 300);
            this.Name = "frmEditarArticulo";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editar Artículo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarArticulo_FormClosing);
            this.Load += new System.EventHandler(this.frmEditarArticulo_Load);
            this.Shown += new System.EventHandler(this.frmEditarArticulo_Shown);
            this.pnlInferior.ResumeLayout(false);
            this.pnlPestanas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.mnuConfiguracionFicha.ResumeLayout(false);
            this.mnSplitter.Panel1.ResumeLayout(false);
            this.mnSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitter)).EndInit();
            this.mnSplitter.ResumeLayout(false);
            this.pnlSPanel1.ResumeLayout(false);
            this.pnlSPanel1.PerformLayout();
            this.pnlEtiqueta.ResumeLayout(false);
            this.pnlEtiqueta.PerformLayout();
            this.menuNotas.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        private Panel pnlInferior;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnGuardar;
        private Panel pnlPestanas;
        private MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage tabNotas1;
        private DevExpress.XtraTab.XtraTabPage tabPropiedades;
        private DevExpress.XtraTab.XtraTabPage tabAdjuntos;
        private DevExpress.XtraTab.XtraTabPage tabProveedores;
        private Panel pnlDatos;
        private pnlDatosGenerales pnlDatosGenerales;
        private pnlIndicadores pnlIndicadores;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private ContextMenuStrip mnuConfiguracionFicha;
        private ToolStripMenuItem mnuConfCampos;
        private ToolStripMenuItem mnuConfIndicadores;
        private MNSplitContainer mnSplitter;
        private ToolTip toolTip1;
        private ContextMenuStrip menuNotas;
        private ToolStripMenuItem cambiarEtiquetaToolStripMenuItem;
        private ToolStripMenuItem mnuPersonalizarFichas;
        private ToolStripMenuItem pestañasToolStripMenuItem;
        private FlowLayoutPanel pnlBotones;
        private PictureBox btnConfiguracion;
        private Panel pnlSeparador;
        private Panel pnlContenido;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private XtraTabPageDescendant tabTarifas;
        private XtraTabPageDescendant tabMovStock;
        private XtraTabPageDescendant tabCuentasArt;
        private Panel pnlEtiqueta;
        private LinkLabel lnkOpciones;
        private Panel pnlSPanel1;
        private XtraTabPageDescendant tabDatosStock;
    }
}
