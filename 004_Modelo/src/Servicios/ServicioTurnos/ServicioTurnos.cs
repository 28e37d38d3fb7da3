/*
 * Reads, creates, updates, copies and deletes a worker's shifts (Turno) through the DAO in
 * turnoDAO, and turns schedule tables into AuxHorario lists. The create and update methods follow
 * a fixed order. ComprobarTurnosSolapados runs first and outside the try, so a clash reaches the
 * caller as ExcepcionTurnosSolapados. Then, where a tipoFestivo parameter exists and is given,
 * ProcesarFestivos asks servicioComun about holidays and may mark shifts. The DAO write comes
 * last. Shifts of one series share an idPeriodica equal to the id of the series' first shift,
 * while -1 marks a standalone shift.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Agenda.Auxiliar;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.TurnoDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioComun;

namespace Modelo.Servicios.ServicioTurnos
{
    /// <summary>
    /// Signals that a shift being created or updated overlaps in hours with another shift of the
    /// same worker, and carries no data. ComprobarTurnosSolapados throws it before the try blocks
    /// of the write methods, so callers receive this exact type rather than the generic Exception
    /// those methods raise for other failures.
    /// </summary>
    public class ExcepcionTurnosSolapados : SystemException
    {
    }

    public class ServicioTurnos
    {
        /// <summary>
        /// Both collaborators are taken from the factories when the service is built. Database
        /// reads and writes below go through turnoDAO, and servicioComun is used only for the
        /// holiday check.
        /// </summary>
        private TurnoDaoSqlServer turnoDAO = FactoriaDAOs.TurnoDao;
        private ServicioComun.ServicioComun servicioComun = Factorias.Servicios.ServicioComun;

        #region horario

        /// <summary>
        /// Returns the worker's shifts as the raw DAO table: the same data the List overload of
        /// obtenerTurnos maps into Turno objects.
        /// </summary>
        public DataTable obtenerHorarioLaboralAvanzado(string instancia,
                                                       int numEmpresa,
                                                       int icodCli)
        {
            try
            {
                DataTable turnoTable = turnoDAO.obtenerTurnos(instancia,
                                                              numEmpresa,
                                                              icodCli);

                return turnoTable;
            }
            catch (Exception e)
            {
                // Logged with instancia and a fixed prefix; the caller gets only the short
                // message, not the original exception.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        /// <summary>
        /// Maps each row of the DAO table through the DAO's own serializarTurno, so an empty table
        /// gives an empty list. Called with an int icodCli, this overload is chosen over the int?
        /// overload that returns a DataTable.
        /// </summary>
        public List<Turno> obtenerTurnos(string instancia,
                                         int numEmpresa,
                                         int icodCli)
        {
            try
            {
                List<Turno> retval = new List<Turno>();
                DataTable turnoTable = turnoDAO.obtenerTurnos(instancia,
                                                              numEmpresa,
                                                              icodCli);
                foreach (DataRow row in turnoTable.Rows)
                {
                    Turno turno = turnoDAO.serializarTurno(row);
                    retval.Add(turno);
                }

                return retval;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        public List<Turno> obtenerTurnos(string instancia,
                                         int numEmpresa,
                                         DateTime dia,
                                         int icodCli)
        {
            try
            {                
                // Passing dia as both start and end restricts the query to that single day.
                return turnoDAO.obtener(instancia, numEmpresa, dia, dia, icodCli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        /// <summary>
        /// Returns the first shift the DAO gives for that day, or null when the worker has none;
        /// which shift comes first when there are several depends on the DAO's ordering.
        /// </summary>
        public Turno obtenerTurno(string instancia,
                                         int numEmpresa,
                                         DateTime dia,  
                                         int icodCli)
        {
            Turno retval = null;

            try
            {
                List<Turno> results = turnoDAO.obtener(instancia, numEmpresa, dia, dia, icodCli);
                if (results.Count > 0)
                {
                    retval = results[0];
                }
                return retval;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        public bool estaDisponible(string instancia,
                                   int numEmpresa,
                                   DateTime fecha,
                                   DateTime horaInicio,
                                   DateTime horaFin, int iCodCli)
        {
            try
            {
                List<Turno> turnos = turnoDAO.obtener(instancia, numEmpresa, fecha, fecha, iCodCli);
                // A slot is available only if a single shift on that exact date covers it
                // entirely. Example: with a 9-14 shift, 10-12 gives true, while 8-10 gives false
                // because 9 is not at or before 8. fecha must equal the stored value exactly, time
                // part included.
                Predicate<Turno> cond = t =>
                                       (t.fecha == fecha &&
                                        t.horaIni <= horaInicio &&
                                        t.horaFin >= horaFin);
                return turnos.Count > 0 && turnos.Find(cond) != null;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        /// <summary>
        /// Differs from obtenerTurnosNoDisponibles only in passing true to buscarTurnos and in
        /// forwarding the optional date range, where null leaves that end to the DAO.
        /// </summary>
        public List<Turno> obtenerTurnosDisponibles(string instancia,
                                                    int numEmpresa,
                                                    int icodCli,
                                                    DateTime? fechaInicio = null,
                                                    DateTime? fechaFin = null)
        {
            try
            {
                var retval = turnoDAO.buscarTurnos(instancia, numEmpresa, icodCli, true, fechaInicio, fechaFin);
                return retval;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        public List<Turno> obtenerTurnosNoDisponibles(string instancia,
                                                    int numEmpresa,
                                                    int icodCli)
        {
            try
            {
                // Same DAO query with the flag false and no date limits.
                var retval = turnoDAO.buscarTurnos(instancia, numEmpresa, icodCli, false, null, null);
                return retval;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de un trabajador");
            }
        }

        /// <summary>
        /// Creates one standalone shift on fecha and returns the DAO's result. The fecha and
        /// idPeriodica values are written onto the caller's object, so the caller sees them after
        /// the call.
        /// </summary>
        public int crear(string instancia,
                         int numEmpresa,
                         Turno turno,
                         DateTime fecha,
                         string codPostal,
                         ServicioComun.ServicioComun.TipoFestivo? tipoFestivo)
        {
            // Compares against the worker's shifts on fecha only. A clash throws before anything
            // is written and is not caught by the try below.
            ComprobarTurnosSolapados(instancia, numEmpresa, fecha, fecha, turno);
            try
            {
                turno.fecha = fecha;
                // -1 marks the shift as outside any series, the same value copiarTurnos treats as
                // standalone.
                turno.idPeriodica = -1;
                // Holiday handling runs only when tipoFestivo is supplied. The one-element list
                // lets a single shift use the same path as a series, and turno is edited in place.
                if(tipoFestivo != null) ProcesarFestivos(instancia, numEmpresa, new List<Turno>() { turno }, codPostal, (ServicioComun.ServicioComun.TipoFestivo)tipoFestivo );
                return turnoDAO.crear(instancia, numEmpresa,  turno);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al guardar el turno");
            }
        }

        /// <summary>
        /// Creates a series: one shift for each date from fechaInicioPeriodicidad to
        /// fechaFinPeriodicidad, both included, whose weekday is in dias. Each shift copies the
        /// template's fields.
        /// </summary>
        public int crear(string instancia,
                         int numEmpresa,
                         Turno turno,
                         DateTime fechaInicioPeriodicidad,
                         DateTime fechaFinPeriodicidad,
                         List<DayOfWeek> dias,
                         string codPostal,
                         ServicioComun.ServicioComun.TipoFestivo? tipoFestivo)
        {
            // The dias argument makes only existing shifts on the chosen weekdays count as
            // clashes. For example, with dias {Monday}, an existing Tuesday 9-13 shift never
            // blocks a Monday 10-12 series.
            ComprobarTurnosSolapados(instancia, numEmpresa, fechaInicioPeriodicidad, fechaFinPeriodicidad, turno, dias);
            List<Turno> turnos = new List<Turno>();
            // Example: a range from a Monday to the following Sunday with dias {Monday, Wednesday}
            // yields two shifts; a range in which no date falls on those weekdays yields none.
            for (DateTime fecha = fechaInicioPeriodicidad; fecha <= fechaFinPeriodicidad; fecha = fecha.AddDays(1))
            {
                if (dias.Contains(fecha.DayOfWeek))
                {
                    // A fresh object is built per date so each row gets its own fecha. id and
                    // idPeriodica are not copied from the template; the series id is assigned
                    // further down.
                    Turno t = new Turno();
                    t.descripcion = turno.descripcion;
                    t.disponibilidad = turno.disponibilidad;
                    t.horaFin = turno.horaFin;
                    t.horaIni = turno.horaIni;
                    t.icodCli = turno.icodCli;
                    t.notas = turno.notas;
                    t.referencia = turno.referencia;
                    t.tiempo = turno.tiempo;
                    t.tipoTurno = turno.tipoTurno;
                    t.fecha = fecha;
                    t.idCentros = turno.idCentros;
                    turnos.Add(t);
                }
            }

            // With no matching dates nothing is written and 0 is returned, although the overlap
            // check above has already run.
            if (turnos.Count == 0) return 0;
            // Runs outside the try, so a failure in the holiday lookup reaches the caller without
            // being logged or wrapped.
            if (tipoFestivo != null) ProcesarFestivos(instancia, numEmpresa, turnos, codPostal, (ServicioComun.ServicioComun.TipoFestivo)tipoFestivo);
            try
            {
                int inserted = 0;
                // The first shift is inserted on its own so its id can become the series id. That
                // id, read from primerTurno after crear, is set as its own idPeriodica and saved
                // with actualizar. Every remaining shift is then inserted already pointing to it.
                // Example: if the first insert gets id 120, all shifts of the series end with
                // idPeriodica 120.
                var primerTurno = turnos[0];
                turnos.RemoveAt(0);
                inserted += turnoDAO.crear(instancia, numEmpresa, primerTurno);
                primerTurno.idPeriodica = primerTurno.id;
                turnoDAO.actualizar(instancia, numEmpresa, primerTurno);
                foreach (var t in turnos)
                {
                    t.idPeriodica = primerTurno.id;
                    inserted += turnoDAO.crear(instancia, numEmpresa, t);
                }
                // This is the sum of the values returned by every crear call, the first shift's
                // included.
                return inserted;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al guardar el turno");
            }
        }
        /// <summary>
        /// Throws ExcepcionTurnosSolapados when nuevoTurno overlaps in hours with any shift the
        /// same worker has between fechaInicio and fechaFin. With no shift or no worker (icodCli
        /// null) there is nothing to compare, and it returns without checking.
        /// </summary>
        private void ComprobarTurnosSolapados(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, Turno nuevoTurno, List<DayOfWeek> dias = null)
        {
            if (nuevoTurno == null || nuevoTurno.icodCli == null) return;
            List<Turno> turnosCli = turnoDAO.obtener(instancia, numEmpresa, fechaInicio, fechaFin, nuevoTurno.icodCli.Value);
            foreach (Turno t in turnosCli)
            {
                // Skips the row with the same id, so re-saving an existing shift does not clash
                // with its own stored version.
                bool mismoTurno = nuevoTurno.id == t.id;
                // Counts as overlap when the new shift starts before the existing one ends and
                // ends after it starts. Example: for existing 9-13, 8-12, 10-14, 10-12 and 8-14
                // clash, while 13-15 passes.
                bool horasDentroDeOtroTurno = nuevoTurno.horaIni < t.horaFin
                                              && nuevoTurno.horaFin > t.horaIni;
                // Without dias every fetched shift counts. With dias, only shifts whose date falls
                // on one of the chosen weekdays count, so a series does not clash with shifts on
                // days it will not use.
                bool datesMatch = dias == null || dias.Contains(t.fecha.Value.DayOfWeek);
                if (datesMatch && !mismoTurno && horasDentroDeOtroTurno)
                {
                    throw new ExcepcionTurnosSolapados();
                }
            }
        }

        /// <summary>
        /// Marks each dated shift that falls on a holiday for codPostal as unavailable, with
        /// description Festivo. The objects are changed in place before they are saved, and shifts
        /// without fecha are left alone.
        /// </summary>
        private void ProcesarFestivos(string instancia, int numEmpresa, List<Turno> turnos, string codPostal, ServicioComun.ServicioComun.TipoFestivo tipo)
        {
            foreach(var turno in turnos)
            {
                if(turno.fecha.HasValue && servicioComun.EsFestivo(instancia, numEmpresa, turno.fecha.Value, codPostal))
                {
                    turno.disponibilidad = false;
                    turno.descripcion = "Festivo";
                }
            }
        }

        /// <summary>
        /// Fetches one shift by id. A not-found from the DAO (InstanceNotFoundException) and any
        /// other failure are both logged, then rethrown with different messages; only the second
        /// message includes the id.
        /// </summary>
        public Turno obtener(string instancia, int numEmpresa, int id)

        {
            try
            {
                return turnoDAO.obtener(instancia, numEmpresa, id);
            }

            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Turno predefinido no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Ha ocurrido un error al obtener el turno predefinido  " + id);
            }
        }

        /// <summary>
        /// Saves changes to a single shift and detaches it from any series by setting idPeriodica
        /// to -1 before the overlap check. turno.fecha must be set, since its Value is read
        /// directly. Only that date is checked for clashes, and when tipoFestivo is given a holiday
        /// on that date makes the shift unavailable.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, Turno turno, string codPostal, ServicioComun.ServicioComun.TipoFestivo? tipoFestivo)
        {
            turno.idPeriodica = -1;
            ComprobarTurnosSolapados(instancia, numEmpresa, turno.fecha.Value, turno.fecha.Value, turno);
            try
            {
                if (tipoFestivo != null) ProcesarFestivos(instancia, numEmpresa, new List<Turno>() { turno }, codPostal, (ServicioComun.ServicioComun.TipoFestivo)tipoFestivo);
                turnoDAO.actualizar(instancia,
                                    numEmpresa,
                                    turno);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el turno");
            }
        }

        /// <summary>
        /// Passes the series update to the DAO after checking overlaps only on the date of the
        /// shift passed in, not on the series' other dates. turno.fecha must be set.
        /// </summary>
        public void actualizarSerie(string instancia, int numEmpresa, Turno turno)
        {
            ComprobarTurnosSolapados(instancia, numEmpresa, turno.fecha.Value, turno.fecha.Value, turno);
            try
            {
                turnoDAO.actualizarSerie(instancia,
                                    numEmpresa,
                                    turno);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el turno");
            }
        }

        /// <summary>
        /// Actualiza los turnos de la serie con fecha entre desde y hasta; sin alguna de las dos fechas, toda la serie.
        /// </summary>
        public void actualizarSerie(string instancia, int numEmpresa, Turno turno, DateTime? desde, DateTime? hasta)
        {
            // If either bound is missing, the method falls back to the whole-series update, which
            // runs its own overlap check, so the check is not repeated here.
            if (desde == null || hasta == null)
            {
                actualizarSerie(instancia, numEmpresa, turno);
                return;
            }
            ComprobarTurnosSolapados(instancia, numEmpresa, turno.fecha.Value, turno.fecha.Value, turno);
            try
            {
                turnoDAO.actualizarSerie(instancia, numEmpresa, turno, desde.Value, hasta.Value);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el turno");
            }
        }

        /// <summary>
        /// Turnos del trabajador que forman la serie idPeriodica.
        /// </summary>
        public List<Turno> obtenerTurnosSerie(string instancia, int numEmpresa, int idPeriodica, int icodCli)
        {
            // Loads every shift of the worker and filters in memory by idPeriodica, so the work
            // grows with the worker's whole history. Passing -1 returns the worker's standalone
            // shifts.
            return obtenerTurnos(instancia, numEmpresa, icodCli).Where(t => t.idPeriodica == idPeriodica).ToList();
        }

        /// <summary>
        /// Indica si el trabajador tiene algún turno entre las dos fechas, ambas incluidas.
        /// </summary>
        public bool tieneTurnos(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, int icodCli)
        {
            // Not wrapped in try, so DAO errors reach the caller unchanged.
            return turnoDAO.obtener(instancia, numEmpresa, fechaInicio, fechaFin, icodCli).Count > 0;
        }

        /// <summary>
        /// Copia al trabajador icodCli los turnos de la tabla (columna id). Los turnos de una serie forman
        /// en el destino una serie nueva, cuyo idPeriodica es el id de su primer turno copiado.
        /// </summary>
        public void copiarTurnos(string instancia, int numEmpresa, DataTable turnos, int icodCli)
        {
            // Maps each source series id to the series id created for it in the destination, so
            // later rows of the same source series join the same new series.
            Dictionary<int, int> seriesNuevas = new Dictionary<int, int>();
            foreach (DataRow fila in turnos.Rows)
            {
                // Each row's id is fetched again through obtener, so a failed lookup stops the
                // copy with obtener's wrapped exception.
                Turno turno = obtener(instancia, numEmpresa, Convert.ToInt32(fila["id"]));
                if (turno == null) continue;
                // A null idPeriodica is treated like -1, that is, as a standalone shift.
                int serieOrigen = turno.idPeriodica ?? -1;
                // The fetched object is reused as the new row for the destination worker. No
                // overlap check or holiday handling runs during a copy.
                turno.icodCli = icodCli;
                if (serieOrigen == -1)
                {
                    turnoDAO.crear(instancia, numEmpresa, turno);
                }
                else if (seriesNuevas.ContainsKey(serieOrigen))
                {
                    turno.idPeriodica = seriesNuevas[serieOrigen];
                    turnoDAO.crear(instancia, numEmpresa, turno);
                }
                else
                {
                    // This is the first shift seen from this source series. It is inserted as
                    // standalone, then its returned id becomes its own idPeriodica and the series
                    // key. Example: when source series 50 is copied and the first copy gets id
                    // 300, that copy and every later copy from series 50 get idPeriodica 300.
                    turno.idPeriodica = -1;
                    turno.id = turnoDAO.crear(instancia, numEmpresa, turno);
                    turno.idPeriodica = turno.id;
                    turnoDAO.actualizar(instancia, numEmpresa, turno);
                    seriesNuevas.Add(serieOrigen, turno.id);
                }
            }
        }

        public void eliminar(string instancia, int numEmpresa, int id)
        {
            try
            {
                turnoDAO.eliminar(instancia,
                                             numEmpresa,
                                             id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar el turno predefinido");
            }
        }
        /// <summary>
        /// Deletes through the DAO's series delete with the given id; which rows that removes is
        /// decided in the DAO.
        /// </summary>
        public void eliminarSerie(string instancia, int numEmpresa, int id)
        {
            try
            {
                turnoDAO.eliminarSerie(instancia,
                                             numEmpresa,
                                             id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar el turno predefinido");
            }
        }
        /// <summary>
        /// Returns the raw shift table for codsubusu, with null passed straight to the DAO,
        /// filtered by disponibles. obtenerListaHorarioLaboral uses it for its per-date view.
        /// </summary>
        public DataTable obtenerTurnos(string instancia,
                                    int numEmpresa,
                                    int? codsubusu,
                                    bool disponibles = true)
        {
            try
            {
                DataTable listadoUsuariosTable = turnoDAO.obtenerTurnosPorUsuario(instancia,
                                                                                             numEmpresa,
                                                                                 codsubusu,
                                                                                             disponibles);
                return listadoUsuariosTable;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos de los trabajadores");
            }
        }

        /// <summary>
        /// Private source of the weekly schedule table, whose rows carry idia and two time ranges
        /// as read in obtenerListaHorarioLaboral.
        /// </summary>
        private DataTable obtenerHorarioLaboral(string instancia,
                                    int numEmpresa,
                                    int? codsubusu = null)

        {
            try
            {
                DataTable listadoUsuariosTable = turnoDAO.obtenerHorarioLaboral(instancia,numEmpresa,codsubusu);
                return listadoUsuariosTable;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el horario laboral de los trabajadores");
            }
        }

        /// <summary>
        /// Maps one per-date shift row to AuxHorario. dia is the DayOfWeek number of fecha, 0 for
        /// Sunday up to 6 for Saturday. The fecha column must be non-null here, because casting a
        /// null DateTime? throws InvalidOperationException.
        /// </summary>
        private AuxHorario serializarTurno(DataRow row)
        {
            AuxHorario item = new AuxHorario();
            item.codsubusu = FactoriaConexionSqlServer.getNullableInt(row["codsubusu"]);
            item.fecha = FactoriaConexionSqlServer.getNullableDateTime(row["fecha"]);
            item.horainicio = FactoriaConexionSqlServer.getNullableDateTime(row["horaini"]);
            item.horafinal = FactoriaConexionSqlServer.getNullableDateTime(row["horafin"]);
            item.dia = (int)((DateTime)item.fecha).DayOfWeek;            
            item.disponibilidad = FactoriaConexionSqlServer.getNullableShort(row["disponibilidad"]);
            return item;
        }
        
        /// <summary>
        /// Builds a weekly-schedule entry that has a weekday in dia but no concrete date and no
        /// disponibilidad, unlike the entries built by serializarTurno.
        /// </summary>
        private AuxHorario serializarHorarioLaboral(int? codsubusu, int? dia, DateTime? horainicio, DateTime? horafinal)
        {
            AuxHorario item = new AuxHorario();
            item.codsubusu = codsubusu;
            item.fecha = null;
            item.dia = dia;
            item.horainicio = horainicio;
            item.horafinal = horafinal;            
            return item;
        }
                
        /// <summary>
        /// Returns AuxHorario entries from one of two sources chosen by verhorariolaboral: the
        /// weekly schedule when true, or dated shifts filtered by disponibles when false.
        /// disponibles is ignored in the weekly case.
        /// </summary>
        public List<AuxHorario> obtenerListaHorarioLaboral(string instancia,
                                                        int numEmpresa,
                                                        bool verhorariolaboral,
                                                        int? codsubusu = null,
                                                        bool disponibles = true)
        {
            DataTable data;
            if (verhorariolaboral)
                data = obtenerHorarioLaboral(instancia, numEmpresa, codsubusu);
            else
                data = obtenerTurnos(instancia, numEmpresa, codsubusu, disponibles);

            List<AuxHorario> retval = new List<AuxHorario>();

            // An empty table yields an empty list.
            if (data.Rows.Count > 0)
            {
                if (!verhorariolaboral)
                    foreach (DataRow row in data.Rows)
                        retval.Add(serializarTurno(row));
                else
                    foreach (DataRow row in data.Rows)
                    {
                        // Each schedule row becomes two entries, one per time range, with the same
                        // worker and weekday. The second is added even when its hours are null.
                        // Example: 3 rows give 6 entries.
                        retval.Add(serializarHorarioLaboral(FactoriaConexionSqlServer.getNullableInt(row["codsubusu"]),
                                                                FactoriaConexionSqlServer.getNullableInt(row["idia"]),
                                                                FactoriaConexionSqlServer.getNullableDateTime(row["horaini1"]),
                                                                FactoriaConexionSqlServer.getNullableDateTime(row["horafin1"])));
                        retval.Add(serializarHorarioLaboral(FactoriaConexionSqlServer.getNullableInt(row["codsubusu"]),
                                                                FactoriaConexionSqlServer.getNullableInt(row["idia"]),
                                                                FactoriaConexionSqlServer.getNullableDateTime(row["horaini2"]),
                                                                FactoriaConexionSqlServer.getNullableDateTime(row["horafin2"])));
                    }

            }
            return retval;
        }
        #endregion

    }
}
