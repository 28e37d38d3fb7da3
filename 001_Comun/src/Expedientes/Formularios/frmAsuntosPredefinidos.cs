/*
 * Shows the predefined subject types of one instance and company in a read-only grid split into
 * group tabs, and lets the user add, edit, delete or pick a type. The constructor builds the
 * search panel, then the grid (which loads the table), then the tabs. The selected tab index
 * becomes filtroBase and the search panel text becomes filtroRapido. aplicarFiltro joins both into
 * the RowFilter of the table's DefaultView. New types get the open tab's index, which is the
 * number the group filter matches against the indice column. After each add, edit or delete the
 * table is fetched again and filtered again.
 */
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Servicios.ServicioExpedientes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Expedientes.Formularios
{
    public partial class frmAsuntosPredefinidos : LorreVik
    {
        #region Variables globales de la pantalla
        /// <summary>
        /// instancia and numEmpresa come from the constructor and go to the service calls; the
        /// group calls take only instancia.
        /// </summary>
        private String instancia;
        private Int32 numEmpresa;
        /// <summary>
        /// Full list of types as last loaded by cargarTabla; filtering works on its DefaultView, so
        /// it never fetches again, and the group delete check reads it directly.
        /// </summary>
        System.Data.DataTable tabla;
        /// <summary>
        /// Instance service used for the in-use check and for deleting; the other calls go through
        /// the static factory.
        /// </summary>
        ServicioExpedientes servicio = new ServicioExpedientes();
        #endregion

        #region Propiedades del formulario
        /// <summary>
        /// Code of the type last picked, edited or deleted, read from the hidden codigo column;
        /// after the form closes with OK it holds the picked type.
        /// </summary>
        public int itipoasunto { get; set; }
        /// <summary>
        /// Guards CrearRejilla so the columns are added only once.
        /// </summary>
        private bool rejillaInicializada = false;
        #endregion

        #region Variables de los filtros
        private string _filtroBase;
        /// <summary>
        /// Takes a tab index as text and stores it as a condition on the indice column; the getter
        /// gives "" until a tab has set it. Index "0" also matches rows with no indice, so
        /// ungrouped types show on the first tab: "0" gives " (indice = 0 OR indice IS NULL ) ",
        /// "2" gives " (indice = 2 ) ".
        /// </summary>
        public string filtroBase
        {
            get
            {
                if (String.IsNullOrEmpty(_filtroBase)) return "";
                else return _filtroBase;
            }
            set
            {

                if (value == "0")
                    _filtroBase = String.Format(" (indice = {0} OR indice IS NULL ) ", value);
                else
                    _filtroBase = String.Format(" (indice = {0} ) ", value);


            }
        }
        private string _filtroRapido;
        /// <summary>
        /// Search condition from the filter panel, stored as given; null reads back as "".
        /// </summary>
        public string filtroRapido
        {
            get
            {
                if (String.IsNullOrEmpty(_filtroRapido)) return "";
                else return _filtroRapido;
            }
            set
            {
                _filtroRapido = value;
            }
        }
        /// <summary>
        /// Gives " AND " only when there is a search condition, so otherwise the group condition
        /// stands alone.
        /// </summary>
        public string nexoFiltro
        {
            get
            {
                if (String.IsNullOrEmpty(_filtroRapido)) return "";
                else return " AND ";
            }
        }
        #endregion

        /// <summary>
        /// Text put into the search box once the form is shown; the caller sets it before showing
        /// the form.
        /// </summary>
        public string txtIniTecleado { get; set; }

        #region Constructor
        /// <summary>
        /// Order matters: CrearRejilla loads tabla before crearGrupos changes tabs, and the
        /// tab-change handler calls aplicarFiltro, which reads tabla.
        /// </summary>
        public frmAsuntosPredefinidos(string instancia, int numEmpresa)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.inicializarPanelFiltros();
            this.CrearRejilla();
            this.crearGrupos(); 
        }
        #endregion

        #region Métodos de ayuda al formulario
        /// <summary>
        /// Adds the three columns once and then loads the data; codigo is hidden, but the selected
        /// type's code is read from it.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada)
                return;

            gridTipoAsunto.ClaveRegistro = "Comun\\Expedientes\\AsuntosPredefinidos";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Orden", "orden", 10));
            columnas.Add(new ColumnaGridTexto("Código", "codigo", 10));
            columnas.Add(new ColumnaGridTexto("Tipo Asunto", "tipoasunto", 150));
            gridTipoAsunto.añadirColumnas(columnas);
            gridTipoAsunto.Columns["codigo"].Visible = false;
            gridTipoAsunto.NombreColumnaPrincipal = "orden";
            gridTipoAsunto.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;

            this.cargarTabla();
        }

        /// <summary>
        /// The new table's view has no filter until aplicarFiltro runs, so the current group and
        /// search conditions are set again after each load.
        /// </summary>
        private void cargarTabla()
        {
            tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTiposAsunto(instancia, numEmpresa);

            gridTipoAsunto.DataSource = tabla;
            aplicarFiltro();
        }
        /// <summary>
        /// Rebuilds every tab from the service's group list in that order, with Tag set to position
        /// plus one; a repeated name gets the position of its first copy. With no groups a single
        /// General tab is added, whose Tag is IndexOf on the empty list, -1, plus one, so 0. The
        /// first tab ends up selected, so callers that want another tab restore it afterwards.
        /// </summary>
        private void crearGrupos()
        {
            List<string> grupos = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerGruposTipoAsunto(this.instancia);
           tabGrupos.TabPages.Clear();
            foreach (string g in grupos)
            {
                DevExpress.XtraTab.XtraTabPage tp = new DevExpress.XtraTab.XtraTabPage();
                tp.Text = g;
                tp.Name = g;
                tp.Tag = grupos.IndexOf(g) + 1;
                tabGrupos.TabPages.Add(tp);
            }
            if (grupos.Count < 1)
            {
                DevExpress.XtraTab.XtraTabPage tp = new DevExpress.XtraTab.XtraTabPage();
                tp.Text = "General";
                tp.Name = "General";
                tp.Tag = grupos.IndexOf("General") + 1;
                tabGrupos.TabPages.Add(tp);

            }
            if (tabGrupos.TabPages.Count > 0)
                tabGrupos.SelectedTabPageIndex = 0;
        }
        #endregion

        #region Métodos de ayuda para el filtro
        /// <summary>
        /// The search box matches on the tipoasunto column; each change comes back through
        /// pnlFiltro_EventoFiltroCambiado.
        /// </summary>
        private void inicializarPanelFiltros()
        {
            List<FiltroDataTable> ListaFiltroFijos = new List<FiltroDataTable>();
            ListaFiltroFijos.Add(new FiltroDataTable("Tipo Asunto", "tipoasunto"));
            pnlFiltro.FiltrosBuscar = ListaFiltroFijos;
            pnlFiltro.FiltroCambiado += pnlFiltro_EventoFiltroCambiado;
        }

        /// <summary>
        /// Example: tab 1 with search condition C gives " (indice = 1 )   AND  C"; with no search
        /// text only the group condition is left.
        /// </summary>
        private void aplicarFiltro()
        {
             tabla.DefaultView.RowFilter = String.Format("{0} {1} {2}", filtroBase, nexoFiltro, filtroRapido);
        }

        #endregion

        #region Métodos de ayuda del formulario
        /// <summary>
        /// Does nothing without a selected row; otherwise it stores the hidden code in itipoasunto
        /// and closes with OK so the caller can read it.
        /// </summary>
        private void seleccionar()
        {
            if (gridTipoAsunto.SelectedRows.Count < 1) return;
            this.DialogResult = DialogResult.OK;
            itipoasunto = Convert.ToInt32(gridTipoAsunto.SelectedRows[0].Cells["codigo"].Value);
            this.Close();

        }
        #endregion

        /// <summary>
        /// Shows the pick button; this also makes Enter pick the row instead of opening the edit
        /// form.
        /// </summary>
        public void verSeleccionar()
        {
            btnSeleccionar.Visible = true;
        }

        #region Métodos de los eventos de los componentes
        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
        {
                this.filtroRapido = args.NuevoFiltro;
                this.aplicarFiltro();
        }

        /// <summary>
        /// A negative index means no tab is selected and would give " (indice = -1 ) ", so the
        /// filter is left as it is.
        /// </summary>
        private void tabGrupos_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (tabGrupos.SelectedTabPageIndex < 0) return;
            this.filtroBase = tabGrupos.SelectedTabPageIndex.ToString();
            this.aplicarFiltro();
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }
        private void btnAlta_Click(object sender, EventArgs e)
        {
            frmAltaTipoAsunto frm = new frmAltaTipoAsunto(this.instancia, this.numEmpresa);
            // The new type takes the current tab index, the number the group filter matches, so
            // after the reload it shows in the open tab.
            frm.Indice = tabGrupos.SelectedTabPageIndex;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                cargarTabla();
            }
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            // With no row selected it returns before asking; answering No also returns.
            if (gridTipoAsunto.SelectedRows.Count== 0 || MessageBox.Show("¿Está seguro de que quiere eliminar el Tipo de Asunto seleccionado?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            itipoasunto = Convert.ToInt32(gridTipoAsunto.SelectedRows[0].Cells["codigo"].Value);

            //VALIDACIÓN PARA EVITAR BORRAR ASUNTOS UTILIZADOS
            bool existeTipo = servicio.tipoAsuntoAsignadoExpediente(instancia, numEmpresa, this.itipoasunto);
            // Only an unused type is deleted and the list reloaded; a type in use is just
            // reported.
            if (existeTipo == true)
            {
                MessageBox.Show("No se puede eliminar este Tipo de Asunto porque está siendo utilizado en algún expediente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                servicio.eliminarTipoAsunto(instancia, numEmpresa, this.itipoasunto);
                cargarTabla();
            }
        }

        /// <summary>
        /// Opens the same add form in edit mode with the selected type's code and reloads only when
        /// that form returns OK.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (gridTipoAsunto.SelectedRows.Count == 0)
                return ;

            itipoasunto = Convert.ToInt32(gridTipoAsunto.SelectedRows[0].Cells["codigo"].Value);
            frmAltaTipoAsunto frm = new frmAltaTipoAsunto(instancia, this.numEmpresa, itipoasunto);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                cargarTabla();
            }
        }

        private void gridTipoAsunto_DoubleClick(object sender, EventArgs e)
        {
            seleccionar();
        }

        private void frmAsuntosPredefinidos_Shown(object sender, EventArgs e)
        {
            this.pnlFiltro.AnhadirCadenaTextoBuscador(txtIniTecleado);
        }

        /// <summary>
        /// Down arrow in the search panel moves focus into the grid.
        /// </summary>
        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.ActiveControl = gridTipoAsunto;
        }

        /// <summary>
        /// With the top button bar option on, the five buttons and the bottom panel are passed to
        /// AuxMNStyle.CrearBotoneraSuperior and the form turns white.
        /// </summary>
        private void frmAsuntosPredefinidos_Load(object sender, EventArgs e)
        {
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAlta, btnBaja, btnModificar, btnSeleccionar, btnSalir }, null, false,null, this.pnlInferior);
                this.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// KeyPreview lets the form see Enter before the focused control, and Handled stops it
        /// going further. Enter picks the row when the pick button is visible and edits it
        /// otherwise.
        /// </summary>
        private void frmAsuntosPredefinidos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                if (btnSeleccionar.Visible)
                    this.seleccionar();
                else
                    btnModificar_Click(sender, EventArgs.Empty);
            }
        }

        private void mnuEliminarGrupo_Click(object sender, EventArgs e)
        {
            // tAnterior is the tab before the deleted one, or 0 for the first: deleting tab 2 ends
            // on tab 1.
            int tAnterior = (tabGrupos.SelectedTabPageIndex == 0) ? 0 : tabGrupos.SelectedTabPageIndex - 1;
            // The group's rows are counted in the table with only the group filter, so only an
            // empty group passes, whatever the search text.
            if (this.tabla.Select(filtroBase).Length > 0)
            {
                // On the first tab this check also counts rows with no indice, because filtroBase
                // includes them there.
                MessageBoxHelper.ShowInfo("Es necesario eliminar los tipos de asunto para borrar el grupo");
            }
            else if (this.tabGrupos.TabPages.Count == 1)
            {
                // A group is not deleted while it is the only tab.
                MessageBoxHelper.ShowInfo("Es necesario que exista al menos un grupo.");
            }
            else
            {
                // The service gets the tab index as the group's position; on success the tabs are
                // rebuilt, which selects tab 0, so the neighbour tab is selected again afterwards.
                if (Modelo.Factorias.Servicios.ServicioExpedientes.EliminarGrupoTipoAsunto(this.instancia, this.tabGrupos.SelectedTabPageIndex))
                    this.crearGrupos();
                else
                    MessageBoxHelper.ShowWarning("No se ha podido borrar el grupo seleccionado");

                tabGrupos.SelectedTabPageIndex = tAnterior;
            }
        }

        private void mnuModificarNombre_Click(object sender, EventArgs e)
        {

            // crearGrupos selects tab 0, so the index is saved here and restored whether or not
            // the rename went through.
            int tAnterior = tabGrupos.SelectedTabPageIndex;
            Controles.frmCambiarLabel cambiarLabel = new Controles.frmCambiarLabel(tabGrupos.SelectedTabPage.Text);
            if (cambiarLabel.ShowDialog() == DialogResult.OK)
            {
                if (Modelo.Factorias.Servicios.ServicioExpedientes.ModificarGrupoTipoAsunto(this.instancia, this.tabGrupos.SelectedTabPageIndex, cambiarLabel.Texto))
                    this.crearGrupos();
                else
                    MessageBoxHelper.ShowWarning("No se ha podido modificar el grupo seleccionado");
            }
            tabGrupos.SelectedTabPageIndex = tAnterior;
        }
        private void mnuNuevoGrupo_Click(object sender, EventArgs e)
        {
            Controles.frmCambiarLabel cambiarLabel = new Controles.frmCambiarLabel("");
            if (cambiarLabel.ShowDialog() == DialogResult.OK)
            {
                if (Modelo.Factorias.Servicios.ServicioExpedientes.AñadirGrupoTipoAsunto(this.instancia, cambiarLabel.Texto))
                    this.crearGrupos();
                else
                    MessageBoxHelper.ShowWarning("No se ha podido crear el nuevo grupo");
            }
            // The last tab is selected even when the dialog was cancelled.
            if (tabGrupos.TabPages.Count > 0)
                tabGrupos.SelectedTabPageIndex = tabGrupos.TabPages.Count - 1;
        }

        #endregion

        /// <summary>
        /// Closes without picking a row, so a caller using ShowDialog does not get OK from this
        /// button.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
