/*
 * Event handlers for the DevExpress scheduler that this panel hosts. Per-appointment handlers pick
 * the status icons, colours and visible text. Edit, delete and context-menu actions are
 * intercepted so they run through the panel's own methods, and drag-and-drop needs a single
 * confirmation for a whole multi-selection. Resource handlers show or hide users or classrooms
 * from permissions and a saved selection. Other handlers filter reminders and replace their form,
 * add each user's working hours, grey out non-working days and keep the fixed and floating detail
 * panels in step with the selection.
 */
using Modelo.Servicios.ServicioEstadosCita;
namespace Comun.Agenda
{
    #region Directivas using
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Reporting;
    using DevExpress.XtraScheduler.Drawing;
    using DevExpress.XtraScheduler.Native;
    using Modelo.Conversores;
    using Modelo.Entidades;
    using Comun.AppContext;
    using Forms;
    using Auxiliar;
    using Comun;
    using Modelo;
    using Modelo.Factorias;
    using static Modelo.Factorias.Servicios;
    using ParamCampos = Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos;
    #endregion

    public partial class SchedulerControlPanel
    {
        public void MostrarOcultarActuCampos(bool cargando = false)
        {
            // The flag is inverted, so when called with cargando = true (initial load) the
            // dictionary is loaded with false. Afterwards the notes field's visibility decides
            // whether the storage maps Description to the "notas" column or maps it to nothing,
            // which leaves appointments without a description.
            CargarDiccionarioActuCampos(!cargando);

            if (DiccionarioActuCampos[((int)ParamCampos.notas).ToString()].visible)
                schedulerDataStorage1.Appointments.Mappings.Description = "notas";
            else
                schedulerDataStorage1.Appointments.Mappings.Description = string.Empty;
        }

        private void schAgenda_RemindersFormDefaultAction(object sender, RemindersFormDefaultActionEventArgs e)
        {
            // This TimeSpan constructor takes days, hours, minutes, seconds and milliseconds, so
            // the storage's check interval is read as milliseconds. For example, 60000 gives a
            // one-minute delay.
            TimeSpan newDelay = new TimeSpan(0, 0, 0, 0, schedulerDataStorage1.RemindersCheckInterval);
            
            // Rather than running the default action, every alerted reminder is snoozed by one
            // check interval. Setting Handled then stops the scheduler from applying its own
            // default.
            foreach (ReminderAlertNotification notf in e.AlertNotifications.Cast<ReminderAlertNotification>())
                notf.Reminder.Snooze(newDelay);

            e.Handled = true;
        }

