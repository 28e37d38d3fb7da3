/*
 * Forwards most case-file (expediente) operations to DAOs, and adds its own logic for course
 * capacity, working-day calendars and cached lists of course states. Nearly every public method
 * wraps one DAO call, logs the exception and throws a new one with a short Spanish message, so
 * callers get only that message while the details go to the log. Course-state lists are read from
 * drop-down value tables and cached per instancia in six dictionaries that the ESTADOS_CURSO_*
 * methods fill on first use and LimpiarCacheAlumnos empties. actualizarOcupacionCurso loads an
 * expediente, recounts its participants by state and saves the counters and an occupancy string.
 * cursoTieneSuficientesPlazasLibres checks the same capacity before new participants are added.
 */
using Modelo.DAOs.ExpedientesDao;
using Modelo.Conversores;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Entidades.KeyManager;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioClientes;
using Modelo.DAOs;

namespace Modelo.Servicios.ServicioExpedientes {
    public partial class ServicioExpedientes {

        /// <summary>
        /// Looks up the volunteer row of the case identified by inumexp and iyear whose volunteer
        /// code is icodvoluntario. Like most wrappers here, a DAO failure is logged with its full
        /// text and replaced by a plain Exception that carries no inner exception, so the cause is
        /// only in the log.
        /// </summary>
        public expvoluntarios buscarExpvoluntariosPorCodVoluntario(string instancia,
                                                                   int numEmpresa,
                                                                   int inumexp,
                                                                   int iyear,
                                                                   int icodvoluntario) {
            try {
                return ExpedientesDao.buscarExpvoluntariosPorCodVoluntario(instancia, numEmpresa, inumexp, iyear, icodvoluntario);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expvoluntarios");
            }
        }

        /// <summary>
        /// Inserts the given expterceraedad through the DAO; the key values travel inside the
        /// entity, not as separate parameters.
        /// </summary>
        public void crearExpterceraedad(string instancia, int numEmpresa, expterceraedad expterceraedad) {
            try {
                ExpedientesDao.crearExpterceraedad(instancia, numEmpresa, expterceraedad);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear expterceraedad");
            }
        }

        public void actualizarExpterceraedad(string instancia,
                                         int numEmpresa,
                                         expterceraedad expterceraedad) {
            try {
                ExpedientesDao.actualizarExpterceraedad(instancia, numEmpresa, expterceraedad);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expterceraedad");
            }
        }

