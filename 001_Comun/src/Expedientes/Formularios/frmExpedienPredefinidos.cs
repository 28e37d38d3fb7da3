/*
 * Shows the predefined expedient types of the user's company and instance in a filterable grid,
 * and lets the user add, edit, delete or pick one. The constructor sets up the filter panel and
 * the grid columns, then loads the table from ServicioExpedientes. Filtering sets the DataTable's
 * RowFilter, so it runs in memory on rows already loaded. Add and edit open
 * frmEditarExpedienPredef and reload only when it returns OK; delete reloads after removing.
 * Picking stores the row's "codigo" in itipoexp and closes with DialogResult.OK.
 */
using Comun.Auxiliar;
using Comun.FormacionBonificada.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    public class frmExpedienPredefinidos : LorreVik
    {
        #region Inicialización

        /// <summary>
        /// InitializeComponent must run first because the lines after it use btnOpciones, pnlFiltro
        /// and the grid. The options button shows only when configuracion.bverBonificacion is 1 and
        /// the caller also passes verbtnOpciones as true.
        /// </summary>
        public frmExpedienPredefinidos(ContextoUsu contexto, config configuracion, bool verbtnOpciones = false)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.configuracion = configuracion;

            Text = AppContext.AppContext.EtiquetasIni.TipExpTitulo;

            btnOpciones.Visible = (configuracion.bverBonificacion == 1) && verbtnOpciones;

            inicializarPanelFiltros();

            CrearRejilla();
        }        

        private bool rejillaInicializada = false; // evita reinicializacion de columnas del control gridExpPredef
        /// <summary>
        /// The registry key is set before columns are added. The table is loaded at the end, so
        /// data is only fetched on the first call; later calls return at the guard.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada)  // si ya ha sido procesado... nada
                return;

            gridExpPredef.ClaveRegistro = @"Comun\Expedientes\ExpedientesPredefinidos";

            AñadirColumnas();
            gridExpPredef.NombreColumnaPrincipal = "orden";
            gridExpPredef.AutoAdjustColumnsWidthToGridWidth = true;            

            rejillaInicializada = true;

            cargarTabla();
        }

        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Both values are read through contexto on each access, so contexto must be set before any
        /// load or delete.
        /// </summary>
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private string instancia { get { return contexto.instancia; } }

        private Modelo.Entidades.config configuracion;

        /// <summary>
        /// Replaced by each cargarTabla call. aplicarFiltro always works on whichever table is
        /// current.
        /// </summary>
        private DataTable tabla;
        /// <summary>
        /// Written only by seleccionar. The caller reads it after the dialog returns OK.
        /// </summary>
        public int itipoexp { get; set; }

        #endregion        
        
        #region Funciones y miembros públicos

        public bool MostrarBotonSeleccionar
        {
            set
            {
                btnSeleccionar.Visible = value;
            }
        }

        [Browsable(false)]
        public bool MostrarColumnaContador
        {
            set
            {
                // Looks the column up by the name "Contador" in the grid's Columns collection.
                gridExpPredef.Columns["Contador"].Visible = value;
            }
        }

        private void inicializarPanelFiltros()
        {
            // Each entry pairs a visible label with a column of tabla, here tipoexp and
            // descripcionexp.
            List<Comun.Auxiliar.FiltroDataTable> filtros = new List<Comun.Auxiliar.FiltroDataTable>();
            filtros.Add(new Comun.Auxiliar.FiltroDataTable(AppContext.AppContext.EtiquetasIni.TipExpTitulo2, "tipoexp"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable(AppContext.AppContext.EtiquetasIni.ExpDescripcionExp, "descripcionexp"));
            pnlFiltro.FiltrosBuscar = filtros;
            pnlFiltro.FiltrosConsultaEtiqueta = "En";

            pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(pnlFiltro_EventoFiltroCambiado);
        }

        /// <summary>
        /// Vuelve a recargar la tabla de datos
        /// </summary>
        public void cargarTabla()
        {
            // Fetches a new table and rebinds the grid. It is public so callers can refresh the
            // list from outside.
            tabla = ServicioExpedientes.obtenerTiposExpedienteDataTable(instancia, numEmpresa, false);
            gridExpPredef.DataSource = tabla;            
        }

        private void aplicarFiltro(string filtro)
        {
            // The string from the filter panel is used unchanged as a DataView RowFilter
            // expression.
            tabla.DefaultView.RowFilter = filtro;
        }

        private void seleccionar()
        {
            // With no row selected nothing happens and the dialog stays open. MultiSelect is
            // false, so index 0 is the only selected row.
            if (gridExpPredef.SelectedRows.Count < 1)
                return;

            // DialogResult is set before Close so the caller of ShowDialog receives OK.
            DialogResult = DialogResult.OK;
            itipoexp = Convert.ToInt32(gridExpPredef.SelectedRows[0].Cells["codigo"].Value);
            Close();
        }
        

        #endregion

        private void AñadirColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("Orden", "orden", 10));
            columnas.Add(new ColumnaGridTexto("Código", "codigo", 10,false));
            columnas.Add(new ColumnaGridTexto("Contador", "contador", 10));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.TipExpTitulo2, "tipoexp", 150));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ExpDescripcionExp, "descripcionexp", 200));
            columnas.Add(new ColumnaGridCheckBox("Crear pestaña", "pestañaDinamica", 100,false));

            // CrearRejilla later overwrites this with "orden", so "orden" is the value the grid
            // ends up with.
            gridExpPredef.NombreColumnaPrincipal = "descripcionexp";
            gridExpPredef.AutoAdjustColumnsWidthToGridWidth = true;
            gridExpPredef.añadirColumnas(columnas);
        }

        #region Eventos

        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
        {
            aplicarFiltro(args.NuevoFiltro);
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }

        private void Alta_Click(object sender, EventArgs e)
        {
            // The edit form shows its tab settings only when this form is in pick mode. The using
            // block disposes it once the modal call returns.
            using (frmEditarExpedienPredef frm = new frmEditarExpedienPredef(contexto, configuracion))
            {
                frm.MostrarConfigPestañas = btnSeleccionar.Visible;
                frm.AltaTipoExp();
                if (frm.ShowDialog() == DialogResult.OK)                
                    cargarTabla();
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (gridExpPredef.SelectedRows.Count < 1)
                return;

            using (frmEditarExpedienPredef frm = new frmEditarExpedienPredef(contexto, configuracion))
            {
                frm.MostrarConfigPestañas = btnSeleccionar.Visible;
                frm.ModificarTipoExp(Convert.ToInt32(gridExpPredef.SelectedRows[0].Cells["codigo"].Value));
                if (frm.ShowDialog() == DialogResult.OK)                
                    cargarTabla();
            }
        }

        private void btnBaja_Click(object sender, System.EventArgs e)
        {
            if (gridExpPredef.SelectedRows.Count < 1)
                return;

            // Deletion goes through three checks in order: the user must confirm, the type must
            // not be assigned to any expedient, and only then is it deleted and the table
            // reloaded.
            if (!MessageBoxHelper.Confirm(string.Format("¿Deseas eliminar el Tipo de {0} seleccionado?", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false))))
                return;

            int codTipoExp = Convert.ToInt32(gridExpPredef.SelectedRows[0].Cells["codigo"].Value);

            if (ServicioExpedientes.TipoExpAsignadoaExpediente(instancia, numEmpresa, codTipoExp))
            {
                MessageBox.Show(string.Format("No se puede eliminar este tipo de {0} porque está siendo utilizado en algún expediente.", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false)), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ServicioExpedientes.eliminarTipoExpediente(instancia, numEmpresa, codTipoExp);
            cargarTabla();
        }

        /// <summary>
        /// When BotoneraArriba is set, the six buttons are moved into a top toolbar in this order
        /// and the background turns white.
        /// </summary>
        private void frmExpedienPredefinidos_Load(object sender, EventArgs e)
        {
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(
                    this,
                    new Control[]
                    {
                        btnAlta,
                        btnBaja,
                        btnModificar,
                        btnSeleccionar,
                        btnOpciones,
                        btnSalir

                    },
                    null,
                    false, null,
                    new Panel[] { pnlInferior });

                BackColor = Color.White;
            }
        }

        private void frmExpedienPredefinidos_Shown(object sender, EventArgs e)
        {
            // Passes the text the caller stored in txtIniTecleado into the panel's search box.
            // This runs on Shown, after Load.
            pnlFiltro.AnhadirCadenaTextoBuscador(txtIniTecleado);
        }

        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow moves focus from the filter panel into the grid.
            if (e.KeyCode == Keys.Down)
                ActiveControl = gridExpPredef;
        }

        private void frmExpedienPredefinidos_KeyDown(object sender, KeyEventArgs e)
        {           
            // The designer sets KeyPreview, so the form sees Enter before its child controls do.
            // Handled stops further processing of the key. Enter picks the row when the pick
            // button is visible, and edits it otherwise.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (btnSeleccionar.Visible)
                    seleccionar();
                else
                    btnModificar_Click(sender, EventArgs.Empty);
            }
        }

        public string txtIniTecleado { get; set; }

        #endregion

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads the full tipoexp entity for the selected code and hands it to
        /// generarXMLBonificada. This is only reachable through the options menu.
        /// </summary>
        private void mnuGenerarXML_Click(object sender, EventArgs e)
        {
            if (gridExpPredef.SelectedRows.Count < 1)
                return;

            int codTipoExp = Convert.ToInt32(gridExpPredef.SelectedRows[0].Cells["codigo"].Value);

            tipoexp tipoExpediente = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, codTipoExp);

            generarXMLBonificada.GuardarXmlAccionesFormativas(instancia, numEmpresa, tipoExpediente);
        }

        #region Diseñador

        private IContainer components = null;

        private pnlFiltro pnlFiltro;
        private GarraNix gridExpPredef;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnSeleccionar;
        private DaltaVia_WinForms btnAlta;
        private DaltaVia_WinForms btnModificar;
        private DaltaVia_WinForms btnBaja;
        private DaltaVia_WinForms btnSalir;
        private MNSplitButton btnOpciones;
        private ContextMenuStrip mnuOpciones;
        private ToolStripMenuItem mnuExportar;
        private ToolStripMenuItem mnuGenerarXML;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the layout. Double-clicking the grid is wired to btnSeleccionar_Click, so it picks
        /// even when that button is hidden. The equal minimum and maximum sizes fix the form at
        /// 629x451.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridExpPredef = new Controles.IxraLix.GarraNix();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltro = new pnlFiltro();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExportar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerarXML = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpPredef)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridExpPredef
            // 
            this.gridExpPredef.AllowUserToAddRows = false;
            this.gridExpPredef.AllowUserToDeleteRows = false;
            this.gridExpPredef.AllowUserToOrderColumns = true;
            this.gridExpPredef.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridExpPredef.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridExpPredef.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridExpPredef.BackgroundColor = System.Drawing.Color.White;
            this.gridExpPredef.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridExpPredef.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridExpPredef.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridExpPredef.Columnas = null;
            this.gridExpPredef.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Personalizable;
            this.gridExpPredef.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridExpPredef.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridExpPredef.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridExpPredef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpPredef.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridExpPredef.Location = new System.Drawing.Point(10, 53);
            this.gridExpPredef.MultiSelect = false;
            this.gridExpPredef.Name = "gridExpPredef";
            this.gridExpPredef.NombreColumnaPrincipal = "";
            this.gridExpPredef.ReadOnly = true;
            this.gridExpPredef.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridExpPredef.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridExpPredef.RowTemplate.Height = 30;
            this.gridExpPredef.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridExpPredef.Size = new System.Drawing.Size(593, 303);
            this.gridExpPredef.StandardTab = true;
            this.gridExpPredef.TabIndex = 6;
            this.gridExpPredef.DoubleClick += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnOpciones);
            this.pnlInferior.Controls.Add(this.btnSalir);
            this.pnlInferior.Controls.Add(this.btnModificar);
            this.pnlInferior.Controls.Add(this.btnBaja);
            this.pnlInferior.Controls.Add(this.btnAlta);
            this.pnlInferior.Controls.Add(this.btnSeleccionar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 356);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(593, 56);
            this.pnlInferior.TabIndex = 7;
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(501, 8);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "Sa&lir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(195, 8);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 6;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(99, 8);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 5;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(3, 8);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 4;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.Alta_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(291, 8);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 2;
            this.btnSeleccionar.Text = "Seleccionar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.cargarDatosPerso = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(10, 10);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltro.Size = new System.Drawing.Size(593, 43);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 5;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltro_KeyDown);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = true;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnOpciones.ContextMenuStrip = this.mnuOpciones;
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(386, 8);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 288;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportar});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(153, 48);
            // 
            // mnuExportar
            // 
            this.mnuExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenerarXML});
            this.mnuExportar.Name = "mnuExportar";
            this.mnuExportar.Size = new System.Drawing.Size(152, 22);
            this.mnuExportar.Text = "Exportar";
            // 
            // mnuGenerarXML
            // 
            this.mnuGenerarXML.Name = "mnuGenerarXML";
            this.mnuGenerarXML.Size = new System.Drawing.Size(297, 22);
            this.mnuGenerarXML.Text = "Los datos del Registro seleccionado a XML";
            this.mnuGenerarXML.Click += new System.EventHandler(this.mnuGenerarXML_Click);
            // 
            // frmExpedienPredefinidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(613, 412);
            this.Controls.Add(this.gridExpPredef);
            this.Controls.Add(this.pnlFiltro);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(629, 451);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(629, 451);
            this.Name = "frmExpedienPredefinidos";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Expedientes Predefinidos";
            this.Load += new System.EventHandler(this.frmExpedienPredefinidos_Load);
            this.Shown += new System.EventHandler(this.frmExpedienPredefinidos_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExpedienPredefinidos_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpPredef)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
