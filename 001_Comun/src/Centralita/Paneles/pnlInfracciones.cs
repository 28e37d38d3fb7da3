/*
 * Builds a per-agent summary of today's call-center activity, shows it in a grid, and puts totals
 * in a footer indicator bar. A full load fetches users, today's calls and today's event sequences.
 * It replays each agent's events in ID order through per-PIN dictionaries that hold open interval
 * start times and accumulated milliseconds, then writes the results into columns added to the
 * users table. Per-extension figures from other services are merged in on every load. inicializar
 * must run first; the refresh button then fetches only newer sequences and calls, so intervals
 * left open in the dictionaries carry over between loads.
 */
using ModeloCloudClienteServidor.Centralita;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Centralita.Auxiliar;

namespace Comun.Centralita.Paneles
{
    /// <summary>
    /// Panel referente al estado de los agentes
    /// </summary>
    public partial class pnlInfracciones : UserControl
    {
        #region PROPIEDADES

        /// <summary>
        /// Tabla datos completa de los agentes
        /// </summary>
        private DataTable datos;

        /// <summary>
        /// Tabla datos llamadas
        /// </summary>
        private DataTable datosLlamadas;

        /// <summary>
        /// Datos de secuencias de agentes
        /// </summary>
        private DataTable secuencias;

        /// <summary>
        /// Datos de inactividades
        /// </summary>
        private DataTable inactividades;

        /// <summary>
        /// Datos de valoraciones negativas
        /// </summary>
        private DataTable valoracionesNegativas;

        /// <summary>
        /// Puntos teoricos
        /// </summary>
        private DataTable puntosTeoricos;

        /// <summary>
        /// Puntos actuales
        /// </summary>
        private DataTable puntosActuales;

        /// <summary>
        /// Porcentaje online
        /// </summary>
        private DataTable porcentajeOnline;

        /// <summary>
        /// Indicamos el ultimo ID de secuencia cargado
        /// </summary>
        private Int64 ultimoIDcargado = -1;

        /// <summary>
        /// Indicamos la ultima llamada descargada
        /// </summary>
        private DateTime ultimaLlamadaDescargada = DateTime.Now.Date;
        
        /// <summary>
        /// Lista de agentes
        /// </summary>
        private List<string> PINusuarios;

        /// <summary>
        /// Diccionario de perdidas
        /// </summary>
        private Dictionary<string, int> perdidasAgentes = new Dictionary<string, int>();

        /// <summary>
        /// Diccionario de tiempo hablando
        /// </summary>
        private Dictionary<string, double> tiempoHablando = new Dictionary<string, double>();

        /// <summary>
        /// Diccionario de tiempo pausa
        /// </summary>
        private Dictionary<string, double> tiempoPausa = new Dictionary<string, double>();

        /// <summary>
        /// Diccionario de tiempo disponible
        /// </summary>
        private Dictionary<string, double> tiempoDisponible = new Dictionary<string, double>();

        /// <summary>
        /// Diccionario de tiempo wrapup
        /// </summary>
        private Dictionary<string, double> tiempoWrapup = new Dictionary<string, double>();

        /// <summary>
        /// Diccionario de tiempo ausente
        /// </summary>
        private Dictionary<string, double> tiempoAusente = new Dictionary<string, double>();

        /// <summary>
        /// Diccionario de tiempo ausente acc
        /// </summary>
        private Dictionary<string, DateTime?> tiempoAusenteAcc = new Dictionary<string, DateTime?>();

        /// <summary>
        /// Diccionario de llamadas externas
        /// </summary>
        private Dictionary<string, int> llamadasExternas = new Dictionary<string, int>();

        /// <summary>
        /// Diccionario con evento pausa finalizada anterior
        /// </summary>
        private Dictionary<string, bool> eventoAnteriorFinPausa = new Dictionary<string, bool>();

        /// <summary>
        /// Diccionario con evento login anterior
        /// </summary>
        private Dictionary<string, bool> eventoAnteriorLogin = new Dictionary<string, bool>();

        /// <summary>
        /// Diccionario con llamada en curso
        /// </summary>
        private Dictionary<string, bool> llamadaEnCurso = new Dictionary<string, bool>();

        /// <summary>
        /// Diccionario de fecha inicio disp
        /// </summary>
        private Dictionary<string, DateTime?> fechaInicioDisponible = new Dictionary<string, DateTime?>();

        /// <summary>
        /// Diccionario de fecha de inicio hablando
        /// </summary>
        private Dictionary<string, DateTime?> fechaInicioHablando = new Dictionary<string, DateTime?>();

        /// <summary>
        /// Diccionario de fecha de inicio pausa
        /// </summary>
        private Dictionary<string, DateTime?> fechaInicioPausa = new Dictionary<string, DateTime?>();

        /// <summary>
        /// Diccionario de fecha de inicio wrapup
        /// </summary>
        private Dictionary<string, DateTime?> fechaInicioWrapup = new Dictionary<string, DateTime?>();
        
        /// <summary>
        /// Diccionario de fecha
        /// </summary>
        private Dictionary<string, DateTime?> fecha = new Dictionary<string, DateTime?>();