        private void schAgenda_InitAppointmentImages(object sender, AppointmentImagesEventArgs e)
        {
            int inumexp = 0;

            inumexp = e.Appointment.CustomFields["icodcli"] == null ? 0 : Convert.ToInt32(e.Appointment.CustomFields["icodcli"]); //La nueva version de la agenda guarda aqui el numero de expediente
            // Convert.ToInt32 turns a null field into 0, so an appointment with no company falls
            // through to the session company below.
            int empresaBD = Convert.ToInt32(e.Appointment.CustomFields["empresaBD"]);
            // An appointment counts as a client appointment when it carries no file number,
            // meaning the field is null or an empty string. This choice later picks the config
            // flag and the status table.
            bool esCitaCliente = string.IsNullOrEmpty(e.Appointment.CustomFields["inumexp"]?.ToString());
            
            if (empresaBD == 0)
                empresaBD = Comun.AppContext.AppContext.numEmpresa;

            // Pairs the number read from "icodcli" with the resolved company so it can be checked
            // against TrabajadoresAgenda further down.
            TuplaTrabajadorEmpresa tuple = new TuplaTrabajadorEmpresa(inumexp, empresaBD);

            bool esPendiente = false;

            // The debt lookup runs only when the debt icon is enabled or the class view is active,
            // and only once the debtors table has been loaded. Rows are scanned in order and the
            // scan stops at the first match.
            if ((Configuracion.verImgDeudaAgd || VistaControlClases) && _datosMorosos != null)
            {
                foreach (DataRow dr in _datosMorosos.Rows)
                {
                    if (!VistaControlClases)
                    {
                        // Outside the class view a debt matches on the number read from "icodcli"
                        // and the company alone, so any debt row for that number and company marks
                        // the appointment.
                        if (dr["inumexp"] != DBNull.Value && Convert.ToInt32(dr["inumexp"]) == inumexp && Convert.ToInt32(dr["empresaBD"]) == empresaBD)
                        {
                            esPendiente = true;
                            break;
                        }
                    }
                    else
                    {
                        // In the class view the match is tighter. It must be the exact actuación,
                        // identified by file number, year, line and date, plus the company. These
                        // values are converted from the appointment's custom fields.
                        int ia_num = Convert.ToInt32(e.Appointment.CustomFields["inumexp"]);
                        int ia_year = Convert.ToInt32(e.Appointment.CustomFields["iyear"]);
                        int ia_linea = Convert.ToInt32(e.Appointment.CustomFields["linea"]);
                        DateTime ia_fecha = Convert.ToDateTime(e.Appointment.CustomFields["dfechaact"]);

                        if (dr["inumexp"] != DBNull.Value && dr["iyear"] != DBNull.Value && dr["linea"] != DBNull.Value && dr["dfechaact"] != DBNull.Value
                            && Convert.ToInt32(dr["inumexp"]) == ia_num
                            && Convert.ToInt32(dr["iyear"]) == ia_year
                            && Convert.ToInt32(dr["linea"]) == ia_linea
                            && Convert.ToDateTime(dr["dfechaact"]) == ia_fecha
                            && Convert.ToInt32(dr["empresaBD"]) == empresaBD)
                        {
                            esPendiente = true;
                            break;
                        }
                    }
                }
            }

            // The status dot is governed by a separate setting for client appointments and for
            // file appointments. It is skipped entirely when the appointment has no status id.
            if ((esCitaCliente ? Configuracion.bVerCampoEstadoCita : Configuracion.bVerCampoEstadoCita_Expediente) && e.Appointment.CustomFields["idEstadoCita"] != null)
            {
                // Locks the shared EstadosCita dictionary so that reading its status tables is
                // serialized with any other code that takes the same lock.
                lock(EstadosCita)
                {
                    short idEstado = Convert.ToInt16(e.Appointment.CustomFields["idEstadoCita"]);
                    DataRow drEstadoCita;

                    // Client appointments look up their status in the segcli table and file
                    // appointments in the segexp table. The id is compared as a short, and an
                    // unknown id yields null, so no dot is drawn.
                    if (esCitaCliente)
                        drEstadoCita = EstadosCita[ServicioEstadosCita.TipoTablaEstados.segcli].AsEnumerable().FirstOrDefault(r => r.Field<short>("id") == idEstado);
                    else
                        drEstadoCita = EstadosCita[ServicioEstadosCita.TipoTablaEstados.segexp].AsEnumerable().FirstOrDefault(r => r.Field<short>("id") == idEstado);

                    if (drEstadoCita != null)
                    {
                        // The stored Delphi integer colour is turned into a circle image. The
                        // image is scaled to 15x15 so it fits alongside the other appointment
                        // icons.
                        Image imgEstado = Imagenes.CrearImagenCirculo(Colores.DelphiIntColorToColor(Convert.ToInt32(drEstadoCita.Field<int?>("color")), true, true));
                        e.ImageInfoList.Add(new AppointmentImageInfo() { Image = new Bitmap(imgEstado, new Size(15, 15)) });
                    }
                }
            }

            // The "P" icon is added when the number/company pair is one of the agenda workers and
            // the appointment has no file number.
            if (TrabajadoresAgenda.Contains(tuple) && Convert.ToInt32(e.Appointment.CustomFields["inumexp"]) == 0)
            {
                e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.P });
            }

