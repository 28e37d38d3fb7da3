#region Using

using Controles;
using Modelo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Web.Hosting;
using Comun.Facturas;
using DevExpress.XtraEditors;
using System.Xml.Schema;
using Controles.IxraLix;
using System.Drawing.Drawing2D;

#endregion
namespace Comun.Facturas.Pestañas
{
    public partial class pnlFacturas : UserControl
    {
        /// <summary>
        /// Dock order follows Controls order: the controls added last dock first, so pnlBotones
        /// sits at the very bottom, pnlIndicadores above it, and mnPanelBorde fills the rest. The
        /// button, footer and top filter panels start hidden. Matching items in mnuOpciones and
        /// menuContextual share click handlers, so changing one handler changes both menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlFacturas));
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlBotonesImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlIndicadores = new System.Windows.Forms.Panel();
            this.pnlBordeGris = new System.Windows.Forms.Panel();
            this.pnlIndicadoresPie = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.pnlFiltro = new Comun.pnlFiltroMultiple();
            this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfig = new System.Windows.Forms.PictureBox();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnSeleccionMultiple = new System.Windows.Forms.PictureBox();
            this.btnRejillaPestañas = new System.Windows.Forms.PictureBox();
            this.btnSoloRejilla = new System.Windows.Forms.PictureBox();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnTraspasar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCobrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.menuCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCorreoNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCorreoSep = new System.Windows.Forms.ToolStripSeparator();
            this.menuCorreoValoracion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCorreoSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCorreoInterno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWhatsapp = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnActuacion = new Controles.IxraLix.MNSplitButton();
            this.menuActuacion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImprimirPlantilla = new Controles.IxraLix.MNSplitButton();
            this.menuImprimirPlant = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuImprimirPredeterminada = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirPlantWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirPlantPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImprimirWacom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImprimir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpcionesirA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesFicha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesHistorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesDocManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesIrAsientoDiario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesMenuEnviarTareas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSeparadorEnviarTareas = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesAsignarColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesFacturaDeAbono = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesEnviarADiario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjeta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjetaCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCobrarTarjetaWhatsApp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesOportunidad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesTarea = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesDuplicar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpcionesAgrupar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesRelacionarExpediente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesTraspasarCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnsep5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesEnviarSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesDepurar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesActualizarUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesActualizar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesVersionAntigua = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesFichaAntigua = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesFiltrarListados = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcionesMnSep7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpcionesRecalcularIndicadores = new System.Windows.Forms.ToolStripMenuItem();
            this.split = new Controles.IxraLix.MNSplitContainer();
            this.pnlcontTop = new System.Windows.Forms.Panel();
            this.pnlBuscador = new System.Windows.Forms.Panel();
            this.tabPestañas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlNotas = new Comun.pnlNotas();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlConceptos = new Comun.Facturas.Pestañas.pnlConceptos();
            this.tabCobros = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPrevCobro = new Comun.Facturas.Pestañas.pnlPrevCobro();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.irAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fichaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.asientoDiarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEnviarTareas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSeparadorEnviarTareas = new System.Windows.Forms.ToolStripSeparator();
            this.asignarColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.facturaDeAbonoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnviarADiarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.altaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oportunidadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tareaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.duplicarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpcionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RelacionarExpedienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnsep5 = new System.Windows.Forms.ToolStripSeparator();
            this.enviarSMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.depurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarUsuarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versiónAntiguaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fichaAntiguaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtrarListadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep7 = new System.Windows.Forms.ToolStripSeparator();
            this.recalcularIndicadoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPanelBorde = new Controles.IxraLix.MNPanel();
            this.TraspasarClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlBotonesImagen.SuspendLayout();
            this.pnlIndicadores.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaPestañas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.menuCorreo.SuspendLayout();
            this.menuActuacion.SuspendLayout();
            this.menuImprimirPlant.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.pnlcontTop.SuspendLayout();
            this.pnlBuscador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            this.tabCobros.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.mnPanelBorde.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.AutoSize = true;
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Controls.Add(this.pnlBotonesImagen);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 40);
            this.pnlGrid.MinimumSize = new System.Drawing.Size(811, 169);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(953, 198);
            this.pnlGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.TodasLasColumnas;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(953, 198);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 0;
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
            this.grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
            // 
            // pnlBotonesImagen
            // 
            this.pnlBotonesImagen.AutoSize = true;
            this.pnlBotonesImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesImagen.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesImagen.Location = new System.Drawing.Point(917, 3);
            this.pnlBotonesImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesImagen.Name = "pnlBotonesImagen";
            this.pnlBotonesImagen.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesImagen.Size = new System.Drawing.Size(33, 100);
            this.pnlBotonesImagen.TabIndex = 19;
            // 
            // btnModificar2
            // 
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.DibujarFoco = false;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Image = ((System.Drawing.Image)(resources.GetObject("btnModificar2.Image")));
            this.btnModificar2.Location = new System.Drawing.Point(6, 3);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 2;
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.BackColor = System.Drawing.Color.Gray;
            this.pnlIndicadores.Controls.Add(this.pnlBordeGris);
            this.pnlIndicadores.Controls.Add(this.pnlIndicadoresPie);
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 358);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Size = new System.Drawing.Size(953, 42);
            this.pnlIndicadores.TabIndex = 1;
            this.pnlIndicadores.Visible = false;
            // 
            // pnlBordeGris
            // 
            this.pnlBordeGris.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlBordeGris.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBordeGris.Location = new System.Drawing.Point(0, 0);
            this.pnlBordeGris.Name = "pnlBordeGris";
            this.pnlBordeGris.Size = new System.Drawing.Size(953, 1);
            this.pnlBordeGris.TabIndex = 6;
            // 
            // pnlIndicadoresPie
            // 
            this.pnlIndicadoresPie._OrientacionHorizontal = false;
            this.pnlIndicadoresPie.AutoScrollMargin = new System.Drawing.Size(0, 20);
            this.pnlIndicadoresPie.BackColor = System.Drawing.Color.White;
            this.pnlIndicadoresPie.CheckNombre = false;
            this.pnlIndicadoresPie.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            this.pnlIndicadoresPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndicadoresPie.Location = new System.Drawing.Point(0, 0);
            this.pnlIndicadoresPie.MostrarBordes = false;
            this.pnlIndicadoresPie.Name = "pnlIndicadoresPie";
            this.pnlIndicadoresPie.OrientacionHorizontal = false;
            this.pnlIndicadoresPie.Size = new System.Drawing.Size(953, 42);
            this.pnlIndicadoresPie.TabIndex = 0;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.AutoSize = true;
            this.pnlFiltro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampo = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltroPersonalizable = false;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.GrupoCambiado = false;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 2);
            this.pnlFiltro.MaxFiltros = 3;
            this.pnlFiltro.MinimumSize = new System.Drawing.Size(800, 33);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.OcultarPeriodosFuturos = false;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.PersonalizarModoFiltro = true;
            this.pnlFiltro.Size = new System.Drawing.Size(800, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 3;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpciones.BackColor = System.Drawing.Color.White;
            this.pnlOpciones.Controls.Add(this.btnConfig);
            this.pnlOpciones.Controls.Add(this.btnActualizar);
            this.pnlOpciones.Controls.Add(this.btnSeleccionMultiple);
            this.pnlOpciones.Controls.Add(this.btnRejillaPestañas);
            this.pnlOpciones.Controls.Add(this.btnSoloRejilla);
            this.pnlOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlOpciones.Location = new System.Drawing.Point(803, 0);
            this.pnlOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.pnlOpciones.Size = new System.Drawing.Size(150, 40);
            this.pnlOpciones.TabIndex = 2;
            this.pnlOpciones.Visible = false;
            // 
            // btnConfig
            // 
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.Location = new System.Drawing.Point(121, 5);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(24, 25);
            this.btnConfig.TabIndex = 7;
            this.btnConfig.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfig, "Configuración");
            this.btnConfig.Visible = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Location = new System.Drawing.Point(92, 5);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 10;
            this.btnActualizar.TabStop = false;
            this.toolTip1.SetToolTip(this.btnActualizar, "Refrescar");
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnSeleccionMultiple
            // 
            this.btnSeleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionMultiple.Location = new System.Drawing.Point(63, 5);
            this.btnSeleccionMultiple.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSeleccionMultiple.Name = "btnSeleccionMultiple";
            this.btnSeleccionMultiple.Size = new System.Drawing.Size(24, 25);
            this.btnSeleccionMultiple.TabIndex = 6;
            this.btnSeleccionMultiple.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSeleccionMultiple, "Vista Selección múltiple");
            this.btnSeleccionMultiple.Click += new System.EventHandler(this.btnSeleccionMultiple_Click);
            // 
            // btnRejillaPestañas
            // 
            this.btnRejillaPestañas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRejillaPestañas.Location = new System.Drawing.Point(34, 5);
            this.btnRejillaPestañas.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnRejillaPestañas.Name = "btnRejillaPestañas";
            this.btnRejillaPestañas.Size = new System.Drawing.Size(24, 25);
            this.btnRejillaPestañas.TabIndex = 3;
            this.btnRejillaPestañas.TabStop = false;
            this.toolTip1.SetToolTip(this.btnRejillaPestañas, "Vista Listado + Pestañas");
            this.btnRejillaPestañas.Click += new System.EventHandler(this.btnRejillaPestañas_Click);
            // 
            // btnSoloRejilla
            // 
            this.btnSoloRejilla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoloRejilla.Location = new System.Drawing.Point(5, 5);
            this.btnSoloRejilla.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSoloRejilla.Name = "btnSoloRejilla";
            this.btnSoloRejilla.Size = new System.Drawing.Size(24, 25);
            this.btnSoloRejilla.TabIndex = 4;
            this.btnSoloRejilla.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSoloRejilla, "Vista Listado");
            this.btnSoloRejilla.Click += new System.EventHandler(this.btnSoloRejilla_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnAltas);
            this.pnlBotones.Controls.Add(this.btnBajas);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnTraspasar);
            this.pnlBotones.Controls.Add(this.btnCobrar);
            this.pnlBotones.Controls.Add(this.btnCorreo);
            this.pnlBotones.Controls.Add(this.btnWhatsapp);
            this.pnlBotones.Controls.Add(this.btnActuacion);
            this.pnlBotones.Controls.Add(this.btnAdjuntos);
            this.pnlBotones.Controls.Add(this.btnImprimirPlantilla);
            this.pnlBotones.Controls.Add(this.btnImprimir);
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnOpciones);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 400);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(953, 50);
            this.pnlBotones.TabIndex = 2;
            this.pnlBotones.Visible = false;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(0, 10);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 1;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(95, 10);
            this.btnBajas.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 2;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(190, 10);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 3;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnTraspasar
            // 
            this.btnTraspasar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTraspasar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnTraspasar.FlatAppearance.BorderSize = 0;
            this.btnTraspasar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnTraspasar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnTraspasar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTraspasar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTraspasar.ForeColor = System.Drawing.Color.White;
            this.btnTraspasar.Location = new System.Drawing.Point(285, 10);
            this.btnTraspasar.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnTraspasar.Name = "btnTraspasar";
            this.btnTraspasar.Size = new System.Drawing.Size(90, 40);
            this.btnTraspasar.TabIndex = 4;
            this.btnTraspasar.Text = "&Facturar";
            this.btnTraspasar.UseVisualStyleBackColor = true;
            this.btnTraspasar.Click += new System.EventHandler(this.btnTraspasar_Click);
            // 
            // btnCobrar
            // 
            this.btnCobrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCobrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCobrar.FlatAppearance.BorderSize = 0;
            this.btnCobrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCobrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCobrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCobrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCobrar.ForeColor = System.Drawing.Color.White;
            this.btnCobrar.Location = new System.Drawing.Point(380, 10);
            this.btnCobrar.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnCobrar.Name = "btnCobrar";
            this.btnCobrar.Size = new System.Drawing.Size(90, 40);
            this.btnCobrar.TabIndex = 5;
            this.btnCobrar.Text = "Cobros";
            this.btnCobrar.UseVisualStyleBackColor = true;
            this.btnCobrar.Click += new System.EventHandler(this.btnCobrar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = true;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.menuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(475, 10);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.SplitMenuStrip = this.menuCorreo;
            this.btnCorreo.TabIndex = 6;
            this.btnCorreo.Text = "Correo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            // 
            // menuCorreo
            // 
            this.menuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCorreoNuevo,
            this.menuCorreoPlantilla,
            this.menuCorreoSep,
            this.menuCorreoValoracion,
            this.menuCorreoSep3,
            this.menuCorreoInterno,
            this.toolStripSeparator1,
            this.menuVideollamada});
            this.menuCorreo.Name = "menuCorreo";
            this.menuCorreo.Size = new System.Drawing.Size(160, 132);
            // 
            // menuCorreoNuevo
            // 
            this.menuCorreoNuevo.Name = "menuCorreoNuevo";
            this.menuCorreoNuevo.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoNuevo.Text = "Nuevo";
            this.menuCorreoNuevo.Click += new System.EventHandler(this.menuCorreoNuevo_Click);
            // 
            // menuCorreoPlantilla
            // 
            this.menuCorreoPlantilla.Name = "menuCorreoPlantilla";
            this.menuCorreoPlantilla.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoPlantilla.Text = "Con Plantilla";
            this.menuCorreoPlantilla.Click += new System.EventHandler(this.menuCorreoPlantilla_Click);
            // 
            // menuCorreoSep
            // 
            this.menuCorreoSep.Name = "menuCorreoSep";
            this.menuCorreoSep.Size = new System.Drawing.Size(156, 6);
            // 
            // menuCorreoValoracion
            // 
            this.menuCorreoValoracion.Name = "menuCorreoValoracion";
            this.menuCorreoValoracion.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoValoracion.Text = "Valoración";
            this.menuCorreoValoracion.Click += new System.EventHandler(this.menuCorreoValoracion_Click);
            // 
            // menuCorreoSep3
            // 
            this.menuCorreoSep3.Name = "menuCorreoSep3";
            this.menuCorreoSep3.Size = new System.Drawing.Size(156, 6);
            // 
            // menuCorreoInterno
            // 
            this.menuCorreoInterno.Name = "menuCorreoInterno";
            this.menuCorreoInterno.Size = new System.Drawing.Size(159, 22);
            this.menuCorreoInterno.Text = "Mensaje Interno";
            this.menuCorreoInterno.Click += new System.EventHandler(this.menuCorreoInterno_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(156, 6);
            // 
            // menuVideollamada
            // 
            this.menuVideollamada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVideoZoom});
            this.menuVideollamada.Name = "menuVideollamada";
            this.menuVideollamada.Size = new System.Drawing.Size(159, 22);
            this.menuVideollamada.Text = "Videollamada";
            // 
            // menuVideoZoom
            // 
            this.menuVideoZoom.Name = "menuVideoZoom";
            this.menuVideoZoom.Size = new System.Drawing.Size(106, 22);
            this.menuVideoZoom.Text = "Zoom";
            this.menuVideoZoom.Click += new System.EventHandler(this.menuVideoZoom_Click);
            // 
            // btnWhatsapp
            // 
            this.btnWhatsapp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWhatsapp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnWhatsapp.FlatAppearance.BorderSize = 0;
            this.btnWhatsapp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnWhatsapp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWhatsapp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhatsapp.ForeColor = System.Drawing.Color.White;
            this.btnWhatsapp.Location = new System.Drawing.Point(570, 10);
            this.btnWhatsapp.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnWhatsapp.Name = "btnWhatsapp";
            this.btnWhatsapp.Size = new System.Drawing.Size(90, 40);
            this.btnWhatsapp.TabIndex = 7;
            this.btnWhatsapp.Text = "Whatsapp";
            this.btnWhatsapp.UseVisualStyleBackColor = true;
            this.btnWhatsapp.Click += new System.EventHandler(this.btnWhatsapp_Click);
            // 
            // btnActuacion
            // 
            this.btnActuacion.AllButtonAsSplitRegion = true;
            this.btnActuacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnActuacion.ContextMenuStrip = this.menuActuacion;
            this.btnActuacion.FlatAppearance.BorderSize = 0;
            this.btnActuacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnActuacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnActuacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActuacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActuacion.ForeColor = System.Drawing.Color.White;
            this.btnActuacion.Image = null;
            this.btnActuacion.Location = new System.Drawing.Point(665, 10);
            this.btnActuacion.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnActuacion.Name = "btnActuacion";
            this.btnActuacion.Size = new System.Drawing.Size(90, 40);
            this.btnActuacion.SplitMenuStrip = this.menuActuacion;
            this.btnActuacion.TabIndex = 8;
            this.btnActuacion.Text = "Actuación";
            this.btnActuacion.UseVisualStyleBackColor = false;
            // 
            // menuActuacion
            // 
            this.menuActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActuacionRapida,
            this.menuActuacionCompleta});
            this.menuActuacion.Name = "menuActuacion";
            this.menuActuacion.Size = new System.Drawing.Size(127, 48);
            // 
            // menuActuacionRapida
            // 
            this.menuActuacionRapida.Name = "menuActuacionRapida";
            this.menuActuacionRapida.Size = new System.Drawing.Size(126, 22);
            this.menuActuacionRapida.Text = "Rápida";
            this.menuActuacionRapida.Click += new System.EventHandler(this.menuActuacionRapida_Click);
            // 
            // menuActuacionCompleta
            // 
            this.menuActuacionCompleta.Name = "menuActuacionCompleta";
            this.menuActuacionCompleta.Size = new System.Drawing.Size(126, 22);
            this.menuActuacionCompleta.Text = "Completa";
            this.menuActuacionCompleta.Click += new System.EventHandler(this.menuActuacionCompleta_Click);
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAdjuntos.FlatAppearance.BorderSize = 0;
            this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(760, 10);
            this.btnAdjuntos.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 9;
            this.btnAdjuntos.Text = "A&djuntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnImprimirPlantilla
            // 
            this.btnImprimirPlantilla.AllButtonAsSplitRegion = false;
            this.btnImprimirPlantilla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimirPlantilla.ContextMenuStrip = this.menuImprimirPlant;
            this.btnImprimirPlantilla.FlatAppearance.BorderSize = 0;
            this.btnImprimirPlantilla.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimirPlantilla.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimirPlantilla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimirPlantilla.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirPlantilla.ForeColor = System.Drawing.Color.White;
            this.btnImprimirPlantilla.Image = null;
            this.btnImprimirPlantilla.Location = new System.Drawing.Point(855, 10);
            this.btnImprimirPlantilla.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnImprimirPlantilla.Name = "btnImprimirPlantilla";
            this.btnImprimirPlantilla.Size = new System.Drawing.Size(90, 40);
            this.btnImprimirPlantilla.SplitMenuStrip = this.menuImprimirPlant;
            this.btnImprimirPlantilla.TabIndex = 10;
            this.btnImprimirPlantilla.Text = "Imprimir ";
            this.btnImprimirPlantilla.UseVisualStyleBackColor = false;
            this.btnImprimirPlantilla.Click += new System.EventHandler(this.btnImprimirPlantilla_Click);
            // 
            // menuImprimirPlant
            // 
            this.menuImprimirPlant.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImprimirPredeterminada,
            this.menuImprimirPlantWord,
            this.menuImprimirPlantPDF,
            this.menuImprimirWacom});
            this.menuImprimirPlant.Name = "menuImprimirPlant";
            this.menuImprimirPlant.Size = new System.Drawing.Size(159, 92);
            // 
            // menuImprimirPredeterminada
            // 
            this.menuImprimirPredeterminada.Name = "menuImprimirPredeterminada";
            this.menuImprimirPredeterminada.Size = new System.Drawing.Size(158, 22);
            this.menuImprimirPredeterminada.Text = "Predeterminada";
            this.menuImprimirPredeterminada.Click += new System.EventHandler(this.menuImprimirPredeterminada_Click);
            // 
            // menuImprimirPlantWord
            // 
            this.menuImprimirPlantWord.Name = "menuImprimirPlantWord";
            this.menuImprimirPlantWord.Size = new System.Drawing.Size(158, 22);
            this.menuImprimirPlantWord.Text = "Word";
            this.menuImprimirPlantWord.Click += new System.EventHandler(this.menuImprimirPlantWord_Click);
            // 
            // menuImprimirPlantPDF
            // 
            this.menuImprimirPlantPDF.Name = "menuImprimirPlantPDF";
            this.menuImprimirPlantPDF.Size = new System.Drawing.Size(158, 22);
            this.menuImprimirPlantPDF.Text = "PDF";
            this.menuImprimirPlantPDF.Click += new System.EventHandler(this.menuImprimirPlantPDF_Click);
            // 
            // menuImprimirWacom
            // 
            this.menuImprimirWacom.Name = "menuImprimirWacom";
            this.menuImprimirWacom.Size = new System.Drawing.Size(158, 22);
            this.menuImprimirWacom.Text = "Wacom";
            this.menuImprimirWacom.Click += new System.EventHandler(this.menuImprimirWacom_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Location = new System.Drawing.Point(0, 60);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 40);
            this.btnImprimir.TabIndex = 10;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(95, 60);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 11;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.mnuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(190, 60);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 13;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesirA,
            this.mnuOpcionesMnSep1,
            this.mnuOpcionesMenuEnviarTareas,
            this.mnuOpcionesMnSeparadorEnviarTareas,
            this.mnuOpcionesAsignarColor,
            this.mnuOpcionesMnSep2,
            this.mnuOpcionesFacturaDeAbono,
            this.mnuOpcionesEnviarADiario,
            this.mnuCobrarTarjeta,
            this.mnuOpcionesMnSep3,
            this.mnuOpcionesAlta,
            this.mnuOpcionesMnSep4,
            this.mnuOpcionesDuplicar,
            this.menuOpcionesAgrupar,
            this.mnuOpcionesRelacionarExpediente,
            this.mnuOpcionesTraspasarCliente,
            this.mnuOpcionesMnsep5,
            this.mnuOpcionesEnviarSMS,
            this.mnuOpcionesMnSep6,
            this.mnuOpcionesDepurar,
            this.mnuOpcionesVersionAntigua,
            this.mnuOpcionesMnSep7,
            this.mnuOpcionesRecalcularIndicadores});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(243, 382);
            // 
            // mnuOpcionesirA
            // 
            this.mnuOpcionesirA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesFicha,
            this.mnuOpcionesHistorial,
            this.mnuOpcionesDocManager,
            this.mnuOpcionesIrAsientoDiario});
            this.mnuOpcionesirA.Name = "mnuOpcionesirA";
            this.mnuOpcionesirA.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesirA.Text = "Ir a";
            // 
            // mnuOpcionesFicha
            // 
            this.mnuOpcionesFicha.Name = "mnuOpcionesFicha";
            this.mnuOpcionesFicha.Size = new System.Drawing.Size(148, 22);
            this.mnuOpcionesFicha.Text = "Ficha";
            this.mnuOpcionesFicha.Click += new System.EventHandler(this.fichaToolStripMenuItem_Click);
            // 
            // mnuOpcionesHistorial
            // 
            this.mnuOpcionesHistorial.Name = "mnuOpcionesHistorial";
            this.mnuOpcionesHistorial.Size = new System.Drawing.Size(148, 22);
            this.mnuOpcionesHistorial.Text = "Historial";
            this.mnuOpcionesHistorial.Click += new System.EventHandler(this.historialToolStripMenuItem_Click);
            // 
            // mnuOpcionesDocManager
            // 
            this.mnuOpcionesDocManager.Name = "mnuOpcionesDocManager";
            this.mnuOpcionesDocManager.Size = new System.Drawing.Size(148, 22);
            this.mnuOpcionesDocManager.Text = "Doc Manager";
            this.mnuOpcionesDocManager.Click += new System.EventHandler(this.docManagerToolStripMenuItem_Click);
            // 
            // mnuOpcionesIrAsientoDiario
            // 
            this.mnuOpcionesIrAsientoDiario.Name = "mnuOpcionesIrAsientoDiario";
            this.mnuOpcionesIrAsientoDiario.Size = new System.Drawing.Size(148, 22);
            this.mnuOpcionesIrAsientoDiario.Text = "Asiento Diario";
            this.mnuOpcionesIrAsientoDiario.Click += new System.EventHandler(this.mnuOpcionesIrAsientoDiario_Click);
            // 
            // mnuOpcionesMnSep1
            // 
            this.mnuOpcionesMnSep1.Name = "mnuOpcionesMnSep1";
            this.mnuOpcionesMnSep1.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesMenuEnviarTareas
            // 
            this.mnuOpcionesMenuEnviarTareas.Name = "mnuOpcionesMenuEnviarTareas";
            this.mnuOpcionesMenuEnviarTareas.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesMenuEnviarTareas.Text = "Enviar a Tareas";
            this.mnuOpcionesMenuEnviarTareas.Click += new System.EventHandler(this.mnuEnviarTareas_Click);
            // 
            // mnuOpcionesMnSeparadorEnviarTareas
            // 
            this.mnuOpcionesMnSeparadorEnviarTareas.Name = "mnuOpcionesMnSeparadorEnviarTareas";
            this.mnuOpcionesMnSeparadorEnviarTareas.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesAsignarColor
            // 
            this.mnuOpcionesAsignarColor.Name = "mnuOpcionesAsignarColor";
            this.mnuOpcionesAsignarColor.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesAsignarColor.Text = "Asignar Color";
            this.mnuOpcionesAsignarColor.Click += new System.EventHandler(this.asignarColorToolStripMenuItem_Click);
            // 
            // mnuOpcionesMnSep2
            // 
            this.mnuOpcionesMnSep2.Name = "mnuOpcionesMnSep2";
            this.mnuOpcionesMnSep2.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesFacturaDeAbono
            // 
            this.mnuOpcionesFacturaDeAbono.Name = "mnuOpcionesFacturaDeAbono";
            this.mnuOpcionesFacturaDeAbono.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesFacturaDeAbono.Text = "Factura de Abono";
            this.mnuOpcionesFacturaDeAbono.Click += new System.EventHandler(this.facturaDeAbonoToolStripMenuItem_Click);
            // 
            // mnuOpcionesEnviarADiario
            // 
            this.mnuOpcionesEnviarADiario.Name = "mnuOpcionesEnviarADiario";
            this.mnuOpcionesEnviarADiario.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesEnviarADiario.Text = "Enviar a Diario";
            this.mnuOpcionesEnviarADiario.Click += new System.EventHandler(this.EnviarADiarioToolStripMenuItem_Click);
            // 
            // mnuCobrarTarjeta
            // 
            this.mnuCobrarTarjeta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCobrarTarjetaCorreo,
            this.mnuCobrarTarjetaWhatsApp});
            this.mnuCobrarTarjeta.Name = "mnuCobrarTarjeta";
            this.mnuCobrarTarjeta.Size = new System.Drawing.Size(242, 22);
            this.mnuCobrarTarjeta.Text = "Cobrar con Tarjeta";
            // 
            // mnuCobrarTarjetaCorreo
            // 
            this.mnuCobrarTarjetaCorreo.Name = "mnuCobrarTarjetaCorreo";
            this.mnuCobrarTarjetaCorreo.Size = new System.Drawing.Size(129, 22);
            this.mnuCobrarTarjetaCorreo.Text = "Correo";
            this.mnuCobrarTarjetaCorreo.Click += new System.EventHandler(this.mnuCobrarTarjetaCorreo_Click);
            // 
            // mnuCobrarTarjetaWhatsApp
            // 
            this.mnuCobrarTarjetaWhatsApp.Name = "mnuCobrarTarjetaWhatsApp";
            this.mnuCobrarTarjetaWhatsApp.Size = new System.Drawing.Size(129, 22);
            this.mnuCobrarTarjetaWhatsApp.Text = "WhatsApp";
            this.mnuCobrarTarjetaWhatsApp.Click += new System.EventHandler(this.mnuCobrarTarjetaWhatsApp_Click);
            // 
            // mnuOpcionesMnSep3
            // 
            this.mnuOpcionesMnSep3.Name = "mnuOpcionesMnSep3";
            this.mnuOpcionesMnSep3.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesAlta
            // 
            this.mnuOpcionesAlta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesOportunidad,
            this.mnuOpcionesTarea});
            this.mnuOpcionesAlta.Name = "mnuOpcionesAlta";
            this.mnuOpcionesAlta.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesAlta.Text = "Alta";
            // 
            // mnuOpcionesOportunidad
            // 
            this.mnuOpcionesOportunidad.Name = "mnuOpcionesOportunidad";
            this.mnuOpcionesOportunidad.Size = new System.Drawing.Size(142, 22);
            this.mnuOpcionesOportunidad.Text = "Oportunidad";
            this.mnuOpcionesOportunidad.Click += new System.EventHandler(this.oportunidadToolStripMenuItem_Click);
            // 
            // mnuOpcionesTarea
            // 
            this.mnuOpcionesTarea.Name = "mnuOpcionesTarea";
            this.mnuOpcionesTarea.Size = new System.Drawing.Size(142, 22);
            this.mnuOpcionesTarea.Text = "Tarea";
            this.mnuOpcionesTarea.Click += new System.EventHandler(this.tareaToolStripMenuItem_Click);
            // 
            // mnuOpcionesMnSep4
            // 
            this.mnuOpcionesMnSep4.Name = "mnuOpcionesMnSep4";
            this.mnuOpcionesMnSep4.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesDuplicar
            // 
            this.mnuOpcionesDuplicar.Name = "mnuOpcionesDuplicar";
            this.mnuOpcionesDuplicar.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesDuplicar.Text = "Duplicar";
            this.mnuOpcionesDuplicar.Click += new System.EventHandler(this.duplicarToolStripMenuItem_Click);
            // 
            // menuOpcionesAgrupar
            // 
            this.menuOpcionesAgrupar.Name = "menuOpcionesAgrupar";
            this.menuOpcionesAgrupar.Size = new System.Drawing.Size(242, 22);
            this.menuOpcionesAgrupar.Text = "Agrupar registros seleccionados";
            this.menuOpcionesAgrupar.Click += new System.EventHandler(this.AgrupartoolStripMenuItem_Click);
            // 
            // mnuOpcionesRelacionarExpediente
            // 
            this.mnuOpcionesRelacionarExpediente.Name = "mnuOpcionesRelacionarExpediente";
            this.mnuOpcionesRelacionarExpediente.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesRelacionarExpediente.Text = "Asociar a Expediente";
            this.mnuOpcionesRelacionarExpediente.Click += new System.EventHandler(this.mnuOpcionesRelacionarExpediente_Click);
            // 
            // mnuOpcionesTraspasarCliente
            // 
            this.mnuOpcionesTraspasarCliente.Name = "mnuOpcionesTraspasarCliente";
            this.mnuOpcionesTraspasarCliente.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesTraspasarCliente.Text = "Traspasar";
            this.mnuOpcionesTraspasarCliente.Click += new System.EventHandler(this.mnuOpcionesTraspasarCliente_Click);
            // 
            // mnuOpcionesMnsep5
            // 
            this.mnuOpcionesMnsep5.Name = "mnuOpcionesMnsep5";
            this.mnuOpcionesMnsep5.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesEnviarSMS
            // 
            this.mnuOpcionesEnviarSMS.Name = "mnuOpcionesEnviarSMS";
            this.mnuOpcionesEnviarSMS.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesEnviarSMS.Text = "Enviar SMS";
            this.mnuOpcionesEnviarSMS.Click += new System.EventHandler(this.enviarSMSToolStripMenuItem_Click);
            // 
            // mnuOpcionesMnSep6
            // 
            this.mnuOpcionesMnSep6.Name = "mnuOpcionesMnSep6";
            this.mnuOpcionesMnSep6.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesDepurar
            // 
            this.mnuOpcionesDepurar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesActualizarUsuario,
            this.mnuOpcionesActualizar});
            this.mnuOpcionesDepurar.Name = "mnuOpcionesDepurar";
            this.mnuOpcionesDepurar.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesDepurar.Text = "Depurar";
            // 
            // mnuOpcionesActualizarUsuario
            // 
            this.mnuOpcionesActualizarUsuario.Name = "mnuOpcionesActualizarUsuario";
            this.mnuOpcionesActualizarUsuario.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesActualizarUsuario.Text = "Actualizar Usuario";
            this.mnuOpcionesActualizarUsuario.Click += new System.EventHandler(this.actualizarUsuarioToolStripMenuItem_Click);
            // 
            // mnuOpcionesActualizar
            // 
            this.mnuOpcionesActualizar.Name = "mnuOpcionesActualizar";
            this.mnuOpcionesActualizar.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesActualizar.Text = "Actualizar Serie / Número / Año";
            this.mnuOpcionesActualizar.Click += new System.EventHandler(this.actualizarToolStripMenuItem_Click);
            // 
            // mnuOpcionesVersionAntigua
            // 
            this.mnuOpcionesVersionAntigua.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesFichaAntigua,
            this.mnuOpcionesFiltrarListados});
            this.mnuOpcionesVersionAntigua.Name = "mnuOpcionesVersionAntigua";
            this.mnuOpcionesVersionAntigua.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesVersionAntigua.Text = "Versión Antigua";
            // 
            // mnuOpcionesFichaAntigua
            // 
            this.mnuOpcionesFichaAntigua.Name = "mnuOpcionesFichaAntigua";
            this.mnuOpcionesFichaAntigua.Size = new System.Drawing.Size(152, 22);
            this.mnuOpcionesFichaAntigua.Text = "Ficha Antigua";
            this.mnuOpcionesFichaAntigua.Click += new System.EventHandler(this.fichaAntiguaToolStripMenuItem_Click);
            // 
            // mnuOpcionesFiltrarListados
            // 
            this.mnuOpcionesFiltrarListados.Name = "mnuOpcionesFiltrarListados";
            this.mnuOpcionesFiltrarListados.Size = new System.Drawing.Size(152, 22);
            this.mnuOpcionesFiltrarListados.Text = "Filtrar Listados";
            this.mnuOpcionesFiltrarListados.Click += new System.EventHandler(this.filtrarListadosToolStripMenuItem_Click);
            // 
            // mnuOpcionesMnSep7
            // 
            this.mnuOpcionesMnSep7.Name = "mnuOpcionesMnSep7";
            this.mnuOpcionesMnSep7.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuOpcionesRecalcularIndicadores
            // 
            this.mnuOpcionesRecalcularIndicadores.Name = "mnuOpcionesRecalcularIndicadores";
            this.mnuOpcionesRecalcularIndicadores.Size = new System.Drawing.Size(242, 22);
            this.mnuOpcionesRecalcularIndicadores.Text = "Recalcular Indicadores";
            this.mnuOpcionesRecalcularIndicadores.Click += new System.EventHandler(this.recalcularIndicadoresToolStripMenuItem_Click);
            // 
            // split
            // 
            this.split.ClaveRegistro = null;
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Location = new System.Drawing.Point(0, 0);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.pnlGrid);
            this.split.Panel1.Controls.Add(this.pnlcontTop);
            this.split.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.tabPestañas);
            this.split.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.split.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Derecha;
            this.split.Size = new System.Drawing.Size(953, 358);
            this.split.SplitterDistance = 238;
            this.split.TabIndex = 0;
            // 
            // pnlcontTop
            // 
            this.pnlcontTop.AutoSize = true;
            this.pnlcontTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlcontTop.Controls.Add(this.pnlOpciones);
            this.pnlcontTop.Controls.Add(this.pnlBuscador);
            this.pnlcontTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlcontTop.Location = new System.Drawing.Point(0, 0);
            this.pnlcontTop.MinimumSize = new System.Drawing.Size(811, 33);
            this.pnlcontTop.Name = "pnlcontTop";
            this.pnlcontTop.Size = new System.Drawing.Size(953, 40);
            this.pnlcontTop.TabIndex = 1;
            this.pnlcontTop.Visible = false;
            // 
            // pnlBuscador
            // 
            this.pnlBuscador.AutoSize = true;
            this.pnlBuscador.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBuscador.Controls.Add(this.pnlFiltro);
            this.pnlBuscador.Location = new System.Drawing.Point(0, 0);
            this.pnlBuscador.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pnlBuscador.MinimumSize = new System.Drawing.Size(800, 33);
            this.pnlBuscador.Name = "pnlBuscador";
            this.pnlBuscador.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pnlBuscador.Size = new System.Drawing.Size(803, 40);
            this.pnlBuscador.TabIndex = 0;
            this.pnlBuscador.Visible = false;
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPestañas.Appearance.Options.UseBackColor = true;
            this.tabPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestañas.Location = new System.Drawing.Point(0, 0);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.tabNotas;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new System.Drawing.Size(953, 116);
            this.tabPestañas.TabIndex = 0;
            this.tabPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabConceptos,
            this.tabCobros});
            this.tabPestañas.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPestañas_SelectedPageChanged);
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(953, 86);
            this.tabNotas.Text = "Notas";
            this.tabNotas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlNotas
            // 
            this.pnlNotas.BackColor = System.Drawing.Color.White;
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.GuardarComoTextoPlano = false;
            this.pnlNotas.HabilitarHtml = false;
            this.pnlNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlNotas.ModoEscritura = false;
            this.pnlNotas.MostrarBarraHerramientas = false;
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(953, 86);
            this.pnlNotas.TabIndex = 0;
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.pnlConceptos);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(953, 86);
            this.tabConceptos.Text = "Conceptos";
            this.tabConceptos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlConceptos
            // 
            this.pnlConceptos.cliente = null;
            this.pnlConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConceptos.FechaAntiguaConcepto = new System.DateTime(2019, 10, 15, 13, 9, 2, 835);
            this.pnlConceptos.FechaCambiadaConcepto = false;
            this.pnlConceptos.Location = new System.Drawing.Point(0, 0);
            this.pnlConceptos.MostrarBuscador = true;
            this.pnlConceptos.Name = "pnlConceptos";
            this.pnlConceptos.Size = new System.Drawing.Size(953, 86);
            this.pnlConceptos.TabIndex = 0;
            // 
            // tabCobros
            // 
            this.tabCobros.Controls.Add(this.pnlPrevCobro);
            this.tabCobros.Name = "tabCobros";
            this.tabCobros.Size = new System.Drawing.Size(953, 86);
            this.tabCobros.Text = "Cobros";
            this.tabCobros.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlPrevCobro
            // 
            this.pnlPrevCobro.AutoSize = true;
            this.pnlPrevCobro.BackColor = System.Drawing.Color.White;
            this.pnlPrevCobro.CobroCambiado = false;
            this.pnlPrevCobro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrevCobro.Location = new System.Drawing.Point(0, 0);
            this.pnlPrevCobro.Name = "pnlPrevCobro";
            this.pnlPrevCobro.Size = new System.Drawing.Size(953, 86);
            this.pnlPrevCobro.TabIndex = 0;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.irAToolStripMenuItem,
            this.mnSep1,
            this.menuEnviarTareas,
            this.mnSeparadorEnviarTareas,
            this.asignarColorToolStripMenuItem,
            this.mnSep2,
            this.facturaDeAbonoToolStripMenuItem,
            this.EnviarADiarioToolStripMenuItem,
            this.mnSep3,
            this.altaToolStripMenuItem,
            this.mnSep4,
            this.duplicarToolStripMenuItem,
            this.menuOpcionesToolStripMenuItem,
            this.RelacionarExpedienteToolStripMenuItem,
            this.TraspasarClienteToolStripMenuItem,
            this.mnsep5,
            this.enviarSMSToolStripMenuItem,
            this.mnSep6,
            this.depurarToolStripMenuItem,
            this.versiónAntiguaToolStripMenuItem,
            this.mnSep7,
            this.recalcularIndicadoresToolStripMenuItem});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(261, 382);
            this.menuContextual.Opening += new System.ComponentModel.CancelEventHandler(this.menuContextual_Opening);
            // 
            // irAToolStripMenuItem
            // 
            this.irAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichaToolStripMenuItem,
            this.historialToolStripMenuItem,
            this.docManagerToolStripMenuItem,
            this.asientoDiarioToolStripMenuItem});
            this.irAToolStripMenuItem.Name = "irAToolStripMenuItem";
            this.irAToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.irAToolStripMenuItem.Text = "Ir a";
            // 
            // fichaToolStripMenuItem
            // 
            this.fichaToolStripMenuItem.Name = "fichaToolStripMenuItem";
            this.fichaToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.fichaToolStripMenuItem.Text = "Ficha";
            this.fichaToolStripMenuItem.Click += new System.EventHandler(this.fichaToolStripMenuItem_Click);
            // 
            // historialToolStripMenuItem
            // 
            this.historialToolStripMenuItem.Name = "historialToolStripMenuItem";
            this.historialToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.historialToolStripMenuItem.Text = "Historial";
            this.historialToolStripMenuItem.Click += new System.EventHandler(this.historialToolStripMenuItem_Click);
            // 
            // docManagerToolStripMenuItem
            // 
            this.docManagerToolStripMenuItem.Name = "docManagerToolStripMenuItem";
            this.docManagerToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.docManagerToolStripMenuItem.Text = "Doc Manager";
            this.docManagerToolStripMenuItem.Click += new System.EventHandler(this.docManagerToolStripMenuItem_Click);
            // 
            // asientoDiarioToolStripMenuItem
            // 
            this.asientoDiarioToolStripMenuItem.Name = "asientoDiarioToolStripMenuItem";
            this.asientoDiarioToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.asientoDiarioToolStripMenuItem.Text = "Asiento Diario";
            this.asientoDiarioToolStripMenuItem.Click += new System.EventHandler(this.mnuOpcionesIrAsientoDiario_Click);
            // 
            // mnSep1
            // 
            this.mnSep1.Name = "mnSep1";
            this.mnSep1.Size = new System.Drawing.Size(257, 6);
            // 
            // menuEnviarTareas
            // 
            this.menuEnviarTareas.Name = "menuEnviarTareas";
            this.menuEnviarTareas.Size = new System.Drawing.Size(260, 22);
            this.menuEnviarTareas.Text = "Enviar a Tareas";
            this.menuEnviarTareas.Click += new System.EventHandler(this.mnuEnviarTareas_Click);
            // 
            // mnSeparadorEnviarTareas
            // 
            this.mnSeparadorEnviarTareas.Name = "mnSeparadorEnviarTareas";
            this.mnSeparadorEnviarTareas.Size = new System.Drawing.Size(257, 6);
            // 
            // asignarColorToolStripMenuItem
            // 
            this.asignarColorToolStripMenuItem.Name = "asignarColorToolStripMenuItem";
            this.asignarColorToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.asignarColorToolStripMenuItem.Text = "Asignar Color";
            this.asignarColorToolStripMenuItem.Click += new System.EventHandler(this.asignarColorToolStripMenuItem_Click);
            // 
            // mnSep2
            // 
            this.mnSep2.Name = "mnSep2";
            this.mnSep2.Size = new System.Drawing.Size(257, 6);
            // 
            // facturaDeAbonoToolStripMenuItem
            // 
            this.facturaDeAbonoToolStripMenuItem.Name = "facturaDeAbonoToolStripMenuItem";
            this.facturaDeAbonoToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.facturaDeAbonoToolStripMenuItem.Text = "Factura de Abono";
            this.facturaDeAbonoToolStripMenuItem.Click += new System.EventHandler(this.facturaDeAbonoToolStripMenuItem_Click);
            // 
            // EnviarADiarioToolStripMenuItem
            // 
            this.EnviarADiarioToolStripMenuItem.Name = "EnviarADiarioToolStripMenuItem";
            this.EnviarADiarioToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.EnviarADiarioToolStripMenuItem.Text = "Enviar a Diario";
            this.EnviarADiarioToolStripMenuItem.Click += new System.EventHandler(this.EnviarADiarioToolStripMenuItem_Click);
            // 
            // mnSep3
            // 
            this.mnSep3.Name = "mnSep3";
            this.mnSep3.Size = new System.Drawing.Size(257, 6);
            // 
            // altaToolStripMenuItem
            // 
            this.altaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oportunidadToolStripMenuItem,
            this.tareaToolStripMenuItem});
            this.altaToolStripMenuItem.Name = "altaToolStripMenuItem";
            this.altaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.altaToolStripMenuItem.Text = "Alta";
            // 
            // oportunidadToolStripMenuItem
            // 
            this.oportunidadToolStripMenuItem.Name = "oportunidadToolStripMenuItem";
            this.oportunidadToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.oportunidadToolStripMenuItem.Text = "Oportunidad";
            this.oportunidadToolStripMenuItem.Click += new System.EventHandler(this.oportunidadToolStripMenuItem_Click);
            // 
            // tareaToolStripMenuItem
            // 
            this.tareaToolStripMenuItem.Name = "tareaToolStripMenuItem";
            this.tareaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.tareaToolStripMenuItem.Text = "Tarea";
            this.tareaToolStripMenuItem.Click += new System.EventHandler(this.tareaToolStripMenuItem_Click);
            // 
            // mnSep4
            // 
            this.mnSep4.Name = "mnSep4";
            this.mnSep4.Size = new System.Drawing.Size(257, 6);
            // 
            // duplicarToolStripMenuItem
            // 
            this.duplicarToolStripMenuItem.Name = "duplicarToolStripMenuItem";
            this.duplicarToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.duplicarToolStripMenuItem.Text = "Duplicar";
            this.duplicarToolStripMenuItem.Click += new System.EventHandler(this.duplicarToolStripMenuItem_Click);
            // 
            // menuOpcionesToolStripMenuItem
            // 
            this.menuOpcionesToolStripMenuItem.Name = "menuOpcionesToolStripMenuItem";
            this.menuOpcionesToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.menuOpcionesToolStripMenuItem.Text = "Agrupar los registros seleccionados";
            this.menuOpcionesToolStripMenuItem.Click += new System.EventHandler(this.AgrupartoolStripMenuItem_Click);
            // 
            // RelacionarExpedienteToolStripMenuItem
            // 
            this.RelacionarExpedienteToolStripMenuItem.Name = "RelacionarExpedienteToolStripMenuItem";
            this.RelacionarExpedienteToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.RelacionarExpedienteToolStripMenuItem.Text = "Asociar a Expediente";
            this.RelacionarExpedienteToolStripMenuItem.Click += new System.EventHandler(this.RelacionarExpedienteToolStripMenuItem_Click);
            // 
            // mnsep5
            // 
            this.mnsep5.Name = "mnsep5";
            this.mnsep5.Size = new System.Drawing.Size(257, 6);
            // 
            // enviarSMSToolStripMenuItem
            // 
            this.enviarSMSToolStripMenuItem.Name = "enviarSMSToolStripMenuItem";
            this.enviarSMSToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.enviarSMSToolStripMenuItem.Text = "Enviar SMS";
            this.enviarSMSToolStripMenuItem.Click += new System.EventHandler(this.enviarSMSToolStripMenuItem_Click);
            // 
            // mnSep6
            // 
            this.mnSep6.Name = "mnSep6";
            this.mnSep6.Size = new System.Drawing.Size(257, 6);
            // 
            // depurarToolStripMenuItem
            // 
            this.depurarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actualizarUsuarioToolStripMenuItem,
            this.actualizarToolStripMenuItem});
            this.depurarToolStripMenuItem.Name = "depurarToolStripMenuItem";
            this.depurarToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.depurarToolStripMenuItem.Text = "Depurar";
            // 
            // actualizarUsuarioToolStripMenuItem
            // 
            this.actualizarUsuarioToolStripMenuItem.Name = "actualizarUsuarioToolStripMenuItem";
            this.actualizarUsuarioToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.actualizarUsuarioToolStripMenuItem.Text = "Actualizar Usuario";
            this.actualizarUsuarioToolStripMenuItem.Click += new System.EventHandler(this.actualizarUsuarioToolStripMenuItem_Click);
            // 
            // actualizarToolStripMenuItem
            // 
            this.actualizarToolStripMenuItem.Name = "actualizarToolStripMenuItem";
            this.actualizarToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.actualizarToolStripMenuItem.Text = "Actualizar Serie / Número / Año";
            this.actualizarToolStripMenuItem.Click += new System.EventHandler(this.actualizarToolStripMenuItem_Click);
            // 
            // versiónAntiguaToolStripMenuItem
            // 
            this.versiónAntiguaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichaAntiguaToolStripMenuItem,
            this.filtrarListadosToolStripMenuItem});
            this.versiónAntiguaToolStripMenuItem.Name = "versiónAntiguaToolStripMenuItem";
            this.versiónAntiguaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.versiónAntiguaToolStripMenuItem.Text = "Versión Antigua";
            // 
            // fichaAntiguaToolStripMenuItem
            // 
            this.fichaAntiguaToolStripMenuItem.Name = "fichaAntiguaToolStripMenuItem";
            this.fichaAntiguaToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.fichaAntiguaToolStripMenuItem.Text = "Ficha Antigua";
            this.fichaAntiguaToolStripMenuItem.Click += new System.EventHandler(this.fichaAntiguaToolStripMenuItem_Click);
            // 
            // filtrarListadosToolStripMenuItem
            // 
            this.filtrarListadosToolStripMenuItem.Name = "filtrarListadosToolStripMenuItem";
            this.filtrarListadosToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.filtrarListadosToolStripMenuItem.Text = "Filtrar Listados";
            this.filtrarListadosToolStripMenuItem.Click += new System.EventHandler(this.filtrarListadosToolStripMenuItem_Click);
            // 
            // mnSep7
            // 
            this.mnSep7.Name = "mnSep7";
            this.mnSep7.Size = new System.Drawing.Size(257, 6);
            // 
            // recalcularIndicadoresToolStripMenuItem
            // 
            this.recalcularIndicadoresToolStripMenuItem.Name = "recalcularIndicadoresToolStripMenuItem";
            this.recalcularIndicadoresToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.recalcularIndicadoresToolStripMenuItem.Text = "Recalcular Indicadores";
            this.recalcularIndicadoresToolStripMenuItem.Click += new System.EventHandler(this.recalcularIndicadoresToolStripMenuItem_Click);
            // 
            // mnPanelBorde
            // 
            this.mnPanelBorde.AutoSize = true;
            this.mnPanelBorde.Controls.Add(this.split);
            this.mnPanelBorde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanelBorde.Location = new System.Drawing.Point(0, 0);
            this.mnPanelBorde.MinimumSize = new System.Drawing.Size(700, 100);
            this.mnPanelBorde.Name = "mnPanelBorde";
            this.mnPanelBorde.OcultarBorde = true;
            this.mnPanelBorde.Size = new System.Drawing.Size(953, 358);
            this.mnPanelBorde.TabIndex = 4;
            // 
            // TraspasarClienteToolStripMenuItem
            // 
            this.TraspasarClienteToolStripMenuItem.Name = "TraspasarClienteToolStripMenuItem";
            this.TraspasarClienteToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.TraspasarClienteToolStripMenuItem.Text = "Traspasar";
            this.TraspasarClienteToolStripMenuItem.Click += new System.EventHandler(this.TraspasarClienteToolStripMenuItem_Click);
            // 
            // pnlFacturas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mnPanelBorde);
            this.Controls.Add(this.pnlIndicadores);
            this.Controls.Add(this.pnlBotones);
            this.Name = "pnlFacturas";
            this.Size = new System.Drawing.Size(953, 450);
            this.Resize += new System.EventHandler(this.pnlFacturas_Resize);
            this.pnlGrid.ResumeLayout(false);
            this.pnlGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlBotonesImagen.ResumeLayout(false);
            this.pnlIndicadores.ResumeLayout(false);
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejillaPestañas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.menuCorreo.ResumeLayout(false);
            this.menuActuacion.ResumeLayout(false);
            this.menuImprimirPlant.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel1.PerformLayout();
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            this.pnlcontTop.ResumeLayout(false);
            this.pnlcontTop.PerformLayout();
            this.pnlBuscador.ResumeLayout(false);
            this.pnlBuscador.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            this.tabCobros.ResumeLayout(false);
            this.tabCobros.PerformLayout();
            this.menuContextual.ResumeLayout(false);
            this.mnPanelBorde.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
