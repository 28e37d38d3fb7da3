/*
 * Connects the agenda's DevExpress scheduler appointments to the client activities (segcli) and
 * case activities (segexp) they show, and keeps the backing DataTable _datos in step with them.
 * CrearCita builds appointments through CreateAppointment, which fills one with
 * FillAppointmentData and adds a matching row to _datos. CopiarCita and MoverCita first write the
 * copy or move through ServicioHistorial, then build or refill the appointment from the stored
 * activity. Lookups go from an activity's key to its row in _datos and then to the appointment
 * whose id is that row's idAct. Selected users and classrooms are kept in the registry as
 * semicolon-joined lists, and filtrarHorarios with ObtenerInterseccionIntervalo works out each
 * resource's work-time intervals for a day.
 */
using Modelo.Agenda.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Utils.Extensions;
using DevExpress.XtraRichEdit.DocumentServices;
using DevExpress.XtraScheduler;
using Modelo.Contexto;
using Modelo.Servicios.ServicioHistorial;

namespace Comun.Agenda
{
    public partial class SchedulerControlPanel : UserControl
    {
        /// <summary>
        /// Puts the appointment with id idActuacion into the scheduler selection, either replacing
        /// the current selection or, with clearSelection false, adding to it.
        /// </summary>
        public void SeleccionarCita(string idActuacion, bool clearSelection = true)
        {
            Appointment cit = schAgenda.DataStorage.Appointments.GetAppointmentById(idActuacion);
            if (cit != null)
            {
                if (clearSelection)
                {
                    // The selection-changed handler is detached while the old selection is
                    // cleared, so only the following Add raises it; it is reattached before that
                    // Add.
                    schAgenda.SelectedAppointments.CollectionChanged -= schAgenda_SelectedAppointmentsCollectionChanged;
                    schAgenda.SelectedAppointments.Clear();;
                    schAgenda.SelectedAppointments.CollectionChanged += schAgenda_SelectedAppointmentsCollectionChanged;
                }
                schAgenda.SelectedAppointments.Add(cit);
            }
            else
            {
                // With no appointment for that id, the selection is emptied, and the handler stays
                // attached for this clear.
                schAgenda.SelectedAppointments.Clear();;
            }
            
        }
        #region Appointments
        /// <summary>
        /// Finds the first _datos row whose idactuprincipal equals the given id and returns the
        /// appointment whose id is that row's idAct; returns null when no row matches.
        /// </summary>
        private Appointment GetAppointmentAviso(int idActuPrincipalBD)
        {
            Appointment cit = null;
           
            DataRow[] dr  =  _datos.Select(string.Format("idactuprincipal = {0}", idActuPrincipalBD));
            if(dr.Length != 0)
                 cit =schAgenda.DataStorage.Appointments.GetAppointmentById(dr[0]["idAct"].ToString());                                               

            return cit;
        }

        /// <summary>
        /// Builds a DataTable.Select filter from the activity's key: case activities match on
        /// inumexp, iyear, dfechaact and linea, client activities on icodcli, dfechaact and linea.
        /// esExpediente must agree with the runtime type of actuacion, because the direct casts
        /// below throw InvalidCastException otherwise.
        /// </summary>
        private Appointment GetAppointment(IActuacion actuacion, bool esExpediente)
        {
            Appointment cit = null;
            string filtro = null;
            if (esExpediente)
            {
                segexp exp = (segexp)actuacion;
                filtro = string.Format("inumexp = {0} and iyear = {1} and dfechaact = '{2}' and linea = {3}", exp.inumexp, exp.iyear, exp.dfechaact, exp.linea);
            }
            else
            {
                segcli cli = (segcli)actuacion;
                filtro = string.Format("icodcli = {0} and dfechaact = '{1}' and linea = {2}", cli.icodcli, cli.dfechaact, cli.linea);
            }
            DataRow[] dr = _datos.Select(filtro);
            // Only the first matching row is used, and its idAct value is the appointment id that
            // is looked up.
            if (dr.Length != 0)
                cit = schAgenda.DataStorage.Appointments.GetAppointmentById(dr[0]["idAct"].ToString());
            return cit;
        }

