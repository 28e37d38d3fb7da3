/*
 * Loads the scheduler's data and keeps the DataTable behind it in step with the appointments on
 * screen. Before _datos is bound, each appointment row gets derived columns: start and end dates,
 * an all-day flag and reminder XML. The reminder step runs again whenever appointments are copied
 * back into rows for other callers. Resources are either users or rooms. Each table is built once,
 * gets a leading placeholder row and is reordered after the selected list; only one of them is
 * bound, depending on the grouping. Working hours, holidays and the time scale come from
 * per-operator schedules and configuration, and RecursoTieneTurno reads the schedule dictionaries
 * that CargarHorarioLaboral fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Comun.AppContext;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using System.Windows.Forms;
using Modelo.Servicios;
using Modelo.Agenda.Auxiliar;
using Modelo.Contexto;
using Comun.Auxiliar;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Se encarga de la carga y el refresco de la agenda.
    /// </summary>
    public partial class SchedulerControlPanel : UserControl
    {
        /// <summary>
        /// With exactly one selected resource, the scale can come from that operator's agenda
        /// settings. In every other case, and whenever those settings are off, missing or hold zero
        /// minutes, the general interval is used. Example: intervalominutos = 15 gives a 15-minute
        /// TimeScale.
        /// </summary>
        public void CargarEscala()
        {
            if (ListaRecursosSeleccionados.Count == 1)
            {
                int operadorSel = -1;
                if (ListaRecursosSeleccionados[0] == 0)//Despacho
                {
                    operadorSel = 1;//Administrador
                }
                else
                {
                    // Any other resource id is turned into its operator code through the service.
                    operadorSel = ServicioComun.obtenerOperadorUsuario(this.Instancia, NumEmpresa, ListaRecursosSeleccionados[0]);
                }

                confagenda configuracionAgenda = null;
                if(Configuracion.bconfigusuariosagen)
                    configuracionAgenda = ServicioComun.obtenerConfiguracionAgenda(Instancia , operadorSel);

                this.TimeScale = new TimeSpan(0, (configuracionAgenda != null && configuracionAgenda.intervalominutos > 0) ? configuracionAgenda.intervalominutos : GestJuri.Get(Instancia).intervalo, 0);
                AppContext.AppContext.ConfiguracionAgenda = null;
            }
            else
            {
                this.TimeScale = new TimeSpan(0, GestJuri.Get(Instancia).intervalo, 0);                
            }

        }

        /// <summary>
        /// Returns only the Minutes component of the day view scale, so a 90-minute scale reports
        /// 30 and a one-hour scale reports 0.
        /// </summary>
        public int obtenerEscala()
        {
            return schAgenda.DayView.TimeScale.Minutes;
        }

        /// <summary>
        /// Builds a table with the schema of _datos that holds the appointments found from the
        /// limit interval's start to one day past its end. Returns null when no data has been
        /// loaded.
        /// </summary>
        public DataTable ObtenerDataTableEquivalente()
        {
            DataTable tabla = null;
            if (_datos != null)
            {
                tabla = _datos.Clone();
                var citas = schAgenda.DataStorage.GetAppointments(schAgenda.LimitInterval.Start, schAgenda.LimitInterval.End.AddDays(1));
                foreach (Appointment cita in citas)
                {
                    tabla.Rows.Add(ObtenerDataRowEquivalente(cita, tabla));
                }
            }
            return tabla;
        }

        /// <summary>
        /// Copia los datos de la tabla interna al DataTable equivalente para poder manejar la agenda
        /// desde otros proyectos (Ej: BXDGD)
        /// </summary>
        public DataTable ObtenerDataTableSeleccionados()
        {
            DataTable tabla = null;
            if (_datos != null)
            {
                // Clone copies only the schema, so the result holds just the selected
                // appointments.
                tabla = _datos.Clone();
                foreach (Appointment cita in schAgenda.SelectedAppointments)
                {
                    tabla.Rows.Add(ObtenerDataRowEquivalente(cita, tabla));
                }
            }
            return tabla;
        }

        /// <summary>
        /// Expects at least one selected appointment; builds the row for the first one from _datos.
        /// </summary>
        public DataRow ObtenerDataRowEquivalente()
        {
            Appointment cita = schAgenda.SelectedAppointments[0];
            return this.ObtenerDataRowEquivalente(cita, null);
        }

        /// <summary>
        /// Copies an appointment into a new row of the given table, or of _datos when none is
        /// given. The row is not added here; the caller does that.
        /// </summary>
        private DataRow ObtenerDataRowEquivalente(Appointment cita, DataTable tabla)
        {
            DataRow fila = tabla != null ? tabla.NewRow() : _datos.NewRow();
            var citaMapping = schedulerDataStorage1.Appointments.Mappings;
            var customMapping = schedulerDataStorage1.Appointments.CustomFieldMappings;

            fila["idAct"] = cita != null ? cita.Id : (object) null;
            // Standard fields go to the columns named by the storage mappings, so the row follows
            // whatever columns the scheduler is bound to.
            fila[citaMapping.Start] = cita.Start;
            fila[citaMapping.End] = cita.End;
            fila[citaMapping.Subject] = cita.Subject;
            // The description is copied only when the field under that key is marked visible in
            // DiccionarioActuCampos.
            if (DiccionarioActuCampos[1400008.ToString()].visible)
                fila[citaMapping.Description] = cita.Description;
            fila[citaMapping.ResourceId] = cita.ResourceId;
            // Custom fields with no value are written as DBNull.Value.
            foreach (CustomFieldMapping mapping in customMapping)
                fila[mapping.Name] = cita.CustomFields[mapping.Name] ?? DBNull.Value;

            // The reminder XML is recomputed from the copied fields, so the row's table needs
            // dfechaini, alarmaven, indexalven, acturealizada, fechaReminder and reminderInfo
            // columns.
            CalcularReminder(fila);

            return fila;

        }

        /// <summary>
        /// Reads the first selected appointment, so at least one must be selected.
        /// </summary>
        public Dictionary<string, object> ObtenerDatosActuacion()
        {
            Appointment cita = schAgenda.SelectedAppointments[0];
            return this.ObtenerDatosActuacion(cita);
        }

        /// <summary>
        /// Builds the actuation key from the appointment's custom fields. Appointments with inumexp
        /// carry inumexp and iyear; all others carry icodcli. Callers that read icodcli therefore
        /// work only for the second kind.
        /// </summary>
        public Dictionary<string, object> ObtenerDatosActuacion(Appointment cita)
        {
            Dictionary<string, object> datosActuacion = new Dictionary<string, object>();
            datosActuacion.Add("dfechaact", Convert.ToDateTime(cita.CustomFields["dfechaact"]));
            datosActuacion.Add("linea", Convert.ToInt32(cita.CustomFields["linea"]));
            datosActuacion.Add("sactuacion", cita.Subject);
            datosActuacion.Add("subusu", Convert.ToInt32(cita.CustomFields["subusu"]));
            
             if (cita.CustomFields["inumexp"] != null)
            {
                datosActuacion.Add("inumexp", Convert.ToInt32(cita.CustomFields["inumexp"]));
                datosActuacion.Add("iyear", Convert.ToInt32(cita.CustomFields["iyear"]));
            }
            else
            {
                datosActuacion.Add("icodcli", Convert.ToInt32(cita.CustomFields["icodcli"]));
            }
            if (cita.CustomFields["tipobd"] != null)
                datosActuacion.Add("tipobd", Convert.ToInt32(cita.CustomFields["tipobd"]));

            int numEmpresa = Convert.ToInt32(cita.CustomFields["empresaBD"]);
            // Convert.ToInt32 of a null field gives 0, so a missing or non-positive empresaBD
            // falls back to the current company.
            numEmpresa = numEmpresa > 0 ? numEmpresa : AppContext.AppContext.numEmpresa;
            datosActuacion.Add("numEmpresa", numEmpresa);

            return datosActuacion;
        }

        /// <summary>
        /// Toggles the private mark on the single selected client appointment. The stored mark is
        /// created or removed first, then the privada field is flipped and the view repainted.
        /// </summary>
        public void MarcarComoPrivada()
        {
            if (TieneCitaSeleccionada && schAgenda.SelectedAppointments.Count == 1 && EsCitaCliente)
            {
                Appointment cita = schAgenda.SelectedAppointments[0];
                Dictionary<string, object> datosActuacion = this.ObtenerDatosActuacion(cita);
                int numEmpresa = Convert.ToInt32(datosActuacion["numEmpresa"]);
                int icodcli = Convert.ToInt32(datosActuacion["icodcli"]);
                DateTime dfechaact = Convert.ToDateTime(datosActuacion["dfechaact"]);
                int nlinea = Convert.ToInt32(datosActuacion["linea"]);
                // A missing privada field converts to false, so such an appointment gets marked as
                // private.
                bool privada = Convert.ToBoolean(cita.CustomFields["privada"]);
                if (privada)
                {
                    Auxiliar.AuxActuaciones.eliminarMarcaPrivada(icodcli, dfechaact, nlinea, numEmpresa);
                    cita.CustomFields["privada"] = false;
                }
                else
                {
                    Auxiliar.AuxActuaciones.crearMarcaPrivada(icodcli, dfechaact, nlinea, numEmpresa);
                    cita.CustomFields["privada"] = true;
                }
                schAgenda.Refresh();
            }
        }
      
        #region Cargar citas

        /// <summary>
        /// Every row gets its derived columns before _datos is bound. AñadirColumnas must already
        /// have added dfechaini, dfechafin, allDay and reminderInfo, because these methods write to
        /// them.
        /// </summary>
        private void CargarCitas()
        {
            schAgenda.DataStorage.Appointments.Clear();
            foreach (DataRow fila in _datos.Rows)
            {
                CalcularColumnasFechas(fila);
                CalcularReminder(fila);
            }
            schedulerDataStorage1.Appointments.DataSource = _datos;
        }
        #endregion

        #region Cargar recursos

        /// <summary>
        /// For each position i that is processed, a copy of the i-th selected user's row is
        /// inserted at index i and the original row removed. Example: selection [5, 2] moves user
        /// 5's row to index 0, ahead of the Despacho row.
        /// </summary>
        private void OrdenarRecursosRegistro()
        {
            for (int i = 0; i < ListaRecursosSeleccionados.Count - 1; i++)
            {
                DataRow[] fila = _recursosOrdenados.Select($"icodsubusu = {ListaRecursosSeleccionados[i]}");

                if (fila.Length > 0)
                {
                    DataRow registroCopia = _recursosOrdenados.NewRow();
                    registroCopia.ItemArray = fila[0].ItemArray;
                    int indice = _recursosOrdenados.Rows.IndexOf(fila[0]);
                    _recursosOrdenados.Rows.Remove(fila[0]);
                    _recursosOrdenados.Rows.InsertAt(registroCopia, i);
                }
            }
        }

        private void OrdenarAulasRegistro()
        {

            for (int i = 0; i < ListaAulasSeleccionadas?.Count - 1; i++)
            {
                // Single quotes in a room name are doubled so the Select filter expression stays
                // valid.
                DataRow[] fila = _aulasOrdenadas.Select($"valor = '{ListaAulasSeleccionadas[i]?.Replace("'", "''")}'");

                if (fila.Length > 0)
                {
                    DataRow registroCopia = _aulasOrdenadas.NewRow();
                    registroCopia.ItemArray = fila[0].ItemArray;
                    int indice = _aulasOrdenadas.Rows.IndexOf(fila[0]);
                    _aulasOrdenadas.Rows.Remove(fila[0]);
                    _aulasOrdenadas.Rows.InsertAt(registroCopia, i);

                }
            }
        }

        /// <summary>
        /// Both tables are loaded on every call, but only the one matching TipoRecursoAgrupado is
        /// bound; users carry a colour mapping and rooms have none. The navigator then takes
        /// whichever resource source ended up bound.
        /// </summary>
        private void CargarRecursos()
        {
            CargarUsuariosOrdenados();
            CargarAulasOrdenadas();

            switch (TipoRecursoAgrupado)
            {
                case EnumTipoRecurso.Usuario:
                    schedulerDataStorage1.Resources.Mappings.Color = "backcolorUsu";
                    schedulerDataStorage1.Resources.DataSource = null;
                    schedulerDataStorage1.Resources.DataSource = _recursosOrdenados;
                    break;
                case EnumTipoRecurso.Aula:
                    schedulerDataStorage1.Resources.Mappings.Color = null;
                    schedulerDataStorage1.Resources.DataSource = _aulasOrdenadas;
                    break;
            }


            dataNavigator1.DataSource = schAgenda.DataStorage.Resources.DataSource;
        }

        /// <summary>
        /// The user table is built only on the first call and kept; later calls only normalise its
        /// colours.
        /// </summary>
        private void CargarUsuariosOrdenados()
        {
            if (_recursosOrdenados == null)
            {
                var datos = ServicioUsuarios.obtenerUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
                // The colour column is renamed so the resource colour mapping can point at
                // backcolorUsu.
                datos.Columns["backcolor"].ColumnName = "backcolorUsu";

                // ToTable with distinct set to true keeps one row per distinct combination of id,
                // name and colour.
                _recursosOrdenados = datos.DefaultView.ToTable(true, "icodsubusu", "nombre", "backcolorUsu");

                // Code 0 belongs to the Despacho row added just below, so a loaded user with that
                // code is reported as an error. Loading still goes on.
                if (_recursosOrdenados.Select("icodsubusu = 0").Length > 0)
                    MessageBoxHelper.ShowError($"Existen varios usuarios con el codigo = 0 (icodsubusu = 0) (DESPACHO, {_recursosOrdenados.Select("icodsubusu = 0")[0]["nombre"].ToString()})");

                DataRow fila = _recursosOrdenados.NewRow();
                fila["icodsubusu"] = 0;
                fila["nombre"] = NOMBRE_DESPACHO;
                fila["backcolorUsu"] = 536870912;

                //Utilizamos InsertAt por que añadir la fila por el indice no funciona.
                _recursosOrdenados.Rows.InsertAt(fila, 0);

                OrdenarRecursosRegistro();

            }
            // Runs on every call: neutral colours are replaced by white, and other values are
            // written back unchanged.
            foreach (DataRow registro in _recursosOrdenados.Rows)
            {
                if (registro["backcolorUsu"] != DBNull.Value)
                {
                    if (Colores.EsColorNeutro(Convert.ToInt32(registro["backcolorUsu"])))
                        registro["backcolorUsu"] = Color.White.ToArgb();
                    else
                        registro["backcolorUsu"] = registro["backcolorUsu"];
                }
            }
        }

        /// <summary>
        /// Built only on the first call. The SIN_AULA row goes first, then the selected rooms are
        /// moved forward the same way as the users.
        /// </summary>
        private void CargarAulasOrdenadas()
        {
            if (_aulasOrdenadas == null)
            {
                _aulasOrdenadas = ServicioComun.obtenerDatosComboValores(Instancia, "segexp", "aula");
                // The combo values come keyed by id, and the SIN_AULA row has none: the list of rooms
                // drops the key (and its not-null rule) before taking that row.
                _aulasOrdenadas.PrimaryKey = null;
                _aulasOrdenadas.Columns["id"].AllowDBNull = true;

                DataRow fila = _aulasOrdenadas.NewRow();
                fila["valor"] = Modelo.Servicios.ServicioHistorial.ServicioHistorial.SIN_AULA;
                _aulasOrdenadas.Rows.InsertAt(fila, 0);
                OrdenarAulasRegistro();
            }
        }
        #endregion

        #region Carga de elementos adicionales

        /// <summary>
        /// Both dictionaries are recreated on every call, so with no selected resources they stay
        /// empty.
        /// </summary>
        private void CargarHorarioLaboral()
        {
            //Habilitados
            _dicHorarios = new Dictionary<int, List<AuxHorario>>();
            _dicHorariosNoDisponibles = new Dictionary<int, List<AuxHorario>>();
            
            if (_listaRecursosSeleccionados == null)
                return;

            foreach (int codOperador in _listaRecursosSeleccionados)
            {
                // The call with true fills _dicHorarios. The call with false is made only when
                // bverhorariolab is off, and it fills _dicHorariosNoDisponibles. Only non-empty
                // lists are stored.
                List<AuxHorario> ListaHorarios = ServicioTurnos.obtenerListaHorarioLaboral(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.configuracion.bverhorariolab, codOperador, true);
                if (ListaHorarios.Count > 0)
                    _dicHorarios.Add(codOperador, ListaHorarios);

                if (!this.Configuracion.bverhorariolab)
                {
                    List<AuxHorario> ListaHorariosNoDisponibles = ServicioTurnos.obtenerListaHorarioLaboral(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.configuracion.bverhorariolab, codOperador, false);
                    if (ListaHorariosNoDisponibles.Count > 0)
                        _dicHorariosNoDisponibles.Add(codOperador, ListaHorariosNoDisponibles);
                }

                // An operator who has only unavailable hours still gets an entry in _dicHorarios,
                // holding an empty list.
                if (_dicHorariosNoDisponibles.ContainsKey(codOperador) && !_dicHorarios.ContainsKey(codOperador)) //Si los dias de vacaciones son los mismos que los dias de turno laborales
                    _dicHorarios[codOperador] = new List<AuxHorario>();
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate group the change, and the finally block runs EndUpdate even if
        /// a call throws. Saturday is a workday only when holsat is set.
        /// </summary>
        private void CargarSemanaLaboral()
        {
            try
            {
                schAgenda.BeginUpdate();
                //Cargar los dias de trabajo
                schAgenda.WorkDays.Clear();
                schAgenda.WorkDays.Add(WeekDays.MondayTuesdayWednesdayThursdayFriday);
                if (GestJuri.Get(Instancia).holsat)
                    schAgenda.WorkDays.Add(WeekDays.Saturday);
            }
            finally
            {
                schAgenda.EndUpdate();
            }
        }

        /// <summary>
        /// Only a one-day day view is checked; any other view returns true. Otherwise the default
        /// is bverhorariolab, and a stored schedule can override it. With bverhorariolab off, the
        /// entry whose fecha equals the first visible start decides, through disponibilidad == 1.
        /// With it on, the weekly rows for that weekday decide: true if any row has different start
        /// and end hours.
        /// </summary>
        public bool RecursoTieneTurno(Resource resource)
        {
            bool tieneTurno = true;
            if (schAgenda.ActiveViewType == SchedulerViewType.Day && schAgenda.DayView.DayCount == 1)
            {
                tieneTurno = this.Configuracion.bverhorariolab;

                int? codUsuario = this.ObtenerCodigoUsuario(NumEmpresa, resource.Id.ToString());

                if (_dicHorarios.ContainsKey(codUsuario.Value))
                {
                    DateTime fecha = schAgenda.ActiveView.GetVisibleIntervals().First().Start;

                    if (!this.Configuracion.bverhorariolab)
                    {
                        List<AuxHorario> ListaHorarios = _dicHorarios[codUsuario.Value];
                        if (ListaHorarios.Count > 0)
                        {
                            AuxHorario hor = ListaHorarios.FirstOrDefault(t => t.fecha == fecha);
                            if (hor != null)
                                tieneTurno = hor.disponibilidad == 1;
                        }
                    }
                    else
                    {
                        // DayOfWeek counts Sunday as 0, so Sunday is mapped to 7 to number the
                        // days Monday 1 to Sunday 7. Example: Sunday gives 7 and Wednesday gives
                        // 3.
                        int idia = (int)fecha.DayOfWeek == 0 ? 7 : (int)fecha.DayOfWeek;
                        List<AuxHorario> ListaHorarios = _dicHorarios[codUsuario.Value];
                        if (ListaHorarios.Count > 0)
                        {
                            List<AuxHorario> ListaHorariosFiltrados = ListaHorarios.Where(h => h.dia == idia).ToList();
                            if (ListaHorariosFiltrados.Count > 0)
                                tieneTurno = ListaHorariosFiltrados.Exists(h => h.horainicio != h.horafinal);
                        }
                    }
                }
            }
            return tieneTurno;

        }

        /// <summary>
        /// Every holiday returned for the instance is added to WorkDays with its date and
        /// description.
        /// </summary>
        private void CargarFestivos()
        {
            List<festivos> festivos = ServicioComun.obtenerFestivos(AppContext.AppContext.instancia);
            foreach (festivos item in festivos)
                schAgenda.WorkDays.AddHoliday(item.fecha, item.descripcion);
        }
        #endregion

        #region Funciones auxiliares para la carga
        /// <summary>
        /// dfechaini and dfechafin are added together, and only when neither exists. reminderInfo
        /// is added without a type, so it is a string column.
        /// </summary>
        private void AñadirColumnas()
        {
            if (!_datos.Columns.Contains("dfechaini") && !_datos.Columns.Contains("dfechafin"))
            {
                _datos.Columns.Add("dfechaini", typeof(DateTime));
                _datos.Columns.Add("dfechafin", typeof(DateTime));
            }
            if (!_datos.Columns.Contains("reminderInfo"))
                _datos.Columns.Add("reminderInfo");
            if (!_datos.Columns.Contains("allDay"))
                _datos.Columns.Add("allDay", typeof(bool));
        }

        /// <summary>
        /// A missing time falls back to the actuation date itself, whose time part then drives the
        /// result. Example: dfechaact 10/05 with 09:00 and 10:30 gives 10/05 09:00 to 10/05 10:30,
        /// not all day.
        /// </summary>
        private void CalcularColumnasFechas(DataRow fila)
        {
            DateTime fechaActuacion = Convert.ToDateTime(fila["dfechaact"]);
            DateTime horaInicio = fechaActuacion;
            DateTime horaFin = fechaActuacion;
            if (fila["horainiact"] != DBNull.Value)
                horaInicio = Convert.ToDateTime(fila["horainiact"]);
            if (fila["horafinact"] != DBNull.Value)
                horaFin = Convert.ToDateTime(fila["horafinact"]);
            DateTime[] fechas = CalcularFechasIniFin(fechaActuacion, horaInicio, horaFin);
            fila["dfechaini"] = fechas[0];
            fila["dfechafin"] = fechas[1];
            fila["allDay"] = CalcularEventoTodoElDia(horaInicio, horaFin);
        }

        /// <summary>
        /// Builds reminder XML only for a row that has its alarm set, has a time-unit index and is
        /// not yet done. Every other row gets null and so has no reminder. A stored fechaReminder
        /// is used as the alert time as it is. Otherwise the alert time is dfechaini minus the span
        /// that ObtenerTiempoRecordatorio returns for the index.
        /// </summary>
        private void CalcularReminder(DataRow fila)
        {
            bool tieneAviso = fila["alarmaven"] != DBNull.Value && Convert.ToBoolean(fila["alarmaven"]);
            int? indUnidadTiempoAlarmaVen = fila["indexalven"] != DBNull.Value ? new Nullable<int>(Convert.ToInt32(fila["indexalven"])) : new Nullable<int>();
            bool estaRealizada = fila["acturealizada"] != DBNull.Value && Convert.ToBoolean(fila["acturealizada"]);
            if (tieneAviso && indUnidadTiempoAlarmaVen.HasValue && !estaRealizada)
            {
                DevExpress.XtraScheduler.Xml.ReminderInfo reminder = new DevExpress.XtraScheduler.Xml.ReminderInfo();
                if (fila["fechaReminder"] == DBNull.Value)
                {
                    reminder.TimeBeforeStart = ObtenerTiempoRecordatorio((TipoAvisoActuacion)indUnidadTiempoAlarmaVen.Value);
                    reminder.AlertTime = Convert.ToDateTime(fila["dfechaini"]) - reminder.TimeBeforeStart;
                }
                else
                    reminder.AlertTime = Convert.ToDateTime(fila["fechaReminder"]);
                var xmlPersistenceHelper = new DevExpress.XtraScheduler.Xml.ReminderInfoXmlPersistenceHelper(reminder);
                // The helper's XML for the single reminder is wrapped in a Reminders element.
                fila["reminderInfo"] = string.Format("<Reminders>\r\n{0}\r\n</Reminders>", xmlPersistenceHelper.ToXml());
            }
            else
                fila["reminderInfo"] = null;
        }

        /// <summary>
        /// Only the date of fechaActuacion is combined with the time of day of each hour; a null
        /// hour takes the actuation date's own time. Example: 22:00 to 01:00 on 10/05 gives 10/05
        /// 22:00 and 11/05 01:00.
        /// </summary>
        private DateTime[] CalcularFechasIniFin(DateTime fechaActuacion, DateTime? horaInicio, DateTime? horaFin)
        {
            DateTime dfechaini;
            DateTime dfechafin;
            horaInicio = horaInicio ?? fechaActuacion;
            horaFin = horaFin ?? fechaActuacion;
            dfechaini = new DateTime(fechaActuacion.Year, fechaActuacion.Month, fechaActuacion.Day, horaInicio.Value.Hour, horaInicio.Value.Minute, horaInicio.Value.Second);
            dfechafin = new DateTime(fechaActuacion.Year, fechaActuacion.Month, fechaActuacion.Day, horaFin.Value.Hour, horaFin.Value.Minute, horaFin.Value.Second);
            //Controlamos que si la hora de fin es menor (Salta de un día a otro) se le añade un día.
            // The hours are compared as times of day: an end worked out as start plus duration can
            // fall on the day after the hours' base date (11:00 plus 23:30 is 10:30 of 31/12/1899).
            if (horaFin.Value.TimeOfDay < horaInicio.Value.TimeOfDay)
                dfechafin = dfechafin.AddDays(1);
            return new DateTime[2] { dfechaini, dfechafin };

        }

        /// <summary>
        /// An event is all day only when both times are exactly midnight, and a missing time counts
        /// as midnight. Example: 00:00 and 00:00 gives true; 00:00 and 09:00 gives false.
        /// </summary>
        private bool CalcularEventoTodoElDia(DateTime? horaInicio, DateTime? horaFin)
        {
            bool todoElDiaInicio = horaInicio.HasValue ? (horaInicio.Value.Hour == 0 && horaInicio.Value.Minute == 0 && horaInicio.Value.Second == 0) : true;
            bool todoElDiaFin = horaFin.HasValue ? (horaFin.Value.Hour == 0 && horaFin.Value.Minute == 0 && horaFin.Value.Second == 0) : true;
            return todoElDiaInicio && todoElDiaFin;
        }
        #endregion

    }
}
