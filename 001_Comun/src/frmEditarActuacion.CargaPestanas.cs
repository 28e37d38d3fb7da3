/*
 * Opens the actuación editor in three ways: for one client or expediente, for a list of clients,
 * or for a list of expedientes. Each loops to open a fresh form while the user picks
 * save-and-continue, and collects the actuaciones the dialogs create. The class also links a
 * selected bono to the form and loads the tab pages. Each tab loader either removes its tab, when
 * the configuration or context rules it out, or fills its panel using the first expediente pair or
 * the first client code, plus the actuación date and line. CargarPestañas runs the loaders in a
 * fixed order, applies tab visibility and restores the selected tab. CargarDatosActu copies the
 * loaded actuación's settings into the form's working fields.
 */
using DevExpress.XtraScheduler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Conversores;
using PdfSharp.Pdf.IO;
using Modelo.Logs;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Adjuntos;
using Comun.Clientes.Auxiliar;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioHistorial;
using Comun.Expedientes.Pestañas;
using Comun.Historial;
using Comun.Historial.Pestañas;
using Modelo.Servicios.ServicioAudiometria;
using Modelo.Contexto;
using Comun.Vehiculos;
using Comun.Contactos;
using Comun.Configuracion;
using XT = DevExpress.XtraTab;
using Modelo.Visibilidad;
using Comun.Bonos;
using DevExpress.XtraEditors;
using Modelo.Configuracion;