        /// <summary>
        /// Creates a normal appointment for the activity, fills it, and adds an equivalent row to
        /// _datos so the appointment and the table describe the same activity.
        /// </summary>
        private Appointment CreateAppointment(IActuacion actuacion, int numEmpresa)
        {

            Appointment appointment = schAgenda.DataStorage.Appointments.CreateAppointment(AppointmentType.Normal);
            FillAppointmentData(appointment, actuacion, numEmpresa);


            DataRow dr = ObtenerDataRowEquivalente(appointment, _datos);
            _datos.Rows.Add(dr);
          
            // The view's RowFilter is cleared for a moment so the new row is part of DefaultView
            // while its position in Rows is used as the view index. The DataRowView found there
            // becomes the appointment's RowHandle, and the caller's filter is restored afterwards.
            string filter = _datos.DefaultView.RowFilter;
            _datos.DefaultView.RowFilter = "";
            ((IPersistentObject)appointment).RowHandle = _datos.DefaultView[_datos.Rows.IndexOf(dr)];
            _datos.DefaultView.RowFilter = filter;
            return appointment;


        }

        /// <summary>
        /// Copies an activity into an appointment. It sets the id key, the start and end from
        /// CalcularFechasIniFin (index 0 is start, 1 is end), all-day, text and resource. It then
        /// sets the custom fields that depend on the linked client or case, the remaining custom
        /// fields, and the reminder.
        /// </summary>
        private void FillAppointmentData(Appointment appointment, IActuacion actuacion, int numEmpresa)
        {
            AppointmentMappingInfo mappings = schedulerDataStorage1.Appointments.Mappings;
            AppointmentCustomFieldMappingCollection customMappings = schedulerDataStorage1.Appointments.CustomFieldMappings;
            schedulerDataStorage1.SetAppointmentId(appointment, GetIdActuacion(actuacion));
            var fechas = CalcularFechasIniFin(actuacion.dfechaact, actuacion.horainiact, actuacion.horafinact);
            appointment.Start =fechas[0];
            appointment.End = fechas[1];
            appointment.AllDay = CalcularEventoTodoElDia(actuacion.horainiact, actuacion.horafinact);
            appointment.Subject = actuacion.sactuacion;
            appointment.Description = actuacion.notas;
            // The resource is the user's name when the agenda is grouped by user, and the
            // classroom's name otherwise.
            appointment.ResourceId = TipoRecursoAgrupado == EnumTipoRecurso.Usuario ? ObtenerNombreUsuario(numEmpresa, actuacion.subusu):ObtenerNombreAula(actuacion.aula);
            clientes cli = null;
            if (actuacion is segcli)
            {
                // For a client activity, the client record supplies codigoficha. origen is 1 only
                // when that custom mapping exists, and estratamiento is taken from the activity.
                cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(Comun.AppContext.AppContext.instancia, numEmpresa,((segcli)actuacion).icodcli);
                if (customMappings["origen"] != null)                                           // Añadimos el tipo de actuación con el que ha sido generado el evento: Cliente
                    ((IPersistentObject)appointment).CustomFields["origen"] = 1;
                ((IPersistentObject)appointment).CustomFields["codigoficha"] = cli.codigo;     
                ((IPersistentObject)appointment).CustomFields["estratamiento"] = Convert.ToByte(((segcli)actuacion).EsTratamiento());
            }
          
            if (actuacion is segexp)
            {
                // For a case activity, the case is loaded, and codigoficha is set only when the
                // case has a client code. estratamiento is always 0 and origen, when mapped, is 2.
                expedien exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(Comun.AppContext.AppContext.instancia, numEmpresa, ((segexp)actuacion).inumexp, ((segexp)actuacion).iyear);
                if (exp.codcliente != null)
                {
                    cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(Comun.AppContext.AppContext.instancia, numEmpresa, (int)exp.codcliente);
                    ((IPersistentObject)appointment).CustomFields["codigoficha"] = cli.codigo;
                }
                if (customMappings["origen"] != null)                                                // Añadimos el tipo de actuación con el que ha sido generado el evento: Expediente
                    ((IPersistentObject)appointment).CustomFields["origen"] = 2;
                ((IPersistentObject)appointment).CustomFields["estratamiento"] = (byte)0;
            }
            // Every other custom field is filled by reflection from a property of the same name on
            // the activity, falling back to the client record when the activity has no value.
            // empresaBD always receives numEmpresa.
            foreach (var map in customMappings.Where(c => c.Member != "origen" && c.Member != "codigoficha" && c.Member != "estratamiento"))
            {
                if (map.Name == "empresaBD")
                {
                    ((IPersistentObject)appointment).CustomFields[map.Name] = numEmpresa;
                    continue;
                }
                var value = actuacion.GetType().GetProperty(map.Name)?.GetValue(actuacion, null);
                if (value == null && cli != null)
                {
                    value = cli.GetType().GetProperty(map.Name)?.GetValue(cli, null);
                }
                ((IPersistentObject)appointment).CustomFields[map.Name] = value;
            }
            // alarmaven equal to 1 turns the reminder on. Without a stored fechaReminder, the
            // alert time is the start minus the offset for indexalven; for example, an offset of
            // 15 minutes on a 10:00 start gives 09:45.
            if (actuacion.alarmaven == (byte) 1)
            {
                appointment.HasReminder = true;
                if (actuacion.fechaReminder == null)
                {
                    appointment.Reminder.TimeBeforeStart = ObtenerTiempoRecordatorio(
                        (TipoAvisoActuacion) actuacion.indexalven);
                    appointment.Reminder.AlertTime = appointment.Start - appointment.Reminder.TimeBeforeStart;
                }
                else
                {
                    appointment.Reminder.AlertTime = (DateTime) actuacion.fechaReminder;
                }
            }
            else
            {
                ((IPersistentObject) appointment).CustomFields["alarmaven"] = 0;
                ((IPersistentObject) appointment).CustomFields["indexalven"] = 0;
                ((IPersistentObject) appointment).CustomFields["fechaReminder"] = null;
                appointment.HasReminder = false;
                appointment.Reminders.Clear();
            }
            // The subject is replaced last, because MostrarDescripcionConfigurada reads the
            // appointment after all of its fields are set.
            appointment.Subject = MostrarDescripcionConfigurada(appointment);
        }

