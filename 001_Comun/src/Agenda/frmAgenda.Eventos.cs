/*
 * Handles the agenda form's events, sending each user action to whichever view is showing: the
 * list panel, the availability panel or the scheduler control scpAgenda. Loading the form builds
 * the top buttons, companies, filters and calendars, does the first data load, and only then
 * subscribes to filter and panel changes. Row selection in the list and availability grids is
 * copied to the scheduler through SeleccionarCita. A change of scheduler selection reloads the
 * tabs and recalculates which buttons are enabled, most of which need exactly one selected
 * appointment. The date navigator's selection sets the filter panel's period and the scheduler's
 * visible intervals, and closing the form stops the timer and detaches handlers before an optional
 * cleanup step.
 */
using Color = System.Drawing.Color;
using Comun;
using Comun.AppContext;
using Comun.Historial;
using Controles.IxraLix;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using LumiSoft.Net.MIME;
using Modelo;
using Modelo.DAOs;
using Modelo.Entidades;
using static Modelo.Entidades.consulta;
using Modelo.Entidades.Plantillas;
using Modelo.Gestor;
using Modelo.Servicios;
using Modelo.Servicios.ServicioPlantillas;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Comun.Correo.Forms;
using Comun.Correo.Forms.RPA;
using Comun.PlantillasWord.Auxiliar;
using static Modelo.Correo.AuxiliarCorreo;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Modelo.DAOs.GestorConsultasDao;
using Comun.Agenda.Forms;
using Modelo.Correo;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class frmAgenda : MNMainForm
    {

        /// <summary>
        /// The setup calls run in a fixed order: companies, filters and calendars are built first,
        /// _inicializando is cleared, and then the data is loaded. The filter and panel handlers
        /// are attached after the first CargarDatos, so any change events raised during setup never
        /// reach these lambdas.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, flpBotones, pnlBotoneraSuperior, pnlOpciones, false, this);
            numEmpresaSeleccionada();
            CargarEmpresasSeleccionadas();
            CrearFiltros();
            CargarFiltroEmpresas();
            CargarCalendarios();
            _inicializando = false;
            CargarDiccionariosCamposPerso();
            CargarDatos(false, false);

            //Controles manejadores de eventos
            pnlFiltroMultiple.FiltroCambiado += (o, s) =>
            {
                // Clearing the selection before the reload stops rows picked under the old filter
                // from staying selected once the grid is refilled.
                if(pnlListaActuaciones.Visible && _TipoVista == TipoVistaAgenda.ListaSelMultiple)
                    pnlListaActuaciones.getCurrentGrid().ClearSelection();//Se limpia la selección en caso de estar en modo multiproceso.
                CargarDatos(false, false);
            };
            panelFiltroColor.FiltroCambiado += (o, s) => { CargarDatos(false, false); };
            // Only a sender of type pnlListaActuaciones has its idAct passed on, so that
            // Actualizar can work on that one actuación; any other sender causes a full
            // Actualizar.
            pnlListaActuaciones.handlerActuacionModificada += (o, s) =>
            {
                if (o is pnlListaActuaciones) Actualizar(((pnlListaActuaciones)o).idAct);
                else Actualizar();
            };
            // Uses the same type check as the list handler, so a sender of any other type,
            // including the availability panel itself, falls through to a full Actualizar.
            pnlVistaDisponibilidad.handlerActuacionModificada += (o, s) =>
            {
                if (o is pnlListaActuaciones) Actualizar(((pnlListaActuaciones)o).idAct);
                else Actualizar();
            }; 
            CargarTipoVistaAgenda();
            HabilitarBotones();
            // Scheduler selection changes arrive through this delegate rather than an event, and
            // they drive the tab and button refresh in scpAgenda_SelectionChanged.
            scpAgenda.SelectionChangedCallback = scpAgenda_SelectionChanged;
            // The navigator's cell styles are built from the availability data, its total and the
            // schedule list; btnBaja_Click replaces this provider after reloading that data.
            dateNavigator.CellStyleProvider = new CustomCellStyleProvider(dateNavigator, _datosVistaDisponibilidad, obtenerTotalDisponibilidad(), _listaHorarios);

            WindowState = FormWindowState.Maximized;
        }
        #region Eventos


        private void btnSalir_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// Passes the default-complete setting from the application context as the first flag; the
        /// list data is reloaded only while the list panel is showing.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            scpAgenda.CrearCita(AppContext.AppContext.ActuacionCompletaPorDefecto, false, false);
            if(pnlListaActuaciones.Visible) CargarDatos(true, true);
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            scpAgenda.EliminarCita();
            
            // After a deletion the list view reloads. The availability view reloads and refilters
            // its data, reapplies its filter, and builds a new style provider from the refreshed
            // _datosVistaDisponibilidad.
            if (pnlListaActuaciones.Visible) CargarDatos(true, false);
            else if (pnlVistaDisponibilidad.Visible) 
            {
                CargarDatosDisponibilidad(false);
                FiltrarDatosVistaDisponibilidad(false);
                agregarFiltroDisponibilidad();
                dateNavigator.CellStyleProvider = null;
                dateNavigator.CellStyleProvider = new CustomCellStyleProvider(dateNavigator, _datosVistaDisponibilidad, obtenerTotalDisponibilidad(), _listaHorarios);
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            // Checks the panels in this order: availability, then list, then scheduler. Only the
            // scheduler path calls Actualizar here; the panels handle their own refresh.
            if (pnlVistaDisponibilidad.Visible)  pnlVistaDisponibilidad.Modificar();
            else if (pnlListaActuaciones.Visible) pnlListaActuaciones.Modificar();
            else
            {
                scpAgenda.ModificarCita();
                Actualizar();
            }
        }

        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            scpAgenda.MostrarAdjuntos();
        }

        /// <summary>
        /// Reloads and refilters the list data before the list panel exports it; the origin
        /// defaults to FILTRADO and pdf to false.
        /// </summary>
        private void ExportarExcel(GestorConsultasDaoSqlServer.OrigenListado origen = GestorConsultasDaoSqlServer.OrigenListado.FILTRADO, bool pdf = false)
        {
            CargarDatosVistaLista(true);
            FiltrarDatosVistaLista(true);
            pnlListaActuaciones.ExportarExcel(origen, pdf);
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Does the same as ExportarExcel but lets the list panel use its own default
            // arguments.
            CargarDatosVistaLista(true);
            FiltrarDatosVistaLista(true);
            pnlListaActuaciones.ExportarExcel();
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            Actualizar();
        }

        private void menuItemSkins_Click(object sender, EventArgs e)
        {
            // Applies the style named by the clicked item's text, clears the first item that is
            // currently checked, and then checks the clicked item so one skin shows as active.
            ToolStripMenuItem menuSkin = (ToolStripMenuItem)sender;
            scpAgenda.EstablecerEstilo(menuSkin.Text);
            ToolStripMenuItem menuEstilo = mnuSkins.DropDownItems.Cast<ToolStripMenuItem>().FirstOrDefault(i => i.Checked);
            if (menuEstilo != null)
                menuEstilo.Checked = false;
            menuSkin.Checked = true;
        }

        private void btnCalendarios_Click(object sender, EventArgs e)
        {
            // Showing the calendars reloads only the calendar data; hiding them does a full
            // CargarDatos.
            MostrarOcultarCalendarios(!_calendariosVisible);
            if (_calendariosVisible) CargarDatosCalendario(true);
            else CargarDatos(true, false);
        }

        private void dateNavigator_Resize(object sender, EventArgs e)
        {
            if (_calendariosVisible)
            {
                // The selection is saved before Refresh. If the resized navigator no longer shows
                // the whole saved range, the navigator jumps to SelectionStart; for example, if
                // GetStartDate now falls after the saved start, the selection is brought back into
                // view.
                DateTime selectionStart = dateNavigator.SelectionStart;
                DateTime selectionEnd = dateNavigator.SelectionEnd;
                dateNavigator.Refresh();
                CargarDatosCalendario();
                if (dateNavigator.GetStartDate() > selectionStart || dateNavigator.GetEndDate() < selectionEnd)
                    dateNavigator.DateTime = dateNavigator.SelectionStart;
            }
            
        }

        private void dateNavigator_SelectionChanged(object sender, EventArgs e)
        {
            if (_calendariosVisible)
            {
                // Records that this filter change came from the calendar; the flag is read outside
                // this file.
                filtroCambiadoDesdeCalendario = true;

                //Si la seleccion es un multi dia se comprueba si el periodo equivalente esta seleccionado en el panel de rangos. En caso negativo se modifican las fechas del panel rangos.
                bool perioMantenibleSeleccionado = PeriodoMantenibleSeleccionado();
                // If no maintainable period matches, any pending day list in
                // DiasSeleccionadosCalendario is applied as both the navigator's ranges and the
                // scheduler's visible intervals. The list is then set to null so it is applied
                // only once.
                if (!perioMantenibleSeleccionado)
                {
                    if (DiasSeleccionadosCalendario != null && DiasSeleccionadosCalendario.Count > 0)
                    {
                        // Both handlers are detached while the ranges and intervals are changed
                        // from code, so those changes do not re-enter this method or
                        // scpAgenda_VisibleIntervalChanged; they are attached again afterwards.
                        scpAgenda.SchedulerControl.VisibleIntervalChanged -= scpAgenda_VisibleIntervalChanged;
                        dateNavigator.SelectionChanged -= dateNavigator_SelectionChanged; 
                        dateNavigator.SelectedRanges.Clear();
                        dateNavigator.SelectedRanges.AddRange(DiasSeleccionadosCalendario);
                        TimeIntervalCollection listaIntervalos = new TimeIntervalCollection();
                        foreach (DateRange rango in DiasSeleccionadosCalendario)
                            listaIntervalos.Add(new TimeInterval(rango.StartDate, rango.EndDate));
                        scpAgenda.SchedulerControl.ActiveView.SetVisibleIntervals(listaIntervalos);
                        DiasSeleccionadosCalendario = null;
                        scpAgenda.SchedulerControl.VisibleIntervalChanged += scpAgenda_VisibleIntervalChanged;
                        dateNavigator.SelectionChanged += dateNavigator_SelectionChanged; 
                    }
                    // The end date passed to the filter is one day before SelectionEnd; for
                    // example, a SelectionEnd on the 6th becomes the 5th. The period is marked
                    // Personalizado.
                    pnlFiltroMultiple.EstablecerFechasPeriodo(dateNavigator.SelectionStart, dateNavigator.SelectionEnd.AddDays(-1), TipoPeriodo.Personalizado);
                }
                else
                {
                    SeleccionarPeriodoEquivalente();
                    // Keeps the filter panel's current period type and falls back to Hoy when it
                    // has none.
                    pnlFiltroMultiple.EstablecerFechasPeriodo(dateNavigator.SelectionStart, dateNavigator.SelectionEnd.AddDays(-1), pnlFiltroMultiple.PeriodoFechas ?? TipoPeriodo.Hoy);
                }
                
                // The calendar data and scale reload on every calendar selection; the availability
                // data reloads only while that panel is showing.
                CargarDatosCalendario(); 
                CargarEscala(); 
                if(pnlVistaDisponibilidad.Visible)
                {
                    CargarDatosDisponibilidad(false);
                    FiltrarDatosVistaDisponibilidad(false);
                    if(pnlVistaDisponibilidad.Visible) agregarFiltroDisponibilidad();
                }
                dateNavigator.Refresh();
            }
        }


        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            // The resources already selected in the scheduler are passed in, and the multi-company
            // flag is true only when more than one company is loaded.
            using (frmUsuarios frmU = new frmUsuarios(Instancia, NumEmpresa,null, //No es obligatira una selecion, no le pasanmos el profesional activo.
                false, true, scpAgenda.ListaRecursosSeleccionados,false, "", true,true,true,true,false,
                Empresas.Length > 1, false, true))
            {

                if (frmU.ShowDialog() == DialogResult.OK)
                {
                    // On OK, the user tree anchoring, the selected users and the scheduler's
                    // resource filter are updated before the scale is reloaded, the data reloaded
                    // and the list refiltered.
                    cargarArbolUsuarios(frmU.AnclarPanelUsuarios);
                    pnlTreeListUsuarios.actualizarSeleccionados(frmU.listaUsuarios);
                    scpAgenda.FiltrarPorRecurso(frmU.Datos, frmU.listaUsuarios);
                    CargarEscala();
                    CargarDatos(true, false);
                    FiltrarDatosVistaLista(false);
                }
            }
        }

        private void btnAulas_Click(object sender, EventArgs e)
        {
            // Follows the same path as the users dialog, but with classrooms: on OK the scheduler
            // is filtered by the chosen classrooms and the views are reloaded.
            using (frmAulas frmA = new frmAulas(scpAgenda.ListaAulasSeleccionadas))
            {
                if (frmA.ShowDialog() == DialogResult.OK)
                {
                    scpAgenda.FiltrarPorRecurso(frmA.Datos, frmA.ListaAulas);
                    CargarEscala();
                    CargarDatos(true, false);
                    FiltrarDatosVistaLista(false);
                }
            }
        }

        private void pnlListaActuaciones_SelectionChanged(System.Windows.Forms.DataGridViewSelectedRowCollection dgvSelectedRowCollection)
        {
            // A null collection means the call came from code rather than the grid. The row for
            // the remembered _idActSeleccionadaVistaLista is selected again, and then the grid's
            // current selection is used.
            if (dgvSelectedRowCollection == null)
            {
                if (!string.IsNullOrEmpty(_idActSeleccionadaVistaLista))
                    pnlListaActuaciones.getCurrentGrid().SeleccionarFila(new Dictionary<string, object>() { { "idAct", _idActSeleccionadaVistaLista } });
                dgvSelectedRowCollection = pnlListaActuaciones.getCurrentGrid().SelectedRows;

            }

            if (dgvSelectedRowCollection.Count > 0)
            {
                var currentSelectedGrid = pnlListaActuaciones.getCurrentGrid();
                // In multi-select mode with several rows, the first id is sent with true and each
                // later id with false. For rows A, B and C this gives SeleccionarCita(A, true),
                // then (B, false) and (C, false).
                if (_TipoVista == TipoVistaAgenda.ListaSelMultiple && currentSelectedGrid.SelectedRows.Count > 1)
                {
                    List<string> idActuaciones = currentSelectedGrid.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Cells["idAct"]?.Value?.ToString()).ToList();
                    string firstId = idActuaciones.First();
                    scpAgenda.SeleccionarCita(firstId, true);
                    foreach (string idAct in idActuaciones.Skip(1))
                        scpAgenda.SeleccionarCita(idAct, false);
                }
                else
                {
                    // Otherwise only the first row of the collection is mirrored to the scheduler.
                    string idAct = dgvSelectedRowCollection[0].Cells["idAct"].Value.ToString();
                    scpAgenda.SeleccionarCita(idAct, true);
                }
                
            }
           
        }

        private void pnlVistaDisponibilidad_SelectionChanged(System.Windows.Forms.DataGridViewSelectedRowCollection dgvSelectedRowCollection)
        {
            // Same null handling as the list handler, but this panel always mirrors a single row.
            if (dgvSelectedRowCollection == null)
            {
                if (!string.IsNullOrEmpty(_idActSeleccionadaVistaLista))
                    pnlVistaDisponibilidad.getCurrentGrid().SeleccionarFila(new Dictionary<string, object>() { { "idAct", _idActSeleccionadaVistaLista } });
                dgvSelectedRowCollection = pnlVistaDisponibilidad.getCurrentGrid().SelectedRows;

            }

            if (dgvSelectedRowCollection.Count > 0)
            {
                string idAct = dgvSelectedRowCollection[0].Cells["idAct"].Value.ToString();
                scpAgenda.SeleccionarCita(idAct, true);
            }

        }

        private void btnVistaAgenda_Click(object sender, EventArgs e)
        {
            // Each view button simply switches the view type; AjustarTipoVistaAgenda does the
            // switching.
            AjustarTipoVistaAgenda(TipoVistaAgenda.Calendario);
        }

        private void btnVistaLista_Click(object sender, EventArgs e)
        {
            AjustarTipoVistaAgenda(TipoVistaAgenda.Lista);
        }

        private void btnVistaPestañas_Click(object sender, EventArgs e)
        {
            AjustarTipoVistaAgenda(TipoVistaAgenda.Pestañas);
        }
        private void btnVistaListadoPestañas_Click(object sender, EventArgs e)
        {
            AjustarTipoVistaAgenda(TipoVistaAgenda.ListadoPestañas);
        }

        private void btnVistaDisponibilidad_Click(object sender, EventArgs e)
        {
            AjustarTipoVistaAgenda(TipoVistaAgenda.Disponibilidad);
        }

        private void btnVistaSelMultiple_Click(object sender, EventArgs e)
        {
            // After switching to the multi-select list, the grid row whose idAct equals each
            // selected appointment's Id is selected. Only the first matching row is used for each
            // appointment.
            AjustarTipoVistaAgenda(TipoVistaAgenda.ListaSelMultiple);
            if (scpAgenda.CitasSeleccionadas != null)
            {
                foreach (Appointment apmt in scpAgenda.CitasSeleccionadas)
                {

                    // The list handler is detached while rows are selected from code, so selecting
                    // a row does not send the selection back to the scheduler.
                    pnlListaActuaciones.SelectionChanged -= pnlListaActuaciones_SelectionChanged;
                    var datagridView = ((ExtendedDataGridView)pnlListaActuaciones.getCurrentGrid());
                    var rows = datagridView.Rows.Cast<DataGridViewRow>().Where((x) => x.Cells["idAct"].Value?.ToString() == apmt.Id.ToString()).ToArray();
                    if (rows.Length>0)
                        rows[0].Selected = true;
                    pnlListaActuaciones.SelectionChanged += pnlListaActuaciones_SelectionChanged;
                }
            }
        }



        private void scpAgenda_SelectionChanged()
        {
            // Clears the cached notes so that CargarPestañas loads them for the new selection.
            _listaNotasMN = null;
            CargarPestañas();
            HabilitarBotones();
        }

        private void HabilitarBotones()
        {
            // Zero or several selected appointments disable most actions. There are two
            // exceptions: Modificar stays enabled in the availability view, and WhatsApp stays
            // enabled in the multi-select list view.
            bool solo1Seleccionado = scpAgenda.SchedulerControl.SelectedAppointments.Count == 1;
            bool tipoVistaSelMultiple = _TipoVista == TipoVistaAgenda.ListaSelMultiple;

            btnModificar.Enabled = solo1Seleccionado || TipoVista == TipoVistaAgenda.Disponibilidad;
            btnBaja.Enabled = solo1Seleccionado;
            btnCorreo.Enabled = solo1Seleccionado;
            btnAdjuntos.Enabled = solo1Seleccionado;
            btnCobrar.Enabled = solo1Seleccionado;
            menuCobrar.Enabled = solo1Seleccionado;
            mnuCobrarConFactura.Enabled = solo1Seleccionado;
            
            mnuCorreoNuevo.Enabled = solo1Seleccionado;
            mnuCorreoConPlantilla.Enabled = solo1Seleccionado;
            mnuCorreoConPlantillaAdjuntos.Enabled = solo1Seleccionado;
            // The RPA shortcut menu is rebuilt every time the buttons are recalculated.
            CrearMenuAtajosRpa();

            // Mail Accept items are shown or hidden by a configuration flag, and enabled by the
            // selection like the other actions.
            mnuAccept.Visible = contexto.configuracion.bVerMailAccept;
            mnuAccept.Enabled = solo1Seleccionado;
            mnuMNAccept.Visible = contexto.configuracion.bVerMailAccept;
            mnuMNAccept.Enabled = solo1Seleccionado;
            mnuMensajeInterno.Enabled = solo1Seleccionado;
            mnuVideoZoom.Enabled = solo1Seleccionado;
            wordToolStripMenuItem1.Enabled = solo1Seleccionado;
            pDFToolStripMenuItem1.Enabled = solo1Seleccionado;
            wacomToolStripMenuItem1.Enabled = solo1Seleccionado;
            mnuImprimirTicket.Enabled = solo1Seleccionado;
            btnWhatsapp.Enabled = solo1Seleccionado  || tipoVistaSelMultiple;
            mnuCobrarTarjetaCorreo.Enabled = solo1Seleccionado;

            mnuIrADocManager.Enabled = solo1Seleccionado;
            mnuIrAEconomico.Enabled = solo1Seleccionado;
            mnuIrAFicha.Enabled = solo1Seleccionado;
            mnuIrAHistorial.Enabled = solo1Seleccionado;
            mnuCorreoActuacion.Enabled = solo1Seleccionado;
        }

        private void CrearMenuAtajosRpa()
        {
            //caller del ImprimirAtajosRPA
            Func<linedcto, string> caller = (linedcto plantilla) => scpAgenda.ImprimirAtajosRPA(plantilla);

            //caller del callback
            Action<int?, string, int> callbackCorreo = (int? idPlantillaCorreo, string nombreAdjunto, int tipoenvioadjuntos) =>
            {
                // An attachment is assumed whenever a file name is given. A template id sends
                // templated mail, choosing the template in the tab; without an id, plain mail is
                // sent.
                bool adj = !string.IsNullOrEmpty(nombreAdjunto);
                if (idPlantillaCorreo.HasValue)
                    scpAgenda.EnviarCorreoConPlantilla(adj, TipoSeleccionPlantilla.SELECCIONAR_EN_PESTANA, false, idPlantillaCorreo.Value, nombreAdjunto, tipoenvioadjuntos);
                else
                    scpAgenda.EnviarCorreo(adj, nombreAdjunto, tipoenvioadjuntos);
            };

            RPAHelper.InicializarMenu(mnuAtajosRpa, mnuSeparadorAtajosRpa, Modelo.Gestor.ModulosControl.GNOTAS, caller, callbackCorreo);
        }

        private void scpAgenda_RecargarAgenda(object sender, EventArgs e)
        {
            // A non-null e refreshes the form only while the list or availability panel is
            // showing; a null e always refreshes it.
            if (e != null && (! pnlListaActuaciones.Visible && !pnlVistaDisponibilidad.Visible)) return;
            Actualizar();
        }

        private void scpAgenda_PostCrearModificarCita(object sender, EventArgs e)
        {
            CargarPestañas();
        }

        private void frmAgenda_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Eventos desuscritos por estar ligados a controles que no tienen que ver con este formulario 
            tiempoActualizacion.Stop();
            // These handlers are detached so that events from the scheduler and navigator no
            // longer reach this form after it closes.
            scpAgenda.SchedulerControl.VisibleIntervalChanged -= scpAgenda_VisibleIntervalChanged;
            dateNavigator.Resize -= dateNavigator_Resize;
            dateNavigator.SelectionChanged -= dateNavigator_SelectionChanged; 


            // The cleanup runs only when acturealiz is 1 and diasacturealiz is positive. The work
            // runs in the ProgressForm's DoWork, shown modally over this form.
            if (Configuracion.acturealiz == 1 && Configuracion.diasacturealiz > 0)
            {
                var g = new ProgressForm();
                g.Text = "Eliminando marca de Agenda";
                g.StartPosition = FormStartPosition.CenterParent;
                g.DoWork += (ProgressForm o, System.ComponentModel.DoWorkEventArgs args) =>
                {
                    ServicioHistorial.EliminarAgendaRzdAnterioresAConfig(Instancia, NumEmpresa, scpAgenda.ListaRecursosSeleccionados, this.Configuracion);
                };
                g.ShowDialog(this);
            }
        }

        #endregion

        private void tabPestañas_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            //Este metodo carga el contenido de la pesaña seleccionada en el panel derecho, es lo mismo que hace el metodo original cargarPestañasDatosActuacion() pero solo con la pestaña seleccionada
            ActualizarContenidoPestañas();
        }

        private void tabPestañas_Resize(object sender, EventArgs e)
        {
            // Searches tabDatosGenerales recursively for the panel by name and does nothing if it
            // is not found. The panel's new width is the tab width minus its horizontal margins;
            // for example, 800 minus 3 + 3 gives 794.
            Control[] pnlDGArr = tabDatosGenerales.Controls.Find("pnlDatosGeneralesAgenda", true);  
            if (pnlDGArr.Length > 0)
            {
                pnlDatosGeneralesAgenda pnlDG = (pnlDatosGeneralesAgenda)pnlDGArr[0];
                pnlDG.ReajustarTamaño(tabPestañas.Width - tabPestañas.Margin.Horizontal);
            }
        }

        private void pnlPestañaPerfil_PorcentajeCambiado(object sender, int NuevoPorcentaje)
        {
            // A percentage of 75 gives the title "Perfil Cliente (75%)". The tab is marked as a
            // custom tab without data whenever the profile panel has none.
            tabPerfil.Text = string.Format("Perfil Cliente ({0}%)", NuevoPorcentaje);
            GestorPestañas.MarcarComoPestanaPersoSinDatos(tabPerfil, !_pnlPestañaPerfil.TieneDatos);
        }
       
        private void mnuAltaRapida_Click(object sender, EventArgs e)
        {
            // The creation menus differ only in CrearCita's flags: quick is (false, false, false),
            // complete (true, false, false), own quick (false, true, false), and reserve slot
            // (true, false, true).
            scpAgenda.CrearCita(false, false, false);
        }

        private void mnuAltaCompleta_Click(object sender, EventArgs e)
        {
            scpAgenda.CrearCita(true, false, false);
        }
        private void mnuAltaPropiaRapida_Click(object sender, EventArgs e)
        {
            scpAgenda.CrearCita(false, true, false);
        }
        

        private void tratamientoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When bverodontograma is not 1, the click does nothing.
            if (Configuracion.bverodontograma==1)
            {
                scpAgenda.AltaTratamiento();
            }
        }

        private void mnuCorreoNuevo_Click(object sender, EventArgs e)
        {
            // Each mail item goes to the list panel while it is showing and to the scheduler
            // otherwise.
            if (pnlListaActuaciones.Visible) pnlListaActuaciones.EnviarCorreo(false);
            else scpAgenda.EnviarCorreo(false);
        }

        private void mnuCorreoConPlantilla_Click(object sender, EventArgs e)
        {
            // The list panel picks the template in a tab, while the scheduler picks it in a
            // window.
            if (pnlListaActuaciones.Visible) pnlListaActuaciones.EnviarP(TipoSeleccionPlantilla.SELECCIONAR_EN_PESTANA);
            else scpAgenda.EnviarCorreoConPlantilla(false, TipoSeleccionPlantilla.SELECCIONAR_EN_VENTANA);
        }

        private void mnuCorreoAdjuntos_Click(object sender, EventArgs e)
        {
            // Both attachment items go to the list panel while it is showing; otherwise the
            // scheduler sends with its attachment flag set to true.
            if (pnlListaActuaciones.Visible) pnlListaActuaciones.EnviarPAdj();
            else scpAgenda.EnviarCorreo(true);
        }
        private void mnuCorreoConPlantillaAdjuntos_Click(object sender, EventArgs e)
        {
            if (pnlListaActuaciones.Visible) pnlListaActuaciones.EnviarCorreoAdj();
            else scpAgenda.EnviarCorreoConPlantilla(true, TipoSeleccionPlantilla.SELECCIONAR_EN_VENTANA);
        }

        private void mnuCorreoActuacion_Click(object sender, EventArgs e)
        {
            if (pnlListaActuaciones.Visible) pnlListaActuaciones.EnviarActuacion();
            else scpAgenda.EnviarActuacion();
        }

        private void mnuCorreoValoracion_Click(object sender, EventArgs e)
        {
            // The valoración mail uses the default template in both views.
            if (pnlListaActuaciones.Visible) pnlListaActuaciones.EnviarP(TipoSeleccionPlantilla.PLANTILLA_DEFECTO);
            else scpAgenda.EnviarCorreoConPlantilla(false, TipoSeleccionPlantilla.PLANTILLA_DEFECTO);
        }
        private void mnuAcceptCorreo_Click(object sender, EventArgs e)
        {
            scpAgenda.MailAcceptCorreo();
        }

        private void mnuAcceptAdjunto_Click(object sender, EventArgs e)
        {
            // Mail Accept items with attachments print first, using the given print action, before
            // the mail or WhatsApp step.
            scpAgenda.Imprimir(true, WordHelper.accionImprimir.imprimirYCorreoDoc);
        }

        private void mnAcceptWhatsApp_Click(object sender, EventArgs e)
        {
            scpAgenda.EnviarWhatsApp(false, null, true);
        }

        private void mnuAcceptWhatsAppAdjunto_Click(object sender, EventArgs e)
        {
            scpAgenda.Imprimir(true, WordHelper.accionImprimir.imprimiryAcceptWhatsapp);
        }

        private void btnCorreo_Click(object sender, EventArgs e)
        {
            // Looks up the ASUNTOS_ENVIO_PLANTILLAS setting. If it exists, its valor is passed as
            // the fourth argument to templated mail chosen in a window; otherwise plain mail is
            // sent.
            var plantillaAssEpPost =  Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(Instancia, NumEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.ASUNTOS_ENVIO_PLANTILLAS.ToString());
            if (plantillaAssEpPost != null)
            {
                scpAgenda.EnviarCorreoConPlantilla(false, TipoSeleccionPlantilla.SELECCIONAR_EN_VENTANA, false, plantillaAssEpPost.valor);
            }
            else
                scpAgenda.EnviarCorreo(false);
        }

        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            // Calls the form's own EnviarWhatsapp with true.
            EnviarWhatsapp(true);
        }

        private void mnuOpcionesAsignarColor_Click(object sender, EventArgs e)
        {
            // Reloads if the list is showing or if AsignarColor reports that a colour changed.
            bool cambioColor = scpAgenda.AsignarColor();
            if (pnlListaActuaciones.Visible || cambioColor) CargarDatos(true, false);
        }

        private void mnuIrAFicha_Click(object sender, EventArgs e)
        {
            // HabilitarBotones enables the ficha, historial, DocManager and económico items only
            // when exactly one appointment is selected; each item passes the action straight to
            // the scheduler.
            scpAgenda.IrAFicha();
        }

        private void mnuIrAHistorial_Click(object sender, EventArgs e)
        {
            scpAgenda.IrAHistorial();
        }

        private void mnuIrADocManager_Click(object sender, EventArgs e)
        {
            scpAgenda.IrADocManager();
        }

        private void mnuIrAEconomico_Click(object sender, EventArgs e)
        {
            scpAgenda.IrAEconomico();
        }
        private void mnuIrAOdontograma_Click(object sender, EventArgs e)
        {
            scpAgenda.IrAOdontograma();
        }
        private void mnuReservarHueco_Click(object sender, EventArgs e)
        {
            scpAgenda.CrearCita(true, false, true);
        }
        private void mnuCopiar_Click(object sender, EventArgs e)
        {
            // Copy, cut and paste are handled entirely by the scheduler control.
            scpAgenda.Copiar();
        }

        private void mnuCortar_Click(object sender, EventArgs e)
        {
            scpAgenda.Cortar();
        }

        private void mnuPegar_Click(object sender, EventArgs e)
        {
            scpAgenda.Pegar();
        }
    }
}