namespace Comun
{
    /// <summary>
    /// Formulario para editar una actuación.
    /// </summary>
    public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, IRefrescable
    {
        #region Instanciar Formulario
        /// <summary>
        /// Crea un formulario nuevo de tipo frmEditarActuacion devolviendo una lista de actuaciones creadas.
        /// </summary>
        public static List<IActuacion> CrearFrmEditarActuacionDevolviendoActu(Control control, ContextoUsu contexto, string tipo, int codusu,
            DateTime fechaActuacion, string descripcion, bool realizada, bool agenda, bool esExpediente,
            int inumexp, int iyear, int icodcli, string horaInicio, string horaFin, string tiempo, bool esGrabarYSeguir,
            int? maxNumForm = null, string aula = null, bool crearactualmostrar = false, int? icodopor = null, bool esnomodal = false,
            ActuacionGuardadaHandler ActuacionGuardada = null)
        {
            // Collects the actuaciones from every dialog round. It is returned even when an
            // exception is caught later, so the caller still gets whatever earlier rounds created.
            List<IActuacion> actus = new List<IActuacion>();
            // Counts opened forms for comparison with maxNumForm. When maxNumForm is null, an int
            // never equals it, so only grabarYSeguir or the non-modal mode ends the loop.
            int nForms = 0;
            try
            {
                frmEditarActuacion frm;
                while (true)
                {
                    // Each pass builds a new form with the same arguments, so a save-and-continue
                    // round starts from the same client, date, times and description.
                    frm = CrearFrmEditarActuacion(control, contexto, tipo, codusu, fechaActuacion, descripcion, realizada, agenda, esExpediente,
                        inumexp, iyear, icodcli, horaInicio, horaFin, tiempo, esGrabarYSeguir, maxNumForm, aula, crearactualmostrar);
                    frm.Icodopor = icodopor;

                    // When the freshly built form is already disposed, the method returns null
                    // rather than the list, which drops anything collected in earlier rounds.
                    if (frm.IsDisposed)
                    {
                        return null;
                    }

                    // Bono selection happens only in client mode, keyed by icodcli, and before the
                    // form is shown.
                    if (!esExpediente)
                        frm.GestionarBono(icodcli);

                    frm.ForzarMarcaAgenda = agenda;
                    // A codusu of -1 leaves the form's own agenda user untouched; any other value,
                    // with agenda set, overrides it.
                    if (agenda && codusu != -1)
                        frm.UsuarioAgenda = codusu;

                    if (!esnomodal)
                    {
                        // On OK, an empty actuacionesCreadas means a single actuación was saved,
                        // taken from frm.actuacion. Otherwise the dictionary's keys are used. For
                        // example, three keys add three entries and frm.actuacion is ignored.
                        if (frm.ShowDialog(control) == DialogResult.OK)
                        {
                            //Devolvemos la actuacion creada.
                            if (frm.actuacionesCreadas.Keys.ToList().Count == 0 && frm.actuacion != null)
                                actus.Add(frm.actuacion);
                            else actus.AddRange(frm.actuacionesCreadas.Keys.ToList());
                        }
                    }
                    else
                    {
                        // In non-modal mode Show returns at once, so nothing is added to actus.
                        // The caller learns about saves only through the ActuacionGuardada
                        // handler.
                        if (ActuacionGuardada != null)
                            frm.ActuacionGuardada += ActuacionGuardada;

                        // Save-and-continue for non-modal forms is handled on close: when the
                        // closed form has grabarYSeguir set, a new call opens the next form with
                        // identical arguments. Each such call starts its own nForms at zero, so
                        // maxNumForm does not count across the chain.
                        frm.FormClosed += (sender, e) =>
                        {
                            if (frm.grabarYSeguir)
                                CrearFrmEditarActuacionDevolviendoActu(
                                    control, contexto, tipo, codusu, fechaActuacion, descripcion, realizada, agenda,
                                    esExpediente, inumexp, iyear, icodcli, horaInicio, horaFin, tiempo, esGrabarYSeguir,
                                    maxNumForm, aula, crearactualmostrar, icodopor, esnomodal, ActuacionGuardada);
                        };

                        frm.BringToFront();
                        // Gives the modeless window its own taskbar entry, since it has no owning
                        // modal parent.
                        frm.ShowInTaskbar = true;
                        frm.Show();
                    }

                    nForms++;
                    // For example, with maxNumForm 2 and the user choosing save-and-continue every
                    // time, the loop stops after the second form.
                    if (nForms == maxNumForm)
                    {
                        break;
                    }

                    // Non-modal mode always leaves after the first Show, because further forms are
                    // opened from the FormClosed handler instead of this loop.
                    if (!frm.grabarYSeguir || esnomodal)
                    {
                        break;
                    }
                }
            }
            catch (ActuacionInvalidaException exActu)
            {
                // Validation failures are shown as information and not logged. Any other exception
                // below is both shown and logged with its full stack trace.
                MessageBoxHelper.ShowInfo(exActu.Message);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al crear la actuación: " + ex.Message);
                LogManager.RecordError(ex.ToString());
            }
            return actus;
        }

        /// <summary>
        /// Crea un formulario nuevo de tipo frmEditarActuacion devolviendo una lista de actuaciones creadas.
        /// </summary>
        public static List<IActuacion> CrearFrmEditarActuacionClienteDevolviendoActu(ContextoUsu contexto, List<int> clientes, módulo modulo = módulo.GestorConsultas,
            int? icodopor = null, bool esGrabarYSeguir = false, bool esPlanIndividual = false, bool mostrarAvisoActusCreadas = false, bool realizada = false, int? maxNumForm = null)
        {
            // Same loop as the single-target variant, but it is always modal and is driven by a
            // list of client codes.
            List<IActuacion> actus = new List<IActuacion>();
            int nForms = 0;
            try
            {
                frmEditarActuacion frm;
                while (true)
                {
                    frm = CrearFrmEditarActuacionCliente(contexto, clientes, modulo, icodopor, esGrabarYSeguir, esPlanIndividual, mostrarAvisoActusCreadas, realizada);

                    // Bono selection runs only when exactly one client is targeted, since a bono
                    // belongs to one client.
                    if (clientes.Count == 1)
                        frm.GestionarBono(clientes[0]);

                    // ShowDialog is called without an owner here, unlike the single-target
                    // variant, which passes the calling control.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        //Devolvemos la actuacion creada.
                        if (frm.actuacionesCreadas.Keys.ToList().Count == 0 && frm.actuacion != null)
                            actus.Add(frm.actuacion);
                        else actus.AddRange(frm.actuacionesCreadas.Keys.ToList());
                    }

                    nForms++;
                    if (nForms == maxNumForm)
                    {
                        break;
                    }

                    if (!frm.grabarYSeguir)
                    {
                        break;
                    }
                }
            }
            catch (ActuacionInvalidaException exActu)
            {
                MessageBoxHelper.ShowInfo(exActu.Message);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al crear la actuación: " + ex.Message);
                LogManager.RecordError(ex.ToString());
            }
            return actus;
        }