        /// <summary>
        /// The row to delete is identified by case number, year and linea, the line within that
        /// case.
        /// </summary>
        public void eliminarExpterceraedad(string instancia, int numEmpresa, int inumexp, int iyear, int linea) {
            try {
                ExpedientesDao.eliminarExpterceraedad(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expterceraedad");
            }
        }

        /// <summary>
        /// Finds one row by its line number. buscarExpterceraedadPorCodTerceraEdad below finds it
        /// by code instead and returns the same entity type.
        /// </summary>
        public expterceraedad buscarExpterceraedad(string instancia, int numEmpresa, int inumexp,
            int iyear, int linea) {
            try {
                return ExpedientesDao.buscarExpterceraedad(instancia, numEmpresa, inumexp, 
                    iyear, linea);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expterceraedad");
            }
        }

        public expterceraedad buscarExpterceraedadPorCodTerceraEdad(string instancia,
                                                                    int numEmpresa,
                                                                    int inumexp,
                                                                    int iyear,
                                                                    int icodterceraedad) {
            try {
                return ExpedientesDao.buscarExpterceraedadPorCodTerceraEdad(instancia, numEmpresa, 
                    inumexp, iyear, icodterceraedad);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expterceraedad");
            }
        }

        /// <summary>
        /// Returns whatever string the DAO gives for the main client's procedural position; the
        /// DAO's null or empty results pass through unchanged.
        /// </summary>
        public string buscarPosicionProcesalClientePrincipal(string instancia,
                                                             int numEmpresa,
                                                             int inumexp,
                                                             int iyear) {
            try {
                return ExpedientesDao.buscarPosicionProcesalClientePrincipal(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar posición procesal cliente principal");
            }
        }

        /// <summary>
        /// CalcularProximaFechaLaborable uses this to get the court whose postal code selects local
        /// holidays. A null result is allowed there.
        /// </summary>
        public expjuzga buscarJuzgadoPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int iyear) {
            try {
                return ExpedientesDao.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar juzgado principal");
            }
        }

        /// <summary>
        /// Walks every calendar day from fechaInicio to fechaFin and sorts the days whose weekday
        /// is in diasLectivos into two out lists: working days that are not holidays (diasLibres)
        /// and working days that fall on a holiday (diasFestivos). Days with other weekdays go into
        /// neither list. If fechaInicio is after fechaFin, both lists come back empty. There is no
        /// try/catch, so errors loading holidays reach the caller.
        /// </summary>
        public void buscarDiasLaborables(string instancia, DateTime fechaInicio, DateTime fechaFin, out List<DateTime> diasLibres, out List<DateTime> diasFestivos) {
            diasLibres = new List<DateTime>();
            diasFestivos = new List<DateTime>();

            // Drops the time of day so that each step lands on midnight. This lets the equality
            // test against holiday dates below match by day.
            DateTime fechaActual = fechaInicio.Date;
            // Holidays are loaded once for the instancia before the loop, not once per day.
            var festivos = Modelo.Factorias.Servicios.ServicioComun.obtenerFestivos(instancia);
           
            // The end is inclusive and is compared with its time of day. From Monday 10:30 to
            // Wednesday 00:00, the loop visits Monday, Tuesday and Wednesday.
            while (fechaActual <= fechaFin) {
                if (diasLectivos.Contains(fechaActual.DayOfWeek)) {
                    // Find returns null when no holiday has exactly this midnight date, which
                    // sends the day to diasLibres.
                    if (festivos.Find(x => x.fecha == fechaActual) == null)
                        diasLibres.Add(fechaActual);
                    else
                        diasFestivos.Add(fechaActual);
                }
                fechaActual = fechaActual.AddDays(1);
            }
        }

        /// <summary>
        /// Adds nDiasASumar working days to dteFechaInicial through ServicioComun. The case
        /// parameters are used only to find the main court's postal code, which happens only when
        /// fIncluirFestivosEspecialesDeDiasHabiles is true. That code lets the common service take
        /// local holidays into account.
        /// </summary>
        public DateTime CalcularProximaFechaLaborable(string instancia,
            int numEmpresa,
            int inumexp,
            int iyear,
            DateTime dteFechaInicial,
            int nDiasASumar,
            bool fIncluirDiasHabiles,
            bool fIncluirFestivosEspecialesDeDiasHabiles
        )
        {
            // Stays empty when the flag is false or the case has no main court, so no postal code
            // is passed on.
            string codPostal = "";
            if (fIncluirFestivosEspecialesDeDiasHabiles)
            {
                expjuzga juzgadoExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, inumexp, iyear);
                if (juzgadoExpediente != null)
                {
                    // Reads the court by the code stored on the case's court link; codjuzga must
                    // have a value here, because .Value is read without a check.
                    Modelo.Entidades.juzgado juzgado = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, juzgadoExpediente.codjuzga.Value, true);
                    codPostal = juzgado.codpostal;
                }
            }
            // The last argument is always false. The special-holidays flag only decides whether a
            // postal code is sent; it is not forwarded itself.
            return Modelo.Factorias.Servicios.ServicioComun.CalcularProximaFechaLaborable(instancia, numEmpresa, dteFechaInicial, nDiasASumar, fIncluirDiasHabiles, codPostal, false);
        }

        /// <summary>
        /// Has no try/catch. DAO errors propagate to actualizarOcupacionCurso, whose public
        /// overload logs them. The returned table is read there through its "numero" and
        /// "estadocurso" columns.
        /// </summary>
        private DataTable obtenerNumeroMatriculadosAgrupadosEstado(string instancia,
                                                                   int numEmpresa,
                                                                   int inumexp,
                                                                   int iyear,
                                                                   Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo) {
            return ExpedientesDao.obtenerNumeroMatriculadosAgrupadosEstado(instancia, numEmpresa, inumexp, iyear, tipo);
        }



