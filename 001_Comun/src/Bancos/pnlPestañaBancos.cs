/*
 * Shows, in a grid, the banks linked to an expediente identified by number and year, with buttons
 * to add and remove them and a double click to edit one. CargarDatos must run first: it stores the
 * context and ids, builds the columns once and loads the data. The data comes either from a
 * DataTable from ServicioBancos or, in alta mode, from the in-memory list of banks added through
 * this control. Adding or removing a bank updates that list, persists the link through
 * ServicioBancos, raises CambiosRealizados and reloads. Each reload also sends a "bancos" notice
 * through the ActuNotificador, and incoming "bancos" notices trigger a reload.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Bancos;
using Comun.Expedientes;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Bancos
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaBancos : UserControl, IActuNotificable
    {
        /// <summary>
        /// Raised after an add, with the fetched bancos object as sender. It is also raised after a
        /// removal, with the boxed int codbanco as sender, so handlers must not assume one sender
        /// type.
        /// </summary>
        public EventHandler CambiosRealizados;
        private ContextoUsu contexto;
        /// <summary>
        /// These ids are kept null unless CargarDatos received a value greater than zero, so
        /// HasValue alone means a usable id.
        /// </summary>
        private int? inumexp = null;
        private int? iyear = null;
        private int? icod = null;
        /// <summary>
        /// Guards CrearRejilla so the columns are added only once, even when CargarDatos is called
        /// repeatedly.
        /// </summary>
        private bool _rejillaInicializada = false;
        /// <summary>
        /// Casts on every access, so a contexto that is not a ContextoCom throws
        /// InvalidCastException at the first service call.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        private bool fInitialized = false;

        /// <summary>
        /// Cached result for non-alta mode. It is null before the first load or when ObtenerBancos
        /// finds no usable mode or ids. gestionarAnadirBanco also uses it for its duplicate check.
        /// </summary>
        private DataTable tabla = null;
        private bool _esAlta;
        private ModoVisualizacionBancos _modo;
        private Comun.Expedientes.ActuNotificador notificador;
        /// <summary>
        /// Banks added through this control; in alta mode this list itself is the grid's data
        /// source.
        /// </summary>
        private List<bancos> _listaBancosAlta = new List<bancos>();
        /// <summary>
        /// Builds a new list of ids on each read, so callers get a snapshot, not a live view.
        /// </summary>
        public List<int> ListaIdBancosAlta { get { return _listaBancosAlta.Select(c => c.id).ToList(); } }

        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;
        public EstiloBotones EstiloBotonesGrid
        {
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Reapplies the current visibility so the panel matching the new style becomes
                    // the visible one.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
            get { return _estiloBotonesGrid; }
        }

        public bool Initialized()
        {
            return fInitialized;
        }

        private bool _mostrarBotonesGrid = true;
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Only one of the two button panels is ever shown: SoloImagen selects the image
                // panel, and any other style falls back to the text panel.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;

                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        /// <summary>
        /// With the default true, each CargarDatos reloads from the service; with false, a repeated
        /// CargarDatos keeps the DataTable already loaded.
        /// </summary>
        private bool _forzarRecarga = true;
        [DefaultValue(true)]
        public bool forzarRecarga
        {
            get { return _forzarRecarga; }
            set { _forzarRecarga = value; }
        }

        /// <summary>
        /// Only read by DeshabilitarEdicion, so a change takes effect on the next CargarDatos call,
        /// not immediately.
        /// </summary>
        private bool _habilitarEdicion = true;
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }

        public pnlPestañaBancos()
        {
            InitializeComponent();
        }

        private void OpcionesVisualizacion()
        {
            // With buttons turned off, the whole side strip is hidden and the layout and enable
            // steps are skipped.
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
                return;
            }
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
            DeshabilitarEdicion();
        }

        private void DeshabilitarEdicion()
        {
            pnlBotonesGrid.Enabled = _habilitarEdicion;
            pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Función que es llamada cuando se carga la ficha
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, int? inumexp, int? iyear)
        {
            // Expediente mode with no icod; the ids are filtered the same way as in the full
            // overload.
            CargarDatos(contexto, esAlta, ModoVisualizacionBancos.Expediente, null, inumexp, iyear);
        }

        /// <summary>
        /// Función que es llamada cuando se carga la ficha
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, ModoVisualizacionBancos modo, int? icod, int? inumexp, int? iyear)
        {
            this.contexto = contexto;
            this._esAlta = esAlta;
            // Null, zero or negative all become null; for example inumexp 0 leaves the expediente
            // unset, so ObtenerBancos returns null and the grid shows nothing. The fields must be
            // set before CrearRejilla and CargarTabla, which read _modo and the ids.
            this.icod = (icod != null && icod.Value > 0) ? icod : null; ;
            this.inumexp = (inumexp != null && inumexp.Value > 0) ? inumexp : null; ;
            this.iyear = (iyear != null && iyear.Value > 0) ? iyear : null; ;
            this._modo = modo;

            CrearRejilla();
            CargarTabla(_forzarRecarga);
            DeshabilitarEdicion();
        }

        /// <summary>
        /// Función que carga la tabla vacía en memoria.
        /// Se carga también la configuración del usuario
        /// </summary>
        private void CrearRejilla()
        {
            if (_rejillaInicializada)
                return;

            // The key embeds the mode, giving for example Comun\Expediente\gridBancos, so each
            // mode keeps its own grid settings.
            gridBancos.ClaveRegistro = string.Format(@"Comun\{0}\gridBancos", _modo);
            List<IColumnaGrid> colGrid = new List<IColumnaGrid>();
            // getIdBancoSeleccionado reads Cells[0], so the id column must stay the first one
            // added.
            colGrid.Add(new ColumnaGridTexto("", "id", 5, false));
            colGrid.Add(new ColumnaGridTexto("Nombre", "banco", 75));
            colGrid.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 75));
            colGrid.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            colGrid.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            colGrid.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            colGrid.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));
            colGrid.Add(new ColumnaGridTexto("Dirección", "direccion", 75, false));
            colGrid.Add(new ColumnaGridTexto("Código Postal", "codpostal", 75, false));
            colGrid.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            colGrid.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            colGrid.Add(new ColumnaGridTexto("Empresa", "empresa", 75, false));
            colGrid.Add(new ColumnaGridTexto("NIF/CIF", "nifcif", 75, false));
            colGrid.Add(new ColumnaGridTexto("IBAN", "IBAN", 75, false));
            colGrid.Add(new ColumnaGridTexto("Número de Cuenta", "cuenta", 75, false));
            colGrid.Add(new ColumnaGridTexto("BIC/SWIFT", "BicSwift", 75, false));
            colGrid.Add(new ColumnaGridTexto("Página Web", "pagweb", 75, false));
            colGrid.Add(new ColumnaGridTexto("SEPA Vencido Presentador", "sepapre", 75, false));
            colGrid.Add(new ColumnaGridTexto("SEPA Vencido Acreedor", "sepaacr", 75, false));
            colGrid.Add(new ColumnaGridTexto("SEPA Descuento Presentador", "sepadtopre", 75, false));
            colGrid.Add(new ColumnaGridTexto("SEPA Descuento Acreedor", "cuenta", 75, false));

            gridBancos.añadirColumnas(colGrid);
            gridBancos.NombreColumnaPrincipal = "banco";
            gridBancos.AutoAdjustColumnsWidthToGridWidth = true;
            _rejillaInicializada = true;

            OpcionesVisualizacion();
        }

        /// <summary>
        /// Función que carga la tabla con los datos correspondientes a los filtros configurados
        /// </summary>
        private void CargarTabla(bool forzarRecarga)
        {
            if (!_esAlta)
            {
                // A cached table is reused unless a reload is forced; this early return also skips
                // the update notice.
                if (tabla != null && !forzarRecarga)
                    return;
                tabla = ObtenerBancos();
                gridBancos.DataSource = tabla;
            }
            else
            {
                // Wraps the session list so the grid binds to the bancos objects directly instead
                // of a DataTable.
                gridBancos.DataSource = new BindingList<bancos>(_listaBancosAlta);
            }
            notificarAvisoActualizacion();
        }

        /// <summary>
        /// Función que obtiene los datos que corresponden a los filtros establecidos
        /// </summary>
        private DataTable ObtenerBancos()
        {
            // Only Expediente mode with both ids yields data; every other case returns null, which
            // empties the grid.
            switch (_modo)
            {
                case ModoVisualizacionBancos.Expediente:
                    if (inumexp.HasValue && iyear.HasValue)
                        return ServicioBancos.obtenerBancosExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value);
                    break;
            }
            return null;
        }

        private void EliminarBanco(int codbanco)
        {
            // Does nothing outside Expediente mode or without both ids, so the link is not
            // persisted in those cases.
            switch (_modo)
            {
                case ModoVisualizacionBancos.Expediente:
                    if (inumexp.HasValue && iyear.HasValue)
                        ServicioBancos.eliminarBancoDeExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value, codbanco);
                    break;
                default:
                    break;
            }
        }

        private void CrearBanco(int codbanco)
        {
            switch (_modo)
            {
                case ModoVisualizacionBancos.Expediente:
                    if (inumexp.HasValue && iyear.HasValue)
                        ServicioBancos.anhadirBancoAExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value, codbanco);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Función que comprueba si existe el banco en la lista o en los datos que están en BBDD
        /// En caso de que no exista, añade a la lista y guarda en BBDD
        /// </summary>
        /// <param name="codbanco"></param>
        private void gestionarAnadirBanco(int codbanco)
        {
            // Duplicate check against both sources; DataTable.Select with a filter such as "id =
            // 7" finds rows already linked. A duplicate is ignored silently, with no event.
            if (_listaBancosAlta.Any(c => c.id == codbanco) || (tabla != null && tabla.Select(string.Format("id = {0}", codbanco)).Any()))
                return;

            bancos banco = ServicioBancos.buscarBancos(instancia, numEmpresa, codbanco);
            if (banco != null)
            {
                // The bank joins the session list even when CrearBanco skips persisting, so in
                // alta mode it still appears in the grid.
                _listaBancosAlta.Add(banco);
                CrearBanco(codbanco);
                if (CambiosRealizados != null)
                    CambiosRealizados(banco, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Función que comprueba si existe el registro en la lista
        /// En caso de que exista, lo elimina de la lista y de BBDD
        /// </summary>
        /// <param name="codbanco"></param>
        private void gestionarEliminarBanco(int codbanco)
        {
            // Copied with ToList because removing from _listaBancosAlta while enumerating the
            // Where query would throw InvalidOperationException.
            List<bancos> lista = _listaBancosAlta.Where(c => c.id == codbanco).ToList();
            foreach (bancos banco in lista)
            {
                _listaBancosAlta.Remove(banco);
            }
            // Runs whether or not the bank was in the session list, so banks loaded from the
            // DataTable are unlinked too. The event fires even when nothing was removed.
            EliminarBanco(codbanco);
            if (CambiosRealizados != null)
                CambiosRealizados(codbanco, EventArgs.Empty);
        }

        private int getIdBancoSeleccionado()
        {
            // Returns -1 for no selection; callers treat any id of 0 or less as nothing to act on.
            if (gridBancos.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(gridBancos.SelectedRows[0].Cells[0].Value);
        }

        private bool hayBancoSeleccionado()
        {
            // The designer sets MultiSelect to false, so in practice this is true whenever any row
            // is selected.
            return gridBancos.SelectedRows.Count == 1;
        }

        private void IrAFicha()
        {
            if (gridBancos.SelectedRows.Count == 0)
                return;

            int id = getIdBancoSeleccionado();
            bancos banco = ServicioBancos.buscarBancos(instancia, numEmpresa, id);
            frmEditarBanco ficha = new frmEditarBanco(contexto, banco);

            // Only an OK result forces a reload; cancelling leaves the grid as it is.
            if (ficha.ShowDialog(this) == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        private void Altas()
        {
            frmSeleccionBancos frmBancos = null;
            // Only Expediente mode opens a selection form; other modes leave frmBancos null and
            // nothing happens.
            switch (_modo)
            {
                case ModoVisualizacionBancos.Expediente:
                    frmBancos = new frmSeleccionBancos(contexto);
                    break;
                default:
                    break;
            }
            if (frmBancos != null && frmBancos.ShowDialog(this) == DialogResult.OK)
            {
                int codbanco = frmBancos.CodBanco;
                // A CodBanco of zero or less means nothing was chosen, so no add or reload occurs.
                if (codbanco <= 0)
                    return;
                gestionarAnadirBanco(codbanco);
                CargarTabla(true);
            }
        }

        private void Bajas()
        {
            if (!hayBancoSeleccionado())
            {
                MessageBox.Show("Debe seleccionar un elemento para poder eliminarlo", "Atención");
                return;
            }
            if (MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The user is asked to confirm before the id is read; a non-positive id then aborts
            // without any message.
            int id = getIdBancoSeleccionado();
            if (id <= 0)
                return;

            gestionarEliminarBanco(id);
            CargarTabla(true);
        }

        #region Eventos
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void gridBancos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row, so header double clicks do not open the form.
            if (e.RowIndex == -1)
                return;
            IrAFicha();
        }

        private void gridBancos_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Negative row indexes are header cells, which get no tooltip.
            if (e.RowIndex < 0)
                return;
            e.ToolTipText = "Doble clic para ir a la ficha";
        }

        private void pnlPestañaBancos_Resize(object sender, EventArgs e)
        {
            // The button strip is recalculated on every resize because its layout depends on the
            // control's current size.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        #endregion

        #region IActuNotificable

        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            if (tipoActualizacion == "bancos")
            {
                // Reloads only when both ids are positive, and always forces it. The reload then
                // sends its own "bancos" notice with this control as sender.
                if (inumexp.HasValue && inumexp.Value > 0 && iyear.HasValue && iyear.Value > 0)
                {
                    CargarTabla(true);
                }
            }
        }

        public void notificarAvisoActualizacion()
        {
            // Stays a no-op until establecerNotificador has supplied a notifier.
            if (notificador != null) notificador.notificarAvisoActualizacion(this, "bancos");
        }

        #endregion
    }
}