            // Icons are added in this sequence: status, P, paid, pending, voucher, cancelled,
            // online, private and deadline type. ImageInfoList is filled in that same order.
            if (Configuracion.bvericocobroage && Convert.ToInt32(e.Appointment.CustomFields["marcacobrado"]) == 1)
            {
                e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.cobrado });
            }

            if (esPendiente)
            {
                e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.pendiente });
            }

            if (e.Appointment.CustomFields["idbono"] != null)
            {
                int idBono = Convert.ToInt32(e.Appointment.CustomFields["idbono"]);
                // A voucher id of 0 or less is treated as no voucher.
                if (idBono > 0)
                    e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.bono });
            }

            if(Configuracion.bVerHistorialCancelacion)
            {
                // The cancellation icon appears only when the history setting is on and the
                // "cancelada" field equals 1. A null field converts to 0.
                int intAct = Convert.ToInt32(e.Appointment.CustomFields["cancelada"]);
                if(intAct == 1)
                    e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.ActuCancelada });
            }

        if (esCitaOnline(e.Appointment))
            e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.web });

        if (e.Appointment.CustomFields["privada"] != null)
        {
            // Only a value of 1 marks the appointment as private and adds the padlock. A null
            // field skips the check altogether.
            int privada = Convert.ToInt32(e.Appointment.CustomFields["privada"]);
            if (privada == 1)
                e.ImageInfoList.Add(new AppointmentImageInfo() { Image = Comun.Properties.Resources.candado });
        }

            if (Configuracion.bMostrarIconoTipoPlazo)
            {
                Bitmap imgIconoPlazo = null;
                // Only the exact strings "Vencimiento" and "Señalamiento" produce a V or S icon.
                // Any other deadline type adds nothing.
                switch(e.Appointment.CustomFields["tipoactu"].ToString())
                {
                    case "Vencimiento":
                        imgIconoPlazo = Comun.Properties.Resources.V;
                        break;
                    case "Señalamiento":
                        imgIconoPlazo = Comun.Properties.Resources.S;
                        break;
                }
                if(imgIconoPlazo != null)
                    e.ImageInfoList.Add(new AppointmentImageInfo() { Image = imgIconoPlazo });
            }
        }

        private void schAgenda_MouseClick(object sender, MouseEventArgs e)
        {
	    // Only left clicks start the double-click timer. Other buttons are ignored here.
	    if (e.Button == MouseButtons.Left)
	    {
		DoubleClickTimer.Start();
	    }
        }

        private void schAgenda_AppointmentViewInfoCustomizing(object sender, AppointmentViewInfoCustomizingEventArgs e)
        {

            var apt = e.ViewInfo.Appointment;
            // Start and end times are hidden inside the appointment boxes.
            e.ViewInfo.Options.ShowStartTime = false;
            e.ViewInfo.Options.ShowEndTime = false;

            if (apt.CustomFields["backcolor"] != DBNull.Value)
            {
                // A stored background colour is applied only when it is not a neutral colour.
                // Neutral colours keep the scheduler's default appearance.
                if(!Colores.EsColorNeutro(Convert.ToInt32(apt.CustomFields["backcolor"])))
                    e.ViewInfo.Appearance.BackColor = Colores.DelphiIntColorToColor(Convert.ToInt32(apt.CustomFields["backcolor"]));
            }

            // When the setting to grey out completed actuaciones is off, the method returns here.
            // That return also skips the online-appointment colour below.
            if (!Configuracion.bagengrisacturealizadas)
                return;

            // Completed actuaciones are painted light grey (192,192,192), replacing any custom
            // colour set above.
            if (apt.CustomFields["acturealizada"] != DBNull.Value && Convert.ToBoolean(apt.CustomFields["acturealizada"]))
                e.ViewInfo.Appearance.BackColor = Color.FromArgb(192, 192, 192);

            // This check runs last, so for an online appointment the online colour wins over both
            // the custom colour and the completed grey.
            if(esCitaOnline(apt))
                e.ViewInfo.Appearance.BackColor = COLOR_CITA_ONLINE;
        }

        private void schAgenda_InitAppointmentDisplayText(object sender, AppointmentDisplayTextEventArgs e)
        {
            // If the user lacks permission for some privacy levels and the setting to see such
            // records is off, the real text is hidden. For example, levels 1 and 3 show "NIVEL DE
            // PRIVACIDAD [1,3]" and the description is cleared.
            List<int> nivelesSinPermiso = ObtenerNivelesPrivacidadSinPermiso(e.Appointment);
            if(!Configuracion.bVerRegistrosConNivelPrivacidad && nivelesSinPermiso.Count > 0)
            {
                e.Text = string.Format("NIVEL DE PRIVACIDAD [{0}]", string.Join(",", nivelesSinPermiso));
                e.Description = null;
            }
            else
            {
                // Otherwise the text is built from the configured description fields, and an RTF
                // description is turned into plain text for the tooltip and display.
                e.Text = MostrarDescripcionConfigurada(e.Appointment);
                if (!string.IsNullOrEmpty(e.Description))
                    e.Description = RtfToText.convertirRtfToText(e.Description);
            }
        }

        private void schAgenda_InitAppointmentDisplayTextHorario(object sender, AppointmentDisplayTextEventArgs e)
        {
            List<int> nivelesSinPermiso = ObtenerNivelesPrivacidadSinPermiso(e.Appointment);
            if (!Configuracion.bVerRegistrosConNivelPrivacidad && nivelesSinPermiso.Count > 0)
            {
                e.Text = string.Format("NIVEL DE PRIVACIDAD [{0}]", string.Join(",", nivelesSinPermiso));
                e.Description = null;
            }
            else
            {
                // In the schedule variant only the "sactuacion" field is shown, and the
                // description is always dropped.
                e.Description = null;
                e.Text = e.Appointment.CustomFields["sactuacion"].ToString();
            }
        }

        private void schAgenda_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            // Replaces the scheduler's built-in edit form. New appointments are routed by the
            // configured double-click action, and existing ones go to ModificarCita.
            if (schAgenda.DataStorage.Appointments.IsNewAppointment(e.Appointment))
            {
                if (AccionDoubleClick == EnumAccionDobleClick.Tratamiento)
                    AltaTratamiento();
                else if(AccionDoubleClick == EnumAccionDobleClick.Clase)
                    AltaClase();
                else
                {
                    // A complete actuación is created only when the action is not ActuacionPropia
                    // and the application default asks for complete ones.
                    bool completa = AccionDoubleClick != EnumAccionDobleClick.ActuacionPropia && Comun.AppContext.AppContext.ActuacionCompletaPorDefecto;
                    CrearCita(completa, AccionDoubleClick == EnumAccionDobleClick.ActuacionPropia);
                }
            }
            else
                ModificarCita();

            // Marking the event handled prevents the DevExpress edit form from opening after the
            // panel's own flow has run.
            e.Handled = true;
        }

        private void schAgenda_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Clearing e.Menu suppresses the scheduler's default context menu, and the panel's own
            // menu is shown at the cursor instead.
            e.Menu = null;
            MenuContextual.Show(Cursor.Position);
        }

        private void schAgenda_AppointmentsDeleting(object sender, PersistentObjectCancelEventArgs e)
        {
            // EliminarCita does the deletion. The event is cancelled so the storage itself does
            // not remove the appointment.
            EliminarCita();

            e.Cancel = true;
        }

        private void schAgenda_AppointmentsChanging(object sender, PersistentObjectCancelEventArgs e)
        {
            if (e.Object is Appointment cita)
            {
                // Reacts only when an appointment's reminder has been dismissed. Other changes
                // pass through untouched.
                if (cita.Reminder != null && cita.Reminder.Dismissed)
                {
                    Dictionary<string, object> datosActuacion = ObtenerDatosActuacion(cita);
                    // Clears the alarm fields on the appointment so the dismissed reminder is not
                    // rebuilt from them.
                    cita.CustomFields["alarmaven"] = 0;
                    cita.CustomFields["indexalven"] = 0;
                    cita.CustomFields["fechaReminder"] = null;
                    int numEmpresa = Convert.ToInt32(datosActuacion["numEmpresa"]);
                    DateTime fecha = Convert.ToDateTime(datosActuacion["dfechaact"]);
                    int linea = Convert.ToInt32(datosActuacion["linea"]);
                    // Client, file and year default to -1 when the actuación data lacks those
                    // keys.
                    int icodcli = -1;
                    int inumexp = -1;
                    int iyear = -1;
                    if (datosActuacion.ContainsKey("icodcli"))
                        icodcli = (int)datosActuacion["icodcli"];
                    if (datosActuacion.ContainsKey("inumexp"))
                        inumexp = (int)datosActuacion["inumexp"];
                    if (datosActuacion.ContainsKey("iyear"))
                        iyear = (int)datosActuacion["iyear"];
                    // A positive file number discards the notice in the file history; anything
                    // else is treated as a client actuación. The change itself is not cancelled.
                    if (inumexp > 0)
                    {
                        ServicioHistorial.DescartarAvisoExpediente(Comun.AppContext.AppContext.instancia, numEmpresa, inumexp, iyear, fecha, linea);
                        return;
                    }
                    else
                    {
                        ServicioHistorial.DescartarAvisoCliente(Comun.AppContext.AppContext.instancia, numEmpresa, icodcli, fecha, linea);
                        return;
                    }
                }
            }
        }

        private void schAgenda_AppointmentDrop(object sender, AppointmentDragEventArgs e)
        {
            // The scheduler raises this event once per dragged appointment. A zero counter marks
            // the first call of a drag, which loads the number of selected appointments and allows
            // the drop outright when no confirmation is configured.
            if (_selectedDropAppointments == 0)
            {
                _selectedDropAppointments = schAgenda.SelectedAppointments.Count;
                _allowDrop = !Configuracion.avisoarrastraragenda;
            }


            // An all-day appointment may only land in the all-day area. Rejecting one also clears
            // _allowDrop, so the remaining appointments in the same drag are refused as well.
            if (e.SourceAppointment.AllDay && !e.EditedAppointment.AllDay)
            {
                _allowDrop = false;
                MessageBoxHelper.ShowInfo("Las citas de día completo solo se pueden arrastrar entre areas de día completo");
                e.Allow = false;
                _selectedDropAppointments--;
                return;
            }

            // Nothing is done when start, end and resource are all unchanged, and e.Allow keeps
            // its value.
            if (e.SourceAppointment.Start != e.EditedAppointment.Start || 
                e.SourceAppointment.End != e.EditedAppointment.End ||
                e.SourceAppointment.ResourceId != e.EditedAppointment.ResourceId)
            {
                // The question is asked only while the counter still equals the selection size,
                // which means once per drag. For example, with three selected the first moved
                // appointment asks, the counter drops to 2, and the other two reuse the answer.
                if (Configuracion.avisoarrastraragenda && _selectedDropAppointments == schAgenda.SelectedAppointments.Count)
                    _allowDrop = MessageBoxHelper.Confirm("¿Deseas arrastrar la(s) actuación(es) seleccionada(s)?");

                if(_allowDrop)
                    e.Allow = MoverCita(e.EditedAppointment, e.EditedAppointment.Start, e.EditedAppointment.End, e.EditedAppointment.ResourceId);
                else
                    e.Allow = false;
            }

            // Every call decrements the counter. After the last appointment it is back to 0, ready
            // for the next drag.
            _selectedDropAppointments--;
        }

        private void schAgenda_FilterResource(object sender, PersistentObjectCancelEventArgs e)
        {
            Resource res = (Resource)e.Object;

            if (_tipoRecursoAgrupado == EnumTipoRecurso.Usuario)
            {
                // A user column is hidden by configuration only when a positive sub-user
                // restriction exists and the resource's name matches none of the permitted
                // sub-users and none of the operator's agenda users. The office column
                // (NOMBRE_DESPACHO) is never hidden this way.
                bool resourceOcultoPorConfiguracion = SubUsusAgenda.Count > 0
	            && SubUsusAgenda.Exists(s => s > 0)
	            && !SubUsusAgenda.Any(s => s.HasValue && ObtenerNombreUsuario(null, s.Value) == res.Id.ToString())
	            && !UsuariosAgendaOperador.Any(u => u.nombre == res.Id.ToString())
	            && res.Id.ToString() != NOMBRE_DESPACHO;

                bool resourceOcultoPorNoTenerTurno = false;
                // The shift check runs only for columns not already hidden, and only when the
                // "only users with a shift" setting is on.
                if (resourceOcultoPorConfiguracion == false && Configuracion.bVerSoloUsuariosConTurno)
                    resourceOcultoPorNoTenerTurno = !RecursoTieneTurno(res);

                e.Cancel = resourceOcultoPorConfiguracion || resourceOcultoPorNoTenerTurno;
            }
            else if(_tipoRecursoAgrupado == EnumTipoRecurso.Aula)
                e.Cancel = ListaAulasSeleccionadas.Count > 0 && !ListaAulasSeleccionadas.Contains(res.Id.ToString());
        }

        private void schAgenda_ResourceCollectionLoaded(object sender, EventArgs e)
        {
            if (_tipoRecursoAgrupado == EnumTipoRecurso.Usuario)
            {
                CargarRecursosRegistro();

                bool hayRecursoEnRegistro = false;
                for (int i = 0; i < schAgenda.DataStorage.Resources.Count; i++)
                {
                    Resource res = schAgenda.DataStorage.Resources[i];
                    // Permissions apply only when SubUsusAgenda has an entry that is null or
                    // positive. If the list is empty or all its values are 0 or less, every
                    // resource counts as permitted.
                    bool tienePermiso = SubUsusAgenda.Count > 0 && !SubUsusAgenda.All(s => s.HasValue && s <= 0) ? TienePermisoRecurso(res.Id.ToString()) : true;
                    // A user column is visible only if it is both permitted and part of the
                    // selection loaded from the registry.
                    bool visible = tienePermiso && EstaRecursoEnRegistro(res.Id.ToString());

                    res.Visible = visible;
                    hayRecursoEnRegistro |= visible;
                }

                string resourceId = ObtenerNombreUsuario(null, Comun.AppContext.AppContext.Codusu);
                // If no saved resource ended up visible, the session user becomes the only
                // selection, provided that user is permitted. The selection is saved back and that
                // column is made visible.
                if (!hayRecursoEnRegistro && TienePermisoRecurso(resourceId))
                {//Si el recurso seleccionado no está en el registro seleccionaremos el recurso de sesión
                    _listaRecursosSeleccionados = new List<int>() { Comun.AppContext.AppContext.Codusu };
                    GuardarRegistroRecursos();
                    schAgenda.DataStorage.Resources.GetResourceById(resourceId).Visible = true;
                }
            }
            else if(_tipoRecursoAgrupado == EnumTipoRecurso.Aula)
            {
                CargarAulasRegistro();

                for (int i = 0; i < schAgenda.DataStorage.Resources.Count; i++)
                {
                    Resource res = schAgenda.DataStorage.Resources[i];
                    // With no saved classroom selection every classroom is shown.
                    res.Visible = ListaAulasSeleccionadas.Count == 0 || ListaAulasSeleccionadas.Contains(res.Id.ToString());
                }
            }
        }

        private bool TienePermisoRecurso(string resourceId)
        {
            // A resource is permitted when its name matches the user name of any permitted
            // sub-user or of any operator agenda user, or when it is the office column.
            return SubUsusAgenda.Any(s => s.HasValue && ObtenerNombreUsuario(null, s.Value) == resourceId) 
            || UsuariosAgendaOperador.Any(u => u.nombre == resourceId.ToString()) 
            || resourceId == NOMBRE_DESPACHO;
        }

        private void schAgenda_ReminderAlert(object sender, ReminderEventArgs e)
        {
            foreach (ReminderAlertNotification notif in e.AlertNotifications)
            {
                // Alerts are suppressed for appointments not yet saved, for appointments belonging
                // to someone other than the office or the session user, and for actuaciones
                // already completed.
                bool esNuevaCita = schAgenda.DataStorage.Appointments.IsNewAppointment(notif.ActualAppointment);
                int subusu = Convert.ToInt32(notif.ActualAppointment.CustomFields["subusu"]);
                string nombreTrabajador = ObtenerNombreUsuario(NumEmpresa, subusu);
                bool mostrarAlerta = nombreTrabajador == NOMBRE_DESPACHO || nombreTrabajador == ObtenerNombreUsuario(NumEmpresa, Comun.AppContext.AppContext.Codusu);
                bool esActuRealizada = notif.ActualAppointment.CustomFields["acturealizada"] != DBNull.Value && Convert.ToBoolean(notif.ActualAppointment.CustomFields["acturealizada"]);

                // Handled and Ignore are set to the same value, so a suppressed alert is both
                // processed and kept out of the reminders list.
                notif.Handled = (esNuevaCita || !mostrarAlerta) || esActuRealizada;
                notif.Ignore = (esNuevaCita || !mostrarAlerta) || esActuRealizada;
            }
        }

        private void schAgenda_RemindersFormShowing(object sender, RemindersFormEventArgs e)
        {
            // The panel's own frmReminders takes the place of the default reminders form. It
            // receives the same notifications, and Handled stops the built-in form from being
            // used.
            var frmAvisos = new frmReminders(this, e.AlertNotifications);
            frmAvisos.Appearance.BackColor = Color.White;

            ReminderEventArgs eventArgs = new ReminderEventArgs(e.AlertNotifications);
            frmAvisos.OnReminderAlert(eventArgs);

            e.Handled = true;
        }

        private void schAgenda_CustomDrawDayHeader(object sender, CustomDrawObjectEventArgs e)
        {
            DayHeader dh = e.ObjectInfo as DayHeader;
            // Day headers outside the scheduler's LimitInterval lose their caption. Marking them
            // handled skips the default header drawing.
            if (!schAgenda.LimitInterval.Contains(dh.Interval))
            {
                dh.Caption = null;
                e.Handled = true;
            }
        }

        private void schAgenda_QueryWorkTime(object sender, QueryWorkTimeEventArgs e)
        {
            int? idUsu = null;
            // Until the schedules dictionary is loaded, no work time is added and the scheduler
            // keeps its defaults.
            if (_dicHorarios == null)
                return;

            // In the class view with exactly one selected resource, that user's code is used
            // directly. Otherwise the column name is mapped back to a user code, except for the
            // empty resource.
            if (VistaControlClases && ListaRecursosSeleccionados.Count == 1)
            {
                idUsu = ListaRecursosSeleccionados[0];
            }
            else if (e.Resource.Id != EmptyResourceId.Id)
            {
                idUsu = ObtenerCodigoUsuario(NumEmpresa, e.Resource.Id.ToString());
            }

            // Working hours are added only for users who have an entry in the schedules
            // dictionary. The intervals come from filtrarHorarios for this event.
            if (idUsu != null && _dicHorarios.ContainsKey(idUsu.Value))
            {
                var horarios = filtrarHorarios(e);
                foreach (var hora in horarios)
                {
                    e.WorkTimes.Add(hora);
                }
            }
        }
        
        private void schAgenda_SelectedAppointmentsCollectionChanged(object sender, DevExpress.Utils.CollectionChangedEventArgs<Appointment> e)
        {
            // Each change in selection refreshes the fixed detail panel, closes the floating one
            // and notifies the optional callback.
            MostrarPanelFijo();
            OcultarPanelEmergente();
            SelectionChangedCallback?.Invoke();
        }

        private void schAgenda_CustomDrawTimeCell(object sender, CustomDrawObjectEventArgs e)
        {
            if (e.ObjectInfo is SchedulerViewCellBase)
            {
                var objInfo = (SchedulerViewCellBase)e.ObjectInfo;
                var actualDay = objInfo.Interval.Start.Date;
                // Holidays and non-working days get the same grey for both the normal and the
                // selected appearance. Because of this, selecting a cell on those days does not
                // change its colour.
                if (this.schAgenda.WorkDays.IsHoliday(actualDay))
                {
                    objInfo.Appearance.BackColor = Color.Gray;
                    objInfo.SelectionAppearance.BackColor = Color.Gray;
                    objInfo.SelectionAppearance.BackColor2 = Color.Gray;
                }
                else if (!this.schAgenda.WorkDays.IsWorkDay(actualDay))
                {
                    objInfo.Appearance.BackColor = Color.Gray;
                    objInfo.SelectionAppearance.BackColor = Color.Gray;
                    objInfo.SelectionAppearance.BackColor2 = Color.Gray;
                }
            }
        }

        private void SchedulerControlPanel_Resize(object sender, EventArgs e)
        {
            // The information panel is resized to the scheduler's width only when it is enabled
            // and has already been created.
            if (MostrarPanelInformativo && _pnlInformativo != null)
                _pnlInformativo.ReajustarTamaño(schAgenda.Width);
        }
    }
}