        /// <summary>
        /// Builds a plain list of line numbers from the DAO table for the given prevcobros value.
        /// </summary>
        public List<int> obtenerLineasExpalumnos(string instancia, int numEmpresa, int prevcobros) {
            try {
                DataTable dtExpAlumnos = ExpedientesDao.obtenerLineasExpAlumnos(instancia, numEmpresa, prevcobros);
                List<int> lineasExpAlumnos = new List<int>();

                foreach (DataRow rowExpAlum in dtExpAlumnos.Rows)
                {
                    // Convert.ToInt32 throws on a DBNull cell. The catch below then turns that
                    // into the generic case-data error.
                    lineasExpAlumnos.Add(Convert.ToInt32(rowExpAlum["ilineaexpalum"]));
                }

                return lineasExpAlumnos;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al recuperar datos de expediente");
            }
       }


        /// <summary>
        /// Limpia la caché de los estados de curso de alumnos
        /// </summary>
        public void LimpiarCacheAlumnos()
        {
            // Swapping in new dictionaries empties all six caches: students, patients and clients,
            // each in both the full and the counting variant. The next ESTADOS_CURSO_* call
            // therefore reloads from the value tables.
            this._ESTADOS_CURSO_ALUMNO_ALL = new Dictionary<string, List<string>>();
            this._ESTADOS_CURSO_ALUMNO_OCUPACION = new Dictionary<string, List<string>>();
            this._ESTADOS_CURSO_PACIENTE_ALL = new Dictionary<string, List<string>>();
            this._ESTADOS_CURSO_PACIENTE_OCUPACION = new Dictionary<string, List<string>>();
            this._ESTADOS_CURSO_CLIENTE_ALL = new Dictionary<string, List<string>>();
            this._ESTADOS_CURSO_CLIENTE_OCUPACION = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Devuelve la lista de estados de expalumnos y exppacientes en la tabla de valores del desplegable
        /// </summary>
        public List<string> ESTADOS_CURSO_TODOS(string instancia, bool contabilizarEstado = false, int numEmpresa = -1)
        {
            // A null instancia becomes "" because it is used as a dictionary key, and Dictionary
            // rejects null keys.
            instancia ??= "";
            
            // Copies the cached student list. Adding patient states to the cached list itself
            // would otherwise change what later ESTADOS_CURSO_ALUMNO calls return.
            List<string> estadosAlumnos = new List<string>(ESTADOS_CURSO_ALUMNO(instancia, contabilizarEstado, numEmpresa));
            List<string> estadosPacientes = ESTADOS_CURSO_PACIENTES(instancia, contabilizarEstado, numEmpresa);
            // Appends patient states that are not already present and keeps the student order
            // first. Students [A, B] plus patients [B, C] give [A, B, C].
            foreach (string estadoPaciente in estadosPacientes)
            {
                if (!estadosAlumnos.Contains(estadoPaciente)) estadosAlumnos.Add(estadoPaciente);
            }

            return estadosAlumnos;
        }

        /// <summary>
        /// Fills diccionario[instancia] once and leaves it untouched afterwards. The key is only
        /// the instancia, so numEmpresa and the filter in effect on the first call decide what is
        /// cached for every later call with that instancia. Which table and which filter a list
        /// belongs to is decided by the dictionary the caller passes in.
        /// </summary>
        private void ObtenerEstadosCurso(string instancia, Dictionary<string, List<string>> diccionario, string tabla, bool contabilizarEstado = false, int numEmpresa = -1) 
        {
            if (!diccionario.ContainsKey(instancia))
            {
                // A positive numEmpresa reads the per-company values (combovaloresusu). The
                // default -1, or any value of zero or less, reads the common values (combovalores)
                // instead.
                if (numEmpresa > 0)
                {
                    List<Modelo.Entidades.combovaloresusu> aComboVal = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, tabla, "estadocurso");
                    // si no hay excepciones para parametros de cursos formativos, se toman los comunes
                    if (aComboVal.Count == 0)
                    {
                        // The return value of this call is not used. The list is read again right
                        // after, and that second read is what gets cached, even if it is still
                        // empty.
                        Modelo.GestionFormativa.GestionFormativa.ObtenerEstadosComunMatricula(instancia, numEmpresa, tabla, "estadocurso");
                        aComboVal = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, tabla, "estadocurso");
                    }
                    // For the counting variant, only per-company values with bloqueado == true are
                    // kept. Otherwise every valor is kept in table order.
                    diccionario[instancia] = contabilizarEstado ? aComboVal.Where(x => x.bloqueado == true).Select(x => x.valor).ToList() :
                                                                  aComboVal.Select(x => x.valor).ToList();
                }
                else
                {
                    // si no hay excepciones para parametros de cursos formativos, se toman los comunes
                    List<Modelo.Entidades.combovalores> aComboVal = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, tabla, "estadocurso", "");
                    // For the common values, the counting variant keeps only rows with selec2
                    // greater than 0.
                    diccionario[instancia] = contabilizarEstado ? aComboVal.Where(x => x.selec2 > 0).Select(x => x.valor).ToList() :
                                                                  aComboVal.Select(x => x.valor).ToList();
                }
            }
        }

        /// <summary>
        /// Devuelve la lista de estados de exclipro (tabla de valores del desplegable)
        /// </summary>
        public List<string> ESTADOS_CURSO_CLIENTE(string instancia, bool estadosContabilizantes = false, int numEmpresa = -1)
        {
            instancia ??= "";
            if (estadosContabilizantes)
            {
                ObtenerEstadosCurso(instancia, _ESTADOS_CURSO_CLIENTE_OCUPACION, "exclipro", estadosContabilizantes, numEmpresa);
                // Returns the cached list itself, not a copy, so a caller that modifies it changes
                // what later callers receive until LimpiarCacheAlumnos runs.
                return _ESTADOS_CURSO_CLIENTE_OCUPACION[instancia];
            }
            else
            {
                ObtenerEstadosCurso(instancia, _ESTADOS_CURSO_CLIENTE_ALL, "exclipro", false, numEmpresa);
                return _ESTADOS_CURSO_CLIENTE_ALL[instancia];
            }
        }

        /// <summary>
        /// Devuelve la lista de estados de expalumnos (tabla de valores del desplegable)
        /// </summary>
        public List<string> ESTADOS_CURSO_ALUMNO(string instancia, bool estadosContabilizantes = false , int numEmpresa = -1)
        {
            instancia ??= "";
            if (estadosContabilizantes)
            {
                // Same scheme as the client states, for the expalumnos table.
                ObtenerEstadosCurso(instancia, _ESTADOS_CURSO_ALUMNO_OCUPACION, "expalumnos", estadosContabilizantes, numEmpresa);
                return _ESTADOS_CURSO_ALUMNO_OCUPACION[instancia];
            }
            else
            {
                ObtenerEstadosCurso(instancia, _ESTADOS_CURSO_ALUMNO_ALL, "expalumnos", false, numEmpresa);
                return _ESTADOS_CURSO_ALUMNO_ALL[instancia];
            }
        }

        /// <summary>
        /// Devuelve la lista de estados de exppacientes (tabla de valores del desplegable)
        /// </summary>
        public List<string> ESTADOS_CURSO_PACIENTES(string instancia, bool estadosContabilizantes = false, int numEmpresa = -1)
        {
            instancia ??= "";
            if (estadosContabilizantes)
            {
                // Same scheme, for the exppacientes table.
                ObtenerEstadosCurso(instancia, _ESTADOS_CURSO_PACIENTE_OCUPACION, "exppacientes", estadosContabilizantes, numEmpresa);
                return _ESTADOS_CURSO_PACIENTE_OCUPACION[instancia];
            }
            else
            {
                ObtenerEstadosCurso(instancia, _ESTADOS_CURSO_PACIENTE_ALL, "exppacientes", false, numEmpresa);
                return _ESTADOS_CURSO_PACIENTE_ALL[instancia];
            }
        }

        

        /// <summary>
        /// Capacity check before adding numeroAlumnosNuevos participants. The maximum is the
        /// integer stored in the case's campotipo1 and the occupied count comes from
        /// PlazasOcupadasCurso. It returns false with a user message when there is no usable
        /// maximum or the new total would exceed it; otherwise it returns true with error set to
        /// null.
        /// </summary>
        public bool cursoTieneSuficientesPlazasLibres(string instancia,
                                                      int numEmpresa,
                                                      int inumexp,
                                                      int iyear,
                                                      int numeroAlumnosNuevos,                                                      
                                                      config configuracion,
                                                      Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo,
                                                      out string error,
                                                      out int plazasLibres,
                                                      out int maxAlumnos) {
            // Out values start at 0. When the case is missing or campotipo1 is empty, the check
            // below short-circuits before TryParse, so maxAlumnos keeps this 0. A failed TryParse
            // also sets it to 0.
            maxAlumnos = 0;
            plazasLibres = 0;
            var expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            // Lower-cased label for the participant type, used in both error messages.
            string tipoCliente = EtiquetasIni.etiquetaPorTipoCliente(tipo, true).ToLower();
            // Gender forms for the participant type. The message below reads the keys "los" and
            // "o" to make articles and endings agree.
            var diccSexo = EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipo);

            if (expediente == null || string.IsNullOrEmpty(expediente.campotipo1) || !Int32.TryParse(expediente.campotipo1, out maxAlumnos)) {
                error = String.Format("Debes indicar un Nº Máximo de {0}", tipoCliente);
                return false;
            }

            int ocupadas = PlazasOcupadasCurso(instancia, numEmpresa, inumexp, iyear);
            // Can be negative when the course is already over its maximum, for example 22 occupied
            // of 20 gives -2.
            plazasLibres = maxAlumnos - ocupadas;

            // Filling the course exactly is allowed. With a maximum of 20 and 18 occupied, adding
            // 2 passes (20 is not above 20), while adding 3 fails (21) and still reports
            // plazasLibres = 2.
            if (ocupadas + numeroAlumnosNuevos > maxAlumnos) {
                error = $"El curso está completo. No se pueden dar de alta {diccSexo["los"]} {tipoCliente} seleccionad{diccSexo["o"]}s.";
                return false;
            }

            error = null;
            return true;
        }

        public bool cursoTieneSuficientesPlazasLibres(string instancia,
                                                      int numEmpresa,
                                                      int inumexp,
                                                      int iyear,
                                                      int numeroAlumnosNuevos,
                                                      config configuracion,
                                                      Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo,
                                                      out string error,
                                                      out int plazasLibres) 
        {
            // Overload for callers that do not need maxAlumnos; the discard drops it.
            return cursoTieneSuficientesPlazasLibres(instancia,
                                                     numEmpresa,
                                                     inumexp,
                                                     iyear,
                                                     numeroAlumnosNuevos,
                                                     configuracion,
                                                     tipo,
                                                     out error,
                                                     out plazasLibres,
                                                     out _);
        }

        public bool cursoTieneSuficientesPlazasLibres(string instancia,
                                                      int numEmpresa,
                                                      int inumexp,
                                                      int iyear,
                                                      int numeroAlumnosNuevos,
                                                      config configuracion,
                                                      Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo,
                                                      out string error)
        {
            // Shortest overload: only the result and the error message are kept, and both counts
            // are discarded.
            return cursoTieneSuficientesPlazasLibres(instancia,
                                                     numEmpresa,
                                                     inumexp,
                                                     iyear,
                                                     numeroAlumnosNuevos,
                                                     configuracion,
                                                     tipo,
                                                     out error,
                                                     out _);
        }

         /// <summary>
         /// Actualiza la ocupación de un curso, así como los datos del número de alumnos en cada estado que pertenecen al expediente.
         /// Actualiza la tabla expedien.
         /// <param name="tipo">Tipo de participante</param>
         /// </summary>
        public void actualizarOcupacionCurso(string instancia,
                                             int numEmpresa,
                                             int inumexp,
                                             int iyear,
                                             config configuracion,
                                             Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo) {
            try {
                // Loads the case, recomputes its counters in memory and then saves it. The save
                // runs even when the private step returns early without changes.
                expedien expediente = buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                actualizarOcupacionCurso(instancia, numEmpresa, expediente, configuracion, tipo);
                actualizarExpediente(instancia, numEmpresa, expediente);
            }
            catch (Exception err) {
                Logs.LogManager.RecordMessage(err.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la ocupación de un Curso");
            }
        }

        private void actualizarOcupacionCurso(string instancia,
                                              int numEmpresa,
                                              expedien expediente,
                                              config configuracion,
                                              Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo) {
            // Without a numeric maximum in campotipo1, the case is left exactly as loaded.
            if (expediente == null || string.IsNullOrEmpty(expediente.campotipo1) || !Int32.TryParse(expediente.campotipo1, out int maxAlumnos))
                return;

            // Counters are reset first, so a state with no rows in the table ends at 0 instead of
            // keeping an older value.
            expediente.alumInteresadosCurso = 0;
            expediente.alumPdtCambioCurso = 0;
            expediente.alumReservadosCurso = 0;
            expediente.alumBajaCurso = 0;
            int matriculados = 0;

            DataTable dtMatriculados = obtenerNumeroMatriculadosAgrupadosEstado(instancia, numEmpresa, expediente.inumexp,
                                                                                expediente.iyear, tipo);

            // Each row is expected to give one state and the number of participants in it.
            foreach (DataRow row in dtMatriculados.Rows) {
                int numero = Convert.ToInt32(row["numero"]);
                string estado = row["estadocurso"].ToString();

                // Se comprueba si el estado contabiliza para las plazas del curso
                if (EsEstadoCursoContable(instancia, estado, tipo, -1))
                    matriculados += numero;

                // Four specific states are copied into their own counters, independently of
                // whether they count toward occupancy. Any other state only affects the total
                // above.
                switch (estado) {
                    case ESTADOINTERESADO:
                        expediente.alumInteresadosCurso = numero;
                        break;
                    case ESTADOPDTCAMBIO:
                        expediente.alumPdtCambioCurso = numero;
                        break;
                    case ESTADORESERVADO:
                        expediente.alumReservadosCurso = numero;
                        break;
                    case ESTADOBAJA:
                        expediente.alumBajaCurso = numero;
                        break;
                }
            }

            // Potential clients linked to the case are added on top of the interested count taken
            // from the table.
            expediente.alumInteresadosCurso += obtenerClientesExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial).Rows.Count;
            // Stored as "occupied/maximum", for example 12 of 20 gives "12/20", cut to at most 10
            // characters by truncar.
            expediente.ocupacion = (matriculados + "/" + maxAlumnos).truncar(10);
        }

        /// <summary>
        /// Unlike most methods here, errors are logged and turned into null. A caller cannot tell a
        /// failed lookup from a course that is not found.
        /// </summary>
        public expedien buscarExpedientePorIdCourse(string instancia, int numEmpresa, int idCourse) {
            try {
                return ExpedientesDao.buscarExpedientePorIdCourse(instancia, numEmpresa, idCourse);
            }
            catch (Exception exc) {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR);                
                return null;
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, so the caller gets no signal that the update failed.
        /// </summary>
        public void actualizarIdCourse(string instancia, int numEmpresa, int inumexp, int iyear, int idCourse) {
            try {
                ExpedientesDao.actualizarIdCourse(instancia, numEmpresa, inumexp, iyear, idCourse);
            }
            catch (Exception exc) {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR);
            }
        }

        // EXPERSO

        #region EXPERSO1
        public void CrearExPerso1(string instancia, int numEmpresa, Modelo.Entidades.experso1 experso1)
        {
            try
            {
                // The experso methods pass the caught exception as the inner exception, so the
                // cause survives alongside the Spanish message.
                Modelo.Factorias.FactoriaDAOs.Experso1Dao.Create(instancia, numEmpresa, experso1);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
                throw new Exception("Error al crear experso1", e);
            }
        }
        public experso1 ObtenerExPerso1(string instancia, int numEmpresa, Key<Modelo.Entidades.experso1> key)
        {
            // Unpacks the key by field name. Each entry is cast to int, so a key holding another
            // type throws here, before the try/catch in the overload below.
            return ObtenerExPerso1(instancia, numEmpresa, (int)key["inumexp"], (int)key["iyear"], (int)key["linea"]);
        }
        public experso1 ObtenerExPerso1(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.Experso1Dao.Find(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener experso1", e);
            }
        }
        public void BorrarExPerso1(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Deleting from experso1 is the general EliminarExPersoX with table number 1.
            EliminarExPersoX(instancia, numEmpresa, 1, inumexp, iyear, linea);
        }
        public IEnumerable<Entidades.experso1> ObtenerExPerso1Expediente(string instancia, int numEmpresa, Entidades.expedien expediente)
        {
            try
            {
                // Reads the case number and year from the given expediente. A null expediente
                // fails inside the try and surfaces as the wrapped error.
                return Modelo.Factorias.FactoriaDAOs.Experso1Dao.ObtenerDeExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener los experso1 del expediente", e);
            }
        }

        /// <summary>
        /// numExperso chooses which experso table is read, even though the call goes through the
        /// experso1 DAO. The result is an untyped DataTable.
        /// </summary>
        public DataTable ObtenerExPersoX(string instancia, int numEmpresa, int inumexp, int iyear, int numExperso)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.Experso1Dao.ObtenerExpersoX(instancia, numEmpresa, inumexp, iyear, numExperso);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener los experso del expediente", e);
            }
        }

        #endregion

        /// <summary>
        /// Sets a single column, named by campo, on one experso row identified by table number,
        /// case, year and line.
        /// </summary>
        public void ActualizarCampoExPersoX(string instancia, int numEmpresa, int numExperso, int inumexp, int iyear, int linea, string campo, object valor)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.Experso1Dao.ActualizarCampoExpersoX(instancia, numEmpresa, numExperso, inumexp, iyear, linea, campo, valor);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
                throw new Exception("Error al actualizar experso ", e);
            }
        }

        public void EliminarExPersoX(string instancia, int numEmpresa, int numExperso, int inumexp, int iyear, int linea)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.Experso1Dao.EliminarExpersoX(instancia, numEmpresa, numExperso, inumexp, iyear, linea);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
                // The message ends with the table number, for example "experso3" for numExperso 3.
                throw new Exception("Error al eliminar de la tabla experso" + numExperso, e);
            }
        }
        /// <summary>
        /// The honorarios-summary wrappers below log through the RecordError overload that takes
        /// the exception, then throw a new exception without it.
        /// </summary>
        public List<expResumenHono> obtenerResumenesHonorariosExpediente(string instancia, int numEmpresa, int inumexp, int iyear) {
            try {
                return ExpedientesDao.obtenerResumenesHonorariosExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al obtener los resúmenes de honorarios del expediente");
            }
        }

        /// <summary>
        /// Finds one summary by its own id. The overload below finds it by case, year and
        /// codsubusu.
        /// </summary>
        public expResumenHono buscarResumenHonorariosExpediente(string instancia, int numEmpresa, int idResumen) {
            try {
                return ExpedientesDao.buscarResumenHonorariosExpediente(instancia, numEmpresa, idResumen);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al buscar un resumen de honorarios del expediente");
            }
        }

        public expResumenHono buscarResumenHonorariosExpediente(string instancia, int numEmpresa, int inumexp,int iyear, int codsubusu) {
            try {
                return ExpedientesDao.buscarResumenHonorariosExpediente(instancia, numEmpresa, inumexp, iyear, codsubusu);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al buscar un resumen de honorarios del expediente");
            }
        }
        public bool expedienteTieneResumenesHono(string instancia, int numEmpresa, int inumexp, int iyear) {
            try {
                return ExpedientesDao.expedienteTieneResumenesHono(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al buscar honorarios del expediente");
            }
        }

        /// <summary>
        /// Returns the int given back by the DAO's create call unchanged.
        /// </summary>
        public int crearResumenHonorariosExpediente(string instancia, int numEmpresa, expResumenHono expResumen) {
            try {
                return ExpedientesDao.crearResumenHonorariosExpediente(instancia, numEmpresa, expResumen);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al crear un resumen de honorarios del expediente");
            }
        }

        public void actualizarResumenHonorariosExpediente(string instancia, int numEmpresa, expResumenHono expResumen) {
            try {
                ExpedientesDao.actualizarResumenHonorariosExpediente(instancia, numEmpresa, expResumen);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al actualizar un resumen de honorarios del expediente");
            }
        }

        public void borrarResumenHonorariosExpediente(string instancia, int numEmpresa, int idResumenHono) {
            try {
                ExpedientesDao.borrarResumenHonorariosExpediente(instancia, numEmpresa, idResumenHono);
            }
            catch (Exception e) {
                Logs.LogManager.RecordError(e);
                throw new Exception("Error al borrar un resumen de honorarios del expediente");
            }
        }

        /// <summary>
        /// A null from the DAO passes through, so a null privacy level is a valid result, not an
        /// error.
        /// </summary>
        public short? obtenerNivelPrivacidad(string instancia, int numEmpresa, int inumexp,int iyear)
        {
            try
            {
                return ExpedientesDao.obtenerNivelPrivacidad(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                string msg = "Error al obtener el nivel de privacidad de la ficha";
                Logs.LogManager.RecordError($"{msg}: {e.ToString()}");
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// Chooses how to set the main phase from the number of phases the case has. With at least
        /// one phase, the DAO picks it automatically; with none, the main phase is cleared by
        /// passing a null id.
        /// </summary>
        public void actualizaFasePrincipalAutomatico(string instancia, int numEmpresa, int inumexp,int iyear) {
            try
            {
                if (Modelo.Factorias.Servicios.ServicioFases.obtenerFasesContador(instancia, numEmpresa, inumexp, iyear) > 0)
                {
                    ExpedientesDao.actualizaFasePrincipalAutomatico(instancia, numEmpresa, inumexp, iyear);
                }
                else
                {
                    // Goes through the factory instance of the service, whose own catch already
                    // logs and wraps the error. The outer catch below then wraps it again with the
                    // same message.
                    Modelo.Factorias.Servicios.ServicioExpedientes.actualizaFasePrincipal(instancia, numEmpresa, inumexp, iyear, null);
                }
            }
            catch (Exception e)
            {
                string msg = "Error al actualizar la fase principal";
                Logs.LogManager.RecordError($"{msg}: {e.ToString()}");
                throw new Exception(msg);
            }
        }

        public int obtenerCodigoTipoExp(string instancia, int numEmpresa, string tipoexp)
        {
            try
            {
                // Unlike the other wrappers, this logs with the instancia and rethrows with throw,
                // keeping the original exception type and stack trace.
                return ExpedientesDao.obtenerCodigoTipoExp(instancia,numEmpresa,tipoexp);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR,instancia);
                throw;
            }
        }
        /// <summary>
        /// A null id is passed straight to the DAO. actualizaFasePrincipalAutomatico relies on this
        /// to clear the main phase.
        /// </summary>
        public void actualizaFasePrincipal(string instancia, int numEmpresa, int inumexp,int iyear, int? id) {
            try
            {
                ExpedientesDao.actualizaFasePrincipal(instancia, numEmpresa, inumexp, iyear, id);
            }
            catch (Exception e)
            {
                string msg = "Error al actualizar la fase principal";
                Logs.LogManager.RecordError($"{msg}: {e.ToString()}");
                throw new Exception(msg);
            }
        }

    }
}