        /// <summary>
        /// Instancia de trabajo
        /// </summary>
        private string instancia { get { return Comun.AppContext.AppContext.instancia; } }

        /// <summary>
        /// Empresa de trabajo
        /// </summary>
        private int numEmpresa { get { return Comun.AppContext.AppContext.numEmpresa; } }

        /// <summary>
        /// Control de inicializacion
        /// </summary>
        private bool _inicializado = false;

        /// <summary>
        /// Control de inicializacion
        /// </summary>
        public bool inicalizado { get { return _inicializado; } }

        #endregion PROPIEDADES

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public pnlInfracciones()
        {
            // Only the designer layout is built here; no data is loaded until inicializar runs,
            // and the refresh button stays hidden until then.
            InitializeComponent();
        }

        #endregion CONSTRUCTOR

        #region MÉTODOS

        /// <summary>
        /// Inicializar
        /// </summary>
        public void inicializar()
        {
            // Set before anything else, so inicalizado reports true as soon as loading starts,
            // even if a later step throws.
            _inicializado = true;
            // Columns are created before the first data load assigns the users table to the grid.
            crearRejilla();
            // The twelve indicators must be registered before cargarDatos, because
            // recalcularIndicadores updates them by the keys "1" to "12" created there.
            crearIndicadores();
            // The full load adds the computed columns to the users table, creates the per-PIN
            // dictionary entries and replays all of today's sequences; incremental loads depend on
            // this having run once.
            cargarDatos(true);
            // Filters are set up after the first load, so that load uses whatever filter
            // pnlFiltro1 reports at that moment, and filtroCambiado is only attached afterwards.
            inicializarFiltros();
            // The refresh button, which triggers incremental loads, appears only after the full
            // load has filled the dictionaries, ultimoIDcargado and ultimaLlamadaDescargada.
            btnActualizar.Visible = true;
        }

