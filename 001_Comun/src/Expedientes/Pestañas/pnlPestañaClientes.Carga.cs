/*
 * Loads the clients panel in one of several modes and handles its buttons. The modes are: a case
 * file's clients, cards related to a card, activity attendees, third parties of a client activity,
 * a legal card, an opportunity, or a power of attorney. Each loading method first calls
 * EstablecerOrigen, which clears every mode flag. It then sets its own flag and keys and calls
 * Cargar, which initializes, builds the grid, fills tabla and applies the filter. icodcli holds
 * the key of whatever record the mode hangs from. Third parties of a client activity are edited
 * only in tabla and written by grabarISegcliClientes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Modelo.Contexto;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFicheros;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes : UserControl, IActuNotificable
    {
        //Indica si la relación con los terceros se guarda en la tabla de relaciones (fichas jurídicas)
        private bool guardarRelacionEnTabla;

        public pnlPestañaClientes()
        {
            InitializeComponent();
            // The button order is saved right after the designer builds the controls, before any
            // mode hides or rearranges buttons.
            auxOrdenControl = new OrdenControlesEnFlowlayout();
            auxOrdenControl.guardarOrdenControles(pnlBotonesGrid);
            _estiloBotonesGrid = EstiloBotones.SoloTexto;
            _mostrarBotonesGrid = true;
        }

        #region Carga

        /// <summary>
        /// Clientes de un expediente del tipo indicado.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, ServicioClientes.tipoCliente tipo, bool forzarRecarga = false)
        {
            // EstablecerOrigen must run before the flag and keys are set, because it resets all
            // the mode flags to false.
            EstablecerOrigen(contexto, tipo);
            EsExpediente = true;
            this.inumexp = inumexp;
            this.iyear = iyear;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Fichas del tipo indicado relacionadas con la ficha icodcli (de tipo tipoOrigen).
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli, ServicioClientes.tipoCliente tipoOrigen, ServicioClientes.tipoCliente tipo, bool forzarRecarga = false)
        {
            EstablecerOrigen(contexto, tipo);
            // This variant sets no mode flag, so every Es flag stays false from EstablecerOrigen.
            // tipoClienteOrigen records what kind of card icodcli is.
            this.icodcli = icodcli;
            this.tipoClienteOrigen = tipoOrigen;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Asistentes de una actuación de expediente (clase): sin fecha de actuación se listan los del expediente.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, DateTime dfechaact, int linea, ServicioClientes.tipoCliente tipo, bool forzarRecarga, string tipoClase)
        {
            EstablecerOrigen(contexto, tipo);
            // The activity key and tipoClase are stored before Cargar so the load reads the
            // attendees of that activity.
            EsISegexpClientes = true;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.dfechaact = dfechaact;
            this.linea = linea;
            this.tipoClase = tipoClase;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Terceros de una actuación de cliente.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli, DateTime dfechaact, int linea, ServicioClientes.tipoCliente tipo, bool forzarRecarga)
        {
            EstablecerOrigen(contexto, tipo);
            // Only the client code and the activity key are set here. Later edits to the third
            // parties stay in tabla until grabarISegcliClientes.
            EsISegCliClientes = true;
            this.icodcli = icodcli;
            this.dfechaact = dfechaact;
            this.linea = linea;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Terceros de una ficha jurídica (abogado, procurador, representante...).
        /// </summary>
        public void CargarDatosJuridicos(ContextoUsu contexto, int icodigo, ServicioClientes.tipoCliente tipo, ServicioFicheros.TipoFichero tipoFichero, bool forzarRecarga = true, bool guardarRelacionEnTabla = false)
        {
            EstablecerOrigen(contexto, tipo);
            EsJuridico = true;
            // In this mode icodcli holds the legal card's code, not a client code.
            // AltaTercerosJuridico reads it that way.
            this.icodcli = icodigo;
            this.tipoFichero = tipoFichero;
            this.guardarRelacionEnTabla = guardarRelacionEnTabla;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Clientes de una oportunidad/tarea.
        /// </summary>
        public void CargarDatosOpor(ContextoUsu contexto, int icodopor, ServicioClientes.tipoCliente tipo, bool forzarRecarga)
        {
            EstablecerOrigen(contexto, tipo);
            EsOporTarea = true;
            // icodcli holds the opportunity or task number, which AltaClientesOpor passes as
            // icodopor.
            this.icodcli = icodopor;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Clientes de un poder.
        /// </summary>
        public void CargarDatosPoder(ContextoUsu contexto, int inumpoder, bool forzarRecarga = true)
        {
            // Power of attorney mode always lists Cliente cards and sets tipoFichero to Poderes.
            // icodcli holds the power number.
            EstablecerOrigen(contexto, ServicioClientes.tipoCliente.Cliente);
            EsPoder = true;
            this.icodcli = inumpoder;
            this.tipoFichero = ServicioFicheros.TipoFichero.Poderes;
            Cargar(forzarRecarga);
        }

        /// <summary>
        /// Sustituye el manejador del cambio de principal por el indicado.
        /// </summary>
        public void SetHandlerForCambioPrincipal(EventHandler handler, bool lanzar)
        {
            // The previous handler is removed first, so this method keeps at most one handler
            // subscribed. Passing null only unsubscribes.
            if (_oldHandler != null)
                CambioPrincipal -= _oldHandler;
            _oldHandler = handler;
            if (handler != null)
            {
                CambioPrincipal += handler;
                // When lanzar is true, the new handler runs once right away, with this panel as
                // sender and empty arguments.
                if (lanzar)
                    handler(this, EventArgs.Empty);
            }
        }

        private void EstablecerOrigen(ContextoUsu contexto, ServicioClientes.tipoCliente tipo)
        {
            // Un cambio de tipo o de origen obliga a rehacer la rejilla y la tabla.
            if (fInitialized && tipo != tipoCliente)
            {
                rejillaInicializada = false;
                tabla = null;
            }
            this.contexto = contexto;
            this.tipoCliente = tipo;
            // Clearing every flag leaves only the one the caller sets next, so behaviour from the
            // previous mode does not carry over.
            EsExpediente = EsPoder = EsISegexpClientes = EsISegCliClientes = EsJuridico = EsRelacionClientes = EsOporTarea = false;
        }

        private void Cargar(bool forzarRecarga)
        {
            Inicializar();
            CrearRejilla();
            // The first load always reloads, because fInitialized becomes true only after this
            // call. For example, a first call with forzarRecarga false still passes true.
            CargarTabla(forzarRecarga || !fInitialized);
            fInitialized = true;
            aplicarFiltro();
        }

        private void OpcionesVisualizacion()
        {
            if (!MostrarBotonesGrid)
            {
                // With the buttons turned off the whole strip is hidden, and the layout adjustment
                // below is skipped.
                pnlBotonera.Visible = false;
                return;
            }

            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void aplicarFiltro()
        {
            if (tabla == null)
                return;
            // The filter goes on the table's default view, which the grid displays. Toggling the
            // search panel reapplies it through this method.
            tabla.DefaultView.RowFilter = FILTRO_SELECCIONADO;
        }

        #endregion

        #region Altas de terceros

        /// <summary>
        /// Relaciona el cliente con el poder (icodcli es el número del poder), si no lo estaba.
        /// </summary>
        private void AltaTercerosPoder(int icodTercero)
        {
            // The existence check keeps the same client from being added to the power twice.
            if (!Modelo.Factorias.Servicios.ServicioPoderes.existeClientePoder(instancia, numEmpresa, icodcli, icodTercero))
                Modelo.Factorias.Servicios.ServicioPoderes.anhadirPoderACliente(instancia, numEmpresa, icodcli, icodTercero);
        }

        /// <summary>
        /// Relaciona la ficha seleccionada con la oportunidad/tarea del panel (icodcli es su icodopor).
        /// </summary>
        private void AltaClientesOpor(int icodClienteRelacionado)
        {
            Modelo.Factorias.Servicios.ServicioOportunidades.anhadirClienteRelacionadoOportunidad(instancia, numEmpresa, icodcli, icodClienteRelacionado, tipoCliente);
        }

        /// <summary>
        /// Relaciona el cliente como tercero del abogado o procurador de la ficha jurídica (icodcli es su código).
        /// </summary>
        private void AltaTercerosJuridico(int icodTercero)
        {
            // Only Abogados and Procuradores add a relation. Any other tipoFichero returns without
            // saving anything.
            switch (tipoFichero)
            {
                case ServicioFicheros.TipoFichero.Abogados:
                    Modelo.Factorias.Servicios.ServicioAbogados.anhadirAboTercero(instancia, numEmpresa, icodcli, icodTercero);
                    break;
                case ServicioFicheros.TipoFichero.Procuradores:
                    Modelo.Factorias.Servicios.ServicioProcuradores.anhadirProTercero(instancia, numEmpresa, icodcli, icodTercero);
                    break;
            }
        }

        /// <summary>
        /// La mutua principal del paciente pasa a ser la marcada como principal en la rejilla.
        /// </summary>
        private void MarcarMutuaPrincipal()
        {
            // Any value of 0 or less is sent as null to clear the main insurer. For example, 0
            // sends null and 15 sends 15.
            Modelo.Factorias.Servicios.ServicioClientes.AsignarMutuaPrincipal(instancia, numEmpresa, icodcli, icodprincipal > 0 ? (int?)icodprincipal : null);
        }

        #endregion

        #region Terceros de una actuación de cliente

        /// <summary>
        /// Terceros de la actuación; sin actuación guardada, la tabla vacía. Los cambios quedan en la tabla
        /// hasta grabarISegcliClientes.
        /// </summary>
        private DataTable CargarTablaISegCliClientes()
        {
            return Modelo.Factorias.Servicios.ServicioHistorial.obtenerTercerosActuacion(instancia, numEmpresa, icodcli, dfechaact, linea);
        }

        private void AltaTercerosActuacion(int icodTercero)
        {
            // Rows.Find searches by tabla's primary key, so a third party already in the grid is
            // not added twice. A null table means no activity is loaded, and the add is skipped.
            if (tabla == null || tabla.Rows.Find(icodTercero) != null)
                return;
            // If the card is not found, the name and phone columns are left empty and the row is
            // still added.
            clientes tercero = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodTercero, false);
            DataRow fila = tabla.NewRow();
            fila["icodtercero"] = icodTercero;
            fila["icodcli"] = icodcli;
            fila["snombrecli"] = tercero?.snombrecli;
            fila["stelefonocli"] = tercero?.stelefonocli;
            fila["smovilcli"] = tercero?.smovilcli;
            // El primer tercero de la actuación es el principal.
            fila["principal"] = tabla.AsEnumerable().Any(r => r.RowState != DataRowState.Deleted) ? 0 : 1;
            tabla.Rows.Add(fila);
        }

        private void BajaTercerosActuacion(int id)
        {
            // A positive id matches the stored id compared as text. An id of 0 or less falls back
            // to the first selected grid row.
            DataRow fila = id > 0
                ? tabla?.AsEnumerable().FirstOrDefault(r => r.RowState != DataRowState.Deleted && Convert.ToString(r["id"]) == id.ToString())
                : (grid.SelectedRows.Count > 0 ? ((DataRowView)grid.SelectedRows[0].DataBoundItem)?.Row : null);
            // Deleting a row added in this session drops it from the table. A stored row is marked
            // Deleted, and the save then removes it.
            fila?.Delete();
        }

        private void MarcarTerceroComoPrincipal(int id)
        {
            // The main third party is taken from the selected grid row. With no selection, nothing
            // changes.
            if (tabla == null || grid.SelectedRows.Count == 0)
                return;
            DataRow seleccionada = ((DataRowView)grid.SelectedRows[0].DataBoundItem)?.Row;
            foreach (DataRow fila in tabla.Rows)
            {
                if (fila.RowState == DataRowState.Deleted) continue;
                // Setting every live row to 1 or 0 leaves exactly one main row. The stored rows
                // this changes become Modified, which the save turns into updates.
                fila["principal"] = fila == seleccionada ? 1 : 0;
            }
        }

        /// <summary>
        /// Guarda en la actuación (dfechaact, linea) del cliente las altas, bajas y cambios de principal
        /// hechos en la rejilla de terceros.
        /// </summary>
        public void grabarISegcliClientes(string instancia, int numEmpresa, DateTime dfechaact, int linea)
        {
            // With no table, nothing is written and the panel keeps its previous activity key.
            if (tabla == null)
                return;
            foreach (DataRow fila in tabla.Rows)
            {
                switch (fila.RowState)
                {
                    // New rows take the activity key passed in, so the third parties of a new
                    // activity are saved under its final date and line.
                    case DataRowState.Added:
                        Modelo.Factorias.Servicios.ServicioHistorial.crearTerceroActuacion(instancia, numEmpresa, new segcliTerceros()
                        {
                            icodcli = icodcli,
                            dfechaact = dfechaact,
                            linea = linea,
                            icodtercero = Convert.ToInt32(fila["icodtercero"]),
                            principal = Convert.ToInt32(fila["principal"])
                        });
                        break;
                    case DataRowState.Deleted:
                        // A Deleted row's current values cannot be read, so its id comes from the
                        // Original version.
                        Modelo.Factorias.Servicios.ServicioHistorial.eliminarTerceroActuacion(instancia, numEmpresa, Convert.ToInt32(fila["id", DataRowVersion.Original]));
                        break;
                    case DataRowState.Modified:
                        // Modified rows send only the main flag. Other edited columns are not
                        // written here.
                        Modelo.Factorias.Servicios.ServicioHistorial.actualizarPrincipalTerceroActuacion(instancia, numEmpresa, Convert.ToInt32(fila["id"]), Convert.ToInt32(fila["principal"]) == 1);
                        break;
                }
            }
            // Storing the key first makes the forced reload read back the activity just saved,
            // which also clears the pending row states.
            this.dfechaact = dfechaact;
            this.linea = linea;
            CargarTabla(true);
        }

        #endregion

        #region Eventos

        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void btnIrAFicha_Click(object sender, EventArgs e)
        {
            IrAFicha();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                IrAFicha();
        }

        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            HacerPrincipal();
        }

        private void btnGestionMatricula_Click(object sender, EventArgs e)
        {
            GestionMatricula();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // The search panel and its container toggle together, and the menu check follows. The
            // filter is reapplied after each toggle.
            pnlFiltroPestaña.Visible = pnlFiltro.Visible = !pnlFiltro.Visible;
            mnuBuscar.Checked = pnlFiltro.Visible;
            aplicarFiltro();
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            aplicarFiltro();
        }

        private void btnImpDiploma_Click(object sender, EventArgs e)
        {
            ImpDiplomaAlum();
        }

        private void btnTraspasar_Click(object sender, EventArgs e)
        {
            Traspasar();
        }

        private void btnAltaCobroPerCurso_Click(object sender, EventArgs e)
        {
            // In case file mode the charge is created for the student. In every other mode the
            // general charge is created.
            if (EsExpediente)
                AltaCobroAlumno();
            else
                AltaCobro();
        }

        private void btnPoderes_Click(object sender, EventArgs e)
        {
            int icod = getIcodcliSeleccionado();
            // A negative code means no row is selected, so the dialog does not open.
            if (icod < 0) return;
            Comun.Seleccion.frmSeleccionarFichero frm = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Poderes, false, icod);
            frm.tipoVista = Juridico.AuxiliarJuridico.TipoVista.SoloRejilla;
            frm.TipoFicheroQueHaceLaPeticion = ServicioFicheros.TipoFichero.Clientes;
            frm.ShowDialog();
        }

        /// <summary>
        /// Guarda el valor editado en la fila; si no se puede guardar, la edición se cancela.
        /// </summary>
        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The save is skipped while the grid refreshes, on the header row, and when the cell
            // was not edited, so only real user edits reach the saving methods.
            if (grid.Refreshing || e.RowIndex < 0 || !grid.IsCurrentCellDirty)
                return;
            // Rows of related cards outside case file mode are saved through ActualizarClialumno.
            // All other rows are saved through actualizarCliente.
            bool guardado = EsRelacionClientes && !EsExpediente
                ? ActualizarClialumno(e.RowIndex, e.ColumnIndex, e.FormattedValue)
                : actualizarCliente(e.RowIndex, e.ColumnIndex, e.FormattedValue);
            if (!guardado)
                e.Cancel = true;
        }

        /// <summary>
        /// El combo de estado de matrícula se despliega al entrar en la celda.
        /// </summary>
        private void grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The DropDownList style blocks free text in the course status combo, so only the
            // listed states can be chosen.
            if (e.Control is ComboBox combo && grid.CurrentCell != null && grid.Columns[grid.CurrentCell.ColumnIndex].Name == "estadocurso")
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion
    }
}
