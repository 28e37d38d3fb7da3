/*
 * Builds, fills and saves the client record form, and opens the windows tied to it. Inicializar
 * must run before CargarDatos: it creates the record lock, the tab manager and the panels, removes
 * the tabs that may not be shown, and sets inicializado only at the end. CargarDatos fills the
 * general, indicator and note panels, works out esEditable and esHistoEditable, and then calls
 * CargarRejillas, which loads only the selected tab's panel. GuardarDatosFicha copies every
 * created panel back into the shared cliente object, validates it and writes it off the UI thread.
 * The last region opens the history, the accounts window, the odontogram, pediatrics and the
 * clinic-machine links menu.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes;
using Comun.Facturas;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPerso;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Clientes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, IRefrescable
    {
        #region Inicio

        /// <summary>
        /// inicializado is false while the form is being built, so a CargarRejillas call made
        /// before the last steps returns without loading any tab.
        /// </summary>
        private void Inicializar()
        {
            inicializado = false;
            // The numeric tipobd is read as a tipoCliente. The buttons, the type-specific tab
            // loads and the bonus tab check all use _tipoOrigen later.
            _tipoOrigen = (ServicioClientes.tipoCliente)cliente.tipobd;
            _tipoficherocli = ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, cliente.tipobd);
            _visibilidadcli = null;

            CrearBloqueoFicha();

            // The tab manager is keyed by the client's module and icodcli. Its two events let it
            // ask this form to reload the tabs and the type combo.
            gestorPestañas = new GestorPestañas(tabPrincipal, Modelo.Configuracion.Visualizacion.TipoGestorPestaña.CLIENTE, ServicioPerso.GetModuloTipoBD(_tipoOrigen),
                                                cliente.tipobd + 100, icodcli);
            gestorPestañas.RecargarPestañas += new GestorPestañas.RecargarPestañasHandler(RecargarPestañas);
            gestorPestañas.RecargarComboTipos += new GestorPestañas.RecargarComboHandler(RecargarComboTipos);
            // The client's type (tipofichero) is the type the tab settings are kept by.
            gestorPestañas.tipoEntidad = cliente.tipofichero ?? string.Empty;
            // AplicarVisualizacion runs after tipoEntidad is set and before VisibilidadPestañas,
            // so the permission-based removal acts on the tabs the settings have laid out.
            gestorPestañas.AplicarVisualizacion(true);
            VisibilidadPestañas();

            pnlDatosGenerales.Inicializar(contexto, _tipoOrigen, EsAlta, Modelo.Configuracion.Visualizacion.IdPaneles.camposficha);
            // The indicator panel is shown unless the operator hides both the economic and the
            // history indicators. It is initialised only when shown, and CargarDatos checks the
            // same Visible flag before filling it.
            pnlIndicadores.Visible = !operador.bOcultarIndicadoresEconom || !operador.bOcultarIndicadoresHisto;
            if (pnlIndicadores.Visible)
                pnlIndicadores.Inicializar(instancia, numEmpresa, operador, configuracion, cliente, Modelo.Configuracion.Visualizacion.IdPaneles.indicadoresFicha);

            PonerEtiquetas();
            EventosPestañaNotas();
            CrearMenuAtajosRpa();

            inicializado = true;

            // With the top button bar setting on, the left-hand buttons and the button panel are
            // moved into a bar above pnlContenido.
            if (Comun.AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlContenido, pnlBtnIzq.Controls.Cast<Control>().ToArray(), pnlBotones, true, this, new[] { pnlInferior, pnlSeparador });
        }

        /// <summary>
        /// The record is locked only when configuracion.busarbloqueoficha is set. The lock is
        /// created for icodcli and the current operator. The timer interval turns the service's
        /// seconds into milliseconds: 30 seconds gives 30000 ms.
        /// </summary>
        private void CrearBloqueoFicha()
        {
            if (configuracion.busarbloqueoficha)
            {
                ServicioBloqueoFicha.crearBloqueoFichaCliente(instancia, numEmpresa, icodcli, operador.Operador1);
                timerBloqueo.Enabled = true;
                timerBloqueo.Interval = 1000 * ServicioBloqueoFicha.obtenerSegundosRefrescoBloqueo(instancia);
                timerBloqueo.Start();
            }
        }

        /// <summary>
        /// Quita las pestañas que la visibilidad del tipo de ficha y los permisos del operador no permiten ver.
        /// </summary>
        private void VisibilidadPestañas()
        {
            // Each page is removed when its visibility flag is false. The bonus page depends on
            // the client type and configuration instead. QuitarTabPage skips pages already gone,
            // so running this again does no harm.
            QuitarTabPage(pgPerfil, !visibilidadcli.verPerfil);
            QuitarTabPage(pgTrabajadores, !visibilidadcli.verTrab);
            QuitarTabPage(pgClientes, !visibilidadcli.verCli);
            QuitarTabPage(pgPacientes, !visibilidadcli.verPac);
            QuitarTabPage(pgAlumnos, !visibilidadcli.verAlum);
            QuitarTabPage(pgTerceros, !visibilidadcli.verTerc);
            QuitarTabPage(pgExpedientes, !visibilidadcli.verExp);
            QuitarTabPage(pgOtrosDatos, !visibilidadcli.verOtrosDatos);
            QuitarTabPage(pgOtrosDatos2, !visibilidadcli.verOtrosDatos2);
            QuitarTabPage(pgOtrosDatos3, !visibilidadcli.verOtrosDatos3);
            QuitarTabPage(pgLinks, !visibilidadcli.verLinks);
            QuitarTabPage(pgColaboradores, !visibilidadcli.verColab);
            QuitarTabPage(pgContactos, !visibilidadcli.verContact);
            QuitarTabPage(pgDocumentacion, !visibilidadcli.verDocu);
            QuitarTabPage(pgNotas, !visibilidadcli.verNotas);
            QuitarTabPage(pgDatosBancarios, !visibilidadcli.verDatosBancarios);
            QuitarTabPage(pgMutuas, !visibilidadcli.verMutuas);
            QuitarTabPage(pgPotenciales, !visibilidadcli.verPotenciales);
            QuitarTabPage(tabFinanciadores, !visibilidadcli.verFinanciadores);
            QuitarTabPage(pgPerso5, !visibilidadcli.bverClipers5);
            QuitarTabPage(pgHistorial, !visibilidadcli.verHistorial);
            QuitarTabPage(pgObligaciones, !visibilidadcli.bobligcli);
            QuitarTabPage(tabDatosSoc, !visibilidadcli.verDatosSoc);
            QuitarTabPage(tabDatosFis, !visibilidadcli.verDatosFis);
            QuitarTabPage(tabVenPolizas, !visibilidadcli.verVenPolizas);
            QuitarTabPage(pgDirecciones, !visibilidadcli.verDirecciones);
            QuitarTabPage(pgBonos, !ServicioBonos.BonosActivadosTipoCliente(_tipoOrigen, configuracion));
            QuitarTabPage(tabFormacionBonificada, !visibilidadcli.verFormacionBonificada);
            QuitarTabPage(tabSubClientes, !visibilidadcli.verSubClientes);
            QuitarTabPage(tabMedicacion, !visibilidadcli.verMedicacion);
            QuitarTabPage(tabDiagnosticos, !visibilidadcli.verDiagnosticos);
            QuitarTabPage(tabTutores, !visibilidadcli.verMascotasTutores);
            QuitarTabPage(pgCentros, !visibilidadcli.verCentros);
            QuitarTabPage(tabVoluntarios, !visibilidadcli.verVoluntarios);
            QuitarTabPage(tabHorarioLaboral, !visibilidadcli.verHorarioLaboral);
            QuitarTabPage(tabAtencionCliente, !visibilidadcli.verAtencionCliente);
            QuitarTabPage(tabOportunidades, !visibilidadcli.verOportunidades);
            QuitarTabPage(tabRecetas, !visibilidadcli.verRecetas);
            QuitarTabPage(tabResumenTR, !visibilidadcli.verResumenTR);
            QuitarTabPage(tabPedidos, !visibilidadcli.verPedidos);
            QuitarTabPage(tabRecobros, !visibilidadcli.verRecobros);

            // Las notas 2 a 6 sólo se muestran si tienen texto (guardadas desde la ficha, una nota vacía es un RTF sin texto).
            QuitarTabPage(pgNotas2, Modelo.Conversores.RtfToText.esRtfVacio(cliente.notas2));
            QuitarTabPage(pgNotas3, Modelo.Conversores.RtfToText.esRtfVacio(cliente.notas3));
            QuitarTabPage(pgNotas4, Modelo.Conversores.RtfToText.esRtfVacio(cliente.notas4));
            QuitarTabPage(pgNotas5, Modelo.Conversores.RtfToText.esRtfVacio(cliente.notas5));
            QuitarTabPage(pgNotas6, Modelo.Conversores.RtfToText.esRtfVacio(cliente.notas6));
        }

        /// <summary>
        /// Returns true only when it actually removed the page. A false condition, or a page not in
        /// tabPrincipal, leaves the tabs as they are and returns false.
        /// </summary>
        private bool QuitarTabPage(DevExpress.XtraTab.XtraTabPage pagina, bool condicion)
        {
            if (condicion && tabPrincipal.TabPages.Contains(pagina))
            {
                tabPrincipal.TabPages.Remove(pagina);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Labels come from per-type ini arrays indexed by tipobd. The arrays are one step behind
        /// the page names: pgNotas2 takes CliNotas1, and so on up to pgNotas6 with CliNotas5.
        /// </summary>
        private void PonerEtiquetas()
        {
            int tipo = cliente.tipobd;
            pgNotas.Text = EtiquetaNota(Modelo.Configuracion.EtiquetasIni.CliNotas, tipo, pgNotas.Text);
            pgNotas2.Text = EtiquetaNota(Modelo.Configuracion.EtiquetasIni.CliNotas1, tipo, pgNotas2.Text);
            pgNotas3.Text = EtiquetaNota(Modelo.Configuracion.EtiquetasIni.CliNotas2, tipo, pgNotas3.Text);
            pgNotas4.Text = EtiquetaNota(Modelo.Configuracion.EtiquetasIni.CliNotas3, tipo, pgNotas4.Text);
            pgNotas5.Text = EtiquetaNota(Modelo.Configuracion.EtiquetasIni.CliNotas4, tipo, pgNotas5.Text);
            pgNotas6.Text = EtiquetaNota(Modelo.Configuracion.EtiquetasIni.CliNotas5, tipo, pgNotas6.Text);
        }

        /// <summary>
        /// The designer text is kept whenever no usable label exists. For example, with a 3-entry
        /// array and tipo 5, or with an empty entry at tipo, defecto is returned.
        /// </summary>
        private static string EtiquetaNota(string[] etiquetas, int tipo, string defecto)
        {
            if (etiquetas == null || tipo < 0 || tipo >= etiquetas.Length || string.IsNullOrEmpty(etiquetas[tipo]))
                return defecto;
            return etiquetas[tipo];
        }

        /// <summary>
        /// All six note panels share one handler, and the sender tells which panel to read from and
        /// write back to.
        /// </summary>
        private void EventosPestañaNotas()
        {
            pnlPestañaNotas1.Maximizar += MaximizarNota;
            pnlPestañaNotas2.Maximizar += MaximizarNota;
            pnlPestañaNotas3.Maximizar += MaximizarNota;
            pnlPestañaNotas4.Maximizar += MaximizarNota;
            pnlPestañaNotas5.Maximizar += MaximizarNota;
            pnlPestañaNotas6.Maximizar += MaximizarNota;
        }

        /// <summary>
        /// Opens the note's text in a larger dialog, read-only when the record is not editable.
        /// Only an OK result copies the edited text back into the same panel; cancelling leaves the
        /// panel unchanged.
        /// </summary>
        private void MaximizarNota(object sender, EventArgs e)
        {
            Comun.Pestañas.pnlPestañaNotas notas = (Comun.Pestañas.pnlPestañaNotas)sender;
            NotaMaximizada frm = new NotaMaximizada(new string[] { notas.getTextoNotas() }, !esEditable,
                NotaMaximizada.getTituloVentana(), true, false);
            if (frm.ShowDialog() == DialogResult.OK)
                notas.CargarDatos(frm.getTxtNota(), true, false);
        }

        private void MostrarOcultarBotones()
        {
            // History and accounts buttons follow their menu items' checked state. The odontogram
            // and pediatrics buttons need both their configuration setting and a patient-type
            // client.
            btnHistorial.Visible = historialToolStripMenuItem.Checked;
            btnCuentas.Visible = económicoToolStripMenuItem.Checked;
            btnSliptOdontograma.Visible = configuracion.bverodontograma == 1 && _tipoOrigen == ServicioClientes.tipoCliente.Paciente;
            btnSplitPediatria.Visible = configuracion.bVerPediatria && _tipoOrigen == ServicioClientes.tipoCliente.Paciente;
            btnLlamada.Visible = MostrarBotonLlamada();
            btnDocManager.Visible = configuracion.bvervisordocumental;
        }

        /// <summary>
        /// Reads the state from the general data panel, so it is meaningful only after
        /// pnlDatosGenerales.CargarDatos has run.
        /// </summary>
        private bool EsBaja()
        {
            return pnlDatosGenerales.ClienteDadoDeBaja;
        }

        #endregion

        #region CargarDatos

        /// <summary>
        /// Carga la ficha en el panel de datos generales, los indicadores y las notas; las rejillas de las
        /// pestañas se cargan al seleccionarlas (CargarRejillas).
        /// </summary>
        private void CargarDatos()
        {
            // The title is the label for the client type followed by the client's code.
            this.Text = string.Format("{0} {1}", Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(_tipoOrigen, false), cliente.codigo);

            pnlDatosGenerales.CargarDatos(cliente, false);
            pnlDatosGenerales.Visible = true;
            // Computed after the general panel is loaded because EsBaja reads it. An active record
            // is always editable; a dropped record is editable only with the operator's
            // permission, and the same holds for its history.
            esEditable = !EsBaja() || operador.bmodifCliBaja;
            esHistoEditable = !EsBaja() || operador.bmodifHistCliBaja;

            if (pnlIndicadores.Visible)
                pnlIndicadores.CargarDatos(cliente, visibilidadcli);

            CargarDatosNotas();
            CargarDatosConfigBotones();
            MostrarOcultarBotones();
            CargarDatosAccesoCloud(cliente);
            noRecordarPorSMSToolStripMenuItem.Checked = cliente.irecnosms == 1;
            noRecordarPorCorreoToolStripMenuItem.Checked = cliente.irecnomail == 1;

            // The alert is shown modally, before any tab is loaded, only when balerta is 1 and
            // there is alert text.
            if (cliente.balerta == 1 && !string.IsNullOrEmpty(cliente.textoalerta))
            {
                Comun.Auxiliar.frmAlertaCliente frmalerta = new Comun.Auxiliar.frmAlertaCliente(cliente.textoalerta, Comun.Auxiliar.frmAlertaCliente.Tipo.Cliente);
                frmalerta.ShowDialog();
            }

            CargarRejillas();

            // fInitialized is set only after the selected tab has been loaded.
            this.fInitialized = true;
        }

        private void CargarDatosNotas()
        {
            pnlPestañaNotas1.CargarDatos(cliente.notas, false, true);
            pnlPestañaNotas2.CargarDatos(cliente.notas2, false, true);
            pnlPestañaNotas3.CargarDatos(cliente.notas3, false, true);
            pnlPestañaNotas4.CargarDatos(cliente.notas4, false, true);
            pnlPestañaNotas5.CargarDatos(cliente.notas5, false, true);
            pnlPestañaNotas6.CargarDatos(cliente.notas6, false, true);
        }

        /// <summary>
        /// Carga sólo la rejilla de la pestaña seleccionada.
        /// </summary>
        private void CargarRejillas()
        {
            // Guards against calls made before Inicializar finishes, when the tab manager and
            // panels may not be ready.
            if (!inicializado)
                return;

            // Every known tab loads its panel and returns straight away, so only the default case
            // reaches the custom-tab check below.
            switch (PestañaSeleccionada)
            {
                case pestañas.Documentación:
                    pnlPestañaDocumentacion.CargarDatosCliente(contexto, icodcli, true);
                    return;
                case pestañas.Links:
                    pnlPestañaLinks.CargarDatos(instancia, numEmpresa, operador, icodcli);
                    return;
                case pestañas.Expedientes:
                    pnlPestañaExpedientes.CargarDatosCliente(contexto, icodcli);
                    return;
                case pestañas.Contactos:
                    pnlPestañaContactos.CargarDatos(contexto, EsAlta, icodcli);
                    return;
                case pestañas.Trabajadores:
                    pnlPestañaTrabajadores.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Trabajador);
                    return;
                case pestañas.Clientes:
                    pnlPestañaClientes.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Cliente);
                    return;
                case pestañas.Alumnos:
                    pnlPestañaAlumnos.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Alumno);
                    return;
                case pestañas.Terceros:
                    pnlPestañaTerceros.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Tercero);
                    return;
                case pestañas.Pacientes:
                    pnlPestañaPacientes.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Paciente);
                    return;
                case pestañas.Mutuas:
                    pnlPestañaMutuas.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Mutua);
                    return;
                case pestañas.Potenciales:
                    pnlPestañaPotenciales.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Potencial);
                    return;
                case pestañas.Financiadores:
                    pnlPestañaFinanciadores.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Financiador);
                    return;
                case pestañas.Tutores:
                    pnlPestañaTutores.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.MascotaTutor);
                    return;
                case pestañas.Voluntarios:
                    pnlPestañaVoluntarios.CargarDatos(contexto, icodcli, _tipoOrigen, ServicioClientes.tipoCliente.Voluntario);
                    return;
                case pestañas.Colaboradores:
                    pnlPestañaColaboradores.CargarDatos(contexto, icodcli);
                    return;
                case pestañas.DatosBancarios:
                    pnlDatosBancarios.CargarDatos(instancia, numEmpresa, operador, icodcli, true);
                    return;
                case pestañas.OtrosDatos:
                    // The three other-data tabs share one panel class and differ by TipoPestaña
                    // and by the CargarDatosCliente_n call that matches it.
                    pnlPestañaOtrosDatos.Inicializar(instancia, numEmpresa, operador, icodcli, cliente, Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Clientes_1);
                    pnlPestañaOtrosDatos.CargarDatosCliente_1(cliente);
                    return;
                case pestañas.OtrosDatos2:
                    pnlPestañaOtrosDatos2.Inicializar(instancia, numEmpresa, operador, icodcli, cliente, Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Clientes_2);
                    pnlPestañaOtrosDatos2.CargarDatosCliente_2(cliente);
                    return;
                case pestañas.OtrosDatos3:
                    pnlPestañaOtrosDatos3.Inicializar(instancia, numEmpresa, operador, icodcli, cliente, Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Clientes_3);
                    pnlPestañaOtrosDatos3.CargarDatosCliente_3(cliente);
                    return;
                case pestañas.Perfil:
                    pnlPestañaPerfil.CargarDatos(instancia, numEmpresa, configuracion, icodcli, operador);
                    return;
                case pestañas.Historial:
                    pnlListaActuaciones.CargarDatos(contexto, icodcli);
                    return;
                case pestañas.HistorialRelacionado:
                    panelActuacionesRelacionadas.cargarDatosHistorialRelacionado(contexto, icodcli);
                    return;
                case pestañas.CliPers5:
                    pnlPestañaClipers5.CargarDatos(contexto, icodcli, 5);
                    return;
                case pestañas.Direcciones:
                    pnlPestañaDirecciones.CargarDatos(contexto, icodcli, 6);
                    return;
                case pestañas.Bonos:
                    pnlPestañaBonos.CargarDatos(contexto, icodcli);
                    return;
                case pestañas.Obligaciones:
                    pnlPestañaObligaciones.CargarDatos(contexto, icodcli);
                    return;
                case pestañas.DatosSociales:
                    pnlDatosSociales.InicializarDatos(contexto, cliente);
                    pnlDatosSociales.CargarDatos();
                    return;
                case pestañas.DatosFiscales:
                    pnlDatosFiscales.InicializarDatos(contexto, cliente);
                    pnlDatosFiscales.CargarDatos();
                    return;
                case pestañas.VenPolizas:
                    pnlPestañaVenPolizas.Inicializar(contexto, icodcli);
                    return;
                case pestañas.FormacionBonificada:
                    pnlPestañaFBonificadaAlum.InicializarDatos(icodcli);
                    pnlPestañaFBonificadaAlum.CargarDatos(cliente);
                    return;
                case pestañas.SubClientes:
                    pnlPestañaSubClientes.CargarDatos(contexto, icodcli, true, EsAlta, icodcliprincipal, cliente.codigo);
                    return;
                case pestañas.Medicacion:
                    pnlPestañaMedicacion.Inicializar(contexto, icodcli);
                    return;
                case pestañas.Diagnosticos:
                    pnlPestañaDiagnosticos.CargarDatos(instancia, numEmpresa, configuracion, operador, icodcli);
                    return;
                case pestañas.Centros:
                    pnlCentros.CargarDatos(contexto, icodcli, true);
                    return;
                case pestañas.HorarioLaboral:
                    pnlHorarioLaboral.Inicializar(contexto, cliente);
                    return;
                case pestañas.AtencionCliente:
                    pnlPestanaOporcli.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Codusu, icodcli);
                    return;
                case pestañas.Oportunidades:
                    pnlPestañaOportunidades.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Codusu, icodcli);
                    return;
                case pestañas.Pedidos:
                    pnlPestanaPedidos.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Codusu, icodcli);
                    return;
                case pestañas.Recobros:
                    pnlPestanaRecobros.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Codusu, icodcli);
                    return;
                case pestañas.Recetas:
                    pnlPestañaRecetas.Inicializar(contexto, icodcli);
                    return;
                case pestañas.TimeReport:
                    pnlResumenTR.Inicializar(instancia, numEmpresa, operador, icodcli, configuracion);
                    return;
                case pestañas.Correos:
                    pnlPestanaCorreos.Inicializar(icodcli);
                    return;
                case pestañas.ResumenEconomico:
                    pnlResumenEconomico.Inicializar(contexto, icodcli);
                    return;
                case pestañas.Clases:
                    pnlSesionesFormativas.CargarDatos(contexto, _tipoOrigen, icodcli);
                    return;
                case pestañas.Padres:
                    pnlDatosPadres.InicializarDatos(contexto, cliente);
                    pnlDatosPadres.CargarDatos();
                    return;
                case pestañas.HistorialExpedientes:
                    pnlListaActuacionesExpediente.CargarDatos(contexto, icodcli);
                    return;
                case pestañas.HistoriaClinica:
                    pnlHistoriaClinica.Inicializar(contexto, icodcli, true);
                    return;
                case pestañas.ProductosContratados:
                    pnlPestañaProductosContratados.Inicializar(contexto, icodcli, true);
                    return;
                default:
                    // Dynamic tabs have no enum value. They are recognised by a page name
                    // containing "pgTabDinam" and are loaded by the manager by that name.
                    if (tabPrincipal.SelectedTabPage != null && tabPrincipal.SelectedTabPage.Name.Contains("pgTabDinam"))
                        gestorPestañas.dinamPesManager.cargarDatosOpor(icodcli, tabPrincipal.SelectedTabPage.Name, -1, -1);
                    break;
            }

            // Enum values above pestañas.Personalizada stand for custom tabs, which the custom-tab
            // manager selects by that number.
            int valor = Convert.ToInt32(this.PestañaSeleccionada);
            if (valor > Convert.ToInt32(pestañas.Personalizada))
                gestorPestañas.persoPesManager.SeleccionarPestaña(valor);
        }

        #endregion

        #region Bloqueo de edición

        /// <summary>
        /// Una ficha de baja sólo la modifica el operador con permiso (bmodifclibaja); su historial, con bmodifhistclibaja.
        /// </summary>
        private void BloquearEdicion(params Control[] controles)
        {
            // Null entries are skipped. The history pages use esHistoEditable and every other
            // control uses esEditable. For a tab page only its child controls are toggled, so the
            // page itself stays enabled, and pnlPestañas itself is never disabled. btnGuardar
            // always follows esEditable, whatever controls are passed.
            foreach (Control control in controles)
            {
                if (control == null)
                    continue;
                bool editable = control == pgHistorial || control == tabHistorialExpedienteCliente ? esHistoEditable : esEditable;
                if (control is DevExpress.XtraTab.XtraTabPage pagina)
                {
                    foreach (Control hijo in pagina.Controls)
                        hijo.Enabled = editable;
                }
                else if (control != pnlPestañas)
                    control.Enabled = editable;
            }
            btnGuardar.Enabled = esEditable;
        }

        #endregion

        #region Guardar

        /// <summary>
        /// Guarda la ficha y cierra el formulario con DialogResult.OK; cerrando indica que ya se está cerrando.
        /// </summary>
        private async Task GuardarDatos(bool cerrando = false)
        {
            // A failed save leaves the form open. When cerrando is true, Close is not called
            // again.
            if (await GuardarDatosFicha())
            {
                this.DialogResult = DialogResult.OK;
                if (!cerrando)
                    this.Close();
            }
        }

        /// <summary>
        /// Vuelca los paneles en la ficha y la actualiza en la base de datos. Devuelve false si no se guardó.
        /// </summary>
        private async Task<bool> GuardarDatosFicha()
        {
            // The name check runs first, before any panel writes into cliente.
            if (string.IsNullOrWhiteSpace(pnlDatosGenerales.nombreFicha))
            {
                // A refused save leaves the form open (an OK already set, as the save message 0x187A5 sets it, would close it).
                DialogResult = DialogResult.None;
                MessageBoxHelper.ShowInfo("Para poder guardar la ficha debes cubrir el nombre.");
                return false;
            }

            // The general panel writes first. A note is copied only when its backing _pnl field is
            // set; otherwise cliente keeps the note it was loaded with.
            pnlDatosGenerales.GuardarDatos(cliente);

            if (_pnlPestañaNotas1 != null) cliente.notas = pnlPestañaNotas1.getTextoNotas();
            if (_pnlPestañaNotas2 != null) cliente.notas2 = pnlPestañaNotas2.getTextoNotas();
            if (_pnlPestañaNotas3 != null) cliente.notas3 = pnlPestañaNotas3.getTextoNotas();
            if (_pnlPestañaNotas4 != null) cliente.notas4 = pnlPestañaNotas4.getTextoNotas();
            if (_pnlPestañaNotas5 != null) cliente.notas5 = pnlPestañaNotas5.getTextoNotas();
            if (_pnlPestañaNotas6 != null) cliente.notas6 = pnlPestañaNotas6.getTextoNotas();

            // Other data is copied only while its page is still in tabPrincipal, so a page removed
            // for visibility never writes into cliente.
            if (_pnlPestañaOtrosDatos != null && tabPrincipal.TabPages.Contains(pgOtrosDatos))
                _pnlPestañaOtrosDatos.GuardarDatosCliente1(cliente);
            if (_pnlDatosSociales != null)
                _pnlDatosSociales.GuardarDatos(cliente);
            if (_pnlDatosFiscales != null)
                _pnlDatosFiscales.GuardarDatos(cliente);
            if (_pnlDatosPadres != null)
                _pnlDatosPadres.GuardarDatos(cliente);
            if (_pnlPestañaFBonificadaAlum != null)
                _pnlPestañaFBonificadaAlum.GuardarDatos(cliente);
            if (_pnlDatosBancarios != null)
                _pnlDatosBancarios.GuardarDatos(cliente);

            // The required fields set in Campos Obligatorios: a field left empty refuses the save and leaves the form open.
            if (!Modelo.Validacion.ValidadorCliente.ValidarDatosCliente(instancia, numEmpresa, cliente, out string errores))
            {
                DialogResult = DialogResult.None;
                MessageBoxHelper.ShowInfo(errores);
                return false;
            }

            // The profile panel saves on its own, and only after validation has passed.
            if (_pnlPestañaPerfil != null)
                _pnlPestañaPerfil.GuardarDatos();

            GuardarDatosRecordatorios();
            GuardarDatosAccesoCloud(cliente);

            // The lambda captures this local reference, so the thread-pool update writes the
            // object as it stands here. The UI thread is free while the update runs. EsAlta is
            // cleared afterwards, so later saves count as edits of an existing client.
            clientes guardar = cliente;
            await Task.Run(() => ServicioClientes.actualizarCliente(instancia, numEmpresa, guardar));

            EsAlta = false;
            return true;
        }

        /// <summary>
        /// Sets the privacy level and writes the client at once, on the calling thread, without
        /// copying the panels or validating.
        /// </summary>
        private void cambiarNivelSeguridad(short? valor)
        {
            cliente.inivelprivacidad = valor;
            ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
        }

        #endregion

        #region Ventanas relacionadas

        /// <summary>
        /// A null form means there is nothing to open. The form moves to an entry only when it is
        /// visible and both FechaSeg and LineaSeg are set.
        /// </summary>
        private void AbrirHistorial()
        {
            var frm = Historial.frmListaActuaciones.CrearFormularioListaSegcli(contexto, icodcli, esHistoEditable);
            if (frm == null) return;
            GestionVentanas.AbrirVentanaUnica(frm);
            if (frm.Visible && FechaSeg != null && LineaSeg != null)
            {
                frm.PosicionarEnActuacion((DateTime)FechaSeg, (int)LineaSeg);
                frm.BringToFront();
            }
        }

        private void PosicionarEnHistorial()
        {
            // Opens the history only when there is an entry to move to.
            if (FechaSeg != null && LineaSeg != null) AbrirHistorial();
        }

        private void IrAFichaCuentas()
        {
            // The app setting "1" sends the accounts request to the main program. Any other value,
            // or no value, opens the economic form here as a single window.
            if (ConfigurationManager.AppSettings["TempActivarEconomicoDELPHI"] == "1")
            {
                EnviarDatos.irACuentas(operador, icodcli, numEmpresa);
                return;
            }

            frmEconomico frm = frmEconomico.CrearFormEconomico(contexto, icodcli);
            GestionVentanas.AbrirVentanaUnica(frm);
        }

        /// <summary>
        /// El odontograma (odont, periodont, ortodoncia) lo abre el programa principal.
        /// </summary>
        private void AbrirOdontograma(string tipo)
        {
            EnviarDatos.AbrirOdontograma(operador, numEmpresa, icodcli, tipo);
        }

        /// <summary>
        /// Pediatría en el programa principal: -1 ventana general, 0 vacunas, 1 pesos, 2 gráficas.
        /// </summary>
        private void AbrirPediatria(int opcion)
        {
            EnviarDatos.AbrirPediatria(operador, numEmpresa, icodcli, opcion);
        }

        /// <summary>
        /// Rellena el menú de enlaces a máquinas clínicas con los enlaces activados en el fichero de
        /// configuración de enlaces (CONFIGURATION_FILE).
        /// </summary>
        private void AgregarEnlacesClinica()
        {
            // The menu is rebuilt from scratch on each call. When the configuration file does not
            // exist, enlaces keeps whatever defaults its constructor sets.
            mnuEnlacesAMaquina.Items.Clear();
            Modelo.Configuracion.ConfiguracionEnlaces enlaces = new Modelo.Configuracion.ConfiguracionEnlaces();
            if (System.IO.File.Exists(CONFIGURATION_FILE))
                enlaces.leerConfigFile(CONFIGURATION_FILE);

            string nombre = cliente.snombrecli;
            // A client with no birth date passes DateTime.MinValue to the links.
            DateTime fechaNacimiento = cliente.fechanacimiento ?? DateTime.MinValue;

            if (enlaces.kodakOn())
                AgregarEnlace("Kodak", () => EnviarDatosEnlaces.AbrirEnlaceKodak(instancia, numEmpresa, nombre, icodcli, configuracion));
            if (enlaces.digoraOn())
                AgregarEnlace("Digora", () => EnviarDatosEnlaces.AbrirEnlaceDigora(nombre));
            if (enlaces.dbswinOn())
                AgregarEnlace("DBSWin", () => EnviarDatosEnlaces.AbrirEnlaceDbsWin(cliente.codigo, nombre, fechaNacimiento));
            if (enlaces.vixWinOn())
                AgregarEnlaceGenerico("VixWin", "vixwin", nombre, fechaNacimiento);
            if (enlaces.SmartDentOn())
                AgregarEnlaceGenerico("SmartDent", "smartdent", nombre, fechaNacimiento);
            if (enlaces.sidexisOn())
                AgregarEnlaceGenerico("Sidexis", "sidexis", nombre, fechaNacimiento);

            // The separator is added only when at least one link was added, and "Configurar
            // enlaces" is always the last item.
            if (mnuEnlacesAMaquina.Items.Count > 0)
                mnuEnlacesAMaquina.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem configurar = new ToolStripMenuItem("Configurar enlaces");
            configurar.Click += mnuEnlaceMaquinas_click;
            mnuEnlacesAMaquina.Items.Add(configurar);
        }

        private void AgregarEnlace(string texto, Action abrir)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(texto);
            // The action runs on each click, not when the item is built.
            item.Click += (s, e) => abrir();
            mnuEnlacesAMaquina.Items.Add(item);
        }

        private void AgregarEnlaceGenerico(string texto, string enlace, string nombre, DateTime fechaNacimiento)
        {
            // The name and birth date were captured when the menu was built. The code, address and
            // phone fields are read from cliente only when the link is clicked, so they carry any
            // edits made since.
            AgregarEnlace(texto, () => EnviarDatosEnlaces.AbrirEnlaceGenerico(instancia, numEmpresa, enlace, icodcli, cliente.codigo, nombre, fechaNacimiento,
                cliente.campo24, cliente.sdomiciliocli, cliente.spoblacioncli, cliente.scodpostalcli, cliente.stelefonocli, cliente.smovilcli));
        }

        #endregion
    }
}