        /// <summary>
        /// Builds the text id used for appointments: icodcli-date-linea for client activities and
        /// inumexp-iyear-date-linea for anything else, which is cast to segexp. The date part is
        /// the formatted activity date, title-cased with dots turned into spaces, followed by its
        /// time in invariant hh:mmtt form such as 03:30PM.
        /// </summary>
        private string GetIdActuacion(IActuacion actuacion)
        {
            string key = null;
            string fecha = string.Format("{0:tMMM}{1,2:td} {2:tyyyy} ",actuacion.dfechaact,actuacion.dfechaact, actuacion.dfechaact).ToTitleCase().Replace(".", " ") + actuacion.dfechaact.ToString("hh:mmtt", CultureInfo.InvariantCulture);
            if (actuacion is segcli)
            {
                segcli cli = (segcli)actuacion;
                key = string.Format("{0}-{1}-{2}", cli.icodcli, fecha, cli.linea);
            }
            else
            {
                segexp exp = (segexp)actuacion;
                key = string.Format("{0}-{1}-{2}-{3}", exp.inumexp, exp.iyear, fecha, exp.linea);
            }
            return key;
        }
        /// <summary>
        /// Turns a DataTable row filter into one written in appointment terms. The Start, End,
        /// Description and Subject column names are replaced by the property names, then each
        /// custom field's Member is replaced by its Name. Replacement is plain text substitution
        /// done in this order.
        /// </summary>
        private string ObtenerAppointmentFilter(string dataTableFilter)
        {
            string filter = null;                
            AppointmentMappingInfo mappings = schedulerDataStorage1.Appointments.Mappings;
            AppointmentCustomFieldMappingCollection customMappings = schedulerDataStorage1.Appointments.CustomFieldMappings;
            filter = dataTableFilter.Replace(mappings.Start,"Start");
            filter = filter.Replace(mappings.End, "End");
            filter = filter.Replace(mappings.Description, "Description");
            filter = filter.Replace(mappings.Subject, "Subject");
            foreach (var map in customMappings)
                filter = filter.Replace(map.Member,string.Format("{0}", map.Name));  
            return filter;
        }
        #endregion
        #region Métodos privados de la agenda

