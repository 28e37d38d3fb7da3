/*
 * A tab panel that lists the predefined phases linked to one case record and lets the user link or
 * unlink them. CargarDatos must run first: it stores the instance, company and record code, builds
 * the grid columns and filter list once, and loads the table through ServicioFases. Altas and
 * Bajas reuse the shared fase object, whose idexp CargarDatos sets, and then force a reload. The
 * cached table's DefaultView is filtered by the text from pnlFiltro, and several properties decide
 * which button panel and filter panel are visible.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaFasesPredef : UserControl
    {
        [DefaultValue(false)] private bool _fasesPredefinidas = false;
        public bool fasesPredefinidas { get { return _fasesPredefinidas; } set { _fasesPredefinidas = value; } }

        [DefaultValue(false)]
        public bool MostrarCamposExpediente { get; set; }

        private string instancia;
        private int numEmpresa;
        private config configuracion;
        private int codigo_exp;
        private FasesTipoExp fase;

        /// <summary>
        /// Starts true, so reading the property before any set reports true even though
        /// InitializeComponent leaves the grid hidden.
        /// </summary>
        private bool _usarGridDevExpress = true;

        public bool UsarGridDevExpress
        {
            get { return _usarGridDevExpress; }
            // True hides the grid and sends it behind its siblings; false brings it to the front
            // and shows it. The stored flag is updated only after the grid is changed.
            set
            {
                if (value)
                {
                    gridFasesEstandar.Visible = false;
                    gridFasesEstandar.SendToBack();
                }
                else
                {
                    gridFasesEstandar.BringToFront();
                    gridFasesEstandar.Visible = true;
                }
                _usarGridDevExpress = value;
            }
        }

        /// <summary>
        /// Marcar a true si consideramos que los datos estarán obsoletos incluso si no cerramos la ventana y los registros han sido añadidos automáticamente (procedimientos, ...)
        /// y queremos refrescar los datos
        /// </summary>
        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        /// <summary>
        /// Cached result of the last load. Its DefaultView carries the active row filter, so the
        /// grid shows the filtered rows without a new query.
        /// </summary>
        private System.Data.DataTable tabla = null;

        public pnlPestañaFasesPredef()
        {
            InitializeComponent();
        }

        public void CargarDatos(string instancia, int numEmpresa, config configuracion, int codigo)
        {
            // Compared before the fields are overwritten. On the first call the fields still hold
            // null, 0 and 0, but CargarTabla loads anyway because tabla is null.
            bool cambioExpediente = this.instancia != instancia || this.numEmpresa != numEmpresa || this.codigo_exp != codigo;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo_exp = codigo;
            this.configuracion = configuracion;

            // A new fase on every call, so Altas and Bajas always act on the current record's
            // code.
            fase = new FasesTipoExp();
            fase.idexp = codigo_exp;

            // Ajustamos la clave por si son otras fases predefinidas
            gridFasesEstandar.ClaveRegistro = "Comun\\EditarExpediente\\gridFasesPredef";
            CrearRejilla();
            InicializarFiltros();

            // Reloads when the record changes or RecargarSiempre is set; otherwise the cached
            // table is kept and only refiltered later.
            CargarTabla(RecargarSiempre || cambioExpediente);
        }

        /// <summary>
        /// Guards CrearRejilla so repeated CargarDatos calls do not add the three columns again.
        /// </summary>
        private bool rejillaInicializada = false;

        private void InicializarFiltros()
        {
            string ClaveRegistro = "Comun\\ListaFasesPref\\";

            List<FiltroDataTable> filtrosBusquedaDataTable = new List<FiltroDataTable>
            {
                new FiltroDataTable("Fase", "descripcion"),
                new FiltroDataTable("Tipo Fase", "tipo")
            };
            // The search fields are replaced on every call, but the saved filter is read from the
            // registry only on the first call, guarded by filtroInicializado.
            pnlFiltro.FiltrosBuscar = filtrosBusquedaDataTable;

            if (!filtroInicializado)
            {
                pnlFiltro.ClaveRegistro = ClaveRegistro;
                pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro { GuardarTextoBusqueda = false });
                filtroInicializado = true;
            }
        }

        private void CrearRejilla()
        {
            if (rejillaInicializada)
                return;

            List<Controles.Grid.IColumnaGrid> lstColumnas = new List<Controles.Grid.IColumnaGrid>();
            lstColumnas.Add(new Controles.Grid.ColumnaGridTexto("Fase", "descripcion", 125));
            lstColumnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "tipo", 150));
            // por si necesitamos el id no visible
            lstColumnas.Add(new Controles.Grid.ColumnaGridTexto("", "id", 50, false));
            // Showing the grid here makes it visible after the first load, whatever
            // UsarGridDevExpress was set to before.
            gridFasesEstandar.Visible = true;
            gridFasesEstandar.BringToFront();
            gridFasesEstandar.añadirColumnas(lstColumnas);
            gridFasesEstandar.NombreColumnaPrincipal = "descripcion";
            gridFasesEstandar.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;
            // The button layout is applied once, after the first grid setup; later resizes adjust
            // it through the Resize handler.
            OpcionesVisualizacion();
        }

        private void OpcionesVisualizacion()
        {
            if (!MostrarBotonesGrid)
            {
                // With buttons turned off, the whole right-hand strip is hidden so the grid takes
                // its width.
                pnlBotonera.Visible = false;
                return;
            }

            Comun.Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void CargarTabla(bool forzarRecarga)
        {
            // The first call always loads. Later calls keep the cached table unless forzarRecarga
            // is true, as CargarDatos passes for another case.
            if (tabla != null && !forzarRecarga) return;

            // The new table replaces the old one as the grid's data source, so the current filter
            // text is applied again to its view.
            tabla = ServicioFases.obtenerFasesExpedientePredef(instancia, numEmpresa, codigo_exp);
            gridFasesEstandar.DataSource = tabla;
            FiltrarTabla();
        }

        private void Altas()
        {
            // The dialog returns the chosen phase in faseSeleccionada. Nothing changes if the user
            // does not confirm with OK.
            frmFasesPredefinidas frm = new frmFasesPredefinidas(instancia, numEmpresa);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                fase.idfase = frm.faseSeleccionada.id;

                // The grid is reloaded only when the service returns a positive count. This needs
                // CargarDatos to have run first, since fase is created there.
                if (ServicioFases.AnhadirFaseTipoExp(instancia, numEmpresa, fase) > 0)
                    CargarTabla(true);
            }
        }

        private void Bajas()
        {
            // Quietly does nothing if no row is selected; the grid allows at most one selected
            // row.
            if (gridFasesEstandar.SelectedRows.Count < 1)
                return;

            if (MessageBox.Show("¿Está seguro de que desea desasociar la fase seleccionada?", "Atención", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Sets fase.idfase from the selected row. The table is then reloaded without checking
            // the delete's result.
            getIdFaseSeleccionada();
            ServicioFases.EliminarFasePredefTipoExp(instancia, numEmpresa, fase);
            CargarTabla(true);
        }

        private void getIdFaseSeleccionada()
        {
            // Stays at -1 when no row is selected, so fase.idfase never keeps a value from an
            // earlier action.
            int IdFase = -1;

            if (gridFasesEstandar.SelectedRows.Count > 0)
                IdFase = (int)gridFasesEstandar.SelectedRows[0].Cells["id"].Value;

            fase.idfase = IdFase;
        }

        #region Botones y Eventos
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }
        #endregion

        #region Filtros ---------------------------------------------------------------

        /// <summary>
        /// Permite configurar la forma de visualizar los filtros de datos
        /// </summary>
        public EMostrarFiltros MostrarFiltros
        {
            get { return _MostrarFiltros; }
            set
            {
                // Assigning the current value again changes nothing. Siempre is the default, so it
                // is also the starting state.
                if (value == _MostrarFiltros)
                    return;

                _MostrarFiltros = value;
                switch (_MostrarFiltros)
                {
                    case EMostrarFiltros.Siempre:
                        pnlFiltros.Visible = true;
                        break;

                    case EMostrarFiltros.Nunca:
                        pnlFiltros.Visible = false;
                        break;

                    // Hides the filters and shows both search buttons; btnBuscar_Click then
                    // toggles the filter panel.
                    case EMostrarFiltros.BotonFiltrar:
                        pnlFiltros.Visible = false;
                        btnBuscar.Visible = btnBuscar2.Visible = true;
                        break;
                }
            }
        }

        private EMostrarFiltros _MostrarFiltros = EMostrarFiltros.Siempre;
        public enum EMostrarFiltros
        {
            Siempre,
            Nunca,
            BotonFiltrar
        }

        /// <summary>
        /// Devuelve el filtro seleccionado si el panel de filtros está visible
        /// </summary>
        private string FILTRO_SELECCIONADO
        {
            get
            {
                // A hidden panel gives an empty string, which clears the DataView's row filter so
                // every row is shown.
                return pnlFiltros.Visible ? pnlFiltro.FiltroSeleccionado : "";
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Hiding the panel clears the filter, and showing it again brings back whatever filter
            // pnlFiltro still holds.
            pnlFiltros.Visible = !pnlFiltros.Visible;
            FiltrarTabla();
        }

        private bool filtroInicializado = false;

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            FiltrarTabla();
        }

        private void FiltrarTabla()
        {
            // Filter changes that arrive before the first load are ignored; CargarTabla applies
            // the filter once the table exists.
            if (tabla == null)
                return;

            tabla.DefaultView.RowFilter = FILTRO_SELECCIONADO;
        }

        private void pnlPestañaFasesPredef_Resize(object sender, EventArgs e)
        {
            Comun.Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        private bool _mostrarBotonesGrid = true;

        [DefaultValue(false)]
        public bool MostrarActuaciones { get; set; }

        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value == _estiloBotonesGrid)
                    return;

                _estiloBotonesGrid = value;
                // Applies the current show/hide flag again so visibility moves to the panel that
                // matches the new style.
                MostrarBotonesGrid = _mostrarBotonesGrid;
            }
        }

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // SoloImagen uses the icon panel. Every other style, including any not listed,
                // uses the text panel. The unused panel is always hidden.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;

                    default:
                    case EstiloBotones.SoloTexto:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }

                _mostrarBotonesGrid = value;
            }
        }
        #endregion
    }
}
