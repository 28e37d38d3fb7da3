/*
 * Shows the mail RPA shortcuts in a grid with a name search and a per-module filter, and lets the
 * user add, delete, edit and reorder them. On load the form builds the grid columns and filters,
 * then fetches every shortcut once into datos; filter changes and moves re-filter that in-memory
 * table instead of querying the database again. Add and edit open frmEditarAtajoRPA and reload
 * afterwards, reselecting the affected row. Row order lives only in datos until the form closes,
 * when each row's position is written back as its order.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Microsoft.VisualBasic.FileIO;
using Modelo.Entidades.Generic.Comun;
using Modelo.Gestor;
using Modelo.Servicios.ServicioOperador;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Correo.Forms.RPA
{
    using static Modelo.Factorias.Servicios;
    public class frmListaAtajosRPA : LorreVik
    {
        /// <summary>
        /// Read from the application context on every access, so no copy is kept in the form.
        /// </summary>
        Modelo.Contexto.ContextoCom contexto
        {
            get { return AppContext.AppContext.ContextoCom; }
        }

        /// <summary>
        /// Module labels are fetched on first use, in CrearRejilla, and the same dictionary then
        /// feeds CrearFiltros, so the grid and the filter list show the same modules.
        /// </summary>
        private Lazy<Dictionary<ModulosControl, string>> etiquetas = new Lazy<Dictionary<ModulosControl, string>>(() => ServicioRpaCorreo.ObtenerEtiquetasModulosActivados(AppContext.AppContext.ContextoUsu));


        /// <summary>
        /// Full, unfiltered list of shortcuts; null until the first load, which Filtrar and the
        /// closing handler check for.
        /// </summary>
        DataTable datos;
        const string ColumnaNombre = "nombre";
        const string EtiquetaNombre = "Nombre Atajo";
        const string ColumnaModulo = "modulo";
        const string EtiquetaModulo = "Módulo";
        const string ColumnaCarpeta = "carpeta";
        const string EtiquetaCarpeta = "Carpeta";

        /// <summary>
        /// Base registry path; the form and grid append "Form" and "Grid" to keep separate saved
        /// layouts, e.g. Correo\frmListaAtajosRPA\Grid.
        /// </summary>
        const string RutaClaveRegistro = @"Correo\frmListaAtajosRPA";
        const string NombreClaveForm = "Form";
        const string NombreClaveGrid = "Grid";


        public frmListaAtajosRPA()
        {
            InitializeComponent();
            // Without the permission the form is invalidated and the user is told why.
            if (!contexto.operador.PermisoAccionActivado((Modelo.Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion)78))
            {
                InvalidarForm();
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
            }
        }

        #region inicializaciones

        private void Inicializar()
        {

            Icon = Properties.Resources.logomn3;
            GuardarEstadoVentana = eGuardarEstado.PosicionDimensiones;

            ClaveRegistro = string.Format(@"{0}\{1}", RutaClaveRegistro, NombreClaveForm);

            // Must run before CrearRejilla and CrearFiltros.
            AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, pnlBotonesInferior, pnlSuperior, null, false);

            CrearRejilla();
            CrearFiltros();
        }


        private void CrearRejilla()
        {
            //personalizamos la rejilla
            grid.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.OrdenYMostrar;
            grid.ClaveRegistro = string.Format(@"{0}\{1}", RutaClaveRegistro, NombreClaveGrid);
            List<IColumnaGrid> colums = new List<IColumnaGrid>();
            colums.Add(new ColumnaGridTexto(EtiquetaNombre, ColumnaNombre, 250));
            // Each module's byte value, boxed as object, maps to its label for the module column.
            Dictionary<object, string> filtrosModulos = etiquetas.Value.ToDictionary(x => (object)(byte)x.Key, x => x.Value);
            colums.Add(new ColumnaGridTexto(EtiquetaModulo, ColumnaModulo, 150, filtrosModulos, string.Empty));
            colums.Add(new ColumnaGridTexto(EtiquetaCarpeta, ColumnaCarpeta, 100));

            grid.NombreColumnaPrincipal = ColumnaNombre;
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.añadirColumnas(colums);
            grid.ReordenarColumnasRegistro();
            // Rows whose folder is null display "General".
            grid.Columns[ColumnaCarpeta].DefaultCellStyle.NullValue = "General";
        }

        private void CrearFiltros()
        {
            var filtroInicial = new List<FiltroDataTable>();
            filtroInicial.Add(new FiltroDataTable(EtiquetaNombre, ColumnaNombre));
            pnlFiltro.FiltrosBuscar = filtroInicial;

            var consultas = etiquetas.Value.Select(x => new FiltroConsulta(x.Value, string.Format("{0}={1}", ColumnaModulo, (byte)x.Key))).ToList();
            consultas.Insert(0, new FiltroConsulta("Todos", string.Empty));
            pnlFiltro.FiltrosConsultaEtiqueta = EtiquetaModulo;
            pnlFiltro.FiltrosConsulta = consultas;
            // Subscribed once here, since Inicializar only runs from the Load handler.
            pnlFiltro.FiltroCambiado += pnlFiltro_FiltroCambiado;

        }
        #endregion


        #region cargar datos
        private void Filtrar()
        {
            // Guards against filter events that arrive before the first load.
            if (datos == null)
                return;

            grid.FiltrarYAsignarDataSource(datos, pnlFiltro.FiltroSeleccionado);
        }

        /// <summary>
        /// id, when given, is the row to reselect after the reload, so the user stays on the
        /// shortcut just added or edited.
        /// </summary>
        private void CargarDatos(int? id = null)
        {

            //cargamos todos los atajos y filtramos con el panel de filtro para ahorrarnos recargar base de datos
            datos = ServicioRpaCorreo.obtenerListaRpaCorreo(contexto);
            Filtrar();

            if (id != null) grid.SeleccionarFila("id", id.Value);
        }
        #endregion

        private int getIdSeleccionado()
        {
            // Returns -1 unless exactly one row is selected; callers treat any negative value as
            // "nothing to do".
            if (grid.SelectedRows.Count != 1)
                return -1;
            var item = grid.SelectedRows[0].DataBoundItem as DataRowView;
            return item.Row.Field<int>("id");
        }

        private void Altas()
        {

            short? maximoOrden = null;
            // maximoOrden stays null on an empty list; with orders 0, 1 and 4 it is 4. It is
            // passed to the edit form.
            if (datos.AsEnumerable().Any())
                maximoOrden = datos.AsEnumerable().Select(r => r.Field<short>("orden")).Max(o => o);
            using (frmEditarAtajoRPA editarAtajoRPA = new frmEditarAtajoRPA(null, -1, null, null, maximoOrden))
            {
                if (editarAtajoRPA.ShowDialog() == DialogResult.OK)
                {
                    // The new shortcut's id comes from the dialog so the reload can select it.
                    CargarDatos(editarAtajoRPA.rpa.id);
                }
            }
        }

        private void Bajas()
        {
            int id = getIdSeleccionado();
            if (id < 0)
                return;

            if (MessageBoxHelper.ShowQuestion("¿Quieres eliminar el atajo seleccionado?") != DialogResult.Yes) return;

            // eliminamos adjuntos fisicamente y en bd
            List<RpaCorreoAdjuntos> adjuntos = ServicioRpaCorreo.obtenerListaRpaCorreoAdjuntos(contexto, id);
            // Files are deleted before their rows; if a file deletion reports failure the method
            // returns at once, leaving that attachment, any later ones and the shortcut itself in
            // place.
            foreach (var adjunto in adjuntos)
            {
                string rutaCompletaAdjunto = pnlAtajoRPAAdjuntos.RutaLocal(contexto, adjunto.ruta);
                if (!AppContext.AppContext.GestorDocumentacion.Eliminar(rutaCompletaAdjunto, true, false)) return;
                ServicioRpaCorreo.eliminarRpacorreoadjuntos(contexto, (int)adjunto.id);
            }
            // borrar atajo en bd
            ServicioRpaCorreo.eliminarRpacorreo(contexto, id);
            // Reload without an id, since the deleted row cannot be reselected.
            CargarDatos();
        }

        private void Modificar()
        {
            int id = getIdSeleccionado();
            if (id < 0)
                return;

            using (frmEditarAtajoRPA editarAtajoRPA = new frmEditarAtajoRPA(id))
            {
                if (editarAtajoRPA.ShowDialog() == DialogResult.OK)
                {
                    CargarDatos(id);
                }
            }

        }

        private void frmListaAtajosRPA_Load(object sender, EventArgs e)
        {
            Inicializar();
            CargarDatos();
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header, which must not open the editor.
            if (e.RowIndex == -1)
                return;

            Modificar();
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            Filtrar();
        }

        private void mnuSubir_Click(object sender, EventArgs e)
        {
            MoverFila(true);
        }

        private void mnuBajar_Click(object sender, EventArgs e)
        {
            MoverFila(false);
        }


        /// <summary>
        /// Subir o bajar una fila en el grid.
        /// </summary>
        /// <param name="subir">True = mover hacia arriba. False = mover hacia abajo.</param>
        private void MoverFila(bool subir)
        {
            if (grid.SelectedRows.Count != 1) return;
            // Taken before the move because the row object is replaced and the grid rebound.
            int idSeleccionado = getIdSeleccionado();

            DataRow mover = (grid.SelectedRows[0].DataBoundItem as DataRowView).Row;
            // idx is the position in the full table, not in the filtered view, so the neighbour it
            // swaps with may be hidden by the current filter.
            int idx = datos.Rows.IndexOf(mover);

            if (subir && idx <= 0
                || !subir && idx >= datos.Rows.Count)
                return;

            // A DataRow cannot be reinserted after removal, so its values are copied into a new
            // row. With rows A, B, C, moving B up gives idx 1, removes B and inserts the copy at
            // 0: B, A, C.
            DataRow nueva = datos.NewRow();
            nueva.ItemArray = mover.ItemArray;
            datos.Rows.Remove(mover);
            // Moving the last row down inserts past the end of the shortened table, which adds it
            // at the end again.
            datos.Rows.InsertAt(nueva, idx + (subir ? -1 : 1));
            // Rebinds the grid to the reordered table and restores the selection by id.
            Filtrar();
            grid.SeleccionarFila("id", idSeleccionado);
        }

        /// <summary>
        /// Every loaded row is written with its position in the full list, whatever the current
        /// filter shows, so the saved orders run 0..n-1 over all shortcuts.
        /// </summary>
        private void frmListaAtajosRPA_FormClosing(object sender, FormClosingEventArgs e)
        {
            // actualizamos orden de los atajos
            if (datos == null)
                return;
            // Writes only order, one call per row, with i cast to short to match the "orden"
            // column read in Altas.
            for (int i = 0; i < datos.Rows.Count; i++)
            {
                DataRow row = datos.Rows[i];
                ServicioRpaCorreo.actualizarOrdenRpaCorreo(contexto, row.Field<int>("id"), (short)i);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's context menu is mnuOrdenar, whose two items call MoverFila; Load and
        /// FormClosing are wired here to the handlers that load data and save order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlBotonesInferior = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.mnuOrdenar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSubir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBajar = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlFiltro = new pnlFiltro();
            this.pnlInferior.SuspendLayout();
            this.pnlBotonesInferior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.mnuOrdenar.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.pnlBotonesInferior);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 251);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlInferior.Size = new System.Drawing.Size(514, 50);
            this.pnlInferior.TabIndex = 0;
            // 
            // pnlBotonesInferior
            // 
            this.pnlBotonesInferior.Controls.Add(this.btnAlta);
            this.pnlBotonesInferior.Controls.Add(this.btnBajas);
            this.pnlBotonesInferior.Controls.Add(this.btnModificar);
            this.pnlBotonesInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotonesInferior.Location = new System.Drawing.Point(0, 10);
            this.pnlBotonesInferior.Name = "pnlBotonesInferior";
            this.pnlBotonesInferior.Size = new System.Drawing.Size(514, 40);
            this.pnlBotonesInferior.TabIndex = 0;
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(0, 0);
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(88, 40);
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = true;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(94, 0);
            this.btnBajas.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(88, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(188, 0);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(88, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(10, 4);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(514, 37);
            this.pnlSuperior.TabIndex = 1;
            this.pnlSuperior.Visible = false;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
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
            this.grid.ContextMenuStrip = this.mnuOrdenar;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.grid.Location = new System.Drawing.Point(1, 34);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(512, 175);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // mnuOrdenar
            // 
            this.mnuOrdenar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubir,
            this.mnuBajar});
            this.mnuOrdenar.Name = "contextMenuStrip1";
            this.mnuOrdenar.Size = new System.Drawing.Size(133, 48);
            // 
            // mnuSubir
            // 
            this.mnuSubir.Name = "mnuSubir";
            this.mnuSubir.Size = new System.Drawing.Size(132, 22);
            this.mnuSubir.Text = "Subir Atajo";
            this.mnuSubir.Click += new System.EventHandler(this.mnuSubir_Click);
            // 
            // mnuBajar
            // 
            this.mnuBajar.Name = "mnuBajar";
            this.mnuBajar.Size = new System.Drawing.Size(132, 22);
            this.mnuBajar.Text = "Bajar Atajo";
            this.mnuBajar.Click += new System.EventHandler(this.mnuBajar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.grid);
            this.pnlContenido.Controls.Add(this.pnlFiltro);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 41);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(514, 210);
            this.pnlContenido.TabIndex = 1;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.cargarDatosPerso = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(0L);
            this.pnlFiltro.FechaHasta = new System.DateTime(0L);
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(1, 1);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(512, 33);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 1;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            // 
            // frmListaAtajosRPA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(534, 311);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlInferior);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.KeyPreview = true;
            this.Name = "frmListaAtajosRPA";
            this.Padding = new System.Windows.Forms.Padding(10, 4, 10, 10);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lista Atajos RPA";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListaAtajosRPA_FormClosing);
            this.Load += new System.EventHandler(this.frmListaAtajosRPA_Load);
            this.pnlInferior.ResumeLayout(false);
            this.pnlBotonesInferior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.mnuOrdenar.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnAlta;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        /// <summary>
        /// Bound to a filtered view of datos through FiltrarYAsignarDataSource.
        /// </summary>
        private Controles.IxraLix.GarraNix grid;
        private Controles.IxraLix.MNPanel pnlContenido;
        /// <summary>
        /// Supplies the name search and module filter whose selection Filtrar applies to datos.
        /// </summary>
        private pnlFiltro pnlFiltro;
        private System.Windows.Forms.ContextMenuStrip mnuOrdenar;
        private System.Windows.Forms.ToolStripMenuItem mnuSubir;
        private System.Windows.Forms.ToolStripMenuItem mnuBajar;
    }
}