        /// <summary>
        /// Crear rejilla
        /// </summary>
        private void crearRejilla()
        {
            // A key specific to this panel replaces the ClaveRegistro value assigned in the
            // designer, before the columns are added.
            gridDatos.ClaveRegistro = @"Comun\Centralita\pnlInfracciones";
            gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.SoloUsuarioActivo;
            var columnas = new List<Controles.Grid.IColumnaGrid>();
            // The second arguments match users table column names: nombre, extension and
            // departamento from the users query, plus the computed columns created by
            // completarTabla and filled by actualizarGrid.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Extensión", "extension", 50, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Departamento", "departamento", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Perdidas", "perdidas", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tiempo disponible", "tiempodisp", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tiempo hablando", "tiempohablando", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tiempo pausa", "tiempopausa", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tiempo admin", "tiempoadmin", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tiempo ausente", "tiempoausente", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nº Llamadas", "nllamadas", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Inactividades", "inactividades", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Valoraciones negativas", "valnegativas", 100, true));
            // Online is the only column created as a percentage column; every other column is a
            // text column, including those backed by numeric table columns such as nllamadas and
            // valnegativas.
            columnas.Add(new Controles.Grid.ColumnaGridPorcentaje("Online", "poronline", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Puntos", "puntos", 100, true));
            // Hidden zero-width PIN column; gridDatos_CellDoubleClick reads it to know which
            // agent's details to open.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "PIN", 0, false));
            gridDatos.añadirColumnas(columnas);
        }

        /// <summary>
        /// Inicializar filtros
        /// </summary>
        private void inicializarFiltros()
        {
            // Free-text search options for pnlFiltro1, each pairing a visible label with a users
            // table column name.
            var filtrosBuscar = new List<Comun.Auxiliar.FiltroDataTable>();
            filtrosBuscar.Add(new Comun.Auxiliar.FiltroDataTable("Departamento", "departamento"));
            filtrosBuscar.Add(new Comun.Auxiliar.FiltroDataTable("Extensión", "extension"));
            filtrosBuscar.Add(new Comun.Auxiliar.FiltroDataTable("Nombre", "nombre"));
            pnlFiltro1.FiltrosBuscar = filtrosBuscar;
            var filtroCombo = new pnlFiltroCombo();
            var filtros = new List<Comun.Auxiliar.FiltroConsulta>();
            filtroCombo.FiltrosConsultaEtiqueta = "Grupo de llamadas";
            // The second value of each combo entry is a filter expression; "1=1" matches every
            // row, and recalcularIndicadores treats it the same as no filter.
            filtros.Add(new Comun.Auxiliar.FiltroConsulta("Todos", "1=1"));
            filtros.Add(new Comun.Auxiliar.FiltroConsulta("Llamadas Entrantes", "LlamadasEntrantes = 1"));
            filtros.Add(new Comun.Auxiliar.FiltroConsulta("Llamadas Internas", "LlamadasEntrantes = 0"));
            filtroCombo.FiltrosConsulta = filtros;
            pnlFiltro1.AñadirFiltroCombo(filtroCombo);
            // Subscribed last, so filtroCambiado can only run after the columns, dictionaries and
            // first data load exist.
            pnlFiltro1.FiltroCambiado += filtroCambiado;
        }

        /// <summary>
        /// Inicializar diccionarios
        /// </summary>
        /// <param name="PIN"></param>
        private void inicializarDiccionarios(string PIN)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each PIN may appear
            // only once in the users table, and this may run only once per PIN.
            perdidasAgentes.Add(PIN, 0);
            tiempoHablando.Add(PIN, 0);
            tiempoPausa.Add(PIN, 0);
            tiempoDisponible.Add(PIN, 0);
            tiempoAusente.Add(PIN, 0);
            tiempoWrapup.Add(PIN, 0);
            // Null start times mean no interval is open for the agent yet; the finishing steps add
            // nothing while a start is null.
            tiempoAusenteAcc.Add(PIN, null);
            llamadasExternas.Add(PIN, 0);
            eventoAnteriorFinPausa.Add(PIN, false);
            eventoAnteriorLogin.Add(PIN, false);
            fechaInicioDisponible.Add(PIN, null);
            fechaInicioHablando.Add(PIN, null);
            fechaInicioPausa.Add(PIN, null);
            fechaInicioWrapup.Add(PIN, null);
            llamadaEnCurso.Add(PIN, false);
            fecha.Add(PIN, null);
        }

        /// <summary>
        /// Cargar datos
        /// </summary>
        private void cargarDatos(bool cargarCompleta)
        {
            // These five per-extension tables are fetched again on every load, full or
            // incremental. Each load replaces the previous tables instead of adding to them.
            inactividades = Modelo.Factorias.Servicios.ServicioHistorial.obtenerTiempoInactividadTodos(instancia, numEmpresa);
            valoracionesNegativas = Modelo.Factorias.Servicios.ServicioValoracionesActuacionCliente.obtenerNumeroValoracionesNegativasTodos(instancia, numEmpresa);
            puntosTeoricos = Modelo.Factorias.Servicios.ServicioTurnos.obtenerPuntosTeoricosPorHorarioTodos(instancia, numEmpresa);
            puntosActuales = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerPuntosTotalesTodos(instancia, numEmpresa);
            porcentajeOnline = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerPorcentajeGanadasOnlineTodos(instancia, numEmpresa);
            if(cargarCompleta)
            {
                // The users table is fetched only in the full path, so incremental loads keep
                // working on the same rows and the same PIN list.
                datos = CentralitaDao.obtenerUsuarios();
                datosLlamadas = CentralitaDao.obtenerLlamadasHoy();
                // The PIN list drives all per-agent processing; sequences and calls whose PIN is
                // not in it are ignored.
                PINusuarios = datos.AsEnumerable().Select(x => x.Field<string>("PIN")).ToList();
                // Today's sequences and calls are replayed from the start in the full path, after
                // procesarSecuencias creates the dictionary entries.
                secuencias = CentralitaDao.obtenerSecuenciasHoy(true, "");
                procesarSecuencias(true);               
            }
            else
            {
                // The incremental path requests sequences relative to ultimoIDcargado and calls
                // relative to ultimaLlamadaDescargada, both recorded by procesarSecuencias. The
                // new events extend the running totals already held in the dictionaries.
                secuencias = CentralitaDao.obtenerSecuenciasPosteriores(ultimoIDcargado, "");
                datosLlamadas = CentralitaDao.obtenerLlamadasPosteriores(ultimaLlamadaDescargada);
                procesarSecuencias(false);              
            }
            // Invoke runs the indicator and grid updates on the thread that owns the panel's
            // handle and waits for them to finish.
            Invoke(new Action(() =>
            {
                // Indicators are recomputed before the grid is refiltered here, the reverse of the
                // order used in filtroCambiado.
                recalcularIndicadores();
                // The currently selected filter expression is applied again, so refreshed data
                // keeps the user's filter.
                gridDatos.FiltrarYAsignarDataSource(datos, pnlFiltro1.FiltroSeleccionado);
                gridDatos.Refresh();
            }));
            
        }

        /// <summary>
        /// Indica si la fila es la secuencia de un estado disponible
        /// </summary>
        /// <param name="fila">Fila</param>
        /// <returns>Si es disponible</returns>
        private bool esDisponible(DataRow fila)
        {
            // A row counts as available when busy is "0", Pause is false, and it is not a logoff
            // event with Valor "1". For example, busy "0", Pause false and a logoff with Valor "0"
            // is available, and the caller then closes any open absence.
            return fila["busy"].ToString() == "0"
                && (!fila.Field<bool>("Pause"))
                && !(fila["Evento"].ToString() == "logoff" && fila["Valor"].ToString() == "1");
        }

        /// <summary>
        /// String to datetime
        /// </summary>
        /// <param name="fecha">Fecha</param>
        /// <returns></returns>
        private DateTime obtenerFecha(string fecha)
        {
            // Empty strings, and values Convert.ToDateTime cannot parse with the current culture,
            // fall back to DateTime.Now. A bad timestamp therefore ends an interval at the moment
            // of processing instead of throwing.
            if(String.IsNullOrEmpty(fecha)) return DateTime.Now;
            try
            {
                return Convert.ToDateTime(fecha);
            }
            catch(Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Ponemos fin a la disponibilidad de la extension del agente
        /// </summary>
        /// <param name="fila">Fila</param>
        /// <param name="PINusuario">PIN usuario</param>
        private void finalizarDisponibilidad(DataRow fila, string PINusuario)
        {
            // Only an open interval is closed: the milliseconds from the stored start to this
            // row's FechaHora are added and the start is cleared, so a second call without a new
            // start adds nothing. Example: start 09:00:00, row at 09:02:30, adds 150000.
            if (fechaInicioDisponible[PINusuario] != null)
            {
                tiempoDisponible[PINusuario] += (fila.Field<DateTime>("FechaHora") - fechaInicioDisponible[PINusuario].Value).TotalMilliseconds;
                fechaInicioDisponible[PINusuario] = null;
            }
        }

        /// <summary>
        /// Iniciamos la disponibilidad de la extensión de un agente
        /// </summary>
        /// <param name="fila">Fila</param>
        /// <param name="PINusuario">PIN de usuaro</param>
        /// <param name="fecha">Fecha anterior</param>
        private void iniciarDisponibilidad(DataRow fila, string PINusuario, DateTime? fecha = null)
        {
            // Without fecha, the interval starts at this row's FechaHora; with it, the start is
            // backdated to an earlier event time, as the finDisponibilidad case does with a stored
            // login or end-of-pause time.
            fechaInicioDisponible[PINusuario] = fecha == null ? fila.Field<DateTime>("FechaHora") : fecha;
        }

        /// <summary>
        /// Eventos de secuencia
        /// </summary>
        /// <param name="procesadoCompleto">Procesado completo</param>
        private void procesarSecuencias(bool procesadoCompleto)
        {
            // Both are lazy LINQ sequences, so each Count, Max and Where below enumerates the rows
            // again.
            var secuenciasER = secuencias.AsEnumerable();
            var llamadasER = datosLlamadas.AsEnumerable();
            if (procesadoCompleto)
            {
                // The computed columns are added only in the full path; DataColumnCollection.Add
                // throws DuplicateNameException for a name that already exists.
                completarTabla();
                PINusuarios.ForEach(x => inicializarDiccionarios(x));                
            }                 
            // With no new sequences and no new calls, the method returns before actualizarGrid.
            // The rows keep their previous values, and the per-extension tables just reloaded in
            // cargarDatos are not copied into them.
            if (secuenciasER.Count() == 0 && llamadasER.Count() == 0) return;
            // The markers for the next incremental load advance only when a batch has rows, so an
            // empty batch keeps the previous values.
            if (secuenciasER.Count() > 0) ultimoIDcargado = secuenciasER.Max(x => x.Field<Int64>("SecuenciaId"));
            if (llamadasER.Count() > 0) ultimaLlamadaDescargada = llamadasER.Max(x => x.Field<DateTime>("dtFechaHora"));
            foreach (string PINusuario in PINusuarios)
            {
                var filasUsuario = secuenciasER.Where(x => x.Field<string>("PIN") == PINusuario);
                var llamadasUsuario = llamadasER.Where(x => x.Field<string>("PIN") == PINusuario);

                if (filasUsuario.Count() > 0)
                {
                    // Events are replayed in SecuenciaId order because each case depends on start
                    // times and flags left by earlier events.
                    filasUsuario = filasUsuario.OrderBy(x => x.Field<Int64>("SecuenciaId"));
                    // These locals start fresh for each agent in each batch, whereas
                    // tiempoAusenteAcc keeps an absence start across batches. That is why the
                    // closing branches fall back to tiempoAusenteAcc when no error logoff was seen
                    // in this batch.
                    var eventoAnteriorERR = false;
                    var fechaAusenteAnterior = DateTime.Now;
                    var fechaAusenteAnteriorAcc = DateTime.Now;
                    var ultimaFechaLogin = DateTime.Now;
                    var fechaLogoff = DateTime.Now;
                    foreach (DataRow fila in filasUsuario)
                    {
                        // tipoSecuencia is cast to AuxCentralita.tipoEvento; a value with no
                        // matching case only updates the previous-event flags and the absence
                        // handling below.
                        var tipo = (AuxCentralita.tipoEvento)fila.Field<int>("tipoSecuencia");
                        switch ((tipo))
                        {
                            case AuxCentralita.tipoEvento.pausaIniciada:
                                // The pause start is recorded and any open availability is closed
                                // at the same instant, so pause and available time do not overlap.
                                fechaInicioPausa[PINusuario] = fila.Field<DateTime>("FechaHora");
                                //Como inicia pausa, finalizamos la disponibilidad
                                finalizarDisponibilidad(fila, PINusuario);
                                break;
                            case AuxCentralita.tipoEvento.pausaFinalizada:
                                // The end-of-pause time goes into fecha even when no pause start
                                // is known, so a following finDisponibilidad can use it as a
                                // backdated availability start.
                                fecha[PINusuario] = fila.Field<DateTime>("FechaHora");
                                if (fechaInicioPausa[PINusuario] == null)break;
                                // Example: a pause started at 10:00:00 and ended at 10:05:30 adds
                                // 330000 ms.
                                tiempoPausa[PINusuario] += (fila.Field<DateTime>("FechaHora") - fechaInicioPausa[PINusuario].Value).TotalMilliseconds;
                                fechaInicioPausa[PINusuario] = null;
                                break;
                            case AuxCentralita.tipoEvento.inicioLlamada:
                                // llamadaEnCurso stops finTiempoAdmin from opening availability
                                // while a call is still active.
                                llamadaEnCurso[PINusuario] = true;
                                fechaInicioHablando[PINusuario] = fila.Field<DateTime>("FechaHora");
                                finalizarDisponibilidad(fila, PINusuario);
                                break;
                            // Both call-end types close the talking interval; neither opens
                            // availability here.
                            case AuxCentralita.tipoEvento.finLlamadaPausa:
                            case AuxCentralita.tipoEvento.finLlamadaDisponible:
                                llamadaEnCurso[PINusuario] = false;
                                if (fechaInicioHablando[PINusuario] == null)break;
                                tiempoHablando[PINusuario] += (fila.Field<DateTime>("FechaHora") - fechaInicioHablando[PINusuario].Value).TotalMilliseconds;
                                fechaInicioHablando[PINusuario] = null;
                                break;
                            // The previous-event flags still hold the prior row's type here,
                            // because they are overwritten only after the switch. When the prior
                            // event was a login or an end of pause, availability is counted from
                            // that stored time to this row. Example: a login at 09:00:00 followed
                            // by finDisponibilidad at 09:10:00 adds 600000 ms.
                            case AuxCentralita.tipoEvento.finDisponibilidad:
                                //Comprobamos situacion
                                if ((eventoAnteriorFinPausa[PINusuario] || eventoAnteriorLogin[PINusuario]) && fecha[PINusuario] != null)
                                {
                                    iniciarDisponibilidad(fila, PINusuario, fecha[PINusuario]);
                                    finalizarDisponibilidad(fila, PINusuario);
                                    // Clearing fecha stops the same stored time from being used as
                                    // a start twice.
                                    fecha[PINusuario] = null;
                                }
                                else finalizarDisponibilidad(fila, PINusuario);
                                break;
                            case AuxCentralita.tipoEvento.login:
                                // Login only records its time in fecha, for use by a following
                                // finDisponibilidad.
                                fecha[PINusuario] = fila.Field<DateTime>("FechaHora");
                                break;
                            case AuxCentralita.tipoEvento.logoff:
                                // A logoff closes availability; the absence handling after the
                                // switch may use the same row as well.
                                finalizarDisponibilidad(fila, PINusuario);
                                break;
                            case AuxCentralita.tipoEvento.inicioTiempoAdmin:
                                finalizarDisponibilidad(fila, PINusuario);
                                // Admin time starts at the same instant availability ends, so the
                                // two do not overlap.
                                fechaInicioWrapup[PINusuario] = fila.Field<DateTime>("FechaHora");
                                break;
                            case AuxCentralita.tipoEvento.finTiempoAdmin:
                                // After an end of pause, the stored pause-end time is dropped. A
                                // later finDisponibilidad then closes only the availability opened
                                // here, instead of backdating to the pause end.
                                if (eventoAnteriorFinPausa[PINusuario])
                                {
                                    fecha[PINusuario] = null;
                                }
                                // Availability reopens at the end of admin time only if none is
                                // already open and no call is in progress.
                                if (!fechaInicioDisponible[PINusuario].HasValue && !llamadaEnCurso[PINusuario])
                                {
                                    iniciarDisponibilidad(fila, PINusuario);
                                }
                                // Example: admin time from 10:10:00 to 10:11:00 adds 60000 ms to
                                // tiempoWrapup, which is shown in the Tiempo admin column.
                                if (fechaInicioWrapup[PINusuario] != null)
                                {
                                    tiempoWrapup[PINusuario] += (fila.Field<DateTime>("FechaHora") - fechaInicioWrapup[PINusuario].Value).TotalMilliseconds;
                                    fechaInicioWrapup[PINusuario] = null;
                                }
                                break;
                        }
                        // The flags are written after the switch, so the next row sees this row's
                        // type as the previous event.
                        eventoAnteriorFinPausa[PINusuario] = (tipo == AuxCentralita.tipoEvento.pausaFinalizada);
                        eventoAnteriorLogin[PINusuario] = (tipo == AuxCentralita.tipoEvento.login);
                        // Absence tracking: a logoff row that is not available and has a non-zero
                        // valor opens an absence at its time. A later logoff row closes it and
                        // adds the elapsed time.
                        if (esDisponible(fila))
                        {
                            if (fila["Evento"].ToString() == "logoff")
                            {
                                var fechaFin = obtenerFecha(fila["FechaHora"].ToString());
                                //Ausent
                                if (eventoAnteriorERR)
                                    tiempoAusente[PINusuario] += (fechaFin - fechaAusenteAnterior).TotalMilliseconds;
                                else
                                {
                                    // If no error logoff was seen in this batch, the start kept
                                    // from an earlier batch in tiempoAusenteAcc is used; if there
                                    // is none, nothing is added.
                                    if(tiempoAusenteAcc[PINusuario] != null)
                                        tiempoAusente[PINusuario] += (fechaFin - tiempoAusenteAcc[PINusuario].Value).TotalMilliseconds;
                                }
                                // The start is cleared after closing, so the same absence is never
                                // counted twice.
                                tiempoAusenteAcc[PINusuario] = null;
                            }
                        }
                        else
                        {
                            if (fila["Evento"].ToString() == "logoff")
                            {
                                // Example: a logoff with valor 1 at 11:00:00 opens an absence, and
                                // a logoff with valor 0 at 11:20:00 adds 1200000 ms to
                                // tiempoAusente.
                                if (fila.Field<int>("valor") != 0)
                                {
                                    // The start is stored both in the local used within this batch
                                    // and in tiempoAusenteAcc, which survives to the next
                                    // incremental load.
                                    fechaAusenteAnterior = obtenerFecha(fila["FechaHora"].ToString());
                                    tiempoAusenteAcc[PINusuario] = fechaAusenteAnterior;
                                    eventoAnteriorERR = true;
                                }
                                else
                                {
                                    var fechaFin = obtenerFecha(fila["FechaHora"].ToString());
                                    //Ausent
                                    if (eventoAnteriorERR)
                                        tiempoAusente[PINusuario] += (fechaFin - fechaAusenteAnterior).TotalMilliseconds;
                                    else
                                    {
                                        if(tiempoAusenteAcc[PINusuario] != null)
                                            tiempoAusente[PINusuario] += (fechaFin - tiempoAusenteAcc[PINusuario].Value).TotalMilliseconds;
                                    }
                                    tiempoAusenteAcc[PINusuario] = null;
                                }
                            }
                        }
                    }
                }
                // Lost calls are incoming calls marked perdida whose tring is greater than 15,
                // with Direccion compared case-insensitively. External calls are those whose
                // interna is "0". Both are added to running totals that persist across loads.
                if (llamadasUsuario.Count() > 0)
                {
                    //Perdidas
                    perdidasAgentes[PINusuario] += llamadasUsuario.Count(x => x.Field<bool>("perdida") && x.Field<Int64>("tring") > 15 && x.Field<string>("Direccion").ToLower() == "entrante");
                    //tipos de llamada
                    llamadasExternas[PINusuario] += llamadasUsuario.Count(x => x.Field<string>("interna") == "0");
                }

            }

            // The totals are copied into the users table after every non-empty batch.
            actualizarGrid();
        }

        /// <summary>
        /// Actualizar y rellenar grid
        /// </summary>
        private void actualizarGrid()
        {
            //Perdidas
            foreach (DataRow fila in datos.Rows)
            {
                // ipuntosUsuario holds theoretical points and fpuntosUsuario actual points; both
                // stay 0 when the extension has no matching row.
                var ipuntosUsuario = 0;
                var fpuntosUsuario = 0.0m;
                string PIN = fila["PIN"].ToString();
                string extension = fila["extension"].ToString();
                // Each per-extension table is matched by comparing stelefonocli with the agent's
                // extension, taking the first matching row. A null table or no match leaves the
                // row's current value unchanged.
                var datosInactividad = inactividades == null ? null : inactividades.AsEnumerable().FirstOrDefault(x => x.Field<string>("stelefonocli") == extension);
                if (datosInactividad != null)
                {
                    fila["inactividades"] = datosInactividad.Field<string>("inactividad");
                    fila["itiempoinactividad"] = datosInactividad.Field<int>("itiempoinactividad");
                }
                var datosValoracionesNegativas = valoracionesNegativas == null ? null : valoracionesNegativas.AsEnumerable().FirstOrDefault(x => x.Field<string>("stelefonocli") == extension);
                if (datosValoracionesNegativas != null)
                {
                    fila["valnegativas"] = datosValoracionesNegativas.Field<int>("valoracionesNegativas").ToString();
                }
                var datosPorcentajeOnline = porcentajeOnline == null ? null : porcentajeOnline.AsEnumerable().FirstOrDefault(x => x.Field<string>("stelefonocli") == extension);
                if (datosPorcentajeOnline != null)
                {
                    var porcentaje = datosPorcentajeOnline.Field<decimal>("poronline");
                    fila["poronline"] = porcentaje;
                }                
                var datosPuntosActuales = puntosActuales == null ? null : puntosActuales.AsEnumerable().FirstOrDefault(x => x.Field<string>("stelefonocli") == extension);
                if (datosPuntosActuales != null)
                {
                    fpuntosUsuario = datosPuntosActuales.Field<decimal>("puntos");
                    fila["fpuntosusuario"] = fpuntosUsuario;
                }
                //Calculo puntos teoricos SOLO si hay puntos actuales
                if(fpuntosUsuario > 0)
                {
                    // Theoretical points are looked up only when actual points are positive;
                    // otherwise ipuntosteoricos keeps its previous value and the display shows
                    // "--".
                    var datosPuntosTeoricos = puntosTeoricos == null ? null : puntosTeoricos.AsEnumerable().FirstOrDefault(x => x.Field<string>("stelefonocli") == extension);
                    if (datosPuntosTeoricos != null)
                    {
                        ipuntosUsuario = datosPuntosTeoricos.Field<Int32>("puntos");
                        fila["ipuntosteoricos"] = ipuntosUsuario;
                    }
                }
                // Example: actual points 12.34 with theoretical 20 display as 12.3 / 20, using the
                // current culture's decimal separator; zero or negative actual points display
                // "--".
                fila["puntos"] = fpuntosUsuario > 0 ? $"{(fpuntosUsuario == 0.0m ? "0,0" : fpuntosUsuario.ToString("#.#"))} / {ipuntosUsuario}" : "--";
                fila["nllamadas"] = llamadasExternas[PIN].ToString();
                fila["perdidas"] = perdidasAgentes[PIN].ToString();
                // Each metric is stored twice: a text column for the grid, and a numeric ...Value
                // column that recalcularIndicadores sums.
                fila["perdidasValue"] = perdidasAgentes[PIN];
                // The hh:mm:ss format takes only the hours component of the TimeSpan, so whole
                // days are not shown; 5025000 ms displays as 01:23:45.
                fila["tiempohablando"] = TimeSpan.FromMilliseconds(tiempoHablando[PIN]).ToString(@"hh\:mm\:ss");
                fila["tiempohablandoValue"] = tiempoHablando[PIN];
                fila["tiempopausa"] = TimeSpan.FromMilliseconds(tiempoPausa[PIN]).ToString(@"hh\:mm\:ss");
                fila["tiempopausaValue"] = tiempoPausa[PIN];
                fila["tiempoadmin"] = TimeSpan.FromMilliseconds(tiempoWrapup[PIN]).ToString(@"hh\:mm\:ss");
                fila["tiempoadminValue"] = tiempoWrapup[PIN];
                fila["tiempodisp"] = TimeSpan.FromMilliseconds(tiempoDisponible[PIN]).ToString(@"hh\:mm\:ss");
                fila["tiempodispValue"] = tiempoDisponible[PIN];
                fila["tiempoausente"] = TimeSpan.FromMilliseconds(tiempoAusente[PIN]).ToString(@"hh\:mm\:ss");
                fila["tiempoausenteValue"] = tiempoAusente[PIN];
            }
        }

        /// <summary>
        /// Crear indicadores
        /// </summary>
        private void crearIndicadores()
        {
            // Keys "1" to "12" are the identifiers recalcularIndicadores passes to
            // ActualizarValor, so a key added here needs a matching update there.
            pnlIndicadores.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            pnlIndicadores.AñadirIndicador("1", "Agentes", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("2", "Perdidas", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("3", "Hablando", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("4", "Pausa", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("5", "Admin", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("6", "Disponible", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("7", "Ausente", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("8", "Llamadas", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("9", "Inactividad", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("10", "V. Negativas", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("11", "Online", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
            pnlIndicadores.AñadirIndicador("12", "Puntos", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.NoPonerSigno, true);
        }

        /// <summary>
        /// Recalcular
        /// </summary>
        private void recalcularIndicadores()
        {
            IEnumerable<DataRow> datosER;
            // With no filter or "1=1", the whole table is summed. Otherwise the rows of the
            // table's DefaultView are copied and summed, so the totals follow whatever filter that
            // view holds.
            if (string.IsNullOrEmpty(pnlFiltro1.FiltroSeleccionado) || pnlFiltro1.FiltroSeleccionado.Trim() == "1=1")
                datosER = datos.AsEnumerable();
            else
                datosER = datos.DefaultView.ToTable().AsEnumerable();
            // Average online percentage; an empty row set divides by 1 instead of 0. Example:
            // agents at 40, 50 and 60 give 50.
            var onlineMedio = datosER.Sum(x => x.Field<decimal>("poronline")) / (datosER.Count() == 0 ? 1 : datosER.Count());
            var puntosUsuarios = datosER.Sum(x => x.Field<decimal>("fpuntosusuario"));
            var puntosTeoricos = datosER.Sum(x => x.Field<Int32>("ipuntosteoricos"));
            pnlIndicadores.ActualizarValor("1", datosER.Count());
            pnlIndicadores.ActualizarValor("2", datosER.Sum(x => x.Field<Int32>("perdidasValue")));
            // Times are summed from the numeric ...Value columns, which hold milliseconds, and
            // then turned into readable text.
            pnlIndicadores.ActualizarValor("3", AuxCentralita.timeSpanAFormatoLegible(TimeSpan.FromMilliseconds(datosER.Sum(x => x.Field<long>("tiempohablandoValue")))));
            pnlIndicadores.ActualizarValor("4", AuxCentralita.timeSpanAFormatoLegible(TimeSpan.FromMilliseconds(datosER.Sum(x => x.Field<Int32>("tiempopausaValue")))));
            pnlIndicadores.ActualizarValor("5", AuxCentralita.timeSpanAFormatoLegible(TimeSpan.FromMilliseconds(datosER.Sum(x => x.Field<Int32>("tiempoadminValue")))));
            pnlIndicadores.ActualizarValor("6", AuxCentralita.timeSpanAFormatoLegible(TimeSpan.FromMilliseconds(datosER.Sum(x => x.Field<double>("tiempodispValue")))));
            pnlIndicadores.ActualizarValor("7", AuxCentralita.timeSpanAFormatoLegible(TimeSpan.FromMilliseconds(datosER.Sum(x => x.Field<double>("tiempoausenteValue")))));
            pnlIndicadores.ActualizarValor("8", datosER.Sum(x => x.Field<Int32>("nllamadas")));
            // itiempoinactividad is read as seconds, unlike the other time columns, which hold
            // milliseconds.
            pnlIndicadores.ActualizarValor("9", AuxCentralita.timeSpanAFormatoLegible(TimeSpan.FromSeconds((double)datosER.Sum(x => x.Field<Int32>("itiempoinactividad")))));
            pnlIndicadores.ActualizarValor("10", datosER.Sum(x => x.Field<Int32>("valnegativas")));
            // poronline is a 0–100 value, so it is divided by 100 before the % format multiplies
            // it back: 50 becomes 0.5 and shows as 50%.
            pnlIndicadores.ActualizarValor("11", onlineMedio == 0 ? "0.0%" : (onlineMedio / 100).ToString("#.##%"));
            // Example: total actual points of 12.34 against 20 theoretical show as 12.3 / 20.
            pnlIndicadores.ActualizarValor("12", $"{(puntosUsuarios == 0.0m ? "0,0" : puntosUsuarios.ToString("#.#"))} / {puntosTeoricos}");
        }

        /// <summary>
        /// Completar tabla
        /// </summary>
        private void completarTabla()
        {
            // Adds the computed columns that the grid and indicators read. Each DefaultValue
            // string is converted to its column's type, and rows already in the table receive
            // these defaults.
            var colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.ColumnName = "perdidas";
            colAux.DefaultValue = "0";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.ColumnName = "perdidasValue";
            colAux.DefaultValue = "0";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.ColumnName = "tiempodisp";
            colAux.DefaultValue = "0:00:00";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Double");
            colAux.ColumnName = "tiempodispValue";
            colAux.DefaultValue = "0";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0:00:00";
            colAux.ColumnName = "tiempohablando";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int64");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "tiempohablandoValue";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0:00:00";
            colAux.ColumnName = "tiempopausa";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "tiempopausaValue";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0:00:00";
            colAux.ColumnName = "tiempoadmin";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "tiempoadminValue";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0:00:00";
            colAux.ColumnName = "tiempoausente";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Double");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "tiempoausenteValue";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "llamadasperdidas";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0:00:00";
            colAux.ColumnName = "inactividades";
            datos.Columns.Add(colAux);
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "itiempoinactividad";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "valnegativas";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Decimal");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "poronline";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "nllamadas";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            // Text shown for agents until actualizarGrid replaces it with the formatted points or
            // "--".
            colAux.DataType = System.Type.GetType("System.String");
            colAux.DefaultValue = "0,0 / 00";
            colAux.ColumnName = "puntos";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Int32");
            colAux.DefaultValue = "0";
            colAux.ColumnName = "ipuntosteoricos";
            datos.Columns.Add(colAux);
            //
            colAux = new DataColumn();
            colAux.DataType = System.Type.GetType("System.Decimal");
            colAux.DefaultValue = "0,0";
            colAux.ColumnName = "fpuntosusuario";
            datos.Columns.Add(colAux);
        }
        #endregion

        /// <summary>
        /// Refresh loads only newer sequences and calls and adds them to the running totals.
        /// </summary>
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            cargarDatos(false);
        }

        /// <summary>
        /// The selected filter is applied to the grid again, and the indicators are then recomputed
        /// from the filtered rows.
        /// </summary>
        private void filtroCambiado(object sender, EventArgs e)
        {
            gridDatos.FiltrarYAsignarDataSource(datos, pnlFiltro1.FiltroSeleccionado);
            recalcularIndicadores();
        }

        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header report RowIndex -1 and are ignored.
            if (e.RowIndex == -1) return;
            // Values are read from the single selected row (MultiSelect is off and selection is by
            // full row), including the hidden PIN column.
            string PIN = gridDatos.SelectedRows[0].Cells["PIN"].Value.ToString();
            string nombre = gridDatos.SelectedRows[0].Cells["nombre"].Value.ToString();
            var frm = new Formularios.frmDetalleSecuencias(PIN, nombre);
            frm.StartPosition = FormStartPosition.CenterScreen;
            // The form is shown modally with this panel as owner, so the handler returns only
            // after the detail form closes.
            frm.ShowDialog(this);
        }
    }
}