        /// <summary>
        /// Crea un formulario nuevo de tipo frmEditarActuacion devolviendo una lista de actuaciones creadas.
        /// </summary>
        public static List<IActuacion> CrearFrmEditarActuacionExpedienteDevolviendoActu(ContextoUsu contexto, List<int[]> expedientes, módulo modulo = módulo.GestorConsultas,
            bool esGrabarYSeguir = false, bool mostrarAvisoActusCreadas = false, int? maxNumForm = null, string tipoClase = null, string tipo = null, int? icodopor = null)
        {
            // Expediente-list variant of the same loop. It does no bono handling, and Icodopor is
            // set on each new form before it is shown.
            List<IActuacion> actus = new List<IActuacion>();
            int nForms = 0;
            try
            {
                frmEditarActuacion frm;
                while (true)
                {

                    // tipoClase and tipo are passed through to the creation of each new form, so
                    // every round opens with the same class and type.
                    frm = CrearFrmEditarActuacionExpediente(contexto, expedientes, modulo, esGrabarYSeguir, mostrarAvisoActusCreadas, tipoClase, tipo);
                    frm.Icodopor = icodopor;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        //Devolvemos la actuacion creada.
                        if (frm.actuacionesCreadas.Keys.ToList().Count == 0 && frm.actuacion != null)
                            actus.Add(frm.actuacion);
                        else actus.AddRange(frm.actuacionesCreadas.Keys.ToList());
                    }

                    nForms++;
                    if (nForms == maxNumForm)
                    {
                        break;
                    }

                    if (!frm.grabarYSeguir)
                    {
                        break;
                    }
                }
            }
            catch (ActuacionInvalidaException exActu)
            {
                MessageBoxHelper.ShowInfo(exActu.Message);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al crear la actuación: " + ex.Message);
                LogManager.RecordError(ex.ToString());
            }
            return actus;
        }
        #endregion

        /// <summary>
        /// Lets the user pick a bono for the client. If one is chosen, it is stored in idBono and a
        /// close handler is attached. bonoCompleto is the out value captured at selection time and
        /// is read later inside that handler.
        /// </summary>
        private void GestionarBono(int icodcli)
        {
            bool bonoCompleto = false;
            if (DoMostrarAlerta())
                MostrarAlerta = false;

            int? bono = AuxiliarBonos.AbrirFormSeleccionBonoCliente(contexto, icodcli, out bonoCompleto);
            if (bono.HasValue)
            {
                idBono = bono;
                // The handler reads DialogResult and actuacion when the form closes, so it works
                // on the actuación as actually saved. A cancelled form leaves the bono untouched.
                FormClosed += (sender2, e2) =>
                {
                    if (DialogResult == DialogResult.OK)
                    {
                        // GestionarBonoCompletado is called only when the selection did not report
                        // the bono as already complete.
                        if (!bonoCompleto)
                            AuxiliarBonos.GestionarBonoCompletado(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                                AppContext.AppContext.configuracion, actuacion, idBono);
                    }
                };
            }
        }

        public void habilitarComboTipo(bool habilitar)
        {
            mnCbxTipoActuacion.Enabled = habilitar;
        }

        #region Pestañas
        private void cargarPestañaContactos()
        {
            // When verContactos is false, nothing is loaded and the tab is not removed here. An
            // expediente uses its number and year from the first codigosExp pair; a client uses
            // FirstCodigoCliente.
            if (visibilidadHisto.verContactos)
            {
                if (esExpediente)
                    pnlPestañaContactos.CargarDatos(contexto, crearNueva, codigosExp[0][0], codigosExp[0][1], dfechaact, linea);
                else
                    pnlPestañaContactos.CargarDatos(contexto, crearNueva, FirstCodigoCliente, dfechaact, linea);
            }
        }

        private void cargarPestañaAlumnos()
        {
            // The tab stays only when the alumno view and class management are enabled, the
            // actuación is individual attendance control, and at least one expediente exists.
            // Because Count is checked in the same condition, codigosExp[0] is never read on an
            // empty list.
            if (!(configuracion.bveralumno != 0 && configuracion.bvergestionclases && esActuacionControlAsistenciaIndividual()) || codigosExp.Count == 0)
                tabGrupos.TabPages.Remove(tabAlumnos);
            else
            {
                // The tab is re-added if an earlier load removed it, so repeated loads can both
                // drop and restore it.
                if (!tabGrupos.TabPages.Contains(tabAlumnos))
                    tabGrupos.TabPages.Add(tabAlumnos);
                tabAlumnos.PageVisible = true;
                pnlPestañaAlumnos.MostrarColumnaCobrado = true;
                pnlPestañaAlumnos.CargarDatos(contexto, codigosExp[0][0], codigosExp[0][1], dfechaact, linea, ServicioClientes.tipoCliente.Alumno, true, TipoClase);
            }
        }

        private void cargarPestañaClientes()
        {
            // Same rule as the alumnos tab, but it also requires the CRMformacion program version
            // and the client database view.
            if (!(ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMformacion && configuracion.bVerBaseDatosClientes
                && configuracion.bvergestionclases && esActuacionControlAsistenciaIndividual()) || codigosExp.Count == 0)
                tabGrupos.TabPages.Remove(tabClientes);
            else
            {
                if (!tabGrupos.TabPages.Contains(tabClientes))
                    tabGrupos.TabPages.Add(tabClientes);
                // The tab caption comes from the configured label for the Cliente client type
                // instead of a fixed text.
                tabClientes.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Cliente, true);
                pnlPestañaClientes.CargarDatos(contexto, codigosExp[0][0], codigosExp[0][1], dfechaact, linea, ServicioClientes.tipoCliente.Cliente, true, null);
            }
        }

        private void cargarPestañaPacientes()
        {
            // Same rule and re-adding as the alumnos tab, gated by the paciente view.
            if (!(configuracion.bverpaciente != 0 && configuracion.bvergestionclases && esActuacionControlAsistenciaIndividual()) || codigosExp.Count == 0)
                tabGrupos.TabPages.Remove(tabPacientes);
            else
            {
                if (!tabGrupos.TabPages.Contains(tabPacientes))
                    tabGrupos.TabPages.Add(tabPacientes);
                pnlPestañaPacientes.CargarDatos(contexto, codigosExp[0][0], codigosExp[0][1], dfechaact, linea, ServicioClientes.tipoCliente.Paciente, true, null);
            }
        }

        private void cargarPestañaTerceros()
        {
            // This loader only ever adds the tab. It loads by FirstCodigoCliente in both client
            // and expediente mode.
            if (visibilidadHisto.verTerceros)
            {
                if (!tabGrupos.TabPages.Contains(tabTerceros))
                    tabGrupos.TabPages.Add(tabTerceros);
                pnlPestañaTerceros.CargarDatos(contexto, FirstCodigoCliente, dfechaact, linea, ServicioClientes.tipoCliente.Tercero, true);
            }
        }

        private void ImportarFicherosPredefinidos()
        {
            // Returns at once when the list is null or empty.
            if ((FicherosAAñadirPredef?.Count ?? 0) == 0)
                return;

            // Groups files by route type so that each Importar call gets every file sharing one
            // ETipoRuta. For example, two local files and one of another type give two calls.
            List<IGrouping<propiedadesAdjun.ETipoRuta, KeyValuePair<string, propiedadesAdjun.ETipoRuta>>> grupos = FicherosAAñadirPredef.GroupBy(x => x.Value).ToList();
            foreach (IGrouping<propiedadesAdjun.ETipoRuta, KeyValuePair<string, propiedadesAdjun.ETipoRuta>> grupo in grupos)
            {
                propiedadesAdjun.ETipoRuta tipoRuta = grupo.Key;
                string[] ficheros = grupo.Select(x => x.Key).ToArray();
                pnlPestañaDocumentacion.Importar(false, ficheros, tipoRuta, AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef, true);
            }
            // Cleared after importing, so a later load or refresh does not import the same files
            // again.
            FicherosAAñadirPredef = null;
        }

        private void cargarPestañaDocumentacion(bool esRefrescar)
        {
            // Predefined files are imported on every load, including refreshes, before the panel
            // is filled.
            ImportarFicherosPredefinidos();
            if (!crearNueva)
            {
                // An existing actuación loads its stored attachments by the actuación's own date
                // and line, for either the client or the first expediente.
                if (!esExpediente)
                    pnlPestañaDocumentacion.CargarDatosActuacionCliente(contexto, FirstCodigoCliente, actuacion.dfechaact, actuacion.linea);
                else
                    pnlPestañaDocumentacion.CargarDatosActuacionExpediente(contexto, codigosExp[0][0], codigosExp[0][1], actuacion.dfechaact, actuacion.linea);
            }
            else
            {
                // For a new actuación, the first load sets up an in-memory attachment list,
                // because nothing is stored yet. A refresh instead passes the refreshed data to
                // the panel.
                if (!esRefrescar)
                {
                    if (configuracion.bVersionadoDocumentos)
                        pnlPestañaDocumentacion.ForzarVersionado = true;

                    if (!esExpediente)
                        pnlPestañaDocumentacion.CargarDatosListaAdjuntosEnMemoria(contexto, FirstCodigoCliente, false);
                    else
                        pnlPestañaDocumentacion.CargarDatosListaAdjuntosEnMemoria(contexto, codigosExp[0][0], codigosExp[0][1]);

                    if (FicherosAAñadir != null)
                    {
                        // Files queued for import are added once, the queue is cleared, and the
                        // attachments tab is brought forward so the user sees them.
                        pnlPestañaDocumentacion.Importar(false, AdjuntosAuxiliar.TipoAdjunto.Ninguno, true, FicherosAAñadir);
                        FicherosAAñadir = null;
                        if (tabGrupos.SelectedTabPage != tabAdjuntos)
                            tabGrupos.SelectedTabPage = tabAdjuntos;
                    }
                }
                else
                {
                    pnlPestañaDocumentacion.RecibirDatosRefresco();
                }
            }
        }

        private void cargarPestañaConceptos()
        {
            if (!conceptosActivados)
                tabGrupos.TabPages.Remove(tabConceptos);
            else
            {
                pnlPestañaConceptos.esEditarActuacion = true;
                // In client mode, -1 stands in the second code position that expediente mode fills
                // with the year.
                if (!esExpediente)
                    pnlPestañaConceptos.CargarDatos(contexto, FirstCodigoCliente, -1, actuacion.dfechaact, actuacion.linea, _desdeAgenda);
                else
                    pnlPestañaConceptos.CargarDatos(contexto, codigosExp[0][0], codigosExp[0][1], actuacion.dfechaact, actuacion.linea, _desdeAgenda);

                // With article capture active, Enter no longer triggers the accept button, and the
                // base form's OnAceptar no longer runs btnAceptar_Click.
                if (contexto.configuracion.CapturaArticulosActivada)
                {
                    AcceptButton = null;
                    base.OnAceptar -= btnAceptar_Click;
                }
            }
        }

        private void cargarPestañaAudiometria()
        {
            // Audiometría is removed for expedientes or when the option is off. Otherwise the tab
            // is left as it is, with no panel load here.
            if (esExpediente || !configuracion.bverAudiometria)
                tabGrupos.TabPages.Remove(tabAudiometria);
        }

        private void cargarPestañaRecordatorios()
        {
            // The tab stays only when bverrecordatorios is exactly 1.
            if (configgen.bverrecordatorios != 1)
            {
                tabGrupos.TabPages.Remove(tabRecordatorios);
            }
        }

        private void cargarPestañaValoraciones()
        {
            // Visibility depends on the current operador, not only the company configuration.
            if (!configuracion.VerValoracionesServicio(operador))
            {
                tabGrupos.TabPages.Remove(tabValoraciones);
            }
        }

        private void cargarPestañaSegExpRelExp()
        {
            // The tab is kept only for expedientes with the option enabled. It loads from the
            // inumexp and iyear fields rather than from codigosExp.
            if (!configuracion.bversegexprelexp)
                tabGrupos.TabPages.Remove(tabSegExpRelExp);
            else
            {
                if (!esExpediente)
                    tabGrupos.TabPages.Remove(tabSegExpRelExp);
                else
                    pnlPestañaExpRelacionados.CargarDatosExpediente(contexto, inumexp, iyear, dfechaact, linea);
            }
        }

        private void cargarPestañaSegExpRelExpperD1()
        {
            // Same rule as the related-expedientes tab, using its own option. The panel is loaded
            // with the fixed value 1 before the expediente keys.
            if (!configuracion.bversegexprelexpperD1)
                tabGrupos.TabPages.Remove(tabPersoX1);
            else
            {
                if (!esExpediente)
                    tabGrupos.TabPages.Remove(tabPersoX1);
                else
                    pnlPestañaPersox1.CargarDatos(contexto, 1, inumexp, iyear, dfechaact, linea);
            }
        }

        private void CargarPestañas(bool refrescarTabsConfiguracion = false)
        {
            // In plan-de-trabajo mode no loader runs, and every tab whose name lacks "Notas" is
            // hidden.
            if (!planTrabajo)
            {
                // Documentation loads first, so pending files are imported before the other tabs
                // are set up.
                cargarPestañaDocumentacion(false);
                cargarPestañaConceptos();
                cargarPestañaContactos();
                cargarPestañaAlumnos();
                cargarPestañaClientes();
                cargarPestañaPacientes();
                cargarPestañaTerceros();
                cargarPestañaRecordatorios();
                cargarPestanaPlazos();
                cargarPestañaSegExpRelExp();
                cargarPestañaSegExpRelExpperD1();
                cargarPestañaValoraciones();
                cargarPestañaAudiometria();

                // Visibility rules are applied after every loader has added or removed its tab.
                // actuacion?.id passes null when there is no actuación.
                gestorPestañas.AplicarVisualizacion(false, refrescarTabsConfiguracion, actuacion?.id);

                try
                {
                    // Switching to the first tab and back forces a selection change on the current
                    // tab. If the old index no longer exists because tabs were removed, the
                    // exception falls back to the first tab. For example, index 8 with six tabs
                    // left selects tab 0.
                    int indiceSeleccionado = tabGrupos.SelectedTabPageIndex;
                    tabGrupos.SelectedTabPage = tabGrupos.TabPages[0];
                    tabGrupos.SelectedTabPage = tabGrupos.TabPages[indiceSeleccionado];
                }
                catch
                {
                    tabGrupos.SelectedTabPage = tabGrupos.TabPages[0];
                }

                // The previous tab is matched by Name rather than by reference, and only if it is
                // still in the collection.
                if (TabPrevio != null)
                {
                    foreach (XT.XtraTabPage tab in tabGrupos.TabPages)
                    {
                        if (tab.Name == TabPrevio.Name)
                        {
                            tabGrupos.SelectedTabPage = tab;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (XT.XtraTabPage tab in tabGrupos.TabPages)
                {
                    if (!tab.Name.Contains("Notas"))
                    {
                        tab.PageVisible = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// True when any one of the three code lists holds exactly one entry. For example, two
        /// clients and one expediente still count as a single record.
        /// </summary>
        private bool esFichaUnica()
        {
            return codigosExp.Count == 1 || codigosCliente.Count == 1 || codigosOportClient.Count == 1;
        }

        /// <summary>
        /// The panel is initialised with the form's instance, company, configuration and operator
        /// before the cost-change handlers are attached.
        /// </summary>
        private void InicializarPanelCostes()
        {
            pnlCostesActu.Inicializar(instancia, numEmpresa, configuracion, operador, false);
            pnlCostesActu.AplicarCosteCambiado += AplicarCosteCambiado;
            pnlCostesActu.PrecioCosteCambiado += PrecioCosteCambiado;
        }

        /// <summary>
        /// Requires actuacion to be loaded. Its settings are copied into the working fields that
        /// the form edits.
        /// </summary>
        private void CargarDatosActu()
        {
            codigoPredefinidaSeleccionada = actuacion.icodigoactupredef;
            actuenlaceSeleccionada = actuacion.actuenlace;
            conactuenlaceSeleccionada = actuacion.conactuenlace;
            autoimportecuentasSeleccionada = actuacion.autoimportecuentas;
            dctoenaltasSeleccionada = actuacion.dctoenaltas;
            emailenaltasSeleccionada = actuacion.emailenaltas;
            codopeemailenaltasSeleccionada = actuacion.codopeemailenaltas;
            campofecha1Seleccionada = actuacion.campofecha1;
            campofecha2Seleccionada = actuacion.campofecha2;
            campofecha3Seleccionada = actuacion.campofecha3;
            campofecha4Seleccionada = actuacion.campofecha4;
            campofecha5Seleccionada = actuacion.campofecha5;
            conlinkaltasSeleccionada = actuacion.conlinkaltas;
            conlinkSeleccionada = actuacion.conlink;
            emailwordenaltasSeleccionada = actuacion.emailwordenaltas;
            tipocuentaSeleccionada = actuacion.tipocuenta;
            honogasto = actuacion.honogasto;
            campoSeleccionada = actuacion.campo;
            // Keeps the original date and reminder date so later code can compare them with the
            // edited values.
            fechaAnterior = actuacion.dfechaact;

            // With no reminder date, fechaAvisoAnterior is null. Otherwise it holds the value
            // converted through Fechas.GetNullableDateTime.
            if (actuacion.dfechaavi.HasValue)
                fechaAvisoAnterior = Fechas.GetNullableDateTime(actuacion.dfechaavi).Value;
            else
                fechaAvisoAnterior = null;
        }
    }
}
