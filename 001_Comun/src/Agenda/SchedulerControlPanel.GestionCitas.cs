/*
 * Handles appointments in the DevExpress scheduler: it draws them, loads data into the agenda, and
 * creates, edits, resizes and deletes citas, keeping each change in step with the actuación
 * records stored through ServicioHistorial. CargarAgenda stores the data tables in _datos and
 * _datosMorosos and runs the configuration steps inside one BeginUpdate/EndUpdate block. After a
 * create or edit, RecargarManteniendoSeleccion raises RecargarAgenda and then selects the same
 * appointment again by Id. Programmatic deletions detach schAgenda_AppointmentsDeleting while they
 * run. The resource navigation code moves hScrollBar1, dataNavigator1 and ResourceNavigator
 * together, one resource per scrollbar LargeChange.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Conversores;
using Comun.AppContext;
using Comun.Auxiliar;
using System.Drawing;
using Comun.Agenda.Forms;
using Comun.Clientes;
using Comun.Depuracion;
using static Comun.Depuracion.FactoriaCambioBloque;
using Comun.DocManager;
using Comun.Expedientes;
using Comun.Facturas;
using Comun.Historial;
using Comun.Odontograma;
using Comun.Odontograma.Auxiliar;
using Comun.Oportunidades;
using Microsoft.AspNet.SignalR.Client;
using Modelo;
using Modelo.Clases;
using Modelo.Entidades;
using Modelo.Factorias;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Services;
using DevExpress.XtraScheduler.Services.Implementation;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Comun.Clientes.Auxiliar;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class SchedulerControlPanel : UserControl
    {
        #region Eventos
        /// <summary>
        /// When the date navigator has exactly one day selected, the Day view is used. With any
        /// other selection the view type the scheduler proposed is kept.
        /// </summary>
        private void schAgenda_DateNavigatorQueryActiveViewType(object sender, DateNavigatorQueryActiveViewTypeEventArgs e)
        {
            if (e.SelectedDays.Count == 1)
            {
                e.NewViewType = SchedulerViewType.Day;
            }
        }

        /// <summary>
        /// Paints every object the default way first. Objects that are not appointments, and
        /// appointments that are not selected, leave Handled false.
        /// </summary>
        private void SchAgendaOnCustomDrawAppointment(object sender, CustomDrawObjectEventArgs e)
        {
            var appointmentViewInfo = e.ObjectInfo as DevExpress.XtraScheduler.Drawing.AppointmentViewInfo;
            e.DrawDefault();

            if (appointmentViewInfo == null)
                return;

            // A selected appointment gets a 4-pixel frame in ColorSeleccion over its full bounds.
            // Handled is set to true so this custom painting counts as the drawing of the object.
            if (appointmentViewInfo.Selected)
            {
                e.DrawDefault();                    
                e.Cache.DrawRectangle(new Pen(new SolidBrush(ColorSeleccion), 4), appointmentViewInfo.Bounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Widens a text item to the right edge of the appointment while keeping its left, top and
        /// bottom edges, and aligns its text to the left (Near).
        /// </summary>
        private void ModifyTextItem(DevExpress.XtraScheduler.Drawing.ViewInfoTextItem item, Rectangle aptBounds)
        {
            item.Bounds = Rectangle.FromLTRB(item.Bounds.Left, item.Bounds.Top, aptBounds.Right, item.Bounds.Bottom);
            item.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        #region Agenda CITAS

        /// <summary>
        /// After a resize, the stored actuación is loaded from the data returned by
        /// ObtenerDatosActuacion. Its start, end and tiempo are then set from the new appointment
        /// times, and the prices are rescaled in proportion. The presence of an "iyear" key selects
        /// an expediente actuación; without it a cliente actuación is used.
        /// </summary>
        private void schAgenda_AppointmentResized(object sender, AppointmentResizeEventArgs e)
        {
            //Obtenemos los nuevos valores, para recalcular el precio/coste/tiempo
            DateTime newDateTimeIni = e.EditedAppointment.Start;
            DateTime newDateTimeEnd = e.EditedAppointment.End;

            //Buscamos la cita original para comprobar si los valores de tiempo y coste son correctos
            IActuacion actuOriginal = null;          
            var actu = ObtenerDatosActuacion();

            int numEmpresa = Convert.ToInt32(actu["numEmpresa"]);
            var datetimeActu = Convert.ToDateTime(actu["dfechaact"]);
            var linea = Convert.ToInt32(actu["linea"]);
            if (!actu.ContainsKey("iyear"))
            {
                int icodcli = Convert.ToInt32(actu["icodcli"]);
                actuOriginal = ServicioHistorial.buscarActuacionCliente(Instancia, numEmpresa, icodcli, datetimeActu, linea, false, false);

                // The per-unit rates must be computed here, before tiempo is overwritten below. A
                // tiempo of 0 divides by 1, so the rate equals the whole price. A null price gives
                // a rate of 0. Example: precio 60 with tiempo 2 gives a rate of 30; if the new
                // tiempo is 3, precio becomes 90.
                var precioHora = actuOriginal.precio.HasValue ? actuOriginal.precio.Value / (actuOriginal.tiempo == 0 ? 1 : actuOriginal.tiempo) : 0;
                var precioCostoHora = actuOriginal.preciocoste.HasValue ? actuOriginal.preciocoste.Value / (actuOriginal.tiempo == 0 ? 1 : actuOriginal.tiempo) : 0;

                actuOriginal.horainiact = Fechas.obtenerHoraEnDateTime( newDateTimeIni);                    
                actuOriginal.horafinact = Fechas.obtenerHoraEnDateTime(newDateTimeEnd);                    
                actuOriginal.tiempo = Fechas.calcularTiempo(actuOriginal.horainiact.Value, actuOriginal.horafinact.Value);
                // The cost is always rescaled and rounded to 4 decimals, so a null preciocoste
                // becomes 0 after any resize.
                actuOriginal.preciocoste = Math.Round(precioCostoHora * actuOriginal.tiempo, 4);

                // The sale price is rescaled only when modifactu is 0 and autoimporte is 0.
                // Otherwise the stored precio stays as it was, whatever the new duration.
                if (actuOriginal.modifactu.HasValue && actuOriginal.modifactu.Value == 0 && actuOriginal.autoimporte == 0)
                {
                    actuOriginal.precio = Math.Round(precioHora * actuOriginal.tiempo, 4);
                }
                
                // The cast to segcli relies on buscarActuacionCliente returning that type. Any
                // other runtime type throws InvalidCastException.
                int usuario = ServicioHistorial.actualizarActuacionCliente(AppContext.AppContext.instancia, numEmpresa, (segcli)actuOriginal, datetimeActu, false, false, null, null);

            }
            else
            {
                
                // In the expediente branch, the case is found by inumexp and iyear together with
                // the date and line. The recalculation steps are the same as in the cliente
                // branch.
                int ncaso = Convert.ToInt32(actu["inumexp"]);
                int year = Convert.ToInt32(actu["iyear"]);
                actuOriginal = ServicioHistorial.buscarActuacionExpediente(AppContext.AppContext.instancia, numEmpresa, ncaso, year, datetimeActu, linea, true, false);

                var precioHora = actuOriginal.precio.HasValue ? actuOriginal.precio.Value / (actuOriginal.tiempo == 0 ? 1 : actuOriginal.tiempo) : 0;
                var precioCostoHora = actuOriginal.preciocoste.HasValue ? actuOriginal.preciocoste.Value / (actuOriginal.tiempo == 0 ? 1 : actuOriginal.tiempo) : 0;

                actuOriginal.horainiact = Fechas.obtenerHoraEnDateTime(newDateTimeIni);
                actuOriginal.horafinact = Fechas.obtenerHoraEnDateTime(newDateTimeEnd);
                actuOriginal.tiempo = Fechas.calcularTiempo(actuOriginal.horainiact.Value, actuOriginal.horafinact.Value);
                actuOriginal.preciocoste = Math.Round(precioCostoHora * actuOriginal.tiempo, 4);

                if (actuOriginal.modifactu.HasValue && actuOriginal.modifactu.Value == 0 && actuOriginal.autoimporte == 0)
                {
                    actuOriginal.precio = Math.Round(precioHora * actuOriginal.tiempo, 4);
                }

                int usuario = ServicioHistorial.actualizarActuacionExpediente(AppContext.AppContext.instancia,numEmpresa, (segexp)actuOriginal, datetimeActu,false,false,null);
            }
        }

        /// <summary>
        /// The actuación linked to the principal one is written to the ref parameter even when it
        /// is null. The method returns its appointment, or null when either the actuación or the
        /// appointment is missing. A caller can therefore tell "record exists but has no
        /// appointment" (ref set, result null) from "no record at all".
        /// </summary>
        private Appointment GetCitaAvisoRelacionada(int numEmpresa, int idActuPrincipal, bool esSegcli, ref IActuacion actuAvisoRelacionada)
        {
            actuAvisoRelacionada = ServicioHistorial.ObtenerActuacionDeAvisoRelacionada(AppContext.AppContext.instancia, numEmpresa, idActuPrincipal, esSegcli);
            if (actuAvisoRelacionada != null)
            {
                // The second argument tells GetAppointment whether the linked record is an
                // expediente actuación (segexp) rather than a cliente one.
                var citaRelacionadaAviso = GetAppointment(actuAvisoRelacionada, actuAvisoRelacionada is segexp);
                if (citaRelacionadaAviso != null)
                    return citaRelacionadaAviso;
            }

            return null;
        }       
        #endregion

        #region Resources Scroll

        private void resourceNavigatorScrollBar_Sroll(object sender, ScrollEventArgs e)
        {
            // Only values that are multiples of LargeChange are accepted; any other value snaps
            // back to OldValue. Example: with LargeChange 10, a move from 10 to 20 goes one
            // resource forward, while a move to 15 is reverted. Only the direction is used, so
            // each accepted event moves exactly one resource.
            if ((e.NewValue % hScrollBar1.LargeChange) == 0)
            {
                if (e.NewValue > e.OldValue)
                    MoverResourcesNavigator(NavigatorButtonType.Next);
                else if (e.NewValue < e.OldValue)
                    MoverResourcesNavigator(NavigatorButtonType.Prev);
                ConfigurarBotonesNavegador();
            }
            else
                e.NewValue = e.OldValue;
        }

        /// <summary>
        /// Clicks are routed through MoverResourcesNavigator so the scrollbar stays in step.
        /// Handled is set to true so the navigator does not also apply its own default action.
        /// </summary>
        private void dataNavigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            MoverResourcesNavigator(e.Button.ButtonType);
            e.Handled = true;           
        }

        /// <summary>
        /// Each resource equals one LargeChange on the scrollbar and one position on
        /// dataNavigator1. Page moves multiply by ResourcePerPage and are clamped. Example: with
        /// LargeChange 10 and ResourcePerPage 3, PrevPage from 50 gives 20, and PrevPage from 10
        /// gives Minimum. Prev and Next are not clamped here.
        /// </summary>
        private void MoverResourcesNavigator(NavigatorButtonType buttonType)
        {
            switch (buttonType)
            {
                case NavigatorButtonType.First:                  
                    hScrollBar1.Value = 0;
                    dataNavigator1.Position = 0;
                    ResourceNavigator.NavigateFirst();
                    break;
                case NavigatorButtonType.PrevPage:
                    hScrollBar1.Value = Math.Max(hScrollBar1.Value - (hScrollBar1.LargeChange * ResourceNavigator.ResourcePerPage), hScrollBar1.Minimum);
                    dataNavigator1.Position = Math.Max(dataNavigator1.Position - ResourceNavigator.ResourcePerPage, 0);                   
                    ResourceNavigator.NavigatePageBackward();
                    break;
                case NavigatorButtonType.Prev:                    
                    hScrollBar1.Value = hScrollBar1.Value - (hScrollBar1.LargeChange);
                    dataNavigator1.Position = dataNavigator1.Position - 1;
                    ResourceNavigator.NavigateBackward();
                    break;
                case NavigatorButtonType.Next:
                    hScrollBar1.Value = hScrollBar1.Value + (hScrollBar1.LargeChange);
                    dataNavigator1.Position = dataNavigator1.Position + 1;
                    ResourceNavigator.NavigateForward();
                    break;
                case NavigatorButtonType.NextPage:
                    hScrollBar1.Value = Math.Min(hScrollBar1.Value + (hScrollBar1.LargeChange * ResourceNavigator.ResourcePerPage), hScrollBar1.Maximum);
                    // The position is capped at ListaRecursosSeleccionados.Count, the same value
                    // that Last sets.
                    dataNavigator1.Position = Math.Min(dataNavigator1.Position + ResourceNavigator.ResourcePerPage, ListaRecursosSeleccionados.Count);
                    ResourceNavigator.NavigatePageForward();
                    break;
                case NavigatorButtonType.Last:                  
                    hScrollBar1.Value = hScrollBar1.Maximum;
                    dataNavigator1.Position = ListaRecursosSeleccionados.Count;
                    ResourceNavigator.NavigateLast();
                    break;
                case NavigatorButtonType.Append:
                    // se muestran más recursos en pantalla a la vez
                    ResourceNavigator.ResourcePerPage = ResourceNavigator.ResourcePerPage + 1;
                    ResourceNavigator.NavigateFirst();
                    ConfigurarResourcesScrollBar();                    
                    hScrollBar1.Value = 0;
                    break;
                case NavigatorButtonType.Remove:
                    // se muestran menos recursos en pantalla a la vez
                    ResourceNavigator.ResourcePerPage = ResourceNavigator.ResourcePerPage == 0 ? ListaRecursosSeleccionados.Count - 1 : ResourceNavigator.ResourcePerPage - 1;                    
                    hScrollBar1.Value = 0;
                    ResourceNavigator.NavigateFirst();
                    ConfigurarResourcesScrollBar();
                    break;
            }

            ConfigurarBotonesNavegador();
        }
        #endregion

        #region Doble Click Agenda
        private void schAgenda_MouseDoubleClick(object sender, MouseEventArgs e)
        {           
            // Stops DoubleClickTimer when the scheduler receives a double click, so that timer
            // does not go on counting from this click.
            DoubleClickTimer.Stop();                       
        }

        private void DoubleClickTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before the panel is shown, so each start produces a single call
            // to MostrarPanelEmergente.
            _doubleClickTimer.Stop();
            MostrarPanelEmergente();
        }

        #endregion
        #endregion

        #region Métodos
        #region Carga de datos
        /// <summary>
        /// Replaces the data behind the agenda and reconfigures it. The finally block makes sure
        /// EndUpdate runs even if a loading step throws. With both start and end given,
        /// CargarIntervalo is called. With only start given, just the visible start moves. With no
        /// start, the current position is kept, and an end without a start is ignored.
        /// </summary>
        public void CargarAgenda(DataTable datos,DataTable datosMorosos, DateTime? start = null, DateTime? end = null)
        {
            try
            {
                schAgenda.BeginUpdate();

                _datos = datos;
                _datosMorosos = datosMorosos;
                // These steps run in a fixed order. The scrollbar and navigator buttons are
                // configured after CargarRecursos, the same order MoverResourcesNavigator uses
                // after changing how many resources are shown.
                ConfigurarOpciones();
                AñadirColumnas();
                CargarDiccionarioEstados();
                CargarCitas();
                CargarHorarioLaboral();
                CargarSemanaLaboral();
                CargarRecursos();
                CargarFestivos();
                CargarDiccionarioActuCampos(false);
                ConfigurarResourcesScrollBar();
                ConfigurarBotonesNavegador();                
                MostrarOcultarActuCampos(false);

                if (start.HasValue)
                {
                    if (end.HasValue)
                        CargarIntervalo(start.Value,end.Value);
                    else
                        schAgenda.Start = start.Value;
                }
            }
            finally
            {
                schAgenda.EndUpdate();
            }
        }

        /// <summary>
        /// Does nothing unless VistaControlClases is true. Otherwise it limits the scheduler to the
        /// whole days from start to end inclusive and picks a view wide enough to show them.
        /// </summary>
        public void CargarIntervalo(DateTime start, DateTime end)
        {
            if (!VistaControlClases)
                return;

            // The day count is inclusive. Example: start on a Monday at 00:00 and end on the
            // following Sunday at 00:00 give 6 + 1 = 7, so the Day view shows 7 days.
            double totalDias = (end - start).TotalDays + 1; //sumamos 1 pq al predeterminado de semana se pasa una semana más.
            SchedulerViewType pattern = SchedulerViewType.Day;
            try
            {
                schAgenda.SuspendLayout();
                
                // Seven days or fewer use the Day view with DayCount rounded from totalDias
                // (Math.Round rounds halves to even, so 2.5 becomes 2). Eight or more days use the
                // Month view, and DayCount keeps its previous value.
                if(totalDias < 8)  // Hasta 7 días cargamos la vista diaria
                {                                      
                    schAgenda.DayView.DayCount = (int)Math.Round(totalDias, 0);
                }
                else
                {
                    pattern = SchedulerViewType.Month;                    
                }

                // Day headers are hidden only when exactly one day, or less, is shown.
                schAgenda.DayView.ShowDayHeaders = totalDias > 1;
                schAgenda.MonthView.DateTimeScrollbarVisible = false;
                
                // The limit ends at the start of the day after end, so appointments on the last
                // day stay reachable.
                schAgenda.LimitInterval = new DevExpress.XtraScheduler.TimeInterval(start, end.AddDays(1)); //AddDay pq al predeterminado de semana se pasa un día más.
                schAgenda.ActiveViewType = pattern;
                schAgenda.Start = start;
            }
            finally
            {
                schAgenda.ResumeLayout();
            }
        }

        /// <summary>
        /// Applies a DataView RowFilter expression to the default view of _datos. When there is no
        /// table or it has no rows, nothing changes, so any earlier filter stays in place.
        /// </summary>
        public void FiltrarCitas(string dataTableFilter)
        {
            if (_datos == null || _datos.Rows.Count == 0)
                return;
            
            _datos.DefaultView.RowFilter = dataTableFilter;            
        }

        #endregion

        #region Gestión citas
        /// <summary>
        /// The selected resource decides the owner of the new cita. When grouped by user, the user
        /// code comes from ObtenerCodigoUsuario, and its .Value throws if no code is found. When
        /// grouped by classroom, the resource Id is passed as strCodAula. The empty resource falls
        /// back to the current user and no classroom. cargarcita is passed to the creation helpers
        /// as a callback.
        /// </summary>
        public void CrearCita(bool esAltaCompleta, bool esPropia = false , bool crearactualmostrar =false, string tipoClase= null)
        {          
            List<IActuacion> actuacionesCreadas;
            int usuarioResponsable = AppContext.AppContext.Codusu;           
            string strCodAula = null;

            if (TipoRecursoAgrupado == EnumTipoRecurso.Usuario)
                usuarioResponsable = schAgenda.SelectedResource.Id == EmptyResourceId.Id ? AppContext.AppContext.Codusu : ObtenerCodigoUsuario(NumEmpresa, schAgenda.SelectedResource.Id.ToString()).Value;
            else if(TipoRecursoAgrupado == EnumTipoRecurso.Aula && schAgenda.SelectedResource.Id != EmptyResourceId.Id)
                strCodAula = schAgenda.SelectedResource.Id.ToString();                          


            // Appointments are built here only when esPropia is true. This happens even if
            // esAltaCompleta also chose the full creation path.
            var esAltaAvisos = esPropia;

            if (esAltaCompleta)
                actuacionesCreadas = AuxActuaciones.CrearActuaciones(this, null, schAgenda.SelectedInterval?.Start,
                    schAgenda.SelectedInterval?.End, true, usuarioResponsable, strCodAula: strCodAula, crearyactualmostarAppointment: crearactualmostrar,esnormal:true
                    ,cargaractuacion:cargarcita);
            else if (esPropia)
                actuacionesCreadas = AuxActuaciones.CrearActuacionesPropiaRapida(this, AppContext.AppContext.numEmpresa,
                    schAgenda.SelectedInterval?.Start, schAgenda.SelectedInterval?.End, true, strCodAula);
            else
                actuacionesCreadas = AuxActuaciones.CrearActuacionesRapida(this, null, AppContext.AppContext.numEmpresa,
                    schAgenda.SelectedInterval?.Start, schAgenda.SelectedInterval?.End, false, true, usuarioResponsable,
                    pnlActuacionRapida.TipoAlta.Normal, false, false, false, strCodAula,tipoClase,false, crearyactualmostarAppointment: true ,cargaractuacion: cargarcita);
           
            // The appointment to select again after the reload is the first one created, replaced
            // by each periodic one. Example: for [normal A, periodic B, normal C] it ends as B; if
            // none is periodic it stays A.
            if (esAltaAvisos && actuacionesCreadas != null && actuacionesCreadas.Count > 0)
            {
                Appointment UltimaCitaCreada = null;                
                foreach (IActuacion act in actuacionesCreadas)
                {
                    Appointment nuevaCita = CrearCita(act, NumEmpresa);
                    if (UltimaCitaCreada == null)
                        UltimaCitaCreada = nuevaCita;

                    if (AuxActuaciones.EsPeriodica(ObtenerDataRowEquivalente(nuevaCita, _datos)))
                        UltimaCitaCreada = nuevaCita;
                }
                RecargarManteniendoSeleccion(UltimaCitaCreada);
            }
        }

      
       
        /// <summary>
        /// Adds the appointment for one actuación created through the callback, then reloads the
        /// agenda. Because UltimaCitaCreada starts as null, the new appointment is always the one
        /// selected again.
        /// </summary>
        public void cargarcita(IActuacion actuacion)
        {    
            Appointment UltimaCitaCreada = null;

                Appointment nuevaCita = CrearCita(actuacion, NumEmpresa);
                if (UltimaCitaCreada == null)
                    UltimaCitaCreada = nuevaCita;

                if (AuxActuaciones.EsPeriodica(ObtenerDataRowEquivalente(nuevaCita, _datos)))
                    UltimaCitaCreada = nuevaCita;
            RecargarManteniendoSeleccion(UltimaCitaCreada);
        }
        /// <summary>
        /// Edits the actuación behind an appointment. The previous aviso date and its aviso
        /// appointment are read before editing, so that a removed aviso can be detected afterwards.
        /// An empresaBD value of 0 or less falls back to the current company.
        /// </summary>
        public void ModificarCita(Appointment cita)
        {           
            DateTime datetimeActu = (DateTime)cita.CustomFields["dfechaact"];
            int linea = (int)cita.CustomFields["linea"];
            IActuacion actuAvisoRelacionada = null;
            Appointment citaAviso = null;
            var fechaAvisoAnterior = cita.CustomFields["dfechaavi"] == null ? (DateTime?)null : Fechas.GetNullableDateTime(cita.CustomFields["dfechaavi"]).Value;
            if(fechaAvisoAnterior != null)            
                citaAviso = GetAppointmentAviso((int)cita.CustomFields["id"]);

            int numEmpresa = Convert.ToInt32(cita.CustomFields["empresaBD"]);
            numEmpresa = numEmpresa > 0 ? numEmpresa : AppContext.AppContext.numEmpresa;

            // TryParse leaves 0 when the field is missing or not a byte. Only a value of 1 opens
            // the odontogram editing form instead of the actuación form.
            byte.TryParse(cita.CustomFields["estratamiento"]?.ToString(), out byte estratamiento);
            var esOdontogramaCabina = cita.CustomFields["estratamiento"] != null && estratamiento == 1;
            if (esOdontogramaCabina)
            {
                int icodcli = (int)cita.CustomFields["icodcli"];
                var odont = ServicioOdontogramas.buscarHistorialOdontograma(Instancia, numEmpresa, icodcli, datetimeActu, linea);
                var ultimogrma = ServicioOdontogramas.buscarUltimoOdontograma(Instancia, numEmpresa, icodcli);
                using (frmEditarHistorial frm = new frmEditarHistorial(AppContext.AppContext.GetContextoEmpresa(numEmpresa), ultimogrma, false, odont, false, false, true))
                {
                    if (frm != null && frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // After the modal odontogram form closes with OK, the appointment is
                        // refilled from the actuación linked to the edited odontogram. This path
                        // does not reload the agenda.
                        var odontEdit = ServicioOdontogramas.buscarHistorialOdontograma(Instancia,numEmpresa, frm.IdSegodont);
                        var act = ServicioHistorial.buscarActuacionCliente(Instancia,numEmpresa, odontEdit.icodcli.Value, odontEdit.dfechaact.Value, odontEdit.linea.Value, false, true);
                        FillAppointmentData(cita, act, numEmpresa);                        
                    }
                }
            }
            else
            {
                var opcionabrir = new OpcionesEditarActuacion();
                opcionabrir.desdeAgenda = true;
                // The actuación form opens through AbrirVentanaUnica rather than as a modal
                // dialog. All updates happen in the ActuacionGuardada handler, which runs on every
                // save.
                var frm = (frmEditarActuacion)AuxActuaciones.CrearFormEditarActu(AppContext.AppContext.GetContextoEmpresa(numEmpresa),ObtenerDatosActuacion(), opcionabrir);

                if (frm!=null)
                {
                    // actualizar también la actuacion relacionada
                    
                    #region Guardar Actuacion relacionada
                    // Si existe un aviso relacionado, modificarlo
                    
                    frm.ActuacionGuardada += (actuacion) =>
                    {
                        // citaAviso and actuAvisoRelacionada are captured by this handler. An
                        // aviso appointment found or created on one save therefore carries over to
                        // later saves from the same form.
                        FillAppointmentData(cita, actuacion, numEmpresa);
                        // When the saved actuación has an aviso date, its linked aviso appointment
                        // is updated. If the linked record exists but has no appointment yet, one
                        // is created.
                        if(!Fechas.esFechaVacia( actuacion.dfechaavi))
                        {
                            citaAviso = GetCitaAvisoRelacionada(numEmpresa, actuacion.id, actuacion is segcli,
                                ref actuAvisoRelacionada);
                            if (actuAvisoRelacionada != null)
                            {
                                if (citaAviso != null)
                                    FillAppointmentData(citaAviso, actuAvisoRelacionada, numEmpresa);
                                else
                                    CrearCita(actuAvisoRelacionada, numEmpresa);
                            }

                        }
                        else if(fechaAvisoAnterior != null && citaAviso != null)// ha dejado de tener fecha de aviso
                        {                                               
                            // The deleting handler is detached so that removing the aviso
                            // appointment here does not go through schAgenda_AppointmentsDeleting.
                            // It is attached again right after.
                            schAgenda.DataStorage.AppointmentDeleting -= schAgenda_AppointmentsDeleting;
                            schAgenda.DeleteAppointment(citaAviso);
                            schAgenda.DataStorage.AppointmentDeleting += schAgenda_AppointmentsDeleting;
                        }
                        #endregion                        

                        RecargarManteniendoSeleccion(cita);
                    };
                } 
                GestionVentanas.AbrirVentanaUnica(frm, true);
            }
        }

        private void RecargarManteniendoSeleccion(Appointment cita)
        {
            Form _appointmentForm = null;

            // Open frmReminders forms are found first and closed after the loop, because closing a
            // form while iterating Application.OpenForms would change the collection during the
            // loop. Only the last match found is closed.
            foreach (Form form in Application.OpenForms)
            {
                if (form is Comun.Agenda.Forms.frmReminders)
                {
                    _appointmentForm = form;
                }
            }

            if (_appointmentForm != null && !_appointmentForm.IsDisposed)
            {
                _appointmentForm.Close();
            }
            //Guardar TopRowTime y recargar
            _topRowTime = schAgenda.DayView.TopRowTime;
            RecargarAgenda?.Invoke(null, null);

            //Se guarda la selección de la cita que estaba seleccionada tras la recarga para mantener la navegación
            var citaCopia = schAgenda.DataStorage.Appointments.GetAppointmentById(cita.Id);
            if (citaCopia != null)
                schAgenda.SelectedAppointments.Add(citaCopia);
            _topRowTime = null;
        }

        public void ModificarCita()
        {
            // Only the first selected appointment is edited.
            if (schAgenda.SelectedAppointments.Count>0)
            {
                Appointment cita = schAgenda.SelectedAppointments[0];
                ModificarCita(cita);
            }
        }

        /// <summary>
        /// Elimina las citas seleccionadas, devuelve true si se ha eliminado alguna.
        /// </summary>
        /// <returns></returns>
        public bool EliminarCita()
        {
            // Acts only when exactly one appointment is selected. It returns true only after the
            // user confirms the deletion form with OK.
            bool actualizoAgenda = false;
       
            if (schAgenda.SelectedAppointments.Count == 1)
            {
                Appointment cita = schAgenda.SelectedAppointments[0];
                Appointment citaAviso = null;
                // The aviso appointment is looked up before the form opens, so it can be removed
                // together with the main appointment.
                if (!Fechas.esFechaVacia(Fechas.GetNullableDateTime(cita.CustomFields["dfechaavi"])))
                {
                    citaAviso = GetAppointmentAviso((int)cita.CustomFields["id"]);
                }

                using (frmEliminarActuacion frm = AuxActuaciones.CrearFormularioBorrado(ObtenerDatosActuacion()))
                {
                    
                    if (frm != null && frm.ShowDialog() == DialogResult.OK )
                    {
                        // With the deleting handler detached, the selection is cleared and both
                        // appointments are removed from the scheduler without going through
                        // schAgenda_AppointmentsDeleting.
                        schAgenda.DataStorage.AppointmentDeleting -= schAgenda_AppointmentsDeleting;
                        schAgenda.SelectedAppointments.Clear();
                        schAgenda.DeleteAppointment(cita);
                        if (citaAviso != null)
                            schAgenda.DeleteAppointment(citaAviso);
                        
                        actualizoAgenda = true;
                        schAgenda.DataStorage.AppointmentDeleting += schAgenda_AppointmentsDeleting;
                    }
                }   
               
            }
            return actualizoAgenda;
        }

        public void MoverActuaciones()
        {
            if (TieneCitaSeleccionada)
            {
                // The rows behind the selected appointments go to the modal move form. The
                // scheduler is only repainted afterwards, not reloaded.
                DataTable dt = ObtenerDataTableSeleccionados();

                frmMoverActuacion _frmMoverActuacion = new frmMoverActuacion(dt);

                _frmMoverActuacion.ShowDialog();
                schAgenda.Refresh();
            }
        }
        

        public void MostrarAdjuntos()
        {
            frmMostrarAdjuntos frm = null;
            if (TieneCitaSeleccionada)
            {
                var aux = ObtenerDatosActuacion();
                int numEmpresa = Convert.ToInt32(aux["numEmpresa"]);
                var datetimeActu = Convert.ToDateTime(aux["dfechaact"]);
                var linea = Convert.ToInt32(aux["linea"]);
                // A value of -1 marks an identifier that is absent from the actuación data. A
                // present inumexp selects the expediente attachments; otherwise the cliente ones
                // are shown. The direct (int) casts require the stored values to be boxed ints.
                var icodcli = -1;
                var inumexp = -1;
                var year = -1;

                if (aux.ContainsKey("icodcli"))
                    icodcli = (int)aux["icodcli"];

                if (aux.ContainsKey("inumexp"))
                    inumexp = (int)aux["inumexp"];

                if (aux.ContainsKey("iyear"))
                    year = (int)aux["iyear"];

                if (inumexp != -1)
                {
                    frm = new frmMostrarAdjuntos(true);
                    frm.CargarDatosActuacionExpediente(AppContext.AppContext.GetContextoEmpresa(numEmpresa), inumexp, year, datetimeActu, linea);
                }
                else
                {
                    frm = new frmMostrarAdjuntos(true);
                    frm.CargarDatosActuacionCliente(AppContext.AppContext.GetContextoEmpresa(numEmpresa), icodcli, datetimeActu, linea);
                }
            }
            // Without a selected appointment frm stays null and nothing is shown.
            frm?.ShowDialog(this);
        }

        /// <summary>
        /// Asigna el color seleccionado a las citas seleccionadas devolviendo true si se ha realizado el cambio.
        /// </summary>
        /// <returns></returns>
        public bool AsignarColor()
        {
            // Opens the block-change form for a color change on the Historial table, using the
            // rows of the selected appointments. On OK, the chosen value is copied into the
            // backcolorUsu field of each selected appointment, and the method returns true.
            var dt = this.ObtenerDataTableSeleccionados();
            bool actializa = false;
            using (frmCambiarValorBloque frm = new frmCambiarValorBloque(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa,
                                                                        FactoriaCambioBloque.TablaDepuracion.Historial, FactoriaCambioBloque.TipoCambio.Color, dt.DefaultView))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    foreach (Appointment cita in schAgenda.SelectedAppointments)
                        cita.CustomFields["backcolorUsu"] = Convert.ToInt32(frm.ValorSeleccionado);
                    actializa = true;
                }
            }
            return actializa;
        }
        #endregion


        #endregion
    }
}
