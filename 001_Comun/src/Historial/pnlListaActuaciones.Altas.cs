/*
 * Loads and refreshes the actuations panel for a client, opportunity, expedient, clinical-history
 * or time-report context, and handles creating and deleting actuations in it. auxCargarDatos
 * stores the context on the instance, builds the grids, checks permissions and then loads filters,
 * data, splitter position and buttons; RecargarDatos repeats it with the stored context. The row
 * helpers read line, date, id or any integer column from the selected row of the current grid.
 * Nueva, AltaActuacionRapida, NuevoTratamiento and the bono path open an editor chosen by the
 * panel's mode. After any accepted dialog, the panel reloads through CargarActuaciones.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Bonos;
using Comun.Historial.Auxiliar;
using Comun.Historial.HistoriaClinica;
using Comun.Historial.TimeReport;
using Comun.Odontograma;
using Comun.Oportunidades;
using Comun.Seleccion;
using Controles.IxraLix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Odontogramas.Enums;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioPermisos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones : MNUserControl
    {
        private void auxCargarDatos(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear, bool forzarRecarga, bool planIndividual = false, bool inicializarTabs = true, DataTable datos = null, bool esFactura = false, bool vistaDisponibilidad = false, bool esHistoriaClinica = false)
        {
            // The context, keys and mode flags are kept on the instance so that RecargarDatos and
            // the row helpers can reuse contexto, inumexp and iyear later without the caller
            // passing them again.
            this.contexto = contexto;

            _datos = datos;

            this.inumexp = inumexp;

            this.iyear = iyear;

            this.esFactura = esFactura;

            _vistaDisponibilidad = vistaDisponibilidad;

            this.esHistoriaClinica = esHistoriaClinica;

            // The time report is visible only when the panel is not an agenda type and the service
            // allows it for this operator and configuration.
            VerTimeReport = !esTipoAgenda() && ServicioHistorial.TimeReportVisible(operador, configuracion);

            // The custom-field manager takes 1 for a client panel and 2 for every other mode.
            persoCamposManager = new PersoCamposManager(EsCliente ? 1 : 2);

            FiltroBusquedaAnterior = null;

            EliminarCacheFicha();

            // The associated-data helper is created once and reused on later reloads; only its
            // initialisation below runs again each time.
            if (datosAsociados == null) datosAsociados = new Auxiliar.AuxRejillaDatosAsociados();

            // The grid and opportunity are passed as lambdas, so the helper reads the current grid
            // and opportunity when it needs them, not the values present at this call.
            datosAsociados.InicializarDatosAsociados(this, contexto, inumexp, iyear, () => getCurrentGrid(), IcodcliOportunidad, () => oportunidad, datos, esTipoAgenda(), EsOportunidad, EsCliente,
                CargarInfoFila, () => CargarActuaciones(true, true));


            // Codigo para ver si realmente necesitamos llamar a ese método
            if (datos != null) CargarDatosHoraInicioEstado(datos);

            // En caso de que el control de actuaciones ni siquiera estén cargadas el primera vez que se carga el control se consultan el listado de actuaciones de la BB.DD.
            foreach (Control c in pnlGrid.Controls)
            {
                // Each GarraNix hosted in pnlGrid gets its grid built by CrearRejilla before
                // permissions or data are looked at.
                if (c is GarraNix)
                {
                    GarraNix g = (GarraNix)c;
                    CrearRejilla(g);
                }
            }

            // An invoice panel never loads the individual plan, whatever the caller asked for.
            if (esFactura)
                planIndividual = false;

            // si no tengo permisos en la pestaña "Actuaciones del cliente" no debemos ni cargarla. De igual forma, al entrar en la pestaña si el permiso es "No Tiene" no lo mostraremos.
            if (!GestionPermisos())
            {
                ((DataGridView)getCurrentGrid()).DataSource = new DataTable();
                // Without permission an empty table is bound and the whole control is disabled,
                // and none of the tab, filter or button setup below runs.
                Enabled = false;
            }
            else
            {
                // Re-enabling matters because a previous load of this same instance may have
                // disabled the control.
                Enabled = true;

                // Si estamos en tabs agrupadas las creamos.
                if (inicializarTabs) IniciarlizarTabsAgrupadas();

                // Y creamos los filtros de la pestaña seleccionada.
                RecargarFiltrosPorTab(tabPestaña.TabPages[0].Text);

                // Si estamos filtrando en SQL o ya se han inicializado los filtros recargamos las actuaciones
                if (!FiltrarEnSql || FiltroInicializado)
                {
                    // fuerzo a que suba todo para situarnos arriba del todo con la barra de scroll vertical.
                    ((DataGridView)getCurrentGrid()).DataSource = null;

                    // If filtering runs in SQL and the filters are not yet set up, loading is
                    // skipped here and InicializarFiltros below runs first instead.
                    CargarActuaciones(forzarRecarga, false, planIndividual);
                }

                // The filters are built only once; later loads keep FiltroInicializado and skip
                // this.
                if(!FiltroInicializado) InicializarFiltros();

                // The splitter position is saved under a registry key derived from
                // CLAVE_SPLITTER_NOTAS, and the stored position is restored right after.
                splitGridNotas.ClaveRegistro = calcularClaveRegistro(CLAVE_SPLITTER_NOTAS);
                splitGridNotas.CargarRegistroPosicionSplitter(true);

                // ajustamos la visualización de los botones de opciones superiores.
                OpcionesVisualizacion();

                // Se ajusta la vista en centrado y en lista por defecto (viene definido en diseño) y ajusta el botón correspondiente
                if (!esModuloHistorial) AjustarModoVista(false);

                // The mandatory buttons are not set for an invoice panel.
                if (!esFactura) BotonesObligatorios();

                // The returned panel replaces pnlBotonesGrid, so the reordered control is the one
                // used from here on.
                pnlBotonesGrid = auxOrdenControl.recuperarOrdenControles(pnlBotonesGrid);

                // Runs last so the dependent controls see the final view mode and buttons.
                ActualizarControlesDependientesVista();
            }
        }

        #region Funciones Privadas
        private void RecargarDatos(bool planIndividual = false, bool inicializarTabs = true)
        {
            // Forces a reload with the stored context, but datos, esFactura, vistaDisponibilidad
            // and esHistoriaClinica fall back to their defaults, so those modes are reset by a
            // reload through this method.
            auxCargarDatos(this.contexto, inumexp, iyear, true, planIndividual, inicializarTabs);
        }

        public void PosicionarEnActuacion(DateTime fecha, int linea)
        {
            try
            {
                // Scans the current grid row by row and stops at the first row whose date and line
                // both match the ones given.
                for (int i = 0; i < ((DataGridView)getCurrentGrid()).Rows.Count; i++)
                {
                    DataGridViewRow r = ((DataGridView)getCurrentGrid()).Rows[i];

                    // A cell that cannot be converted throws and ends up in the catch below, which
                    // logs it and shows the error message.
                    DateTime fechaActu = Convert.ToDateTime(r.Cells[COLUMNA_DFECHAACT].Value);

                    int lineaActu = Convert.ToInt32(r.Cells["linea"].Value);

                    // Both the date and the line must match, because the line number alone can
                    // repeat across different dates.
                    if (fecha == fechaActu && linea == lineaActu)
                    {
                        ((DataGridView)getCurrentGrid()).ClearSelection();
                        r.Selected = true;
                        ((ExtendedDataGridView)getCurrentGrid()).CentrarFila(i);
                        // If no row matches, the loop ends and the existing selection is left
                        // unchanged.
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                MessageBoxHelper.ShowError("Se ha producido un error al posicionarse en la actuación seleccionada.");
            }
        }

        private void OpcionesVisualizacion()
        {
            // With neither grid nor view buttons wanted, the scroll panel is hidden and
            // botonesInicializados stays false.
            if (!MostrarBotonesGrid && !MostrarBotonesVista)
            {
                pnlScroll.Visible = false;
            }
            else
            {
                // The button setup runs once per instance; later calls return here.
                if (botonesInicializados) return;

                // The documents button is hidden when the configuration does not show
                // documentation separately in the history.
                if (!configuracion.bVerDocSeparadaHistorial) MostrarBotonDocumentos = false;

                mnuCorreoPlantillaAdj.Visible = conPlantillaYAdjuntosToolStripMenuItem.Visible = true;

                // Lays out the button panel in the grid's button style, using the width of the
                // image panel.
                Comun.Auxiliar.Disenho.AjustarPanelBotones(this.EstiloBotonesGrid, this.pnlScroll, this.pnlBotonesGrid, pnlBotonesGridImagen.Width);

                botonesInicializados = true;
            }
        }

        /// <summary>
        /// Obtiene el valor de línea de una actuación en la rejilla.
        /// </summary>
        /// <returns>Si no hay filas devuelve -1.</returns>
        private int getLineaSeleccionada(int RowIndex = -1)
        {
            // An explicit RowIndex wins over the selection; -1 comes back only when no index is
            // given and no row is selected. Example: RowIndex -1 and row 3 selected gives the
            // "linea" of row 3.
            int fila = getCurrentGrid().GetFilaSeleccionada();

            if (RowIndex < 0 && fila < 0)
                return -1;

            if (RowIndex < 0) RowIndex = fila;

            int linea = -1;
            linea = Convert.ToInt32(((DataGridView)getCurrentGrid()).Rows[RowIndex].Cells["linea"].Value);

            return linea;
        }

        private int getValorColumnaFilaSeleccionado(string columna, int RowIndex = -1)
        {
            // Same rule as getLineaSeleccionada for any integer column: with RowIndex -1 and
            // nothing selected it returns -1, otherwise it converts the named cell of that row.
            int fila = getCurrentGrid().GetFilaSeleccionada();

            if (RowIndex < 0 && fila < 0)
                return -1;

            if (RowIndex < 0) RowIndex = fila;

            int valor = -1;
            valor = Convert.ToInt32(((DataGridView)getCurrentGrid()).Rows[RowIndex].Cells[columna].Value);

            return valor;
        }

        private int getValorInumExp(bool propiedad = false)
        {
            // When the panel lists expedients inside a client, the expedient number comes from the
            // "codigo" column of the selected row, not from the panel's own field.
            if (HistorialExpedienteEnCliente)
            {
                return getValorColumnaFilaSeleccionado("codigo", -1);
            }
            else
            {
                // The flag chooses between the Inumexp property and the inumexp field.
                if (propiedad) return Inumexp;
                else return inumexp;
            }
        }

        private int getValorIyear(bool propiedad = false)
        {
            if (HistorialExpedienteEnCliente)
            {
                // In the expedient-in-client view the year comes from the "iyear" column of the
                // selected row, otherwise from the property or field chosen by the flag.
                return getValorColumnaFilaSeleccionado("iyear", -1);
            }
            else
            {
                if (propiedad) return Iyear;
                else return iyear;
            }
        }

        private string getCorreosFilaSeleccionada(int RowIndex = -1)
        {
            String correos = string.Empty;

            // RowIndex is only used to decide whether to return early when nothing is selected;
            // the addresses themselves come from the client, not from a grid row.
            if (RowIndex < 0)
            {
                if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0)
                    return correos;

                RowIndex = ((DataGridView)getCurrentGrid()).SelectedRows[0].Index;
            }

            DataTable dt = null;
            // For a client the panel's inumexp is passed as the client code; for an opportunity
            // its icodcli is used; in other modes dt stays null and an empty string comes back.
            if (EsCliente) dt = ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, this.inumexp);
            else if (EsOportunidad) dt = ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, oportunidad.icodcli);

            if (dt != null)
            {
                // Only addresses marked principal are joined, each followed by "; ", so two
                // addresses give "a; b; " with a trailing separator.
                DataRow[] rows = dt.Select("principal = 1");
                foreach (DataRow row in rows)
                    correos = correos + row["email"].ToString() + "; ";
            }

            return correos;
        }

        private DateTime getDfechaactSeleccionada(int RowIndex = -1)
        {
            if (RowIndex < 0)
            {
                if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0)
                    return DateTime.MinValue;

                RowIndex = ((DataGridView)getCurrentGrid()).SelectedRows[0].Index;
            }

            return Convert.ToDateTime(((DataGridView)getCurrentGrid()).Rows[RowIndex].Cells[COLUMNA_DFECHAACT].Value);
        }

        private string getIdActSeleccionado(int RowIndex = -1)
        {
            // Returns null when the grid has no id column, when nothing is selected, or when the
            // cell or its value is null.
            if (!((DataGridView)getCurrentGrid()).Columns.Contains(COLUMNA_IDACT)) return null;

            if (RowIndex < 0)
            {
                if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0)
                    return null;

                RowIndex = ((DataGridView)getCurrentGrid()).SelectedRows[0].Index;
            }

            return ((DataGridView)getCurrentGrid()).Rows[RowIndex].Cells[COLUMNA_IDACT]?.Value?.ToString();
        }

        /// <summary>
        /// obtiene si la actuación seleccionada es un tratamiento
        /// </summary>
        private bool getEsTratamiento()
        {
            // The checks run in order: the treatment grid is always a treatment; no selection or
            // time-report mode is not; a training session is not; a missing or DBNull
            // estratamiento column is not; otherwise estratamiento must equal 1.
            if (getCurrentGrid() == gridTratamientos) return true;
            else if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0 || esTimeReport) return false;
            //la periodicas de sesión formativa están marcadas como tratamiento (estratamiento=1) internamente
            else if (esSesionFormativa) return false;
            else if (!((DataGridView)getCurrentGrid()).SelectedRows[0].DataGridView.Columns.Contains("estratamiento") ||
                ((DataGridView)getCurrentGrid()).SelectedRows[0].Cells["estratamiento"].Value == DBNull.Value) return false;
            // A non-null value that cannot be converted to a byte throws here.
            return Convert.ToByte(((DataGridView)getCurrentGrid()).SelectedRows[0].Cells["estratamiento"].Value) == 1;
        }
        #endregion Funciones privadas

        #region Métodos Públicos


        /// <summary>
        /// Entra al formulário de edición de actuaciones para añadir una actuación.
        /// </summary>
        public void Nueva(string[] Ficheros = null, DateTime? fechaActuacion = null)
        {
            // For a frmEditarActuacion, seguir is set to false, so the loop ends and "save and
            // continue" is handled by the FormClosed handler calling Nueva again; the loop itself
            // repeats only for a modal form while grabarYSeguir stays true.
            Form form; bool grabarYSeguir; bool seguir;

            do
            {
                grabarYSeguir = false;
                seguir = true;

                form = null;

                // The form is chosen by mode in this order: clinical history, client, recoveries
                // only, opportunity, time report, and otherwise an expedient.
                if (esHistoriaClinica)
                {
                    form = new frmEditarHistoriaClinica(contexto, inumexp);
                }
                else if (EsCliente)
                {
                    // so on hay bonos comprobamos que haya bonos, si no hay no lo mostramos y pasa todo como estaba puesto que no tienen bonos
                    if (configuracion.VerSistemaBonos && ServicioBonos.obtenerVisibilidadTabBono(tipoCliente, configuracion))
                    {
                        // si es una actuación de bono comprobamos que haya bonos disponibles.
                        if (altaActuacionConBono())
                            return;
                    }

                    // A treatment row opens the odontogram treatment editor instead, and break
                    // leaves the loop without showing any form.
                    if (getEsTratamiento())
                    {
                        NuevoTratamiento();
                        // altaActuacionConBono returning true above means the bono path already
                        // handled the new actuation, so Nueva returns before reaching the
                        // treatment check.
                        break;
                    }

                    grabarYSeguir = true;

                    // creamos un formulario para clientes
                    int? idOpor = null;
                    // When configured, the operator may first link an opportunity or service; for
                    // a client the code goes in the client position and -1 fills the expedient
                    // number and year.
                    if (Comun.AppContext.AppContext.configuracion.bMostrarVentanaTareasActu) idOpor = frmSelOporServicio.SeleccionarOportunidadServicio(
                            instancia, numEmpresa, configuracion, operador, inumexp, -1, -1, true, false, false, true);

                    form = frmEditarActuacion.CrearFrmEditarActuacionCliente(
                            contexto, new List<int> { inumexp }, frmEditarActuacion.módulo.Historial, idOpor, grabarYSeguir, pestañaPIA, false, configuracion.RealizarSeg == 1);
                }
                else if (soloRecobros)
                {
                    // Without an opportunity the client code stays 0.
                    int icodcli = 0;

                    if (oportunidad != null)
                        icodcli = oportunidad.icodcli;

                    form = new frmEditarActuacion(contexto, icodcli, soloRecobros, grabarYSeguir, pestañaPIA);
                    ((frmEditarActuacion)form).Icodopor = inumexp;
                }
                else if (EsOportunidad)
                {
                    int icodcli = 0;
                    if (oportunidad != null)
                        icodcli = oportunidad.icodcli;

                    form = frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto, new List<int>() { icodcli }, frmEditarActuacion.módulo.GestorConsultas, inumexp, grabarYSeguir, pestañaPIA, false, false);
                }
                else if (esTimeReport)
                {
                    int icoduse = 0;
                    // The user code stays 0 when there is no operator; otherwise it is looked up
                    // from the operator code.
                    if (operador != null) icoduse = ServicioOperador.obtenerCodUsuarioDelOperador(instancia, numEmpresa, operador.CodOpe);
                    form = new frmActuacionTimeReport(contexto, icoduse);
                }
                else
                {
                    grabarYSeguir = true;

                    // These locals hide the fields, so in the expedient-in-client view the new
                    // actuation is created for the selected row's expedient.
                    int inumexp = getValorInumExp();
                    int iyear = getValorIyear();

                    int? idOpor = null;

                    if (Comun.AppContext.AppContext.configuracion.bMostrarVentanaTareasActu) idOpor = frmSelOporServicio.SeleccionarOportunidadServicio(
                            instancia, numEmpresa, configuracion, operador, -1, inumexp, iyear, true, false, false, true);

                    // A linked opportunity that exists opens the client editor for the
                    // opportunity's client; an opportunity that is not found, or none chosen,
                    // opens the expedient editor.
                    if (idOpor != null && idOpor > 0)
                    {
                        oporcli opor = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, idOpor.Value, true);

                        if (opor != null)
                        {
                            form = frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto
                                                                                                , new List<int> { opor.icodcli }
                                                                                                , frmEditarActuacion.módulo.Historial
                                                                                                , idOpor
                                                                                                , grabarYSeguir, pestañaPIA, false
                                                                                                , configuracion.RealizarSeg == 1);
                        }
                        else form = frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto, new List<int[]>() { new int[] { inumexp, iyear } }, frmEditarActuacion.módulo.GestorConsultas, grabarYSeguir);
                    }
                    else form = frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto, new List<int[]>() { new int[] { inumexp, iyear } }, frmEditarActuacion.módulo.GestorConsultas, grabarYSeguir);
                }

                frmEditarActuacion formEditarAct = form as frmEditarActuacion;

                if (formEditarAct != null)
                {
                    formEditarAct.MostrarAlerta = false;
                    formEditarAct.FicherosAAñadir = Ficheros;
                    bool esTipoActuacionPestaña = false;

                    // The selected tab's Tag is parsed as a bool only when the operator uses
                    // grouped tabs; true means the tab is an actuation type and its text becomes
                    // the editor's TipoActuacion.
                    if (operador.bpestanaagrupadahist == 1 && tabPestaña.SelectedTabPage != null && tabPestaña.SelectedTabPage.Tag != null)
                        bool.TryParse(tabPestaña.SelectedTabPage.Tag.ToString(), out esTipoActuacionPestaña);

                    if (esTipoActuacionPestaña) formEditarAct.TipoActuacion = tabPestaña.SelectedTabPage.Text;
                }

                // The preset date only applies to a frmEditarActuacion; other forms ignore it.
                if (fechaActuacion.HasValue)
                {
                    var editor = form as frmEditarActuacion;

                    if (editor != null) editor.dfechaact = fechaActuacion.Value;
                }

                // With no form to show, Nueva ends here.
                if (form == null)
                    return;

                if (form is frmEditarActuacion frmEditarActu)
                {
                    seguir = false;
                    // The editor is shown modeless with an icon, a minimize box and a taskbar
                    // entry, so the panel stays usable while it is open.
                    frmEditarActu.ShowIcon = frmEditarActu.MinimizeBox = frmEditarActu.ShowInTaskbar = true;

                    frmEditarActu.StartPosition = FormStartPosition.CenterParent;
                    frmEditarActu.FormClosed += new FormClosedEventHandler(delegate (object sender, FormClosedEventArgs e)
                    {
                        // Only an OK close reloads the grid, and when the editor asks to save and
                        // continue, Nueva opens again with the same files and date.
                        if (frmEditarActu.DialogResult == DialogResult.OK)
                        {
                            NuevaActuacionCreada(form);

                            if (frmEditarActu.grabarYSeguir)
                                Nueva(Ficheros, fechaActuacion);
                        }
                    });

                    form.Show();
                }
                else
                {
                    // The clinical-history and time-report forms are modal and are handled inline.
                    if (form.ShowDialog() == DialogResult.OK)
                        NuevaActuacionCreada(form);
                }

            } while (grabarYSeguir && seguir);
        }

        private void NuevaActuacionCreada(Form form)
        {
            // For training sessions the grid is reloaded without storing a line or notifying a
            // change.
            if (esSesionFormativa)
            {
                CargarActuaciones(true, false);
            }
            else
            {
                frmEditarActuacion formularioEditar = form as frmEditarActuacion;
                if (formularioEditar != null)
                {
                    // The new actuation's line and date are stored in the fields before the
                    // reload.
                    this.linea = formularioEditar.linea;
                    this.fechaActu = formularioEditar.dfechaact;
                }
                CargarActuaciones(true, false, pestañaPIA);
                // Listeners hear of the change only after the grid has been reloaded.
                OnActuacionModificada();
            }
        }

        public void AltaActuacionRapida()
        {
            // Any GuardarOportunidad subscriber runs before the quick form opens.
            GuardarOportunidad?.Invoke();

            frmActuacionRapida actuRapida = null;

            int? idOpor = null;

            // The quick form's source is chosen in this order: client, opportunity, expedient;
            // with none of them nothing is shown.
            if (EsCliente && cliente != null)
            {
                if (Comun.AppContext.AppContext.configuracion.bMostrarVentanaTareasActu) idOpor = frmSelOporServicio.SeleccionarOportunidadServicio(
                            instancia, numEmpresa, configuracion, operador, cliente.icodcli, -1, -1, true, false, false, true);
                // -1 stands for no linked opportunity.
                actuRapida = new frmActuacionRapida(contexto, cliente.icodcli, idOpor != null ? idOpor.Value : -1, false, null, false, false, false);
            }
            else if (EsOportunidad && oportunidad != null)
                actuRapida = new frmActuacionRapida(contexto, oportunidad.icodcli, oportunidad.icodopor, oportunidad.tipooportunidad == 1, ContactoActuRapida, false, false, false);
            else if (expediente != null)
            {
                if (Comun.AppContext.AppContext.configuracion.bMostrarVentanaTareasActu) idOpor = frmSelOporServicio.SeleccionarOportunidadServicio(
                            instancia, numEmpresa, configuracion, operador, -1, expediente.inumexp, expediente.iyear, true, false, false, true);

                // A linked opportunity that is found gives a client-based quick form; otherwise
                // the expedient number and year are used.
                if (idOpor != null && idOpor.Value > 0)
                {
                    oporcli opor = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, idOpor.Value, true);

                    if (opor != null)
                    {
                        actuRapida = new frmActuacionRapida(contexto, opor.icodcli, idOpor.Value, false, null, false, false, false, false, false);
                    }
                    else actuRapida = new frmActuacionRapida(contexto, expediente.inumexp, expediente.iyear, false, false, false, false, false, false, false);
                }
                else
                    actuRapida = new frmActuacionRapida(contexto, expediente.inumexp, expediente.iyear, false, false, false, false, false, false, false);
            }



            if (actuRapida != null)
            {
                if (actuRapida.ShowDialog() == DialogResult.OK)
                {
                    // The reload after a quick entry happens only when _recargarEnAlta is set.
                    if (_recargarEnAlta)
                        CargarActuaciones(true, false);

                    if (esTipoOportunidad())
                    {
                        // The cached _oportunidad is cleared before oportunidad is read and passed
                        // to ActualizarPadre, which is raised only when the quick form changed
                        // opportunity data.
                        _oportunidad = null;
                        if (actuRapida.DatosOportunidadesModificados()) ActualizarPadre?.Invoke(oportunidad);
                    }
                }
            }
        }

        private void AltaHistoriaClinica()
        {
            var resultado = frmEditarHistoriaClinica.CrearFormEditarHistoriaClinicaDevolviendoActu(contexto, inumexp);
            // Reloads only when the editor returned at least one actuation.
            if (resultado.Count > 0) CargarActuaciones(true, false);
        }

        public void NuevoTratamiento()
        {
            // The newest odontogram of the expedient is used, and a new one is created when the
            // lookup returns -1.
            int idOdontograma = ServicioOdontogramas.buscarUltimoOdontograma(instancia, numEmpresa, inumexp);

            if (idOdontograma == -1)
                idOdontograma = ServicioOdontogramas.crearNuevoOdontograma(instancia, numEmpresa, inumexp);

            // The using block disposes the treatment editor after its modal close; the grid
            // reloads only on OK.
            using (frmEditarHistorial edHistorial = new frmEditarHistorial(contexto, idOdontograma, false, false, false, Modelo.Servicios.ServicioOdontogramas.TipoHistorialOdont.Tratamiento))
            {
                if (edHistorial.ShowDialog(this) == DialogResult.OK) CargarActuaciones(true);
            }
        }

        private bool altaActuacionConBono()
        {

            // mostramos solo los que estan pendientes o hay que renovar (los que esten en estado PARCIAL contienen el consumido del renovado)
            DataTable dtBonos = ServicioBonos.obtenerBonosCliente(instancia, numEmpresa, inumexp, new string[] { Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Editable.ToString(), Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Completado.ToString() });
            // Vouchers in the Editable or Completado state are left out, as AuxiliarBonos does.
            if (dtBonos.Rows.Count > 0)
            {
                // Offered only when the client has bonos in the returned table; with none, or when
                // selection is cancelled, false lets Nueva carry on with the normal editor.
                frmSeleccionarBono form = new frmSeleccionarBono(contexto, inumexp);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Read before editing, so the completion handling below uses the bono state
                    // from selection time.
                    bool bonoTotalmenteConsumido = form.esBonoCompleto();

                    frmEditarActuacion frmEditar = frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto, new List<int> { inumexp }, frmEditarActuacion.módulo.Historial, null, false, false, false, false);
                    frmEditar.idBono = form.idBonoSeleccionado;
                    frmEditar.MostrarAlerta = false;
                    bool esTipoActuacionPestaña = false;

                    // Same tab rule as in Nueva: with grouped tabs, a tab whose Tag parses as true
                    // sets the actuation type.
                    if (operador.bpestanaagrupadahist == 1 && tabPestaña.SelectedTabPage != null && tabPestaña.SelectedTabPage.Tag != null)
                        bool.TryParse(tabPestaña.SelectedTabPage.Tag.ToString(), out esTipoActuacionPestaña);

                    if (esTipoActuacionPestaña) frmEditar.TipoActuacion = tabPestaña.SelectedTabPage.Text;

                    if (frmEditar.ShowDialog() == DialogResult.OK)
                    {
                        linea = frmEditar.linea;
                        fechaActu = frmEditar.dfechaact;

                        CargarActuaciones(true);
                    }

                    // Completion handling runs only when an actuation was saved with a bono that
                    // was not already fully consumed.
                    if (frmEditar.actuacion != null && frmEditar.idBono != null && !bonoTotalmenteConsumido)
                    {
                        AuxiliarBonos.GestionarBonoCompletado(instancia, numEmpresa, configuracion, frmEditar.actuacion, frmEditar.idBono);

                    }

                    // True is returned even when the editor was cancelled, so Nueva does not open
                    // a second editor.
                    return true;
                }
                else return false;
            }
            else return false;
        }




        private void EliminarSimple()
        {
            frmEliminarActuacion FrmEliminar;
            int linea = getLineaSeleccionada();
            DateTime fechaAct = getDfechaactSeleccionada();

            // Client and opportunity deletes take a client code without a year, while the
            // expedient cases take number and year, read from the selected row in the
            // expedient-in-client view.
            if (EsCliente)
            {
                FrmEliminar = new frmEliminarActuacion(instancia, numEmpresa, this.inumexp, fechaAct, getLineaSeleccionada());
            }
            else if (EsOportunidad)
            {
                FrmEliminar = new frmEliminarActuacion(instancia, numEmpresa, oportunidad.icodcli, fechaAct, getLineaSeleccionada());
            }
            else if (HistorialExpedienteEnCliente)
            {
                int inumexp = getValorColumnaFilaSeleccionado("codigo");
                int iyear = getValorColumnaFilaSeleccionado("iyear");
                FrmEliminar = new frmEliminarActuacion(instancia, numEmpresa, inumexp, iyear, fechaAct, linea);
            }
            else
            {
                FrmEliminar = new frmEliminarActuacion(instancia, numEmpresa, this.inumexp, this.iyear, fechaAct, linea);
            }

            FrmEliminar.ShowDialog();

            // The grid is reloaded and listeners notified only when the delete was confirmed; the
            // form is disposed either way.
            if (FrmEliminar.DialogResult == DialogResult.OK)
            {
                CargarActuaciones(true, false, pestañaPIA);
                OnActuacionModificada();
            }
            FrmEliminar.Dispose();
        }

        private void EliminarMultiple()
        {
            var grid = getCurrentGrid();

            bool existenPeriodicas = hayPeriodicasEnSeleccion();
            var rowsSelected = ((DataGridView)grid).SelectedRows.Count;
            // The wording is singular or plural from the selected row count, and says treatments
            // when the current grid is the treatment grid.
            var text = rowsSelected > 1 ? "ACTUACIONES" : "ACTUACIÓN";

            if (grid == gridTratamientos)
                text = rowsSelected > 1 ? "TRATAMIENTOS" : "TRATAMIENTO";

            // The selected rows and label are captured now and handed to AsyncEliminarMultiple as
            // the progress form's argument.
            object[] argumentos = { ((DataGridView)grid).SelectedRows, text };

            var formMessageBoxCustom =
                new Comun.Auxiliar.frmMessageBoxAuxiliar($"Eliminar {text}",
                $"¡¡¡Atención!!! {rowsSelected.ToString()} {text} se {(rowsSelected > 1 ? "eliminarán" : "eliminará")}"
                                                        + Environment.NewLine +
                                                        $"{(existenPeriodicas ? "Las actuaciones periódicas seleccionadas se eliminarán sin modificar el resto de la serie." + Environment.NewLine : "")}"
                                                        + "(Puede contener documentos)"
                                                        + Environment.NewLine + Environment.NewLine, System.Drawing.SystemIcons.Exclamation,
                                    MessageBoxButtons.YesNo)
                { TextoCheck = "Eliminar definitivamente", DeshabilitarAceptarSinCheckSeleccionado = true };
            // The Yes button stays disabled until "Eliminar definitivamente" is checked.
            formMessageBoxCustom.cargarPanelAvisoEliminarBloque();

            if (formMessageBoxCustom.ShowDialog() == DialogResult.Yes)
            {
                // Deletion runs only inside the login callback, so nothing is removed unless the
                // login succeeds.
                frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
                {
                    ProgressForm fp = new ProgressForm("Eliminando...", ProgressBarStyle.Blocks);
                    fp.ProgressCompleted += new ProgressForm.AsyncCompletedEventHandler(
                        delegate (ProgressForm sender, System.ComponentModel.AsyncCompletedEventArgs e)
                        {
                            // When the work completes, the progress form's message is shown as a
                            // warning.
                            MessageBox.Show(sender.message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        });

                    fp.DoWork += new ProgressForm.DoWorkEventHandler(AsyncEliminarMultiple);

                    fp.Argument = argumentos;
                    fp.ShowDialog(this);

                    // The reload and change notification run after the modal progress form closes.
                    CargarActuaciones(true, false);
                    OnActuacionModificada();
                }, true);
            }
        }
        #endregion Fin Métodos Públicos
    }
}
