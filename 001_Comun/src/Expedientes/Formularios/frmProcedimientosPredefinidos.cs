/*
 * Shows the predefined procedure types in a read-only grid, split into group tabs, and lets the
 * user add, delete or edit types, manage the groups and, in selection mode, pick one. The rows
 * come from a DataTable loaded by cargarTabla, and what is visible is set by its
 * DefaultView.RowFilter. That filter joins two parts: filtroBase, set from the selected tab's
 * position, and filtroRapido, set by the filter panel's FiltroCambiado event. Every action that
 * changes data reloads the table, and cargarTabla then reapplies both filters. In selection mode,
 * seleccionar stores the chosen row's hidden codproce, sets DialogResult to OK and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Lexnet;
using System.Linq;
using Comun.Auxiliar;
using Controles;

namespace Comun.Expedientes.Formularios
{
    public partial class frmProcedimientosPredefinidos : Controles.IxraLix.LorreVik
    {
        private string instancia;
        Modelo.Servicios.ServicioExpedientes.ServicioExpedientes servicio = new Modelo.Servicios.ServicioExpedientes.ServicioExpedientes();
        private int numEmpresa;
        private DataTable tabla;
        private config configuracion;
        public int codproce { get; set; }
        private bool rejillaInicializada = false;
        private string _filtroBase, _filtroRapido;
        /// <summary>
        /// Setting "0" gives " (indice = 0 OR indice IS NULL ) ", so rows with no group also show
        /// on the first tab. Setting "2" gives " (indice = 2 ) ". Until the property is set, it
        /// reads as "".
        /// </summary>
        public string filtroBase
        {
            get
            {
                if (string.IsNullOrEmpty(_filtroBase))
                    return "";
                else
                    return _filtroBase;
            }
            set
            {
                if (value == "0")
                    _filtroBase = string.Format(" (indice = {0} OR indice IS NULL ) ", value);
                else
                    _filtroBase = string.Format(" (indice = {0} ) ", value);
            }
        }
        public string filtroRapido
        {
            get
            {
                if (string.IsNullOrEmpty(_filtroRapido))
                    return "";
                else
                    return _filtroRapido;
            }
            set
            {
                _filtroRapido = value;
            }
        }
        /// <summary>
        /// Gives " AND " only when both filter parts are non-empty, so a single part is never left
        /// with a dangling operator.
        /// </summary>
        public string nexoFiltro
        {
            get
            {
                if (string.IsNullOrEmpty(_filtroRapido) || string.IsNullOrEmpty(_filtroBase))
                    return "";
                else
                    return " AND ";
            }
        }
        public string txtIniTecleado { get; set; }

        /// <summary>
        /// The order matters. CrearRejilla loads tabla before crearGrupos selects a tab, so tabla
        /// is already set if that selection reaches aplicarFiltro.
        /// </summary>
        public frmProcedimientosPredefinidos(string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
        {
            InitializeComponent();
            this.configuracion = configuracion;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            inicializarPanelFiltros();
            CrearRejilla();
            crearGrupos();
        }

        /// <summary>
        /// Runs only once, guarded by rejillaInicializada. The codproce column is hidden but must
        /// stay, because seleccionar, btnBaja_Click and btnModificar_Click read it from the
        /// selected row.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada) return;

            gridTipoProcedi.ClaveRegistro = "Comun\\Expedientes\\ProcedimientosPredefinidos";

            List<Controles.Grid.IColumnaGrid> columnasGrid = new List<Controles.Grid.IColumnaGrid>();

            columnasGrid.Add(new Controles.Grid.ColumnaGridNumero("adaptadoTest", "adaptadoTest", 1, false));
            columnasGrid.Add(new Controles.Grid.ColumnaGridTexto("Orden", "orden", 10));
            columnasGrid.Add(new Controles.Grid.ColumnaGridTexto("Código", "codproce", 10));
            // The procedure code column is added only when the configuration enables
            // VerCodConsignacion.
            if (configuracion.VerCodConsignacion)
                columnasGrid.Add(new Controles.Grid.ColumnaGridTexto("Cód. Procedimiento", "codigoProcedi", 10));
            columnasGrid.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "procedimiento", 75));
            Comun.Lexnet.Auxiliar.crearColumnaEnlaceLexnet(configuracion, columnasGrid);
            
            gridTipoProcedi.añadirColumnas(columnasGrid);
            gridTipoProcedi.Columns["codproce"].Visible = false;
            gridTipoProcedi.NombreColumnaPrincipal = "orden";
            gridTipoProcedi.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;
            cargarTabla();
        }

        /// <summary>
        /// Replaces both the table and the grid's data source. The new DataTable's view starts with
        /// no RowFilter, so aplicarFiltro must run again or the current tab and search would be
        /// lost.
        /// </summary>
        private void cargarTabla()
        {
            tabla = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTiposProcedimiento(instancia, numEmpresa);
            gridTipoProcedi.DataSource = tabla;
            aplicarFiltro();
        }
        /// <summary>
        /// Rebuilds every tab from the service's group names. Clearing the tabs first means the
        /// selection is reset, so callers that want to keep a tab must restore it afterwards.
        /// </summary>
        private void crearGrupos()
        {
            var resultado = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerGruposTipoProcedimiento(instancia);
            tabGrupos.TabPages.Clear();

            foreach (string grupo in resultado)
            {
                DevExpress.XtraTab.XtraTabPage nuevo = new DevExpress.XtraTab.XtraTabPage();
                nuevo.Text = grupo;
                nuevo.Name = grupo;
                // IndexOf finds the first match, so two groups with the same name get the same
                // Tag.
                nuevo.Tag = resultado.IndexOf(grupo) + 1;
                tabGrupos.TabPages.Add(nuevo);
            }
            // With an empty group list, a single "General" tab is created. IndexOf returns -1 on
            // the empty list, so its Tag is 0.
            if (resultado.Count < 1)
            {
                #region Crear grupos por defecto
                DevExpress.XtraTab.XtraTabPage nuevo = new DevExpress.XtraTab.XtraTabPage();
                nuevo.Text = "General";
                nuevo.Name = "General";
                nuevo.Tag = resultado.IndexOf("General") + 1;
                tabGrupos.TabPages.Add(nuevo);
                #endregion
            }
            if (tabGrupos.TabPages.Count > 0)
                tabGrupos.SelectedTabPageIndex = 0;
        }
        private void inicializarPanelFiltros()
        {
            List<Comun.Auxiliar.FiltroDataTable> filtros = new List<Comun.Auxiliar.FiltroDataTable>();
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Descripción", "procedimiento"));
            filtros.Add(new Comun.Auxiliar.FiltroDataTable("Cód. Procedimiento", "codigoProcedi"));
            pnlFiltro.FiltrosBuscar = filtros;
            pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(pnlFiltro_EventoFiltroCambiado);
        }
        /// <summary>
        /// Example: on tab 1 with a quick filter Q, this gives " (indice = 1 )  AND  Q". With no
        /// quick filter, only the tab part remains.
        /// </summary>
        private void aplicarFiltro()
        {
            tabla.DefaultView.RowFilter = String.Format("{0} {1} {2}", filtroBase, nexoFiltro, filtroRapido);
        }
        /// <summary>
        /// Does nothing when no row is selected. On success, the caller reads the result from the
        /// codproce property after the dialog returns OK.
        /// </summary>
        private void seleccionar()
        {
            if (gridTipoProcedi.SelectedRows.Count < 1 ) return;
            
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            codproce = Convert.ToInt32(gridTipoProcedi.SelectedRows[0].Cells["codproce"].Value);
            this.Close();
        }
        /// <summary>
        /// Turns on selection mode. This button being visible also decides what Return does in
        /// frmProcedimientosPredefinidos_KeyDown.
        /// </summary>
        public void verSeleccionar()
        {
            btnSeleccionar.Visible = true;
        }

        #region Eventos
        private void frmProcedimientosPredefinidos_Load(object sender, EventArgs e)
        {
            gridTipoProcedi.AutoAdjustColumnsWidthToGridWidth = true;

            // When BotoneraArriba is set, the bottom buttons are handed to CrearBotoneraSuperior
            // together with pnlInferior, and the background is set to white.
            if (Comun.AppContext.AppContext.BotoneraArriba)
            {
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this
                    , new Control[] { btnAlta, btnBaja, btnModificar, btnSeleccionar, btnSalir }
                    , null, false, null, new Panel[] { pnlInferior });
                this.BackColor = System.Drawing.Color.White;
            }
        }
        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
        {
            filtroRapido = args.NuevoFiltro;
            aplicarFiltro();
        }

        private void tabGrupos_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // SelectedTabPageIndex is -1 when no page is selected, and building a filter from it
            // would give "indice = -1".
            if (tabGrupos.SelectedTabPageIndex < 0) return;

            filtroBase = tabGrupos.SelectedTabPageIndex.ToString();
            aplicarFiltro();
        }
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }
        #endregion

        private void gridTipoProcedi_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Lexnet.Auxiliar.ponerNombreElementoEnlazado(e, gridTipoProcedi, Lexnet.Auxiliar.tipoEnlace.PROCEDIMIENTO);
        }

        private void gridTipoProcedi_DoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row, so double-clicking a header does not select
            // anything.
            if (e.RowIndex == -1)
                return;
            seleccionar();
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            // The new type takes the current tab's zero-based position as its group index, the
            // same value filtroBase filters on, so it appears on the tab where it was created.
            frmAltaTipoProcedimiento alta = new frmAltaTipoProcedimiento(instancia, numEmpresa, configuracion, null){Indice = tabGrupos.SelectedTabPageIndex };
            if (alta.ShowDialog() == DialogResult.OK)
            {
                cargarTabla();
            }
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            // Returns when nothing is selected or the user answers No.
            if (gridTipoProcedi.SelectedRows.Count == 0 || MessageBox.Show("¿Está seguro de que quiere eliminar el Tipo de Procedimiento seleccionado?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            codproce = Convert.ToInt32(gridTipoProcedi.SelectedRows[0].Cells["codproce"].Value);
            // A type still used by any expediente is not deleted. Only a type that passes this
            // check is removed, and then the table is reloaded.
            if (servicio.tipoProcAsignadoExpediente(instancia, numEmpresa, codproce))
                MessageBox.Show("No se puede eliminar este Tipo de Procedimiento porque está siendo utilizado en algún expediente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                servicio.eliminarTipoProcedimiento(instancia, numEmpresa, codproce);
                cargarTabla();
            }
        }

        /// <summary>
        /// Passes the selected codproce to frmAltaTipoProcedimiento, where null in btnAlta_Click
        /// means a new type. The table is reloaded only when that dialog returns OK.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (gridTipoProcedi.SelectedRows.Count == 0)
                return;
            codproce = Convert.ToInt32(gridTipoProcedi.SelectedRows[0].Cells["codproce"].Value);
            frmAltaTipoProcedimiento alta = new frmAltaTipoProcedimiento(instancia, numEmpresa, configuracion, codproce);
            if (alta.ShowDialog() == DialogResult.OK)
            {
                cargarTabla();
            }
        }

        private void frmProcedimientosPredefinidos_Shown(object sender, EventArgs e)
        {
            // Puts the text typed before the form opened into the search box once the form is
            // visible.
            pnlFiltro.AnhadirCadenaTextoBuscador(txtIniTecleado);
        }
        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow moves focus from the filter panel into the grid.
            if (e.KeyCode == Keys.Down)
                ActiveControl = gridTipoProcedi;
        }

        /// <summary>
        /// KeyPreview is on, so Return reaches the form first. Marking it handled stops it going
        /// further. In selection mode Return selects the row; otherwise it opens the edit dialog.
        /// </summary>
        private void frmProcedimientosPredefinidos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;

                if (btnSeleccionar.Visible)
                    seleccionar();
                else
                    btnModificar_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Groups are added through the service and the tabs are rebuilt from its list.
        /// </summary>
        private void mnuNuevoGrupo_Click(object sender, EventArgs e)
        {
            Controles.frmCambiarLabel form = new Controles.frmCambiarLabel("");
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (Modelo.Factorias.Servicios.ServicioExpedientes.AñadirGrupoTipoProcedimiento(instancia, form.Texto))
                    crearGrupos();
                else
                    Comun.Auxiliar.MessageBoxHelper.ShowWarning("No se ha podido crear el nuevo grupo");
            }

            // This runs whether the dialog was accepted or cancelled, so the last tab is selected
            // either way.
            tabGrupos.SelectedTabPageIndex = tabGrupos.TabPages.Count - 1;
        }

        /// <summary>
        /// Groups are identified to the service by tab position, not by name or Tag.
        /// </summary>
        private void mnuModificarNombre_Click(object sender, EventArgs e)
        {
            // Saved because crearGrupos resets the selection to the first tab.
            int seleccionado = tabGrupos.SelectedTabPageIndex;
            Controles.frmCambiarLabel form = new Controles.frmCambiarLabel(tabGrupos.SelectedTabPage.Text);
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (Modelo.Factorias.Servicios.ServicioExpedientes.ModificarGrupoTipoProcedimiento(instancia, tabGrupos.SelectedTabPageIndex, form.Texto))
                    crearGrupos();
                else
                    Comun.Auxiliar.MessageBoxHelper.ShowWarning("No se ha podido modificar el grupo seleccionado");
            }
            tabGrupos.SelectedTabPageIndex = seleccionado;
        }

        private void mnuEliminarGrupo_Click(object sender, EventArgs e)
        {
            // Worked out before deleting. Removing tab 2 moves to tab 1, while removing tab 0
            // stays on 0.
            int atras = tabGrupos.SelectedTabPageIndex == 0 ? 0 : tabGrupos.SelectedTabPageIndex - 1; 
            // Only the current tab filter is used here, so the quick search does not hide rows.
            if (tabla.Select(filtroBase).Length > 0)
            {
                // A group that still holds rows is never deleted.
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Es necesario eliminar los tipos de procedimiento para borrar el grupo");
            }
            else if (tabGrupos.TabPages.Count == 1)
            {
                // The last remaining tab cannot be removed.
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Es necesario que exista al menos un grupo.");
            }
            else
            {
                if (Modelo.Factorias.Servicios.ServicioExpedientes.EliminarGrupoTipoProcedimiento(instancia, tabGrupos.SelectedTabPageIndex))
                    crearGrupos();
                else
                    Comun.Auxiliar.MessageBoxHelper.ShowWarning("No se ha podido eliminar el grupo seleccionado");

                tabGrupos.SelectedTabPageIndex = atras;
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