        /// <summary>
        /// Carga la clave de registro de los recursos que hay que pintar en el control con los que estaban seleccionados en la última vez que ejecutó la aplicación.
        /// </summary>
        private void CargarRecursosRegistro()
        {
            // The stored value is a semicolon-separated list of user codes; int.Parse throws if
            // any entry is not an integer.
            var valor = Registro.leerClave(CLAVE_REGISTRO, CLAVE_RECURSOS);
            if (!string.IsNullOrWhiteSpace(valor))
            {
                _listaRecursosSeleccionados = valor.Split(';').Select(r => int.Parse(r)).ToList();
            }
            else
            {
                // With nothing stored, the class-control view selects every user in
                // RecursosOrdenados, and any other view selects only the current user.
                if (VistaControlClases)
                {
                    _listaRecursosSeleccionados = RecursosOrdenados.AsEnumerable().Select(x => x.Field<int>("icodsubusu")).ToList();
                }
                else
                    _listaRecursosSeleccionados = new List<int>(){Comun.AppContext.AppContext.Codusu};

            }
        }
        private void CargarAulasRegistro()
        {
            // Same format as the user list, but classroom names are kept as strings, and the
            // default is an empty list.
            var valor = Registro.leerClave(CLAVE_REGISTRO, CLAVE_AULAS);
            if (!string.IsNullOrWhiteSpace(valor))
            {
                _listaAulasSeleccionadas = valor.Split(';').ToList();
            }
            else
                _listaAulasSeleccionadas = new List<string>();

        }
        private void GuardarRegistroRecursos()
        {
            // Writes the list joined with ';', which is the format CargarRecursosRegistro splits
            // again.
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_RECURSOS,
                string.Join(";", _listaRecursosSeleccionados));
        }
        private void GuardarRegistroAulas()
        {
            // Writes the classrooms in the ';' format read by CargarAulasRegistro.
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_AULAS,
                string.Join(";", _listaAulasSeleccionadas));
        }
        /// <summary>
        /// Comprueba en el registro si el recurso que hay que pintar en el control está en la lista de los que 
        /// estaban seleccionados en la última vez que ejecutó la aplicación.
        /// </summary>
        /// <param name="resId">Id del recurso de la CalendarView</param>
        /// <returns>Si está o no en la lista de recursos seleccionados</returns>
        private bool EstaRecursoEnRegistro(string resId)
        {
            // A null list means no selection was loaded, so every resource counts as selected.
            // Otherwise each selected code is looked up in RecursosOrdenados and its nombre is
            // compared with resId, so a code with no row there never matches.
            return _listaRecursosSeleccionados == null || _listaRecursosSeleccionados.Exists(r => RecursosOrdenados.AsEnumerable().
                FirstOrDefault(ro => (int)ro["icodsubusu"] == r)?["nombre"].ToString() == resId);
        }

       
        /// <summary>
        /// Método que crea la cita
        /// </summary>
        private Appointment CrearCita(IActuacion actuacion, int numEmpresa)
        {
            // A null activity yields null, but the scheduler is refreshed anyway.
            Appointment nuevoApp = null;
            if (actuacion != null)
            {
                nuevoApp = CreateAppointment(actuacion, numEmpresa);
                // When the activity has a warning date, the related warning activity is fetched
                // and also given an appointment. The returned appointment is then the warning's,
                // not the original's.
                if (!Fechas.esFechaVacia(actuacion.dfechaavi))
                {
                    IActuacion actuacionAux =
                        Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuacionDeAvisoRelacionada(
                            Comun.AppContext.AppContext.instancia, NumEmpresa,
                            actuacion.id, actuacion is segcli);
                    if (actuacionAux != null)
                        nuevoApp = CreateAppointment(actuacionAux, numEmpresa);
                }
            }
          
            schAgenda.Refresh();
          
            return nuevoApp;
        }
        /// <summary>
        /// Copia la cita
        /// </summary>
        /// <param name="cita">Cita que hay que copiar</param>
        private void CopiarCita(Appointment cita)
        {
            // anyo stays -1 for client copies, since only case activities have a year.
            int idRegistro = -1;
            int anyo = -1;
            
            // An empty inumexp custom field marks the appointment as a client activity, and an
            // empty empresaBD (0) falls back to the current company.
            bool esCliente = string.IsNullOrEmpty(((IPersistentObject)cita).CustomFields["inumexp"]?.ToString());            
            int empresa = Convert.ToInt32(((IPersistentObject)cita).CustomFields["empresaBD"]);
            if (empresa == 0) empresa = Comun.AppContext.AppContext.numEmpresa;
            TipoCopiaActuacion tipoCopia = TipoCopiaActuacion.ClienteACliente;
            if (esCliente)
            {
                idRegistro = Convert.ToInt32(((IPersistentObject)cita).CustomFields["icodcli"]);
                tipoCopia = TipoCopiaActuacion.ClienteACliente;
            }
            else
            {
                idRegistro = Convert.ToInt32(((IPersistentObject)cita).CustomFields["inumexp"]);
                anyo = Convert.ToInt32(((IPersistentObject)cita).CustomFields["iyear"]);
                tipoCopia = TipoCopiaActuacion.ExpedienteAExpediente;
            }
            // The copy starts at the selected interval's start and keeps the original duration.
            // For example, a 09:00–10:30 appointment pasted at 16:00 becomes 16:00–17:30.
            DateTime fechaAct = schAgenda.SelectedInterval.Start.Date;
            DateTime horaIniAct = Fechas.obtenerHoraEnDateTime(schAgenda.SelectedInterval.Start);
            DateTime horaFinAct = Fechas.obtenerHoraEnDateTime(schAgenda.SelectedInterval.Start.Add(cita.Duration));
            DateTime fechaActOrigen = Convert.ToDateTime(((IPersistentObject) cita).CustomFields["dfechaact"]);
            int lineaOrigen = Convert.ToInt32(((IPersistentObject)cita).CustomFields["linea"]);
            int codigoUsuario = Convert.ToInt32(((IPersistentObject)cita).CustomFields["subusu"]);
            string recurso = ((IPersistentObject) cita).CustomFields["aula"] == null ? "":((IPersistentObject)cita).CustomFields["aula"].ToString();
            // The target user or classroom is the selected resource. When the empty resource is
            // selected, the original appointment's subusu or aula is kept.
            if (TipoRecursoAgrupado == EnumTipoRecurso.Usuario)
                codigoUsuario = schAgenda.SelectedResource.Id == EmptyResourceId.Id ? 
                    Convert.ToInt32(((IPersistentObject) cita).CustomFields["subusu"]) : 
                    ObtenerCodigoUsuario(empresa,schAgenda.SelectedResource.Id.ToString()).Value;
            else
                recurso = schAgenda.SelectedResource.Id == EmptyResourceId.Id ? 
                    ((IPersistentObject)cita).CustomFields["aula"].ToString():schAgenda.SelectedResource.Id.ToString();
     
            // The copy stays on the same client or case record, and the original is kept
            // (Traspasar false). The copy is marked not done, and the SIN_AULA value is stored as
            // no classroom.
            opcionesMoverActuacion opciones = new opcionesMoverActuacion()
            {
                Traspasar = false,
                MoverAMismaFicha = true,
                NuevaFechaActuacion = fechaAct,
                NuevaHoraInicio = horaIniAct,
                NuevaHoraFin = horaFinAct,
                NuevoSubUsu = codigoUsuario,
                MoverAula = TipoRecursoAgrupado == EnumTipoRecurso.Aula,
                NuevaAula = recurso == ServicioHistorial.SIN_AULA? null :recurso,
                Realizada =(short?) 0
            };

            // copiarActuacion returns the line number of the new activity. The activity is then
            // read back by record, new date and that line, and handed to CrearCita to draw it.
            int linea = Modelo.Factorias.Servicios.ServicioHistorial.copiarActuacion(Comun.AppContext.AppContext.instancia, empresa,
                                                      idRegistro, fechaActOrigen, lineaOrigen, idRegistro,anyo, anyo,
                                                     tipoCopia,opciones,null,graphContext: Comun.AppContext.AppContext.GraphContext,operador: Comun.AppContext.AppContext.operador, logsActivados: LogsLOPDActivados);
            IActuacion act;
            if (esCliente)
                act = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(Comun.AppContext.AppContext.instancia, empresa, idRegistro, fechaAct, linea);
            else
                act = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(Comun.AppContext.AppContext.instancia, empresa, idRegistro,anyo, fechaAct, linea);
            
            Appointment nuevoApp = CrearCita(act, empresa);
        }

        /// <summary>
        /// Mueve la cita
        /// </summary>
        /// <param name="cita">Cita que hay que mover</param>
        /// <param name="nuevaFechaInicio">Nueva fecha de inicio</param>
        /// <param name="nuevaFechaFin">Nueva fecha fin</param>
        /// <param name="nuevoIdRecurso">Nuevo idRecurso</param>
        private bool MoverCita(Appointment cita, DateTime nuevaFechaInicio, DateTime nuevaFechaFin, object nuevoIdRecurso)
        {
            // Moves the stored activity behind an appointment to a new date, times and resource,
            // and then refills the same appointment. It returns false, writing nothing and leaving
            // the appointment untouched, when PermitirCrearActuacion rejects the new date.
            bool esCliente = string.IsNullOrEmpty(((IPersistentObject) cita).CustomFields["inumexp"]?.ToString());
            int empresa = Convert.ToInt32(((IPersistentObject)cita).CustomFields["empresaBD"]);
            if (empresa == 0) empresa = Comun.AppContext.AppContext.numEmpresa;
            // dfechaact and linea from the custom fields are the activity's current key, used to
            // load it before it changes.
            DateTime fecha = Convert.ToDateTime(((IPersistentObject)cita).CustomFields["dfechaact"]);
            int linea = Convert.ToInt32(((IPersistentObject)cita).CustomFields["linea"]);
            int reg;
        
            DateTime nuevaFechaActuacion = nuevaFechaInicio.Date;
            DateTime nuevaHoraInicio = Fechas.obtenerHoraEnDateTime(nuevaFechaInicio);
            DateTime nuevaHoraFin = Fechas.obtenerHoraEnDateTime(nuevaFechaFin);
            int nuevoSubUsu = Convert.ToInt32(((IPersistentObject)cita).CustomFields["subusu"]);
            string nuevaAula = ((IPersistentObject)cita).CustomFields["aula"]==null?"":((IPersistentObject)cita).CustomFields["aula"].ToString();
            // Resource choice follows CopiarCita: the target user or classroom, or the current one
            // when the empty resource is the target.
            if (TipoRecursoAgrupado == EnumTipoRecurso.Usuario)
                nuevoSubUsu = nuevoIdRecurso == EmptyResourceId.Id ? Convert.ToInt32(((IPersistentObject) cita).CustomFields["subusu"]) : ObtenerCodigoUsuario(empresa, nuevoIdRecurso.ToString()).Value;
            else
                    nuevaAula = nuevoIdRecurso == EmptyResourceId.Id ? 
                    ((IPersistentObject)cita).CustomFields["aula"].ToString():nuevoIdRecurso.ToString();            
            
            IActuacion actuacion = null;
            if (esCliente)
            {
                int idRegistro = Convert.ToInt32(((IPersistentObject)cita).CustomFields["icodcli"]);
                actuacion =  Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(Comun.AppContext.AppContext.instancia,empresa, idRegistro, fecha, linea);

                // Only the times, user and classroom are changed before the check. The new date is
                // passed separately to both the check and the update.
                actuacion.horainiact = nuevaHoraInicio;
                actuacion.horafinact = nuevaHoraFin;
                actuacion.subusu = nuevoSubUsu;
                actuacion.aula = nuevaAula == ServicioHistorial.SIN_AULA ? null : nuevaAula;
                if (!Comun.Historial.Auxiliar.ActuacionAuxiliar.PermitirCrearActuacion(actuacion, true, nuevaFechaActuacion)) {
                    return false;
                }

            // The update takes the new date; the activity's stored date is the old key.
            reg = Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(Comun.AppContext.AppContext.instancia,
                    empresa, (segcli) actuacion, nuevaFechaActuacion, false);
            }
            else
            {
                int idRegistro = Convert.ToInt32(((IPersistentObject)cita).CustomFields["inumexp"]);
                int anyo = Convert.ToInt32(((IPersistentObject)cita).CustomFields["iyear"]);
                actuacion = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(Comun.AppContext.AppContext.instancia,empresa, idRegistro, anyo, fecha,linea);

                actuacion.horainiact = nuevaHoraInicio;
                actuacion.horafinact = nuevaHoraFin;
                actuacion.subusu = nuevoSubUsu;
                actuacion.aula = nuevaAula == ServicioHistorial.SIN_AULA ? null : nuevaAula;
                if (!Comun.Historial.Auxiliar.ActuacionAuxiliar.PermitirCrearActuacion(actuacion, true, nuevaFechaActuacion)) return false;

                reg = Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(Comun.AppContext.AppContext.instancia,empresa,
                    (segexp) actuacion, nuevaFechaActuacion, false);
            }
            // The returned line and the new date are copied into the loaded activity, so the id
            // and fields that FillAppointmentData builds describe the activity after the move.
            actuacion.dfechaact= nuevaFechaActuacion;
            actuacion.linea = reg;
           
            FillAppointmentData(cita, actuacion, empresa);
            return true;
        }

        /// <summary>
        /// Obtiene los horarios del usuario y pinta los no laborables
        /// </summary>
        private List<TimeOfDayInterval> filtrarHorarios(QueryWorkTimeEventArgs e)
        {
            // In the class-control view with exactly one selected user, that user's timetable is
            // used whatever the resource is; otherwise the user is resolved from the resource id.
            // If no user is found, the result is an empty list.
            int? idus = null;
            var listaIntervalos = new List<TimeOfDayInterval>();
            if (VistaControlClases && ListaRecursosSeleccionados.Count == 1)
            {
                idus = ListaRecursosSeleccionados[0];
            }
            else
                idus = ObtenerCodigoUsuario(NumEmpresa, e.Resource.Id.ToString());
            if (idus!=null)
            {
                // With bverhorariolab set, entries are matched by weekday number (DayOfWeek,
                // Sunday is 0); otherwise they are matched by a date equal to the interval start.
                var horarios = _dicHorarios[idus.Value];
                var horariosUsuario = Comun.AppContext.AppContext.configuracion.bverhorariolab ? 
                    horarios.FindAll(x => x.dia == (int)(e.Interval.Start.DayOfWeek)
) : 
                    horarios.FindAll(x => x.fecha
                    == e.Interval.Start);
                //Si no hay ningun horario se pinta por defecto el intervalo que esté configurado
                if (horariosUsuario.Count == 0)
                {
                    // Without matching entries, the configured office hours form the single
                    // interval, and any unavailable slots for that date are cut out of it in start
                    // order. This is done only when the work timetable is not being shown.
                    listaIntervalos.Add(new TimeOfDayInterval(new TimeSpan(horainiofic.Hour, horainiofic.Minute, horainiofic.Second), 
                    new TimeSpan(horafinofic.Hour, horafinofic.Minute, horafinofic.Second)));
                    //Horarios no disponibles
                    List<AuxHorario> horariosNoDisponibles = new List<AuxHorario>();
                    //Los horarios no disponibles no se muestran si se ve el horario laboral        
                    if (!Configuracion.bverhorariolab && _dicHorariosNoDisponibles.ContainsKey(idus.Value))
                    {
                        var horariosNoDispDict = _dicHorariosNoDisponibles[idus.Value];
                        horariosNoDisponibles = horariosNoDispDict.FindAll(x => x.fecha == e.Interval.Start);
                        if (horariosNoDisponibles.Count > 0)
                        {
                            {
                                horariosNoDisponibles = horariosNoDisponibles.OrderBy(h => h.horainicio).ToList();
                                foreach (var horar in horariosNoDisponibles)
                                {
                                    if (horar.horainicio != null && horar.horafinal != null)
                                    {
                                        listaIntervalos = ObtenerInterseccionIntervalo(listaIntervalos, new TimeOfDayInterval(new TimeSpan(((DateTime)horar.horainicio).Hour, ((DateTime)horar.horainicio).Minute, ((DateTime)horar.horainicio).Second),
                                            new TimeSpan(((DateTime)horar.horafinal).Hour, ((DateTime)horar.horafinal).Minute, ((DateTime)horar.horafinal).Second)));
                                    }
                                }
                            }
                        }
                    }
                    // Returns here, so unavailable slots are never applied to a user who has
                    // matching timetable entries.
                    return listaIntervalos;
                }                                                                      
                // Each matching entry with both a start and an end becomes one interval, keeping
                // hours, minutes and seconds; entries missing either time are skipped.
                foreach (var hora in horariosUsuario)
                    if(hora!= null)
                    {
                        if (hora.horainicio != null && hora.horafinal != null)
                            listaIntervalos.Add(new TimeOfDayInterval(new TimeSpan(((DateTime)hora.horainicio).Hour, ((DateTime)hora.horainicio).Minute, ((DateTime)hora.horainicio).Second), 
                            new TimeSpan(((DateTime)hora.horafinal).Hour, ((DateTime)hora.horafinal).Minute, ((DateTime)hora.horafinal).Second)));
                        
                    }                      
               
            }
            return listaIntervalos;             
           
        }
        /// <summary>
        /// Obtiene la intersección de dos intervalos, es decir, obtiene la lista de horas laborales
        /// de cada usuario. Por ejemplo si el intervalo es de 07:00-24:00, y el horario es de 08:00-15:00
        /// y luego 16:00-20:00 se devolverá 07:00-08:00,15:00-16:00,20:00-24:00
        /// </summary>
        /// <param name="intervalos">Intervalo predefinido de horas que hay que pintar en el color blanco o laborable</param>
        /// <param name="horario">Intervalo horario laboral obtenido de la BD</param>
        private List<TimeOfDayInterval> ObtenerInterseccionIntervalo(List<TimeOfDayInterval> intervalos, TimeOfDayInterval horario)
        {
            // Removes horario from each interval it overlaps, with bounds that only touch not
            // counting as overlap. Each overlapped interval is replaced by the part before the
            // overlap and the part after it, and other intervals pass through unchanged. For
            // example, 08:00–20:00 minus 13:00–14:00 gives 08:00–13:00 and 14:00–20:00. Minus
            // 07:00–09:00, it gives 08:00–08:00 and 09:00–20:00.
            var intervalosInterseccion = new List<TimeOfDayInterval>();
            foreach (var interv in intervalos)
            {
                TimeOfDayInterval intervaloAux = null;
                if (interv.IntersectsWithExcludingBounds(horario))
                {
                    intervaloAux = TimeOfDayInterval.Intersect(interv,horario);
                  intervalosInterseccion.Add(new TimeOfDayInterval(interv.Start, intervaloAux.Start));
                    intervalosInterseccion.Add(new TimeOfDayInterval(intervaloAux.End, interv.End));
                }                
                else
                    intervalosInterseccion.Add(interv);
            }
           return intervalosInterseccion;
            }
        #endregion
    }
}
