/*
 * Shows a read-only grid under a filter bar and lets a subclass act as either the master or the
 * slave side of a paired view. Inicializar must run first: it stores the context and then builds
 * the columns and filters from the abstract hooks. After that, SetMaestro records the role and
 * lets the subclass adjust its columns. Loads go through CargarDatosMaestro or
 * CargarDatosDeSeleccionMaestro, and both end in AsignarDatos, which ignores selection events
 * while the grid is rebound and then raises CambioSeleccionEnMaestro once if the subclass allows
 * it. Filter text from the panel becomes the RowFilter of the current table's default view.
 */
using Comun.Auxiliar;
using Comun.Properties;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seguridad.PermisosOperador
{
    public abstract partial class IpnlMasterSlave : UserControl
    {
        /// <summary>
        /// Raised with SeleccionMaestro, so a listener can pass that value to another panel's
        /// CargarDatosDeSeleccionMaestro.
        /// </summary>
        public delegate void MaestroSeleccionadoHandler(object seleccion);
        public event MaestroSeleccionadoHandler CambioSeleccionEnMaestro;

        #region VARIABLES
        /// <summary>
        /// Assigned in Inicializar before the grid is built, because subclass column hooks read it
        /// (pnlOperadoresEmpresa uses numEmpresa for its headers).
        /// </summary>
        protected ContextoUsu contexto;
        /// <summary>
        /// Holds the table that was bound last. FiltrarTabla does nothing while this is null, that
        /// is, before the first load.
        /// </summary>
        private DataTable datos;
        /// <summary>
        /// True only while the grid is being rebound, so that selection changes fired by the
        /// rebinding reach neither subclasses nor listeners.
        /// </summary>
        private bool cargando = false;
        /// <summary>
        /// Keeps the last filter so that each new load is bound with it again.
        /// </summary>
        private string filtroRapido;
        /// <summary>
        /// InicializarFiltro reads this field to decide whether to subscribe to selection-type
        /// changes, so it has to be set before Inicializar runs.
        /// </summary>
        private bool mostrarTipoSeleccion;
        #endregion

        #region PROPIEDADES
        [DefaultValue(false)]
        [Browsable(false)]
        protected bool EsMaestro { get; set; }

        [DefaultValue(false)]
        [Browsable(false)]
        protected bool MostrarTipoSeleccion
        {
            get
            {
                return mostrarTipoSeleccion;
            }
            set
            {
                // One assignment updates both the field and the visibility of the filter panel's
                // selection-type button.
                pnlFiltro.VerBotonTipoSeleccion = mostrarTipoSeleccion = value;
            }
        }
        /// <summary>
        /// Recomputed from the current grid row by the subclass hook on every access.
        /// </summary>
        protected object SeleccionMaestro => ObtenerSeleccionMaestro();
        #endregion

        #region INICIALIZACION
        public IpnlMasterSlave()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// The context is assigned first because InicializarRejilla calls subclass hooks that may
        /// read it.
        /// </summary>
        public void Inicializar(ContextoUsu contexto)
        {
            this.contexto = contexto;
            
            InicializarRejilla();
            InicializarFiltro();
        }

        /// <summary>
        /// The subclasses shown look up grid columns here, and those columns exist only after
        /// Inicializar has run.
        /// </summary>
        public void SetMaestro(bool maestro)
        {
            EsMaestro = maestro;
            ConfigurarMaestroEsclavo();
        }

        /// <summary>
        /// InitializeComponent allows column reordering, but it is turned off here; Fill sizing is
        /// set only after the subclass columns have been added.
        /// </summary>
        protected void InicializarRejilla()
        {
            grid.ReadOnly = true;
            grid.AllowUserToOrderColumns = false;

            grid.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Defecto;
            grid.añadirColumnas(ObtenerColumnasRejilla());
            grid.NombreColumnaPrincipal = ObtenerColumnaPrincipal();

            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Linear search by column Name that returns null when nothing matches, for example the
        /// activado column when it was never added.
        /// </summary>
        protected DataGridViewColumn ObtenerColumnaRejilla(string campo)
        {
            foreach (DataGridViewColumn c in grid.Columns)
            {
                if (c.Name == campo) return c;
            }

            return null;
        }

        private void InicializarFiltro()
        {
            pnlFiltro.FiltrosBuscar = ObtenerListaFiltros();
            pnlFiltro.FiltrosConsulta = ObtenerFiltrosConsulta();
            pnlFiltro.FiltrosConsultaEtiqueta = string.Empty;
            pnlFiltro.FiltroCambiado += pnlFiltro_FiltroCambiado;

            // Subscribed only if MostrarTipoSeleccion was already true at this point; setting it
            // later shows the button, but no handler applies its changes.
            if (mostrarTipoSeleccion) pnlFiltro.TipoSeleccionCambiada += pnlFiltro_TipoSelCambiada;
        }
        #endregion

        #region GESTION CARGA DATOS
        public void CargarDatosMaestro()
        {
            datos = ObtenerDatosMaestro();
            AsignarDatos(datos);
        }

        /// <summary>
        /// Replaces datos just as a master load does, so later filter changes apply to whichever
        /// table is shown now.
        /// </summary>
        public void CargarDatosDeSeleccionMaestro(object seleccionMaestro)
        {
            datos = ObtenerDatosEsclavo(seleccionMaestro);
            AsignarDatos(datos);
        }

        /// <summary>
        /// The parameter shadows the field; both callers pass the field itself.
        /// </summary>
        private void AsignarDatos(DataTable datos)
        {
            cargando = true;
            grid.FiltrarYAsignarDataSource(datos, filtroRapido);
            cargando = false;

            // One explicit notification after the rebinding stands in for the events ignored while
            // cargando was true.
            AplicarCambioSeleccion();
        }

        private void FiltrarTabla(string filtro)
        {
            // Before the first load the filter text isn't stored either, so that load is not
            // filtered by it.
            if (datos != null)
            {
                filtroRapido = filtro;
                // The text is used as a DataView RowFilter expression, so it has to follow that
                // syntax.
                datos.DefaultView.RowFilter = filtroRapido;
            }
        }
        #endregion

        #region MÉTODOS AUXILIARES        
        /// <summary>
        /// rowIndex defaults to -1 and is passed unchanged, together with false, to the grid's
        /// getCellValue.
        /// </summary>
        protected T getElementoGrid<T>(string key, int rowIndex = -1)
        {
            return grid.getCellValue<T>(key, rowIndex, false);
        }

        /// <summary>
        /// Returns one value per entry in grid.SelectedRows, in that collection's order; an empty
        /// selection gives an empty list.
        /// </summary>
        protected List<T> getValoresSeleccionados<T>(string key)
        {
            List<T> l = new List<T>();
            foreach (DataGridViewRow r in grid.SelectedRows) l.Add(getElementoGrid<T>(key, r.Index));
            return l;
        }

        /// <summary>
        /// Writes the value into the column named key, on the row that GetFilaSeleccionada reports.
        /// </summary>
        protected void setElementoGrid<T>(string key, T value)
        {
            int index = grid.GetFilaSeleccionada();
            grid.Rows[index].Cells[key].Value = value;
        }
        #endregion

        #region EVENTOS
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;

            DobleClick();
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            AplicarCambioSeleccion();
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            FiltrarTabla(args.NuevoFiltro);
        }

        private void pnlFiltro_TipoSelCambiada(object sender, TipoSeleccionCambiadaEventArgs args)
        {
            // Column fill sizing is switched off whenever the selection type changes.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.TipoSeleccion = args.TipoSeleccion;
        }

        private void AplicarCambioSeleccion()
        {
            // Skipped while AsignarDatos is rebinding; otherwise the subclass decides whether
            // listeners are told.
            if (!cargando)
            {
                //Solo aplicado si SOY MAESTRO... Para que el esclavo no cambie el maestro!
                if (GestionarCambioSeleccion()) CambioSeleccionEnMaestro?.Invoke(SeleccionMaestro);
            }
        }
        #endregion

        #region ABSTRACTOS
        /// <summary>
        /// Together with the next three hooks, called once from Inicializar;
        /// ConfigurarMaestroEsclavo runs from SetMaestro, the data hooks run on loads,
        /// GestionarCambioSeleccion on each selection change, and DobleClick on data-row
        /// double-clicks.
        /// </summary>
        protected abstract List<IColumnaGrid> ObtenerColumnasRejilla();
        protected abstract string ObtenerColumnaPrincipal();
        protected abstract List<FiltroDataTable> ObtenerListaFiltros();
        protected abstract List<FiltroConsulta> ObtenerFiltrosConsulta();
        protected abstract void ConfigurarMaestroEsclavo();
        protected abstract object ObtenerSeleccionMaestro();
        protected abstract DataTable ObtenerDatosMaestro();
        protected abstract DataTable ObtenerDatosEsclavo(object seleccionMaestro);
        protected abstract bool GestionarCambioSeleccion();
        protected abstract void DobleClick();
        #endregion
    }
}
