/*
 * Drives the tab strip beside the agenda for the selected appointment. A tab manager is built or
 * reused for the current module, manager type and entity, and the code decides which history,
 * profile, notes and overdue-action pages appear. The selected page is then filled with data of
 * the appointment's client or case file. Page loaders detach the SelectedPageChanged handler while
 * they add, remove or fill pages, so that work does not re-enter the handler. Other members
 * refresh the calendar behind a reentrancy flag, turn a date-filter period into a navigator
 * selection, build the appointment-state menu and tick the interval menu item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraEditors.Controls;
using Comun.AppContext;
using Modelo.Contexto;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Servicios.ServicioPerso;
using Modelo.Servicios.ServicioClientes;
using Controles;
using Controles.IxraLix;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioEstadosCita;
using Modelo.Configuracion;
using Modelo.Gestor;
using Modelo.Notas;
using Modelo.Conversores;
using Comun.Historial;
using Comun.Expedientes;
using Comun.Expedientes.Pestañas;
using Comun.Clientes.Pestañas;
using Comun.Clientes;
using Modelo.LOPD;
using Modelo.Facturacion;
using System.ComponentModel;
using static Modelo.Servicios.ServicioDocumentos.ServicioDocumentos;
using Modelo.Agenda.Auxiliar;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class frmAgenda : MNMainForm
    {
        /// <summary>
        /// Reuses _gestorPestañasCitaActual when it reports being initialized for the same module,
        /// type and entity, and then only refreshes its entity code from the current appointment;
        /// otherwise it builds a new manager over tabPestañas. Billing modules take the entity type
        /// name passed in. Other non-agenda modules read the type from the appointment, and only
        /// when one is selected. In the agenda module the type is left as it was.
        /// </summary>
        private void CrearActualizarGestorPestaña(ModulosControl modulo, Modelo.Configuracion.Visualizacion.TipoGestorPestaña tipoGestorPes, int entidad, string tipoEntidadName)
        {
            if (_gestorPestañasCitaActual == null || !_gestorPestañasCitaActual.EsGestorInicializado(modulo, tipoGestorPes, entidad))
            {
                // The int entity is cast to PersoEntidades to resolve the code, while the
                // constructor receives the raw int.
                _gestorPestañasCitaActual = new GestorPestañas(tabPestañas, tipoGestorPes, modulo, entidad
                                                                , ObtenerCodigoEntidad((ServicioPerso.PersoEntidades)entidad));
            }
            else
            {
                _gestorPestañasCitaActual.persoPesManager.codigoId = ObtenerCodigoEntidad((ServicioPerso.PersoEntidades)entidad);
            }
            if(modulo.EsModuloFacturacion())
            {
                _gestorPestañasCitaActual.tipoEntidad = tipoEntidadName;
            }
            else if (scpAgenda.TieneCitaSeleccionada && !modulo.EsModulo(ModulosControl.AGENDA))
            {
                _gestorPestañasCitaActual.tipoEntidad = ObtenerTipoEntidad();
            }
        }

        /// <summary>
        /// Returns -1 when no appointment is selected. For Expediente, the case-file id is looked
        /// up from the appointment's number and year fields; every other entity uses the client
        /// code field directly. A null field converts to 0, and non-numeric text makes Convert
        /// throw.
        /// </summary>
        private long ObtenerCodigoEntidad(ServicioPerso.PersoEntidades entidad)
        {
            long codigo = -1;
            if (scpAgenda.TieneCitaSeleccionada)
            {
                Appointment cita = scpAgenda.CitaSeleccionada;

                if (entidad == ServicioPerso.PersoEntidades.Expediente)
                {
                    int num = Convert.ToInt32(cita.CustomFields["inumexp"]);
                    int year = Convert.ToInt32(cita.CustomFields["iyear"]);
                    codigo = ServicioExpedientes.getIdExpediente(num, year);
                }
                else
                {
                    codigo = Convert.ToInt32(cita.CustomFields["icodcli"]);
                }
            }
            return codigo;
        }

        /// <summary>
        /// Returns null when no appointment is selected or when its "tipo" field is null.
        /// </summary>
        private string ObtenerTipoEntidad()
        {
            string tipoEntidad = null;
            if (scpAgenda.TieneCitaSeleccionada)
            {
                Appointment cita = scpAgenda.CitaSeleccionada;
                tipoEntidad = cita.CustomFields["tipo"]?.ToString();
            }
            return tipoEntidad;
        }

        /// <summary>
        /// Rebuilds the set of pages for the selected appointment. Clearing the general-data page
        /// means its panel is recreated the next time that page is filled. Notes, history and
        /// profile pages are refreshed, the manager applies visibility for the selected action id,
        /// and the overdue-actions page is added if missing.
        /// </summary>
        private void AñadirTabs(bool esCliente)
        {
	        // Detached so that clearing, adding and removing pages below does not fire the
	        // page-changed handler midway; it is reattached at the end.
	        tabPestañas.SelectedPageChanged -= tabPestañas_SelectedPageChanged;
			//Limpiar pestañas
			tabDatosGenerales.Controls.Clear();

            CargarPestañasNotas();

			GestionarPestañasHistorial();

            CargarPestañaPerfil();

			// Requires _gestorPestañasCitaActual to be non-null, so CrearActualizarGestorPestaña
			// must have run before this method.
			_gestorPestañasCitaActual.AplicarVisualizacion(false, false, scpAgenda?.ActuacionSeleccionada?.id);

			if (!tabPestañas.Contains(tabActuacionesAtrasadas)) tabPestañas.TabPages.Add(tabActuacionesAtrasadas);

			tabPestañas.SelectedPageChanged += tabPestañas_SelectedPageChanged;

		}

		/// <summary>
		/// Covers the selected page with the blank panel first, so an appointment without
		/// permission, or a page no case fills, shows blank instead of the previous appointment's
		/// data. Only when the user has permission is the blank panel hidden and the page filled
		/// according to its Name.
		/// </summary>
		private void ActualizarContenidoPestañas()
        {
	        tabPestañas.SelectedPageChanged -= tabPestañas_SelectedPageChanged;
	        VaciarContenidoPestañaSeleccionada();
            if (scpAgenda.TieneCitaSeleccionada && tabPestañas.SelectedTabPage != null)
            {
	            VaciarContenidoPestañaSeleccionada();
                if (scpAgenda.TienePermisosCita)
                {
                    PNL_DUMMY_BLANCO.Visible = false;
                    // Company, action date and line come from the selected action's data
                    // dictionary, which is fetched again for each value read.
                    int numEmpresa = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["numEmpresa"]);
                    DateTime dfechaact = Convert.ToDateTime(scpAgenda.ObtenerDatosActuacion()["dfechaact"]);
                    int linea = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["linea"]);
                    // -1 marks a value not read for this appointment type; the history case relies
                    // on it to choose which number goes to the access log.
                    int icodcli = -1;
                    int inumexp = -1;
                    int iyear = -1;
                    switch (tabPestañas.SelectedTabPage.Name)
                    {
                        // Both history page names share one loader, so which list gets filled
                        // depends on whether the appointment is for a client, not on which page is
                        // selected.
                        case "tabHistorialCliente":
                        case "tabHistorialExpediente":
                            if (scpAgenda.EsCitaCliente)
                            {
                                icodcli = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["icodcli"]);
                                pnlListaActuacionesCliente.DesdePestañaAgenda = true;
                                // The history lists receive a context obtained for the action's
                                // own company rather than the form's contexto.
                                pnlListaActuacionesCliente.CargarDatos(AppContext.AppContext.GetContextoEmpresa(numEmpresa), icodcli);
                            }
                            else
                            {

                                inumexp = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["inumexp"]);
                                iyear = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["iyear"]);
                                pnlListaActuacionesExpediente.DesdePestañaAgenda = true;
                                pnlListaActuacionesExpediente.CargarDatos(AppContext.AppContext.GetContextoEmpresa(numEmpresa), inumexp, iyear);
                            }
                            // For example, a client appointment with code 120 logs 120 with iyear
                            // still -1, while a case-file appointment with number 45 logs 45
                            // together with its year.
                            RegistrarLOPD(numEmpresa, dfechaact, linea, icodcli == -1 ? inumexp : icodcli, iyear, scpAgenda.CitaSeleccionada.Description);
                            break;
                        case "tabActuacionesAtrasadas":
                            if (scpAgenda.EsCitaCliente)
                            {
                                icodcli = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["icodcli"]);
                                pnlListaActuacionesAtrasadas.DesdePestañaAgenda = true;
                                pnlListaActuacionesAtrasadas.CargarDatos(AppContext.AppContext.GetContextoEmpresa(numEmpresa), icodcli);
                            }
                            else
                            {

                                inumexp = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["inumexp"]);
                                iyear = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["iyear"]);
                                pnlListaActuacionesAtrasadas.DesdePestañaAgenda = true;
                                pnlListaActuacionesAtrasadas.CargarDatos(AppContext.AppContext.GetContextoEmpresa(numEmpresa), inumexp, iyear);
                            }
                            // After loading for either entity, the overdue list's grouped view is
                            // refreshed with false.
                            pnlListaActuacionesAtrasadas.ActualizarVistaAgrupada(false);
                            break;
                        case "tabAdjuntos":
                            if (scpAgenda.EsCitaCliente)
                            {
                                icodcli = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["icodcli"]);
                                // Attachments use the form's contexto, unlike the history and
                                // overdue lists, which get a per-company context.
                                pnlPestañaDocumentacion.CargarDatosActuacionCliente(contexto, icodcli, dfechaact, linea);
                            }
                            else
                            {
                                inumexp = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["inumexp"]);
                                iyear = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["iyear"]);
                                pnlPestañaDocumentacion.CargarDatosActuacionExpediente(contexto, inumexp, iyear, dfechaact, linea);
                            }
                            break;
                        case "tabDatosGenerales":
                            // The general-data panel is built once and found again by its Name on
                            // later visits; AñadirTabs clears it so the next appointment gets a
                            // fresh panel sized to the tab width minus its horizontal margin.
                            if (tabDatosGenerales.Controls.Find("pnlDatosGeneralesAgenda", true).Length == 0)
                            {
                                var pnl = new pnlDatosGeneralesAgenda(scpAgenda.CitaSeleccionada,
                                    Convert.ToInt32(scpAgenda.CitaSeleccionada.CustomFields["subusu"]),
                                    this.tabPestañas.Width - this.tabPestañas.Margin.Horizontal,
                                    scpAgenda.MenuConfigPanel, 4, true);
                                pnl.Name = "pnlDatosGeneralesAgenda";
                                tabDatosGenerales.Controls.Add(pnl);
                            }
                            break;
                        case "tabPerfil":
                            // The profile case reads the client code without checking the
                            // appointment type; CargarPestañaPerfil keeps this page present only
                            // for client appointments.
                            icodcli = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["icodcli"]);
                            pnlPestañaPerfil.CargarDatos(Instancia, NumEmpresa, this.Configuracion, icodcli);
                            break;
                    }
	                // Notes are reloaded after any page fill; they come from the cached
	                // _listaNotasMN when it is already set.
	                CargarPestañasNotas();

					//Al final de todo, seleccionar pestañas
					if (_gestorPestañasCitaActual != null) _gestorPestañasCitaActual.persoPesManager.SeleccionarPestaña(System.Convert.ToInt32(tabPestañas.SelectedTabPage.Tag));

				}
			}

		    // Reattached only after the page's content and manager selection are settled, so those
		    // changes never re-enter this method.
		    tabPestañas.SelectedPageChanged += tabPestañas_SelectedPageChanged;
		}

        /// <summary>
        /// Gestiona las pestañas de historial en función de si se está viendo una cita con cliente o expediente
        /// </summary>
        private void GestionarPestañasHistorial()
        {
	        var esCliente = scpAgenda.EsCitaCliente;
			//Recuperar la pestaña de historial correcta (cliente o expediente)
	        var tabHistorial = esCliente ? tabHistorialExpediente : tabHistorialCliente;
	        // For a client appointment, tabHistorialCliente is kept or added and
	        // tabHistorialExpediente is removed; for a case-file appointment it is the reverse.
	        var tabPre = esCliente ? tabHistorialCliente : tabHistorialExpediente;

	        //Añadir la correcta si no está y eliminar la otra
	        if (!tabPestañas.Contains(tabPre)) tabPestañas.TabPages.Add(tabPre);
	        if (tabPestañas.Contains(tabHistorial)) tabPestañas.TabPages.Remove(tabHistorial);
		}

        private void CargarPestañaPerfil()
        {
            // The profile page is shown only for client appointments whose client type sees the
            // profile tab on the client card. In every other case it is removed.
            var visualizarPerfil = false;
            if (scpAgenda.EsCitaCliente && scpAgenda.TieneCitaSeleccionada)
            {
                Dictionary<string, object> datosActuacion = scpAgenda.ObtenerDatosActuacion();
                // The action's tipobd value is cast to the client type, and that type's visibility
                // settings decide through verPerfil whether the page is shown.
                ServicioClientes.tipoCliente tipoCliente = (ServicioClientes.tipoCliente)Convert.ToInt32(datosActuacion["tipobd"]);
                visualizarPerfil = Modelo.Visibilidad.VisibilidadClientes.ObtenerVisibilidad(contexto, tipoCliente).verPerfil;
                if (visualizarPerfil)
                {
                    int icodcli = Convert.ToInt32(scpAgenda.ObtenerDatosActuacion()["icodcli"]);
                    pnlPestañaPerfil.CargarDatos(Instancia, NumEmpresa, this.Configuracion, icodcli);
                    if (!tabPestañas.Contains(tabPerfil)) tabPestañas.TabPages.Add(tabPerfil);
                }
            }
            // Also removes the page when there is no selected client appointment, since
            // visualizarPerfil then stays false.
            if (!visualizarPerfil && tabPestañas.Contains(tabPerfil)) tabPestañas.TabPages.Remove(tabPerfil);
        }

        /// <summary>
        /// Does nothing without a selected action. The notes list is fetched only while the field
        /// is null and is reused on later calls, so a different action's notes appear only after
        /// the field has been set back to null. The list must hold at least six entries, one per
        /// page, or the indexing throws.
        /// </summary>
        private void CargarPestañasNotas()
        {
	        if (scpAgenda.ActuacionSeleccionada != null)
			{
				if (_listaNotasMN == null) _listaNotasMN = GestorNotas.obtenerNotasMN(contexto, scpAgenda.ActuacionSeleccionada);
				tabNotas1.Text = _listaNotasMN[0].Etiqueta;
				tabNotas2.Text = _listaNotasMN[1].Etiqueta;
				tabNotas3.Text = _listaNotasMN[2].Etiqueta;
				tabNotas4.Text = _listaNotasMN[3].Etiqueta;
				tabNotas5.Text = _listaNotasMN[4].Etiqueta;
				tabNotas6.Text = _listaNotasMN[5].Etiqueta;

                pnlPestañaNotas1.CargarDatos(_listaNotasMN[0].Texto, false, true);
                pnlPestañaNotas2.CargarDatos(_listaNotasMN[1].Texto, false, true);
                pnlPestañaNotas3.CargarDatos(_listaNotasMN[2].Texto, false, true);
                pnlPestañaNotas4.CargarDatos(_listaNotasMN[3].Texto, false, true);
                pnlPestañaNotas5.CargarDatos(_listaNotasMN[4].Texto, false, true);
                pnlPestañaNotas6.CargarDatos(_listaNotasMN[5].Texto, false, true);

			}
		}

        /// <summary>
        /// Vacía el contenido de las pestañas, para que al seleccionar otra cita, el formulario no muestre los datos de la cita anterior
        /// </summary>
        private Panel VaciarContenidoPestañaSeleccionada()
        {
			if (tabPestañas.SelectedTabPage != null)
			{
				// The single shared blank panel moves into whichever page is selected, because
				// adding a control to another collection takes it off its previous parent.
				// BringToFront places it over the page's own controls.
				if (!tabPestañas.SelectedTabPage.Controls.Contains(PNL_DUMMY_BLANCO)) tabPestañas.SelectedTabPage.Controls.Add(PNL_DUMMY_BLANCO);
				PNL_DUMMY_BLANCO.Visible = true;
				PNL_DUMMY_BLANCO.BringToFront();
			}
			return PNL_DUMMY_BLANCO;
        }
	    
	    /// <summary>
	    /// Logs the access only when logging is enabled for this instance and company. Client
	    /// appointments log codigo as the client code; case-file appointments log codigo as the
	    /// case number together with iyear.
	    /// </summary>
	    private void RegistrarLOPD(int numEmpresa, DateTime dfechaact, int linea, int codigo, int iyear, string sactuacion)
	    {
		    if (GestorLopd.GestionLogsActivada(Instancia, numEmpresa))
		    {
			    if (scpAgenda.EsCitaCliente) RegistroAccionesLopd.RegistrarAccesoActuCli(Instancia, numEmpresa, Operador, codigo, dfechaact, linea, sactuacion);
			    else RegistroAccionesLopd.RegistrarAccesoActuExp(Instancia, numEmpresa, Operador, codigo, iyear, dfechaact, linea, sactuacion);
		    }
	    }

        /// <summary>
        /// Starts from the instance-wide interval. When per-user agenda configuration is on, it
        /// reads the agenda configuration of the operator tied to the first selected resource, or
        /// of code 1 when that resource id is not positive, and a positive intervalominutos there
        /// overrides the default. ListaRecursosSeleccionados must hold at least one element.
        /// </summary>
        private void MarcarCheckIntervalo()
        {
            string minutosStr = Modelo.Configuracion.GestJuri.Get(Instancia).intervalo.ToString();
            if (this.Configuracion.bconfigusuariosagen)
            {
                int codigo = 1;
                if (scpAgenda.ListaRecursosSeleccionados[0] > 0)
                    codigo = ServicioComun.obtenerOperadorUsuario(Instancia, NumEmpresa, scpAgenda.ListaRecursosSeleccionados[0]);
                Modelo.Entidades.confagenda confagenda =
                Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionAgenda(Instancia, codigo);
                if (confagenda.intervalominutos > 0) minutosStr = confagenda.intervalominutos.ToString();
            }
            // Every drop-down item must be a ToolStripMenuItem, or the foreach cast throws; all
            // items are unchecked first so that at most one ends up checked.
            foreach (ToolStripMenuItem item in mnuIntervaloMinutos.DropDownItems) item.Checked = false;
            var intervalo =
                mnuIntervaloMinutos.DropDownItems.Cast<ToolStripMenuItem>()
                    .FirstOrDefault(i => Regex.Replace(i.Name, @"[^\d]", "") == minutosStr);
            if (intervalo != null) intervalo.Checked = true;
        }

        void scpAgenda_VisibleIntervalChanged(object sender, EventArgs e)
        {
            // Any change in the scheduler's visible range reloads calendar data, with false as the
            // argument.
            CargarDatosCalendario(false);
        }

        /// <summary>
        /// The _actualizando flag turns nested calls made during a refresh into no-ops, and finally
        /// clears it even when loading throws. The navigator's selected ranges and the day view's
        /// top row time are captured before reloading, and TopRowTime is cleared afterwards.
        /// Setting _ultimoTipoTablaEstadoCita to null forces CargarEstadosCita to rebuild the state
        /// menu next time.
        /// </summary>
        private void Actualizar(string idAct = null)
        {
            if (!_actualizando)
            {
	            try
	            {
		            _actualizando = true;
		            _idActSeleccionadaVistaLista = idAct;
		            DiasSeleccionadosCalendario =
			            new List<DateRange>(dateNavigator.SelectedRanges);
		            this.scpAgenda.TopRowTime = scpAgenda.SchedulerControl.DayView.TopRowTime;
		            this.filtroCambiadoDesdeCalendario = true;
		            CargarDatos(true, true);
		            CargarEscala();
		            scpAgenda.TopRowTime = null;
		            _ultimoTipoTablaEstadoCita = null;
		            // With the availability view shown, working hours, availability data and
		            // filters are reloaded, and the navigator's cell style provider is rebuilt
		            // from the fresh availability totals and schedules.
		            if (pnlVistaDisponibilidad.Visible)
		            {
			            this.CargarHorarioLaboral();
			            CargarDatosDisponibilidad(false);
			            FiltrarDatosVistaDisponibilidad(false);
			            if (pnlVistaDisponibilidad.Visible) agregarFiltroDisponibilidad();
			            dateNavigator.CellStyleProvider = null;
			            dateNavigator.CellStyleProvider =
				            new CustomCellStyleProvider(dateNavigator, _datosVistaDisponibilidad,
					            obtenerTotalDisponibilidad(), _listaHorarios);
		            }
	            }
	            catch (Exception m)
	            {
		            throw m;
	            }
	            finally
	            {
		            _actualizando = false;
	            }
            }
        }

        /// <summary>
        /// Returns false when no period is chosen. It returns true only for the listed periods that
        /// are relative to the current date, such as this week or the last 30 days.
        /// </summary>
        private bool PeriodoMantenibleSeleccionado()
        {
            if (this.pnlFiltroMultiple.PeriodoFechas == null) return false;
            var periodosCalculados = new List<consulta.TipoPeriodo>
            {
                consulta.TipoPeriodo.EstaSemana,
                consulta.TipoPeriodo.Ultimos7Dias,
                consulta.TipoPeriodo.SEMANA_ANHO_SIGUIENTE,
                consulta.TipoPeriodo.EsteMes,
                consulta.TipoPeriodo.MesAnterior,
                consulta.TipoPeriodo.ProximoMes,
                consulta.TipoPeriodo.Ultimos30Dias,
                consulta.TipoPeriodo.Proximos30Dias,
                consulta.TipoPeriodo.SemanaLaboral,
                consulta.TipoPeriodo.Ultimos15Dias,
                consulta.TipoPeriodo.Proximos15Dias,
                consulta.TipoPeriodo.EsteAño,
                consulta.TipoPeriodo.SEG365DIAS,
                consulta.TipoPeriodo.ANUALPASADO
            };
            return periodosCalculados.Contains(this.pnlFiltroMultiple.PeriodoFechas.Value);
        }

        /// <summary>
        /// Computes a range whose end is exclusive. Month and year periods are anchored to today,
        /// "last N days" periods end at the navigator's selection end, and "next N days" periods
        /// start at its selection start. For example, with EstaSemana and a Thursday selection
        /// start, the start walks back to Monday and the end is the following Monday; SemanaLaboral
        /// ends five days after Monday, on Saturday. Periods without their own case,
        /// SEMANA_ANHO_SIGUIENTE among them, fall to a 7-day range.
        /// </summary>
        private void SeleccionarPeriodoEquivalente()
        {
            DateTime selectionStart = dateNavigator.SelectionStart;
            DateTime selectionEnd;
            //Definición de fechas para ejecutar la consulta desde la fecha seleccionada
            switch (this.pnlFiltroMultiple.PeriodoFechas)
            {
                case consulta.TipoPeriodo.EsteMes:
                    selectionStart = new DateTime(DateTime.Today.Date.Year, DateTime.Today.Date.Month, 1);
                    selectionEnd = selectionStart.AddMonths(1);
                    break;
                case consulta.TipoPeriodo.MesAnterior:
                    selectionStart = new DateTime(DateTime.Today.Date.AddMonths(-1).Year, DateTime.Today.Date.AddMonths(-1).Month, 1);
                    selectionEnd = selectionStart.AddMonths(1);
                    break;
                case consulta.TipoPeriodo.ProximoMes:
                    selectionStart = new DateTime(DateTime.Today.Date.AddMonths(1).Year, DateTime.Today.Date.AddMonths(1).Month, 1);
                    selectionEnd = selectionStart.AddMonths(1);
                    break;
                case consulta.TipoPeriodo.Ultimos30Dias:
                    selectionEnd = dateNavigator.SelectionEnd;
                    selectionStart = selectionEnd.AddDays(-30);
                    break;
                case consulta.TipoPeriodo.Proximos30Dias:
                    selectionEnd = selectionStart.AddDays(30);
                    break;
                case consulta.TipoPeriodo.Ultimos15Dias:
                    selectionEnd = dateNavigator.SelectionEnd;
                    selectionStart = selectionEnd.AddDays(-15);
                    break;
                case consulta.TipoPeriodo.Proximos15Dias:
                    selectionEnd = selectionStart.AddDays(15);
                    break;
                case consulta.TipoPeriodo.Ultimos7Dias:
                    selectionEnd = dateNavigator.SelectionEnd;
                    selectionStart = selectionEnd.AddDays(-7);
                    break;
                case consulta.TipoPeriodo.SemanaLaboral:
                case consulta.TipoPeriodo.EstaSemana:
                    while (selectionStart.DayOfWeek != System.DayOfWeek.Monday) selectionStart = selectionStart.AddDays(-1);
                    selectionEnd = selectionStart.AddDays(this.pnlFiltroMultiple.PeriodoFechas == consulta.TipoPeriodo.EstaSemana ? 7 : 5);
                    break;
                case consulta.TipoPeriodo.SEG365DIAS:
                    selectionEnd = selectionStart.AddDays(365);
                    break;
                case consulta.TipoPeriodo.ANUALPASADO:
                    selectionStart = new DateTime(DateTime.Today.Date.AddYears(-1).Year, 1, 1);
                    selectionEnd = new DateTime(DateTime.Now.Year, 1, 1);
                    break;
                case consulta.TipoPeriodo.EsteAño:
                    selectionStart = new DateTime(DateTime.Now.Year,1,1);
                    selectionEnd = new DateTime(DateTime.Now.Year+1,1,1);
                    break;
                default:
                    selectionEnd = selectionStart.AddDays(7);
                    break;
            }

            dateNavigator.SelectionChanged -= dateNavigator_SelectionChanged;
            // EsteAño switches to month view and every other period to day view. DayCount is the
            // range length in days, for example 7 for a week or 28 to 31 for a month.
            this.scpAgenda.ViewType = this.pnlFiltroMultiple.PeriodoFechas == consulta.TipoPeriodo.EsteAño ? SchedulerViewType.Month : SchedulerViewType.Day;
            this.scpAgenda.DayCount = (selectionEnd - selectionStart).Days;
            // The selection is set while the navigator's SelectionChanged handler is detached, so
            // it does not react to this programmatic change.
            dateNavigator.SetSelection(selectionStart, selectionEnd);
            dateNavigator.SelectionChanged += dateNavigator_SelectionChanged;
        }

        /// <summary>
        /// Picks the client (segcli) or case-file (segexp) state table from the appointment type.
        /// The menu is rebuilt only for a non-empty table, and only when the table type changed or
        /// mnuCambiarEstado's item count differs from the row count. Only rows with activo = 1
        /// become items, so a table holding inactive rows never matches that count and is rebuilt
        /// on every call.
        /// </summary>
        private void CargarEstadosCita(ToolStripItemCollection items)
        {
            DataTable dtEstadosCita;
            ServicioEstadosCita.TipoTablaEstados tipoTabla;
            if (scpAgenda.EsCitaCliente)
            {
                dtEstadosCita = scpAgenda.EstadosCita[ServicioEstadosCita.TipoTablaEstados.segcli]; 
                tipoTabla = ServicioEstadosCita.TipoTablaEstados.segcli;
            }
            else
            {
                dtEstadosCita = scpAgenda.EstadosCita[ServicioEstadosCita.TipoTablaEstados.segexp];
                tipoTabla = ServicioEstadosCita.TipoTablaEstados.segexp;
            }
            if (dtEstadosCita != null && dtEstadosCita.Rows.Count > 0 && (mnuCambiarEstado.DropDownItems.Count != dtEstadosCita.Rows.Count ||
                _ultimoTipoTablaEstadoCita != tipoTabla))
            {
                _ultimoTipoTablaEstadoCita = tipoTabla;
                items.Clear();
                foreach (var estado in dtEstadosCita.AsEnumerable().Where(r => Convert.ToInt16(r["activo"]) == 1))
                {
                    // Each item's icon is a circle drawn in the state's colour, stored as a
                    // Delphi-style integer and converted to a Color.
                    Image imgColor = Modelo.Conversores.Imagenes.CrearImagenCirculo(Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(estado["color"])));
                    ToolStripMenuItem mnuEstado = new ToolStripMenuItem(estado["descripcion"].ToString(), imgColor, (s, e) =>
                    {
                        // The handler captures its row, so clicking the item sets that row's state
                        // id; the list view then refreshes through Actualizar so the change shows.
                        scpAgenda.CambiarEstadoCita(Convert.ToInt16(estado["id"]));
                        if (TipoVista == TipoVistaAgenda.Lista) Actualizar(null);
                    } );
                    items.Add(mnuEstado);
                }
            }
        }

        private void EnviarWhatsapp(bool enviarConPredeterminada = false)
        {
            // Sends through the list panel when it is visible, otherwise through the scheduler;
            // the flag is passed through to either one.
            if (pnlListaActuaciones.Visible)
                pnlListaActuaciones.EnviarWhatsApp(enviarConPredeterminada);
            else
                scpAgenda.EnviarWhatsApp(enviarConPredeterminada);
        }
        private void VisualizarTabActuacioneAtrasadas()
        {
            // The overdue-actions page is visible only in the Pestañas and ListadoPestañas views.
            tabActuacionesAtrasadas.PageVisible = TipoVista == TipoVistaAgenda.Pestañas || TipoVista == TipoVistaAgenda.ListadoPestañas;
        }
    }
}
