/*
 * Sets up the DevExpress scheduler behind the agenda panel and restores the user's saved
 * preferences. The mapping methods bind appointment fields and resource fields by column name to
 * schedulerDataStorage1. The resource mapping depends on the grouping type and on the resource
 * chosen for grouping. EstablecerEventos and EliminarEventos attach and detach the same set of
 * scheduler and storage handlers as a pair. ConfigurarOpciones and ConfigurarHoras tune views and
 * working hours, and the Cargar* methods read settings through Registro.leerClave and fall back to
 * field defaults. Quick actions from the status panel go to ctrlAccionesRapidas_EjecutarAccion,
 * which passes each one to a mail, WhatsApp, print or card-payment routine.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Seguridad;

using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;

using LumiSoft.Net.MIME;
using Newtonsoft.Json;

using Modelo;
using Modelo.Clases;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using Modelo.Configuracion;

using Newtonsoft.Json.Linq;

using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using QRCoder;
using DevExpress.Utils;
using System.Web.UI.WebControls;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using TextBox = System.Windows.Forms.TextBox;

using Comun.Acciones_Rápidas;



namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class SchedulerControlPanel : UserControl
    {
        #region Métodos Privados

        /// <summary>
        /// Registers every extra appointment column as a custom field whose name equals the data
        /// member name. An appointment then exposes, for example, the "cancelada" column as
        /// CustomFields["cancelada"], and handlers elsewhere in the class can read it that way.
        /// Unlike the resource mappers, this method does not clear CustomFieldMappings first, so
        /// each call appends the whole list again.
        /// </summary>
        private void MapeoActuacionesCustom()
        {
            //ACTUACIONES
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("sactuacion", "sactuacion"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("dfechaact", "dfechaact"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("linea", "linea"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("backcolor", "backcolor"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("snombrecli", "snombrecli"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("empresaBD", "empresaBD"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("inumexp", "inumexp"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("iyear", "iyear"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("icodcli", "icodcli"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("stelefonocli", "stelefonocli"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("smovilcli", "smovilcli"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("snombremutua", "snombremutua"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tipofichero", "tipofichero"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tipobd", "tipobd"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tipo", "tipo"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("inivelprivacidad", "inivelprivacidad"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("inivelprivacidadficha",
                    "inivelprivacidadficha"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("notas", "notas"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("notas2", "notas2"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("notas3", "notas3"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("notas4", "notas4"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("notas5", "notas5"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("notas6", "notas6"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("alarmaven", "alarmaven"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("indexalven", "indexalven"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("marcacobrado", "marcacobrado"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("idbono", "idbono"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("acturealizada", "acturealizada"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("codigoficha", "codigoficha"));
            // "id" and "idactuprincipal" are custom fields only, not the storage's own appointment
            // Id mapping, so they travel with the appointment as data that code reads explicitly.
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("id", "id"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("idactuprincipal", "idactuprincipal"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("dfechaavi", "dfechaavi"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("estratamiento", "estratamiento"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("cancelada", "cancelada"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("origen", "origen"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("subusu", "subusu"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("icodabo", "icodabo"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("icodpro", "icodpro"));
            // "aula" is read as a custom field here and is also the ResourceId column in
            // MapeoRecursosAula, so the same value both groups and describes a classroom
            // appointment.
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("idEstadoCita", "idEstadoCita"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("aula", "aula"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("fechaReminder", "fechaReminder"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("icodclicon", "icodclicon"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("horainiact", "horainiact"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("horafinact", "horafinact"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tipoClase", "tipoClase"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("privada", "privada"));
            schedulerDataStorage1.Appointments.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.AppointmentCustomFieldMapping("tipoactu", "tipoactu"));
        }

        /// <summary>
        /// Chooses which resource mapping applies. The choice of resource kind counts only while
        /// the view is grouped by resource; under any other grouping type the user mapping is used.
        /// </summary>
        private void MapeoRecursos()
        {
            if (TipoAgrupacion == DevExpress.XtraScheduler.SchedulerGroupType.Resource)
            {
                // This switch has no default branch, so a TipoRecursoAgrupado value other than
                // Usuario or Aula leaves the current resource mappings unchanged.
                switch (TipoRecursoAgrupado)
                {
                    case EnumTipoRecurso.Usuario:
                        MapeoRecursosUsuario();
                        break;
                    case EnumTipoRecurso.Aula:
                        MapeoRecursosAula();
                        break;
                }
            }
            else
            {
                // Without resource grouping, the resource list still comes from users, so
                // appointments keep their per-user resource link.
                MapeoRecursosUsuario();
            }
        }

        /// <summary>
        /// Maps resources to users. The resource Id and caption both come from "nombre", and
        /// appointments link to a resource through their "nomsubusu" column. An appointment whose
        /// nomsubusu is "UserA" therefore lands under the resource whose nombre is "UserA", and a
        /// value that matches no nombre finds no resource.
        /// </summary>
        private void MapeoRecursosUsuario()
        {
            // The data source is detached and the old custom mappings are cleared before the
            // mappings change. Switching from Aula to Usuario and back then leaves no stale
            // mapping behind, and the storage is not bound to a source while its mappings are
            // half-changed.
            schedulerDataStorage1.Resources.DataSource = null;
            schedulerDataStorage1.Resources.CustomFieldMappings.Clear();

            //RECURSOS
            schedulerDataStorage1.Resources.Mappings.Id = "nombre";
            // With Id and Caption on the same column, two users who share a nombre would collapse
            // into one resource id.
            schedulerDataStorage1.Resources.Mappings.Caption = "nombre";
            schedulerDataStorage1.Resources.CustomFieldMappings.Add(
                new DevExpress.XtraScheduler.ResourceCustomFieldMapping("icodsubusu", "icodsubusu"));
            // icodsubusu is kept as a resource custom field, so code that reads it from a resource
            // can find the user's code even though the link itself is by name.
            schedulerDataStorage1.Appointments.Mappings.ResourceId = "nomsubusu";
        }

        /// <summary>
        /// Maps resources to classrooms. The "valor" column gives both the id and the header
        /// caption, and appointments are placed by their "aula" value. This mapping registers no
        /// resource custom fields, and the method leaves the resource storage without a data
        /// source.
        /// </summary>
        private void MapeoRecursosAula()
        {
            // The clearing here also drops the icodsubusu mapping that the user mapping adds.
            schedulerDataStorage1.Resources.DataSource = null;
            schedulerDataStorage1.Resources.CustomFieldMappings.Clear();

            //RECURSOS
            schedulerDataStorage1.Resources.Mappings.Id = "valor";
            schedulerDataStorage1.Resources.Mappings.Caption = "valor";

            // An appointment whose aula matches no resource valor finds no resource under this
            // grouping.
            schedulerDataStorage1.Appointments.Mappings.ResourceId = "aula";
        }

        /// <summary>
        /// Subscribes the panel's handlers to the scheduler control and to its DataStorage. Each
        /// call adds the handlers once more, so calling it twice without EliminarEventos in between
        /// makes every handler run twice per event.
        /// </summary>
        private void EstablecerEventos()
        {
            schAgenda.AppointmentViewInfoCustomizing +=
                new DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventHandler(schAgenda_AppointmentViewInfoCustomizing);
            schAgenda.InitAppointmentDisplayText += new DevExpress.XtraScheduler.AppointmentDisplayTextEventHandler(schAgenda_InitAppointmentDisplayText);
            schAgenda.InitAppointmentImages += new DevExpress.XtraScheduler.AppointmentImagesEventHandler(schAgenda_InitAppointmentImages);
            schAgenda.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(schAgenda_EditAppointmentFormShowing);
            schAgenda.PopupMenuShowing += new DevExpress.XtraScheduler.PopupMenuShowingEventHandler(schAgenda_PopupMenuShowing);
            schAgenda.AppointmentDrop += new DevExpress.XtraScheduler.AppointmentDragEventHandler(schAgenda_AppointmentDrop);
            schAgenda.CustomDrawDayHeader += new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(schAgenda_CustomDrawDayHeader);
            schAgenda.QueryWorkTime += new DevExpress.XtraScheduler.QueryWorkTimeEventHandler(schAgenda_QueryWorkTime);

            // The selection handler is attached to the SelectedAppointments collection itself, not
            // to a control event, so it fires on every add or remove in the selection.
            schAgenda.SelectedAppointments.CollectionChanged +=
                new DevExpress.Utils.CollectionChangedEventHandler<DevExpress.XtraScheduler.Appointment>(schAgenda_SelectedAppointmentsCollectionChanged);

            schAgenda.CustomDrawTimeCell += new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(schAgenda_CustomDrawTimeCell);

            // The Deleting and Changing events take a cancelable argument, so their handlers can
            // veto a delete or an edit before the storage applies it.
            schAgenda.DataStorage.AppointmentDeleting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(schAgenda_AppointmentsDeleting);
            schAgenda.DataStorage.AppointmentChanging += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(schAgenda_AppointmentsChanging);
 
            // FilterResource is also cancelable, so its handler can hide individual resources.
            // ResourceCollectionLoaded signals that a resource reload has finished.
            schAgenda.DataStorage.FilterResource += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(schAgenda_FilterResource);          
            schAgenda.DataStorage.ResourceCollectionLoaded += new EventHandler(schAgenda_ResourceCollectionLoaded);

            // Reminders must be enabled on the storage for ReminderAlert to be raised at all.
            schAgenda.DataStorage.EnableReminders = true;
            schAgenda.DataStorage.ReminderAlert += new DevExpress.XtraScheduler.ReminderEventHandler(schAgenda_ReminderAlert);
            schAgenda.RemindersFormShowing += new DevExpress.XtraScheduler.RemindersFormEventHandler(schAgenda_RemindersFormShowing);

            schAgenda.CustomDrawAppointment += new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(SchAgendaOnCustomDrawAppointment);
            schAgenda.AppointmentResized += schAgenda_AppointmentResized;

            schAgenda.MouseClick += schAgenda_MouseClick;
            schAgenda.MouseDoubleClick += schAgenda_MouseDoubleClick;
            // Inline editing is turned off for every appointment type, so typing over a selected
            // appointment does not rewrite its subject in place. Editing goes through the form
            // that EditAppointmentFormShowing handles.
            schAgenda.OptionsCustomization.AllowInplaceEditor = DevExpress.XtraScheduler.UsedAppointmentType.None;
            // This handler pairs with RemindersFormDefaultAction.Custom, which ConfigurarOpciones
            // sets. The reminder form's default action then calls this method instead of the
            // built-in behaviour.
            schAgenda.RemindersFormDefaultAction += new DevExpress.XtraScheduler.RemindersFormDefaultActionEventHandler(schAgenda_RemindersFormDefaultAction);
        }
        
        /// <summary>
        /// Detaches the handlers that EstablecerEventos attached. Removing through a newly built
        /// delegate works because C# delegates compare equal when their target and method match, so
        /// the new instance removes the subscription that was added earlier.
        /// </summary>
        private void EliminarEventos()
        {
            // Each removal mirrors an addition in EstablecerEventos. A handler added there but not
            // removed here keeps firing after the other handlers are detached.
            schAgenda.AppointmentViewInfoCustomizing -=
                new DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventHandler(schAgenda_AppointmentViewInfoCustomizing);
            schAgenda.InitAppointmentDisplayText -= new DevExpress.XtraScheduler.AppointmentDisplayTextEventHandler(schAgenda_InitAppointmentDisplayText);
            schAgenda.InitAppointmentImages -= new DevExpress.XtraScheduler.AppointmentImagesEventHandler(schAgenda_InitAppointmentImages);
            schAgenda.EditAppointmentFormShowing -= new DevExpress.XtraScheduler.AppointmentFormEventHandler(schAgenda_EditAppointmentFormShowing);
            schAgenda.PopupMenuShowing -= new DevExpress.XtraScheduler.PopupMenuShowingEventHandler(schAgenda_PopupMenuShowing);
            schAgenda.AppointmentDrop -= new DevExpress.XtraScheduler.AppointmentDragEventHandler(schAgenda_AppointmentDrop);
            schAgenda.CustomDrawDayHeader -= new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(schAgenda_CustomDrawDayHeader);
            schAgenda.QueryWorkTime -= new DevExpress.XtraScheduler.QueryWorkTimeEventHandler(schAgenda_QueryWorkTime);

            schAgenda.SelectedAppointments.CollectionChanged -=
                new DevExpress.Utils.CollectionChangedEventHandler<DevExpress.XtraScheduler.Appointment>(schAgenda_SelectedAppointmentsCollectionChanged);

            schAgenda.CustomDrawTimeCell -= new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(schAgenda_CustomDrawTimeCell);

            schAgenda.DataStorage.AppointmentDeleting -= new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(schAgenda_AppointmentsDeleting);
            schAgenda.DataStorage.AppointmentChanging -= new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(schAgenda_AppointmentsChanging);

            schAgenda.DataStorage.FilterResource -= new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(schAgenda_FilterResource);
            schAgenda.DataStorage.ResourceCollectionLoaded -= new EventHandler(schAgenda_ResourceCollectionLoaded);

            schAgenda.DataStorage.EnableReminders = true;
            schAgenda.DataStorage.ReminderAlert -= new DevExpress.XtraScheduler.ReminderEventHandler(schAgenda_ReminderAlert);
            schAgenda.RemindersFormShowing -= new DevExpress.XtraScheduler.RemindersFormEventHandler(schAgenda_RemindersFormShowing);

            schAgenda.CustomDrawAppointment -= new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(SchAgendaOnCustomDrawAppointment);

            schAgenda.AppointmentResized -= schAgenda_AppointmentResized;

            schAgenda.MouseClick -= schAgenda_MouseClick;
            schAgenda.MouseDoubleClick -= schAgenda_MouseDoubleClick;
        }

        /// <summary>
        /// Applies fixed behaviour and look settings to the scheduler. A few of them come from
        /// Configuracion: appointment dragging, the all-day area and the navigation buttons.
        /// </summary>
        private void ConfigurarOpciones()
        {
            schAgenda.OptionsBehavior.SelectOnRightClick = true;

            schAgenda.OptionsView.FirstDayOfWeek = DevExpress.XtraScheduler.FirstDayOfWeek.Monday;
            schAgenda.OptionsView.ToolTipVisibility = DevExpress.XtraScheduler.ToolTipVisibility.Never;

            // Dragging is enabled only when bmoveragenda is exactly 1. Any other value, including
            // 0, blocks dragging for every appointment.
            schAgenda.OptionsCustomization.AllowAppointmentDrag = Configuracion.bmoveragenda == 1
                ? DevExpress.XtraScheduler.UsedAppointmentType.All
                : DevExpress.XtraScheduler.UsedAppointmentType.None;

            schAgenda.OptionsCustomization.AllowAppointmentMultiSelect = true;
            schAgenda.OptionsCustomization.AllowAppointmentResize = DevExpress.XtraScheduler.UsedAppointmentType.All;
            // Copying is disabled while resizing, deleting and multi-select stay allowed. A drag
            // therefore moves an appointment and never duplicates it.
            schAgenda.OptionsCustomization.AllowAppointmentCopy = DevExpress.XtraScheduler.UsedAppointmentType.None;
            schAgenda.OptionsCustomization.AllowAppointmentDelete = DevExpress.XtraScheduler.UsedAppointmentType.All;

            schAgenda.OptionsCustomization.AllowDisplayAppointmentFlyout = false;

            // TimeRulers[0] assumes the day view already has at least one time ruler, as it does
            // by default; with none this line would throw.
            schAgenda.DayView.TimeRulers[0].ShowMinutes = true;
            // A remembered _topRowTime wins. Otherwise the first visible row is whatever
            // WorkTime.Start holds at this moment, so it is the configured start of day only when
            // ConfigurarHoras has already run. For example, with WorkTime.Start at 08:30 and no
            // _topRowTime, the day view opens scrolled to 08:30.
            schAgenda.DayView.TopRowTime = _topRowTime ?? new TimeSpan(schAgenda.DayView.WorkTime.Start.Ticks);
            schAgenda.DayView.ShowAllDayArea = Configuracion.bMostrarCitasTodoElDia;
            schAgenda.DayView.AllDayAreaScrollBarVisible = true;

            schAgenda.DayView.AppointmentDisplayOptions.StartTimeVisibility = DevExpress.XtraScheduler.AppointmentTimeVisibility.Always;
            schAgenda.DayView.AppointmentDisplayOptions.EndTimeVisibility = DevExpress.XtraScheduler.AppointmentTimeVisibility.Always;

            schAgenda.AgendaView.GroupType = DevExpress.XtraScheduler.SchedulerGroupType.Resource;
            schAgenda.AgendaView.AppointmentDisplayOptions.AllowMultiLineSubject = true;
            schAgenda.AgendaView.AppointmentDisplayOptions.ShowResource = true;
            schAgenda.AgendaView.AppointmentDisplayOptions.ShowLabel = true;

            schAgenda.ResourceNavigator.Visibility = DevExpress.XtraScheduler.ResourceNavigatorVisibility.Always;

            // The navigation-button visibility is set on OptionsView and also on the view that is
            // active at this moment, so the current view shows the change at once.
            schAgenda.OptionsView.NavigationButtons.Visibility = Configuracion.bMostrarBotonesNavegacionCita ? DevExpress.XtraScheduler.NavigationButtonVisibility.Always : DevExpress.XtraScheduler.NavigationButtonVisibility.Never;
            schAgenda.ActiveView.NavigationButtonVisibility = Configuracion.bMostrarBotonesNavegacionCita ? DevExpress.XtraScheduler.NavigationButtonVisibility.Always : DevExpress.XtraScheduler.NavigationButtonVisibility.Never;

            // Resource captions and appointment texts are trimmed per character onto a single
            // line, so long names are cut rather than wrapped over several rows.
            schAgenda.Appearance.ResourceHeaderCaption.Options.UseTextOptions = true;
            schAgenda.Appearance.ResourceHeaderCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            schAgenda.Appearance.ResourceHeaderCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            schAgenda.Appearance.Appointment.Options.UseTextOptions = true;
            schAgenda.Appearance.Appointment.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            schAgenda.Appearance.Appointment.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

            // Custom makes the reminder form's default action raise RemindersFormDefaultAction,
            // which EstablecerEventos connects to schAgenda_RemindersFormDefaultAction.
            schAgenda.OptionsBehavior.RemindersFormDefaultAction = DevExpress.XtraScheduler.RemindersFormDefaultAction.Custom;

        }

        /// <summary>
        /// Restores the saved visual style. A missing or empty stored value falls back to
        /// ESTILO_DEFECTO, so EstablecerEstilo always receives a style name.
        /// </summary>
        private void CargarEstiloRegistro()
        {
            string estilo = Registro.leerClave(CLAVE_REGISTRO, CLAVE_ESTILOS);

            if (!string.IsNullOrEmpty(estilo)) EstablecerEstilo(estilo);
            else EstablecerEstilo(ESTILO_DEFECTO);
        }

        /// <summary>
        /// Sets the working hours of the day and full-week views from the company's default
        /// schedule. It is skipped in design mode because it needs the running AppContext instance
        /// and services.
        /// </summary>
        private void ConfigurarHoras()
        {
            if (!Disenho.IsInDesignMode())
            {
                // Whether hours outside the office are shown is read from GestJuri for the current
                // Instancia before the working-hours range is set.
                MostrarHorasFueraOficina(
                    GestJuri.Get(Instancia).showoutofficehours);

                // If the start cannot be turned into a time, 08:00 is used.
                var horaInicio = Fechas.getHoraEnTimeSpan(Modelo.Factorias.Servicios.ServicioAgenda
                    .getHorarioLaboralDefaultIni(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa), new TimeSpan(8, 0, 0));
                // The end falls back to the computed start, so a missing end yields an empty
                // working interval rather than an error.
                var horaFin = Fechas.getHoraEnTimeSpan(Modelo.Factorias.Servicios.ServicioAgenda
                    .getHorarioLaboralDefaultFin(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa), horaInicio);



                //dia work times
                if (horaFin < horaInicio) horaFin = horaInicio;

                // Just before these assignments, an end earlier than the start is raised to the
                // start. For example, start 09:00 with end 08:00 becomes 09:00–09:00. The day and
                // full-week views always receive the same interval.
                schAgenda.DayView.WorkTime.End = horaFin;
                schAgenda.FullWeekView.WorkTime.End = horaFin;

                schAgenda.DayView.WorkTime.Start = horaInicio;
                schAgenda.FullWeekView.WorkTime.Start = horaInicio;
            }
        }

        /// <summary>
        /// Restores the position of the information panel from its stored name, or uses
        /// _posicionPanelInformativo when nothing is stored.
        /// </summary>
        private void CargarPosicionRegistro()
        {
            string posicion = Registro.leerClave(CLAVE_REGISTRO, CLAVE_PANEL);

            // Enum.Parse throws ArgumentException for text that is neither a member name nor a
            // number, so a corrupted stored value makes this method fail. Numeric text parses even
            // when no member has that value.
            EnumPosicionPanel posicionPanel = !string.IsNullOrEmpty(posicion) ?
                (EnumPosicionPanel)Enum.Parse(typeof(EnumPosicionPanel), posicion) : _posicionPanelInformativo;

            EstablecerPosicion(posicionPanel);
        }

        /// <summary>
        /// Restores the double-click action, with _accionDoubleClick as the fallback when nothing
        /// is stored.
        /// </summary>
        private void CargarAccionDobleClickRegistro()
        {
            string accion = Registro.leerClave(CLAVE_REGISTRO, CLAVE_ACCION_DOUBLE_CLICK);

            EnumAccionDobleClick accionDobleClick = !string.IsNullOrEmpty(accion) ?
                (EnumAccionDobleClick)Enum.Parse(typeof(EnumAccionDobleClick), accion) : _accionDoubleClick;

            // The treatment action counts as available only when bverodontograma is 1 or
            // bVerPeriodontograma is true. With bverodontograma 0 and bVerPeriodontograma false, a
            // stored Tratamiento becomes ACCION_DEFECTO.
            bool noDisponible =
                accionDobleClick == EnumAccionDobleClick.Tratamiento &&
                Configuracion.bverodontograma != 1 && !Configuracion.bVerPeriodontograma;

            if (noDisponible) accionDobleClick = ACCION_DEFECTO;

            // The final value, including any fallback, is handed over with permitirGuardarCambio
            // set to true.
            EstablecerAccionDobleClick(accionDobleClick, permitirGuardarCambio: true);
        }

        /// <summary>
        /// Restores the grouping type and the grouped resource kind. Each comes from its own stored
        /// key with its own field fallback, and both are parsed with Enum.Parse.
        /// </summary>
        private void CargarTipoAgrupacionRegistro()
        {
            string agrupacion = Registro.leerClave(CLAVE_REGISTRO, CLAVE_TIPO_AGRUPACION);

            DevExpress.XtraScheduler.SchedulerGroupType tipoAgrupacion = !string.IsNullOrEmpty(agrupacion) ?
                (DevExpress.XtraScheduler.SchedulerGroupType)Enum.Parse(typeof(DevExpress.XtraScheduler.SchedulerGroupType), agrupacion) : _tipoAgrupacion;

            string recursoAgrupado = Registro.leerClave(CLAVE_REGISTRO, CLAVE_TIPO_RECURSO_AGRUPADO);

            EnumTipoRecurso tipoRecursoAgrupado = !string.IsNullOrEmpty(recursoAgrupado) ?
                (EnumTipoRecurso)Enum.Parse(typeof(EnumTipoRecurso), recursoAgrupado) : _tipoRecursoAgrupado;

            // Grouping by classroom is downgraded to grouping by user when the configuration does
            // not allow classrooms. The grouping type itself is left as it was read.
            if (tipoRecursoAgrupado == EnumTipoRecurso.Aula && !Configuracion.bPermitirAgruparPorAula) tipoRecursoAgrupado = EnumTipoRecurso.Usuario;

            EstablecerTipoAgrupacion(tipoAgrupacion, tipoRecursoAgrupado);
        }

        /// <summary>
        /// Sets up the quick-action strip inside the status panel. It does nothing in design mode
        /// or when MostrarPanelEstados is false, and in those cases the action handler is never
        /// subscribed.
        /// </summary>
        private void CargarAccionesRapidas()
        {
            if (Disenho.IsInDesignMode() || !MostrarPanelEstados) return;

            // Mail, WhatsApp, confirmation and card payment are all switched on, so
            // ctrlAccionesRapidas_EjecutarAccion has to cover the actions these groups produce.
            pnlEstadosCita1.ctlAccionesRapidas.Inicializar(correo: true, whatsapp: true, confirmacion: true, cobroTarjeta: true);

            // Each call of this method adds the handler again, so one quick action would run its
            // routine once per call.
            pnlEstadosCita1.ctlAccionesRapidas.EjecutarAccion += ctrlAccionesRapidas_EjecutarAccion;

            // The chained assignment gives Size and MinimumSize the same value: the strip's
            // AnchoMinimo as width and the panel's current height. The panel therefore cannot
            // shrink below the width the actions need.
            pnlEstadosCita1.panelAccionesRapidas.Size
                = pnlEstadosCita1.panelAccionesRapidas.MinimumSize
                = new Size(
                    pnlEstadosCita1.ctlAccionesRapidas.AnchoMinimo,
                    pnlEstadosCita1.panelAccionesRapidas.Height);
        }
        #endregion

        #region Métodos Asíncronos

        /// <summary>
        /// Sends a quick action to the matching mail, WhatsApp, print or card-payment routine. All
        /// of them act on the currently selected appointment, and an action not listed in the
        /// switch does nothing.
        /// </summary>
        public async void ctrlAccionesRapidas_EjecutarAccion(
            AuxAccionesRapidas.AccionRapida accion,
            Object parametro)
        {
            // Every action needs a selected appointment, so without one the method returns before
            // any routine runs.
            if (!TieneCitaSeleccionada) return;

            switch (accion)
            {
                case AuxAccionesRapidas.AccionRapida.Correo:
                   EnviarCorreo();
                    break;

                case AuxAccionesRapidas.AccionRapida.CorreoPlantilla:
                    EnviarCorreoConPlantilla(false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Metodo);
                    break;

                case AuxAccionesRapidas.AccionRapida.Whatsapp:
                    EnviarWhatsApp(false);
                    break;
                    
                // The document and signature actions all go through Imprimir with correoPlantilla
                // set, and they differ only in the WordHelper accionImprimir value.
                // MailAcceptCorreo is the one mail-accept action that calls its own method
                // instead.
                case AuxAccionesRapidas.AccionRapida.MailAcceptDocumento:
                    Imprimir(correoPlantilla: true, accionImprimir: Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirYCorreoDoc);
                    break;

                case AuxAccionesRapidas.AccionRapida.MailAcceptCorreo:
                    MailAcceptCorreo();
                    break;
                    
                case AuxAccionesRapidas.AccionRapida.FirmarCertificadoDigital:
                    Imprimir(correoPlantilla: true, accionImprimir: Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirYCertificado);
                    break;
                    
                case AuxAccionesRapidas.AccionRapida.FirmarWacom:
                    Imprimir(correoPlantilla: true, accionImprimir: Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.firmaWacom);
                    break;

                case AuxAccionesRapidas.AccionRapida.FirmarTablet:
                    Imprimir(correoPlantilla: true, accionImprimir: Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirYWeb);
                    break;
                // The card-payment actions share CobrarConTarjeta. true sends the payment by mail,
                // and false is the WhatsApp variant.
                case AuxAccionesRapidas.AccionRapida.CobrarTarjetaCorreo:
                    CobrarConTarjeta(enviarCobroCorreo: true);
                    break;

                case AuxAccionesRapidas.AccionRapida.CobrarTarjetaWhatsapp:
                    CobrarConTarjeta(enviarCobroCorreo: false);
                    break;

                case AuxAccionesRapidas.AccionRapida.ConfirmacionCorreo:
                    ConfirmacionCorreo();
                    break;

                // The confirmation actions each have a dedicated method per channel, unlike card
                // payment, which switches channel with a flag.
                case AuxAccionesRapidas.AccionRapida.ConfirmacionWhatsapp:
                    ConfirmacionWhatsApp();
                    break;
            }
        }
        #endregion
    }
}
