/*
 * Wires the agenda form's menus and buttons to their actions. Most handlers pass the work to the
 * scheduler panel scpAgenda, and opening handlers work out which items are enabled or visible from
 * the current selection and the configuration flags each time a menu opens. Configuration handlers
 * save a setting through ServicioComun and clear cached values in AppContext so they load again.
 * They then reload data with CargarDatos and redraw the calendar settings. The reloads read the
 * form's shared state: Configuracion, _empresas and the list and availability data.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Historial;
using Comun.Odontograma.Auxiliar;
using Comun.OpcionesRaton;
using Comun.PlantillasWord.Auxiliar;
using Comun.Seguridad;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using Modelo;
using Modelo.Agenda;
using Modelo.Agenda.Auxiliar;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class frmAgenda : Controles.IxraLix.MNMainForm
    {
        #region Eventos

        #region Menú Editar

        /// <summary>
        /// The handler is async void, so any exception from the awaited call must be caught here.
        /// Otherwise it would go to the WinForms synchronization context instead of reaching the
        /// user as a message.
        /// </summary>
        private async void mnuOpcionesRealizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Awaited so the list reload below runs only after the appointments have been
                // marked.
                await scpAgenda.MarcarRzdNoRzd();

                // Only the list view is reloaded here, and only while its panel is visible.
                if (pnlListaActuaciones.Visible)
                   CargarDatos(true, false);
            }
            catch (Exception exc)
            {
                // The user sees only the short exception message, while the log below records
                // exc.ToString() with the full stack trace.
                MessageBoxHelper.ShowError($"Se ha producido un error al marcar la actuación como realizada: {exc.Message}");
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ErrorDeSistema, Instancia);
            }
        }

        private void mnuOpcionesEnviarSMS_Click(object sender, EventArgs e)
        {
            scpAgenda.EnviarSMS();
        }

        /// <summary>
        /// Runs every time the context menu opens, so item states always match the selection at
        /// that moment. hayUnaCitaSeleccionada means exactly one appointment is selected. Items
        /// that act on a single appointment (Ir a, SMS, traspasar, asociar a bono) require it as
        /// well as TieneCitaSeleccionada. Items that can act on a selection (colour, realizar,
        /// mover) need only TieneCitaSeleccionada.
        /// </summary>
        private void menuOpciones_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool hayUnaCitaSeleccionada = scpAgenda.SchedulerControl.SelectedAppointments.Count == 1;

            mnuOpcionesIrA.Enabled = scpAgenda.TieneCitaSeleccionada && hayUnaCitaSeleccionada;
            // Uses Visible rather than Enabled: with several appointments selected, or with
            // bverodontograma not equal to 1, the item is hidden entirely.
            mnuIrAOdontograma.Visible = (Configuracion.bverodontograma == 1) && hayUnaCitaSeleccionada;
            mnuOpcionesAsignarColor.Enabled = scpAgenda.TieneCitaSeleccionada;
            // Copy, cut and paste are disabled while the list panel is shown. Paste depends on a
            // selected time interval rather than on a selected appointment.
            mnuCopiar.Enabled = scpAgenda.TieneCitaSeleccionada && !pnlListaActuaciones.Visible;
            mnuCortar.Enabled = scpAgenda.TieneCitaSeleccionada && !pnlListaActuaciones.Visible;
            mnuPegar.Enabled = scpAgenda.TieneIntervaloSeleccionado && !pnlListaActuaciones.Visible;
            mnuOpcionesRealizar.Enabled = scpAgenda.TieneCitaSeleccionada;
            mnuOpcionesEnviarSMS.Enabled = scpAgenda.TieneCitaSeleccionada && hayUnaCitaSeleccionada;
            traspasarToolStripMenuItem.Enabled = scpAgenda.TieneCitaSeleccionada && hayUnaCitaSeleccionada;
            mnuMoverActuaciones.Enabled = scpAgenda.TieneCitaSeleccionada;
            mnuAsociarABono.Visible = Configuracion.VerSistemaBonos;
            mnuSeparadorAsociarABono.Visible = Configuracion.VerSistemaBonos;
            // Besides the bono system being on and exactly one appointment being selected, the
            // appointment must belong to a client (EsCitaCliente).
            mnuAsociarABono.Enabled = Configuracion.VerSistemaBonos && scpAgenda.TieneCitaSeleccionada && hayUnaCitaSeleccionada && scpAgenda.EsCitaCliente;

            // The state submenu and its separator are shown when the general state field is on, or
            // when expedientes are in use with their own state flag on.
            var mostrarMenuCambiarEstado = Configuracion.bVerCampoEstadoCita || (Configuracion.VerExpedientes && Configuracion.bVerCampoEstadoCita_Expediente);
            mnuCambiarEstado.Visible = mostrarMenuCambiarEstado;
            separadorCambiarEstado.Visible = mostrarMenuCambiarEstado;

            // Visibility and enablement are separate: the submenu can be shown but disabled. Its
            // items are rebuilt by CargarEstadosCita only when it is enabled.
            var mostrarMenu = scpAgenda.TieneCitaSeleccionada && scpAgenda.VerCampoEstadoCita;
            mnuCambiarEstado.Enabled = mostrarMenu;
            if (mostrarMenu)
                CargarEstadosCita(mnuCambiarEstado.DropDownItems);

            #region Opciones de raton

            // Handler that opens the mouse options. It is given to ObtenerMenuConOpcionesFavoritas
            // together with menuOpciones.
            EventHandler ev = null;
            ev = (o, s) => { scpAgenda.AbrirOpcionesRaton(); };

            OpcionesDisponiblesRaton.ObtenerMenuConOpcionesFavoritas(menuOpciones, ev);

            #endregion

            // The menu is handed to the panel only after all its items have been configured above.
            scpAgenda.MenuContextual = menuOpciones;
        }

        #endregion

        #region Menú Acciones

        /// <summary>
        /// Passes false; mnuCobroPendiente_Click calls the same method with true.
        /// </summary>
        private void btnCobrar_Click(object sender, EventArgs e)
        {
            scpAgenda.CobrarAgenda(false);
        }

        private void mnuCobroPendiente_Click(object sender, EventArgs e)
        {
            scpAgenda.CobrarAgenda(true);
        }

        private void menuCobrar_Click(object sender, EventArgs e)
        {
            scpAgenda.CobrarConFactura();
        }

        private void cobrarAAseguradoraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            scpAgenda.CobraraAseguradora();
        }

        private void traspasarToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            scpAgenda.Traspasar();
        }

        private void mnuAsociarABono_Click(object sender, EventArgs e)
        {
            scpAgenda.AsociarDesasociarBono();
        }

        /// <summary>
        /// Actualizar(null) runs after the move so the view shows the appointments in their new
        /// places.
        /// </summary>
        private void mnuMoverActuaciones_Click(object sender, EventArgs e)
        {
            scpAgenda.MoverActuaciones();
            Actualizar(null);
        }

        #endregion

        #region Menú Imprimir

        private void btnImrimir_Click(object sender, EventArgs e)
        {
            scpAgenda.ImprimirPlantillaWord();
        }

        /// <summary>
        /// The calendar and tab views print the scheduler itself. Every other view prints
        /// _datosVistaLista using the current grid's columns.
        /// </summary>
        private void mnuImprimirVista_Click(object sender, EventArgs e)
        {
            if (TipoVista == TipoVistaAgenda.Calendario || TipoVista == TipoVistaAgenda.Pestañas)
            {
                scpAgenda.ImprimirVistaAgenda();
            }
            else
            {
                scpAgenda.ImprimirVistaLista(_datosVistaLista, pnlListaActuaciones.getCurrentGrid().Columns);
            }
        }

        /// <summary>
        /// The list data is loaded and filtered again before printing, in that order, so the
        /// listing is current even when the list view is not shown.
        /// </summary>
        private void mnuImprimirListado_Click(object sender, EventArgs e)
        {
            CargarDatosVistaLista();
            FiltrarDatosVistaLista();

            scpAgenda.ImrprimirListados(_datosVistaLista);
        }

        /// <summary>
        /// The Word and PDF custom listings both use the Agenda origin; the PDF handler differs
        /// only by passing true.
        /// </summary>
        private void mnuListadoPersonalizadoWord_Click(object sender, EventArgs e)
        {
            ExportarExcel(Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer.OrigenListado.Agenda);
        }

        private void mnuListadoPersonalizadoPDF_Click(object sender, EventArgs e)
        {
            ExportarExcel(Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer.OrigenListado.Agenda, true);
        }

        private void wordToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            scpAgenda.ImprimirPlantillaWord();
        }

        private void pDFToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            scpAgenda.ImprimirPlantillaPDF();
        }

        private void wacomToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            scpAgenda.ImprimirWacom();
        }

        private void mnuImprimirTicket_Click(object sender, EventArgs e)
        {
            // The ticket uses the Word template path with the imprimirTicketAgenda action.
            scpAgenda.ImprimirPlantillaWord(false, false, EnviarDatos.origenTipoImpresion.Ninguno, WordHelper.accionImprimir.imprimirTicketAgenda, true);
        }

        /// <summary>
        /// The ticket item and its separator are shown or hidden together according to bverimpcita.
        /// </summary>
        private void mnuImprimir_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mnuImprimirTicket.Visible = Configuracion.bverimpcita;
            separadorImpTickets2.Visible = Configuracion.bverimpcita;
        }

        #endregion

        #region Menú Comunicarse

        private void mnuMensajeInterno_Click(object sender, EventArgs e)
        {
            scpAgenda.EnviarMensajeInterno();
        }

        #endregion

        #region Botones de botonera

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // Anchors the menu at the button's bottom-right corner and opens it below and to the
            // left, so it drops down under the button.
            menuConfiguracion.Show(btnConfiguracion, new System.Drawing.Point(btnConfiguracion.Width, btnConfiguracion.Height), ToolStripDropDownDirection.BelowLeft);
        }
        #endregion

        #region Menú opciones de ratón

        private void mnuOpcionesRaton_Click(object sender, EventArgs e)
        {
            scpAgenda.AbrirOpcionesRaton();
        }

        #endregion

        #region Menú configuración

        /// <summary>
        /// Opens the general configuration with the "agendaNuevaHG" key. After the call returns,
        /// the cached user configuration is forced to reload before CargarDatos and the calendar
        /// settings run, so they read the new values.
        /// </summary>
        private void mnuHorarioGeneral_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirConfigGenerales(Operador, NumEmpresa, "agendaNuevaHG");

            AppContext.AppContext.ContextoUsu.ForzarRecargaConfig();

            CargarDatos(true, false);

            CargarConfiguracionCalendario();
            MostrarHorasFueraOficina();
        }

        private void mnuHorarioTrabajador_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirGestorConsultas(Instancia, Operador, Modelo.Gestor.ModulosControl.AGENDAHORARIO);

            CargarDatos(true, false);
        }

        /// <summary>
        /// Clears more cached state than the working-hours handler: the selection colour
        /// configuration, and GestJuri's Inicializado flag for this instance. It then applies the
        /// new settings to fields, data, calendar, the all-day area, the interval check and button
        /// visibility.
        /// </summary>
        private void mnuConfigGenerales_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirConfigGenerales(Operador, NumEmpresa, "agendaNueva");
            AppContext.AppContext.ContextoUsu.ForzarRecargaConfig();
            AppContext.AppContext.ConfigColorSeleccion = null;
            GestJuri.Get(Instancia).Inicializado = false;
            scpAgenda.MostrarOcultarActuCampos();

            CargarDatos(true, false);

            CargarConfiguracionCalendario();
            MostrarHorasFueraOficina();

            scpAgenda.MostrarAreaTodoElDia(Configuracion.bMostrarCitasTodoElDia);

            MarcarCheckIntervalo();
            CargarVisibilidadBotones();
        }

        /// <summary>
        /// Opens a filter dialog over the companies. The list is keyed by "icodprocu", shows
        /// "snombreprocu" as "Nombre", and starts with the current NumEmpresa selected.
        /// </summary>
        private void mnuSeleccionarEmpresa_Click(object sender, EventArgs e)
        {
            List<FiltroDataTable> filtrosExtra = new List<FiltroDataTable>
            {
                new FiltroDataTable("Nombre", "snombreprocu")
            };
            var dt = ServicioComun.obtenerEmpresas(Instancia);
            var camposAMostrar = new Dictionary<string, string> { { "Nombre", "snombreprocu" } };
            var seleccionadosPorDefecto = new[] { NumEmpresa };

            using (var frm = new frmFiltrosAgenda(FILTRO_EMPRESA, dt, camposAMostrar, "icodprocu", seleccionadosPorDefecto, filtrosExtra))
            {
                frm.ClaveRegistro = CLAVE_FILTROS;

                // _empresas changes only on OK, but CargarDatos below runs even when the dialog is
                // cancelled.
                if (frm.ShowDialog() == DialogResult.OK)
                    _empresas = frm.ValoresSeleccionados;

                CargarDatos(true, false);
            };
        }

        private void mnuAccionDefectoRapida_Click(object sender, EventArgs e)
        {
            MarcarCheckActuacion(false);
        }

        private void mnuAccionDefectoCompleta_Click(object sender, EventArgs e)
        {
            MarcarCheckActuacion(true);
        }

        /// <summary>
        /// One handler is shared by all the interval items. The interval in minutes comes from the
        /// clicked item's Name with every non-digit removed. For example, a name containing the
        /// digits 15 gives "15", which is parsed to the short 15.
        /// </summary>
        private void mnuIntervaloXMin_Click(object sender, EventArgs e)
        {
            // Intervals can only be changed when the agenda is configured to show by user.
            if (!Configuracion.bconfigusuariosagen)
            {
                MessageBoxHelper.ShowInfo("Debe estar activada la opción \"Mostrar Por Usuario\" en las Configuraciones Generales de la agenda para modificar el intervalo.");
                return;
            }

            ToolStripMenuItem menu = ((ToolStripMenuItem)sender);
            string intervaloMostrar = System.Text.RegularExpressions.Regex.Replace(menu.Name, "[^\\d]", "");
            // The operator type defaults to 1. It is looked up instead when the first selected
            // resource has an id above zero, so ListaRecursosSeleccionados must contain at least
            // one element.
            int idTipoOperador = 1;

            //En caso de que se esté viendo agenda de usuarios. Comprobar el tipo de operador.
            if (scpAgenda.ListaRecursosSeleccionados[0] > 0) idTipoOperador = ServicioComun.obtenerOperadorUsuario(Instancia, NumEmpresa, scpAgenda.ListaRecursosSeleccionados[0]);

            confagenda c = ServicioComun.obtenerConfiguracionAgenda(Instancia, idTipoOperador);
            c.intervalominutos = short.Parse(intervaloMostrar);
            ServicioComun.actualizarConfiguracionAgenda(Instancia, c);
            // Clears the cached agenda configuration so the next read picks up the saved interval.
            AppContext.AppContext.ConfiguracionAgenda = null;

            //Buscamos el que estuviera marcado anteriormente y desmarcamos
            ToolStripMenuItem checkActual = mnuIntervaloMinutos.DropDownItems.Cast<ToolStripMenuItem>().FirstOrDefault(i => i.Checked);

            if (checkActual != null)
                checkActual.Checked = false;

            menu.Checked = true;

            // Applies the new interval to the scheduler's scale.
            CargarEscala();
        }

        /// <summary>
        /// MarcarAccionDobleClick runs after the change, so the check marks reflect the action just
        /// set.
        /// </summary>
        private void mnuConfigDobleClickActuacion_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerAccionDobleClick(SchedulerControlPanel.EnumAccionDobleClick.Actuacion);
            MarcarAccionDobleClick();
        }

        private void mnuConfigDobleClickActuacionPropia_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerAccionDobleClick(SchedulerControlPanel.EnumAccionDobleClick.ActuacionPropia);
            MarcarAccionDobleClick();
        }

        private void mnuConfigDobleClickTratamiento_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerAccionDobleClick(SchedulerControlPanel.EnumAccionDobleClick.Tratamiento);
            MarcarAccionDobleClick();
        }

        private void officeOutlookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirNetApp(Operador, "ConfigOneDrive.exe", "Configuración OneDrive", 30, true, "Calendario");
        }

        private void mnuAgruparNinguno_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerTipoAgrupacion(SchedulerGroupType.None);
            MarcarTipoAgrupacion();
        }

        /// <summary>
        /// Grouping by a resource type calls Actualizar before marking the option. The None and
        /// Date grouping handlers do not.
        /// </summary>
        private void mnuAgruparUsuario_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerTipoAgrupacion(SchedulerGroupType.Resource, SchedulerControlPanel.EnumTipoRecurso.Usuario);

            Actualizar();
            MarcarTipoAgrupacion();
        }

        private void mnuAgruparAula_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerTipoAgrupacion(SchedulerGroupType.Resource, SchedulerControlPanel.EnumTipoRecurso.Aula);

            Actualizar();
            MarcarTipoAgrupacion();
        }

        private void mnuAgruparFecha_Click(object sender, EventArgs e)
        {
            scpAgenda.EstablecerTipoAgrupacion(SchedulerGroupType.Date);
            MarcarTipoAgrupacion();
        }

        private void mnuBotoneraArriba_Click(object sender, EventArgs e)
        {
            // The button bar position is saved in AppContext. The message warns that the layout
            // may only change once the module is reopened.
            AppContext.AppContext.BotoneraArriba = true;
            MarcarOpcionBotonera();
            MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
        }
        private void mnuBotoneraAbajo_Click(object sender, EventArgs e)
        {
            AppContext.AppContext.BotoneraArriba = false;
            MarcarOpcionBotonera();
            MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
        }

        /// <summary>
        /// Toggles the check and sets the general and expedientes state flags to the same value,
        /// then saves each flag under its own key.
        /// </summary>
        private void mnuMostrarEstadosCita_Click(object sender, EventArgs e)
        {
            mnuMostrarEstadosCita.Checked = !mnuMostrarEstadosCita.Checked;
            Configuracion.bVerCampoEstadoCita = mnuMostrarEstadosCita.Checked;
            Configuracion.bVerCampoEstadoCita_Expediente = mnuMostrarEstadosCita.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bVerCampoEstadoCita_Expediente, "bVerCampoEstadoCita_Expediente");
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bVerCampoEstadoCita, "bVerCampoEstadoCita");
            // Both flags were just set to the same value, so the SQL file is generated only when
            // the option has been switched on.
            if (Configuracion.bVerCampoEstadoCita || Configuracion.bVerCampoEstadoCita_Expediente) Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.GenerarFicheroSQL(Instancia, NumEmpresa);

            MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");

        }

        private void mnuConfCitaOnline_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirConfigGenerales(Operador, NumEmpresa, "CitaOnline");
        }

        private void mnuPersonalizarExpedientes_Click(object sender, EventArgs e)
        {
            // Builds the field configuration dialog for expedientes from the form's Instancia,
            // NumEmpresa, Operador and Configuracion. The dialog is disposed in the finally block
            // even if ShowDialog throws, and the information panel reloads only on OK.
            var frm = new Comun.Visualizacion.frmConfigCampos(Comun.Configuracion.IfrmConfig.TipoConfig.Campos, contexto, Modelo.Configuracion.Visualizacion.IdPaneles.camposAgenda, ServicioClientes.tipoCliente.ninguno, Modelo.Configuracion.Visualizacion.VisualizacionAgenda.ObtenerListaNombreCamposExpediente(Instancia, NumEmpresa, Operador, Configuracion), Modelo.Configuracion.Visualizacion.TipoEntidadAgenda.Expedientes.ToString());
            frm.OcultarBotonesTodos = true;
            try
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    scpAgenda.RecargarPanelInformativo();
            }
            finally
            {
                frm?.Dispose();
            }
        }

        private void mnuPersonalizarBases_Click(object sender, EventArgs e)
        {
            // Same flow as the expedientes handler, but for client fields. Instance, company,
            // operator and configuration are read from contexto here.
            var frm = new Comun.Visualizacion.frmConfigCampos(Comun.Configuracion.IfrmConfig.TipoConfig.Campos, contexto, Modelo.Configuracion.Visualizacion.IdPaneles.camposAgenda, ServicioClientes.tipoCliente.ninguno, Modelo.Configuracion.Visualizacion.VisualizacionAgenda.ObtenerListaNombreCamposCliente(contexto.instancia, contexto.numEmpresa, contexto.operador, contexto.configuracion), Modelo.Configuracion.Visualizacion.TipoEntidadAgenda.Clientes.ToString());
            frm.OcultarBotonesTodos = true;
            try
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    scpAgenda.RecargarPanelInformativo();
            }
            finally
            {
                frm?.Dispose();
            }
        }

        private void mnuPosicionEmergente_Click(object sender, System.EventArgs e)
        {
            // The panel position handlers each set one position, then call MarcarOpcionPosicion to
            // update the check marks.
            scpAgenda.EstablecerPosicion(SchedulerControlPanel.EnumPosicionPanel.Emergente);
            MarcarOpcionPosicion();
        }

        private void mnuFijoArriba_Click(object sender, System.EventArgs e)
        {
            scpAgenda.EstablecerPosicion(SchedulerControlPanel.EnumPosicionPanel.Arriba);
            MarcarOpcionPosicion();
        }

        private void mnuFijoAbajo_Click(object sender, System.EventArgs e)
        {
            scpAgenda.EstablecerPosicion(SchedulerControlPanel.EnumPosicionPanel.Abajo);
            MarcarOpcionPosicion();
        }

        private void mnuPrivada_Click(object sender, EventArgs e)
        {
            scpAgenda.MarcarComoPrivada();
        }

        #endregion

        #region Menú WhatsApp

        private void menuWhatsPredeterminada_Click(object sender, EventArgs e)
        {
            // The default message is sent straight through the panel. The template and new-message
            // items go through EnviarWhatsapp with false and true respectively.
            scpAgenda.EnviarWhatsApp(true);
        }

        private void menuWhatsPlantilla_Click(object sender, EventArgs e)
        {
            EnviarWhatsapp(false);
        }

        private void menuWhatsNuevo_Click(object sender, EventArgs e)
        {
            EnviarWhatsapp(true);
        }

        #endregion

        private void tiempoActualizacion_Tick(object sender, EventArgs e)
        {
            // The periodic refresh is skipped while this form owns any open form, so a dialog
            // opened from the agenda is never refreshed underneath.
            if (this.OwnedForms.Count() == 0)
                this.Actualizar();
        }

        /// <summary>
        /// The BI and totals items behave as a mutually exclusive pair, and the setting is stored
        /// as "facturarportotalagenda", which is true when totals is checked. For example, if BI
        /// goes from unchecked to checked, totals becomes unchecked and false is saved.
        /// </summary>
        private void mnuFacturarPorBI_Click(object sender, EventArgs e)
        {
            mnuFacturarPorBI.Checked = !mnuFacturarPorBI.Checked;
            mnuFacturarPorTotales.Checked = !mnuFacturarPorBI.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, !mnuFacturarPorBI.Checked, "facturarportotalagenda");
            // The in-memory value is passed as it was before the click, so it is rewritten only
            // when it differs from the new choice.
            ActualizarConfiguracionEnMemoria(Configuracion.facturarportotalagenda, mnuFacturarPorTotales.Checked, "facturarportotalagenda");
        }

        private void mnuFacturarPorTotales_Click(object sender, EventArgs e)
        {
            mnuFacturarPorTotales.Checked = !mnuFacturarPorTotales.Checked;
            mnuFacturarPorBI.Checked = !mnuFacturarPorTotales.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, mnuFacturarPorTotales.Checked, "facturarportotalagenda");
            ActualizarConfiguracionEnMemoria(Configuracion.facturarportotalagenda, mnuFacturarPorTotales.Checked, "facturarportotalagenda");
        }

        /// <summary>
        /// Writes the setting in memory only when it differs from the checked state, which avoids a
        /// redundant set.
        /// </summary>
        private void ActualizarConfiguracionEnMemoria(bool valorEnMemoria, bool valorMarcado, string nombreopcion)
        {
            if (valorEnMemoria != valorMarcado) Configuracion.setValorConfigVisualizacion(nombreopcion, valorMarcado);
        }
        private void mnuVideoZoom_Click(object sender, EventArgs e)
        {
            scpAgenda.CrearConferenciaZoom();
        }

        private void vistaActuaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuCobrarTarjetaCorreo_Click(object sender, EventArgs e)
        {
            // Card payment requests are only allowed when the client-server setup is Cloud.
            if (!ObtenerConfiguracion.CloudClienteServidor)
            {
                MessageBoxHelper.ShowWarning("Esta opción sólo está disponible en nuestro producto Cloud");
                return;
            }
            scpAgenda.CobrarConTarjeta(true);
        }

        private void mnuCobrarTarjetaWhatsApp_Click(object sender, EventArgs e)
        {
            if (!ObtenerConfiguracion.CloudClienteServidor)
            {
                MessageBoxHelper.ShowWarning("Esta opción sólo está disponible en nuestro producto Cloud");
                return;
            }
            scpAgenda.CobrarConTarjeta(false);
        }

        private void mnuDisponibilidad_Click(object sender, EventArgs e)
        {
            // The wait cursor covers building the dialog as well as showing it, and is reset
            // before the result is checked.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            frmConfigDisponibilidad frmConfig = new frmConfigDisponibilidad(Instancia, NumEmpresa);
            frmConfig.ShowDialog();

            this.Cursor = System.Windows.Forms.Cursors.Default;

            // On OK, availability data is loaded and filtered, and the filter is reapplied if the
            // availability view is visible. The date navigator's style provider is then rebuilt
            // from the refreshed _datosVistaDisponibilidad, so the loading must happen first.
            if (frmConfig.DialogResult == DialogResult.OK)
            {
                CargarDatosDisponibilidad();
                FiltrarDatosVistaDisponibilidad();
                if (pnlVistaDisponibilidad.Visible) agregarFiltroDisponibilidad();

                dateNavigator.CellStyleProvider = null;
                dateNavigator.CellStyleProvider = new CustomCellStyleProvider(dateNavigator, _datosVistaDisponibilidad, obtenerTotalDisponibilidad(), _listaHorarios);
            }
        }

        private void mnuPeriodoPred_Click(object sender, EventArgs e)
        {
            // Same operator type lookup as the interval handler: 1 unless the first selected
            // resource has an id above zero.
            int idTipoOperador = 1;
            //En caso de que se esté viendo agenda de usuarios. Comprobar el tipo de operador.
            if (scpAgenda.ListaRecursosSeleccionados[0] > 0) idTipoOperador = ServicioComun.obtenerOperadorUsuario(Instancia, NumEmpresa, scpAgenda.ListaRecursosSeleccionados[0]);

            using (var frm = new frmPeriodoPredeterminadoAgen(Instancia, NumEmpresa, idTipoOperador))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The period is saved only when the dialog closes with OK; the using block
                    // disposes it either way.
                    frm.Guardar();
                }
            }
        }

        private void mnuCobrarTratamientos_Click(object sender, EventArgs e)
        {
            scpAgenda.CobrarTratamientos();
        }

        #endregion Eventos

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
