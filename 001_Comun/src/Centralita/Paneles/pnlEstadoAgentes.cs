/*
 * Shows the live state of every switchboard agent in a grid, with per-state footer counters and,
 * when the logged-in agent's department contains "Soporte", a personal summary panel. inicializar
 * builds the grid, filters and counters, does one full load of users and today's event sequences,
 * then starts a BackgroundWorker that, unless actualizar is set false, fetches every 2 seconds
 * only the sequences after the highest id seen. procesarSecuencias turns each agent's newest
 * sequence row into an estados value and the time that state began, and actualizarGrid writes
 * these into the Estado, backcolor and tiempo cells on the UI thread through Invoke. The datos
 * table, ultimoIDcargado and the dictionaries keyed by PIN are shared between the worker and the
 * UI thread, and the full load must add every PIN to the dictionaries before any incremental pass
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios;
using ModeloCloudClienteServidor.Centralita;
using Comun.Clientes.Paneles;
using Comun.Auxiliar;

namespace Comun.Centralita.Paneles
{
    public class pnlEstadoAgentes : UserControl
    {
        #region Variables

        /// <summary>
        /// Ultimo ID de secuencia cargado
        /// </summary>
        long ultimoIDcargado = -1;

        /// <summary>
        /// Ultimo ID de secuencia cargado para los disponibles
        /// </summary>
        long ultimoIDdispDescargado = -1;

        /// <summary>
        /// Datos del grid
        /// </summary>
        DataTable datos;

        /// <summary>
        /// Datos de las secuencias
        /// </summary>
        DataTable secuencias;

        /// <summary>
        /// PIN de los usuarios cargados
        /// </summary>
        List<string> PINusuarios;

        /// <summary>
        /// Se recalcula siempre que se vuelva a calcular los datos
        /// </summary>
        Dictionary<string, estados> estadoAgentes = new Dictionary<string, estados>();

        /// <summary>
        /// Estados para las pausas
        /// </summary>
        Dictionary<string, Tuple<string, DateTime>> pausaAgentes = new Dictionary<string, Tuple<string, DateTime>>();

        /// <summary>
        /// Guarda los tiempos asociados a los agentes: cuando empiezan a estar en un estado
        /// </summary>
        Dictionary<string, DateTime> tiemposAgentes = new Dictionary<string, DateTime>();

        /// <summary>
        /// Thread de actualización de los datos del grid
        /// </summary>
        BackgroundWorker actualizador;

        /// <summary>
        /// Extension del agente de este cliente
        /// </summary>
        string extensionAgente;

        /// <summary>
        /// PIN del agente de este cliente
        /// </summary>
        string pinAgente;

        /// <summary>
        /// Trabajador
        /// </summary>
        Modelo.Entidades.clientes trabajador;

        /// <summary>
        /// SubUsu del cliente
        /// </summary>
        int subusu;

        /// <summary>
        /// Running total of the logged-in agent's available time for the summary panel;
        /// calcuarTiempoDisponible only adds to it and nothing here resets it.
        /// </summary>
        TimeSpan tiempoDisponible = new TimeSpan();
        /// <summary>
        /// True while the last processed row of the agent was an available one, so an open interval
        /// carries across polls until a closing row arrives.
        /// </summary>
        bool anteriorDisponible = false;
        /// <summary>
        /// Start of the open available interval; meaningful only while anteriorDisponible is true.
        /// </summary>
        DateTime ultimaHoraDisponible;

        /// <summary>
        /// Set only after the logged-in worker is found and its extension, sub-user and PIN are
        /// filled in.
        /// </summary>
        bool usuarioInicializado = false;

        /// <summary>
        /// Read by the worker loop on each tick; false skips loading without stopping the loop.
        /// </summary>
        bool _actualizar = true;

        /// <summary>
        /// Estado text seen on the previous actualizarEstado call, used to detect a change of
        /// state.
        /// </summary>
        string estadoAnterior;

        #endregion

        #region Propiedades

        /// <summary>
        /// Write-only switch for polling; setting it false pauses loads until it is set true again.
        /// </summary>
        public bool actualizar
        {
            set
            {
                _actualizar = value;
            }
        }

        #endregion

        #region Propiedades Estáticas
        /// <summary>
        /// These read the shared AppContext on every access rather than keeping a copy.
        /// </summary>
        private string instancia
        {
            get { return AppContext.AppContext.instancia; }
        }
        private int numEmpresa
        {
            get { return AppContext.AppContext.numEmpresa; }
        }
        private Operador operador
        {
            get { return AppContext.AppContext.operador; }
        }

        #endregion

        #region Construtor e iniciar

        public pnlEstadoAgentes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: grid columns and filters must exist before cargarDatos(true) binds datos,
        /// and the worker starts last, so its first incremental query begins after the full load's
        /// ultimoIDcargado.
        /// </summary>
        public void inicializar()
        {
            crearRejilla();
            inicializarFiltros();
            crearIndicadores();
            cargarDatos(true);
            // A null codtrabajador is passed as -1; when no worker is found the summary panel
            // stays hidden and usuarioInicializado stays false.
            trabajador = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, operador.codtrabajador ?? -1, false);
            pnlResumen.Visible = false;
            if (trabajador != null)
            {
                extensionAgente = trabajador.stelefonocli.ToString();
                subusu = trabajador.CodSubUSu ?? -1;
                // The PIN, looked up by extension, links the agent to sequence rows and to the PIN
                // column of datos.
                pinAgente = CentralitaDao.obtenerPINUsuario(extensionAgente);
                usuarioInicializado = true;
                //Comprobar si el usuario logado es soporte o no
                DataRow fila = datos.AsEnumerable().FirstOrDefault(x => x.Field<string>("PIN") == pinAgente);
                // Contains is case-sensitive, so only a department text holding "Soporte" with
                // that exact casing shows the panel.
                if (fila != null && fila.Field<string>("Departamento").Contains("Soporte"))
                {
                    pnlResumen.Visible = true;
                    // First fill of the panel; after this it is refreshed by each cargarDatos.
                    actualizarPanelResumen();
                }
            }
            actualizador = new BackgroundWorker();
            // Cancellation is cooperative only: refrescar checks CancellationPending after each
            // sleep.
            actualizador.WorkerSupportsCancellation = true;
            actualizador.DoWork += refrescar;
            actualizador.RunWorkerAsync();
        }

        /// <summary>
        /// Copies the agent's row from datos into the status labels and reports whether the Estado
        /// text differs from the previous call. Example: "1. Disponible" twice in a row gives
        /// false, then "3. Hablando" gives true. With no row for the extension it returns false and
        /// leaves the labels alone.
        /// </summary>
        private bool actualizarEstado()
        {
            bool cambio = false;
            DataRow fila = datos.AsEnumerable().FirstOrDefault(x => x.Field<string>("extension") == extensionAgente);
            if (fila != null)
            {
                string estado = fila.Field<string>("estado");
                lblEstadoTxt.Text = string.Format("{0} - {1}", estado, fila.Field<string>("tiempo"));
                lblEstado.BackColor = lblEstadoTxt.BackColor = Colores.DelphiIntColorToColor(fila.Field<int>("backcolor"), false, true);
                // lblEstado is widened to the text label plus 3 pixels so it forms a coloured band
                // behind the text.
                lblEstado.Size = new Size(lblEstadoTxt.Width + 3, lblEstado.Height);
                cambio = estado != estadoAnterior;
                estadoAnterior = estado;
            }
            return cambio;
        }

        /// <summary>
        /// The backend counters below are queried only when actualizarEstado reports a state
        /// change, so they refresh once per state transition rather than on every 2 second tick.
        /// </summary>
        private void actualizarPanelResumen()
        {
            // Returns early only when the user is not initialized and the panel is also hidden;
            // either condition alone lets it go on.
            if (!usuarioInicializado && !pnlResumen.Visible) return;
            if (!actualizarEstado()) return;
            decimal puntos = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerPuntosTotalesUsuario(instancia, numEmpresa, subusu);
            decimal online = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerPorcentajeGanadasOnline(instancia, numEmpresa, subusu);
            int llamadas = CentralitaDao.obtenerNumeroLlamadasExternasAgente(pinAgente);
            // Must run before lblTickets is set, since it updates tiempoDisponible.
            calcuarTiempoDisponible();
            lblNombreAgente.Text = operador.Operador1;
            lblPerdidas.Text = CentralitaDao.obtenerNumeroLlamadasPerdidas(pinAgente).ToString();
            lblLamadas.Text = llamadas.ToString();
            lblPausas.Text = CentralitaDao.obtenerTiempoPausas(pinAgente);
            // The "#.##%" format multiplies by 100, so 0.256 shows "25.6%"; zero is special-cased
            // because that format prints no digits for it.
            lblOnline.Text = online == 0 ? "0.0%" : online.ToString("#.##%");
            lblInactividad.Text = Modelo.Factorias.Servicios.ServicioHistorial.otbenerTiempoInactividadUsuario(instancia, numEmpresa, subusu);
            // Same idea: 12.34 shows "12.3", while zero would print no digits under "#.#".
            txtPuntos.Text = puntos == 0 ? "00.0" : puntos.ToString("#.#");
            lblValoraciones.Text = Modelo.Factorias.Servicios.ServicioValoracionesActuacionCliente.obtenerNumeroValoracionesNegativasTrabajador(instancia, numEmpresa, subusu).ToString();
            lblHablado.Text = CentralitaDao.obtenerTiempoHablandoExternas(pinAgente);
            // Only hours, minutes and seconds are shown, so a total of 25 hours reads 01:00:00.
            lblTickets.Text = string.Format("{0:00}:{1:00}:{2:00}", tiempoDisponible.Hours, tiempoDisponible.Minutes, tiempoDisponible.Seconds);
            lblTono.Visible = lblTxtTono.Visible = false;
        }

        /// <summary>
        /// Reads the logged-in agent's sequences, today's on the first call and afterwards those
        /// after ultimoIDdispDescargado, into a local table so the grid's secuencias field is
        /// untouched. Rows are walked in id order: an available row opens an interval if none is
        /// open, any other row closes it and adds the span. Example: available at 10:00:00, then
        /// busy at 10:05:30, adds 5:30. An interval still open at the end counts only when a
        /// closing row arrives in a later call.
        /// </summary>
        private void calcuarTiempoDisponible()
        {
            DataTable secuencias;
            if (ultimoIDdispDescargado == -1)
                secuencias = CentralitaDao.obtenerSecuenciasHoy(true, pinAgente);
            else
                secuencias = CentralitaDao.obtenerSecuenciasPosteriores(ultimoIDdispDescargado, pinAgente);
            EnumerableRowCollection<DataRow> filas = secuencias.AsEnumerable().OrderBy(x => x.Field<long>("SecuenciaId"));
            // With no new rows the cursor and the open interval stay as they are.
            if (filas.Count() == 0) return;
            ultimoIDdispDescargado = filas.Max(x => x.Field<long>("SecuenciaId"));
            foreach (DataRow fila in filas)
            {
                // Unlike procesarSecuencias, this test ignores the Pause column, so a paused row
                // with busy "0" counts as available here.
                if (fila["busy"].ToString() == "0" && (fila["Evento"].ToString() != "logoff" || fila["Valor"].ToString() != "1"))
                {
                    if (!anteriorDisponible)
                        ultimaHoraDisponible = obtenerFecha(fila["FechaHora"].ToString());
                    anteriorDisponible = true;
                }
                else
                {
                    if (anteriorDisponible)
                    {
                        TimeSpan diferencia = obtenerFecha(fila["FechaHora"].ToString()).Subtract(ultimaHoraDisponible);
                        tiempoDisponible = tiempoDisponible.Add(diferencia);
                    }
                    anteriorDisponible = false;
                }
            }
        }
        #endregion

        #region Funcionalidad

        #region Indicadores
        /// <summary>
        /// Keys "1" to "6" are the ones recalcularIndicadores updates; the two must stay in step.
        /// </summary>
        private void crearIndicadores()
        {
            pnlIndicadores.Direccion = Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            pnlIndicadores.AñadirIndicador("1", "Total", Modelo.Configuracion.Visualizacion.Unidades.numero);
            pnlIndicadores.AñadirIndicador("2", "Disponibles", Modelo.Configuracion.Visualizacion.Unidades.numero);
            pnlIndicadores.AñadirIndicador("3", "Hablando", Modelo.Configuracion.Visualizacion.Unidades.numero);
            pnlIndicadores.AñadirIndicador("4", "Ausentes", Modelo.Configuracion.Visualizacion.Unidades.numero);
            pnlIndicadores.AñadirIndicador("5", "Pausa", Modelo.Configuracion.Visualizacion.Unidades.numero);
            pnlIndicadores.AñadirIndicador("6", "Desconectados", Modelo.Configuracion.Visualizacion.Unidades.numero);
        }
        #endregion

        #region Refrescar datos
        /// <summary>
        /// Runs on the BackgroundWorker thread, so cargarDatos(false) makes its database calls off
        /// the UI thread and reaches controls only through Invoke. The loop ends only through
        /// CancelAsync, checked right after each 2 second sleep.
        /// </summary>
        private void refrescar(object sender, EventArgs e)
        {
            while (true)
            {
                System.Threading.Thread.Sleep(2000);
                if (actualizador.CancellationPending) return;
                if (_actualizar)
                    cargarDatos(false);
            }
        }
        #endregion

        #region Rejilla MN
        /// <summary>
        /// Adds backcolor and tiempo to the freshly loaded datos; it runs once per full load,
        /// because adding a column name the table already has throws. tiempo reads 00:00:00 until
        /// actualizarGrid fills it.
        /// </summary>
        private void activarColoreadoFilas()
        {
            gridDatos.ActivarColoreadoFilas("backcolor", false, true);
            DataColumn columna = new DataColumn();
            columna.DataType = Type.GetType("System.Int32");
            columna.ColumnName = "backcolor";
            datos.Columns.Add(columna);

            columna = new DataColumn();
            columna.DataType = Type.GetType("System.String");
            columna.ColumnName = "tiempo";
            columna.DefaultValue = "00:00:00";
            datos.Columns.Add(columna);
        }
        private void crearRejilla()
        {
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();

            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Extensión", "extension", 50, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Departamento", "departamento", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado", "estado", 150, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tiempo", "tiempo", 100, true));
            // Hidden zero-width PIN column; actualizarGrid and the support check use PIN to match
            // rows to agents.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "PIN", 0, false));
            gridDatos.añadirColumnas(columnas);
        }
        #endregion

        #region Estados agentes
        /// <summary>
        /// Enum para los posibles estados
        /// </summary>
        private enum estados
        {
            /// <summary>
            /// The enum numbers are not the display order: actualizarGrid labels pausa as "2." and
            /// hablando as "3.".
            /// </summary>
            disponible = 1,
            hablando = 2,
            ausente = 3,
            pausa = 4,
            desconectado = 5
        }

        /// <summary>
        /// Dictionary.Add throws if the PIN is already a key, so PINs in datos must be unique and
        /// this may run only once per PIN. Each agent starts with no pause type and a start time of
        /// now.
        /// </summary>
        private void inicializarDiccionarios(string PIN)
        {
            tiemposAgentes.Add(PIN, DateTime.Now);
            pausaAgentes.Add(PIN, new Tuple<string, DateTime>("", DateTime.Now));
        }

        /// <summary>
        /// Convierte el texto en fecha; si no es válido devuelve la fecha actual
        /// </summary>
        private DateTime obtenerFecha(string fecha)
        {
            // Convert.ToDateTime parses with the current culture; empty or unparsable text falls
            // back to now, so a timer derived from it reads about 00:00:00.
            if (string.IsNullOrEmpty(fecha)) return DateTime.Now;
            else
            {
                try
                {
                    return Convert.ToDateTime(fecha);
                }
                catch
                {
                    return DateTime.Now;
                }
            }
        }
        /// <summary>
        /// Turns the current secuencias batch into one estados value and one start time per agent
        /// in estadoAgentes and tiemposAgentes, then updates the grid on the UI thread. On a full
        /// load every PIN gets an entry; on an incremental pass only agents with new rows do.
        /// DataRow column names match regardless of case, so SecuenciaId and SecuenciaID, busy and
        /// Busy, name the same columns.
        /// </summary>
        private void procesarSecuencias(bool comprobarTodos)
        {
            EnumerableRowCollection<DataRow> filas = secuencias.AsEnumerable();
            if (comprobarTodos)
            {
                // The new grid columns and the per-PIN dictionary entries must exist before any
                // state is written below.
                activarColoreadoFilas();
                PINusuarios.ForEach(x => inicializarDiccionarios(x));
            }
            // An empty incremental batch clears estadoAgentes, leaves ultimoIDcargado unchanged
            // and passes false, so actualizarGrid only advances timers. Passing true here would
            // look up PINs in the empty estadoAgentes. An empty full load goes on below, where
            // every agent is marked disconnected.
            if (filas.Count() == 0 && !comprobarTodos)
            {
                estadoAgentes.Clear();
                Invoke(new Action(() => { actualizarGrid(false); }));
                return;
            }
            // The highest id is taken before the per-user loop, so the next incremental query
            // starts after this whole batch. With no rows it stays as it was.
            ultimoIDcargado = filas.Select(x => x.Field<long>("SecuenciaId")).DefaultIfEmpty(ultimoIDcargado).Max();
            // Rebuilt from scratch each pass, so after an incremental pass it holds only agents
            // that had new rows.
            estadoAgentes.Clear();
            foreach (string PINusuario in PINusuarios)
            {
                EnumerableRowCollection<DataRow> filasUsuario = filas.Where(x => x.Field<string>("PIN") == PINusuario);
                estados estado = estados.desconectado;
                if (filasUsuario.Count() > 0)
                {
                    // The agent's newest row decides the state; the chain below tests paused,
                    // available, logged off and, failing those, talking.
                    long ultimaSecuenciaUser = filasUsuario.Max(y => y.Field<long>("SecuenciaID"));
                    DataRow ultimaSecuenciaDelUser = filasUsuario.First(x => x.Field<long>("SecuenciaID") == ultimaSecuenciaUser);
                    // Paused: not busy, not a logoff with Valor "1", and Pause reads true in any
                    // letter case.
                    if (ultimaSecuenciaDelUser["busy"].ToString() == "0" && (ultimaSecuenciaDelUser["Evento"].ToString() != "logoff" || ultimaSecuenciaDelUser["Valor"].ToString() != "1") && ultimaSecuenciaDelUser["Pause"].ToString().ToUpper() == "TRUE")
                    {
                        filasUsuario = filasUsuario.OrderByDescending(x => x.Field<long>("SecuenciaID"));
                        // Newest row carrying a pause type; if none is in this batch the stored
                        // pause type and time are kept and the timer reuses that stored time.
                        DataRow filaPausa = filasUsuario.FirstOrDefault(x => x.Field<string>("TipoPausa").ToString().Trim() != "");

                        if (filaPausa != null) pausaAgentes[PINusuario] = new Tuple<string, DateTime>(filaPausa["TipoPausa"].ToString(),  obtenerFecha(filaPausa["FechaHora"].ToString()));
                        tiemposAgentes[PINusuario] = pausaAgentes[PINusuario].Item2;
                        estado = estados.pausa;
                    }
                    else if (ultimaSecuenciaDelUser["busy"].ToString() == "0" && (ultimaSecuenciaDelUser["Evento"].ToString() != "logoff" || ultimaSecuenciaDelUser["Valor"].ToString() != "1"))
                    {
                        // Available: the same test as above without the pause flag.
                        filasUsuario = filasUsuario.OrderByDescending(x => x.Field<long>("SecuenciaID"));
                        DateTime primeraFecha = DateTime.Now;
                        // Walks back from the newest row while rows stay available and takes the
                        // oldest one in that run as the start. Example: ids 10 busy, 11 available
                        // at 09:00, 12 available at 09:05 give 09:00. filasUsuario holds only this
                        // batch, so on an incremental pass the run cannot start before the batch's
                        // first row.
                        foreach (DataRow fila in filasUsuario)
                        {
                            if (fila["Busy"].ToString() == "0" && fila["Pause"].ToString() != "True" && (fila["Evento"].ToString() != "logoff" || fila["valor"].ToString() == "0"))
                            {
                                primeraFecha =  obtenerFecha(fila["FechaHora"].ToString());
                            }
                            else
                            {
                                break;
                            }
                        }
                        tiemposAgentes[PINusuario] = primeraFecha;
                        estado = estados.disponible;
                    }
                    else if (ultimaSecuenciaDelUser["Evento"].ToString() == "logoff" && ultimaSecuenciaDelUser["Valor"].ToString() == "1")
                    {
                        // Reached only when the newest row is busy or is a logoff with Valor "1";
                        // the logoff case marks the agent absent from that row's time.
                        tiemposAgentes[PINusuario] =  obtenerFecha(ultimaSecuenciaDelUser["FechaHora"].ToString());
                        estado = estados.ausente;
                    }
                    else
                    {
                        // Talking: busy and not logged off; the pause type is still refreshed and
                        // the timer starts at the newest row.
                        filasUsuario = filasUsuario.OrderByDescending(x => x.Field<long>("SecuenciaID"));
                        DataRow filaPausa = filasUsuario.FirstOrDefault(x => x.Field<string>("TipoPausa").ToString().Trim() != "");

                        if (filaPausa != null) pausaAgentes[PINusuario] = new Tuple<string, DateTime>(filaPausa["TipoPausa"].ToString(),  obtenerFecha(filaPausa["FechaHora"].ToString()));
                        tiemposAgentes[PINusuario] =  obtenerFecha(ultimaSecuenciaDelUser["FechaHora"].ToString());
                        estado = estados.hablando;
                    }
                    estadoAgentes.Add(PINusuario, estado);
                }
                else if (comprobarTodos)
                {
                    // An agent with no rows on a full load is disconnected and timed from midnight
                    // of the current day.
                    estadoAgentes.Add(PINusuario, estado);
                    tiemposAgentes[PINusuario] = DateTime.Now.Date;
                }
            }
            // Invoke blocks the worker until the UI thread has written the rows, since datos is
            // bound to gridDatos.
            Invoke(new Action(() => { actualizarGrid(comprobarTodos); }));
        }

        /// <summary>
        /// Writes tiempo for every row and, where estadoAgentes holds the PIN, Estado and
        /// backcolor. Incremental passes leave an agent without new rows in its last state and only
        /// advance its timer. Example: a start of 08:00:00 and a current time of 09:15:30 give
        /// 01:15:30; days are dropped. Every PIN in datos must be in tiemposAgentes, or the lookup
        /// throws.
        /// </summary>
        private void actualizarGrid(bool comprobarTodos)
        {
            foreach (DataRow fila in datos.Rows)
            {
                string pin = fila["PIN"].ToString();
                if (!comprobarTodos && !estadoAgentes.ContainsKey(pin))
                {
                    TimeSpan tiempo = DateTime.Now.Subtract(tiemposAgentes[pin]);
                    fila["tiempo"] = string.Format("{0:00}:{1:00}:{2:00}", tiempo.Hours, tiempo.Minutes, tiempo.Seconds);
                    continue;
                }  
                TimeSpan tiempo2 = DateTime.Now.Subtract(tiemposAgentes[pin]);
                fila["tiempo"] = string.Format("{0:00}:{1:00}:{2:00}", tiempo2.Hours, tiempo2.Minutes, tiempo2.Seconds);
                // On a full load every PIN is in estadoAgentes; on an incremental one only PINs
                // that passed the check above reach here, so this lookup finds them.
                switch (estadoAgentes[pin])
                {
                    case estados.disponible:
                        // The numeric prefixes set the sort order of the Estado text and are
                        // matched exactly by recalcularIndicadores.
                        fila["Estado"] = "1. Disponible";
                        // The colour is stored as a Delphi-style integer in backcolor, the column
                        // the grid colours rows from.
                        fila["backcolor"] = Colores.ColorToDelphiIntColor(Color.FromArgb(200, 230, 201));
                        break;
                    case estados.hablando:
                        fila["Estado"] = "3. Hablando";
                        fila["backcolor"] = Colores.ColorToDelphiIntColor(Color.FromArgb(187, 222, 251));
                        break;
                    case estados.ausente:
                        fila["Estado"] = "4. Ausente";
                        fila["backcolor"] = Colores.ColorToDelphiIntColor(Color.FromArgb(254, 179, 179));
                        break;
                    case estados.pausa:
                        // The label includes the pause type when one is known;
                        // recalcularIndicadores matches it by prefix.
                        if (!string.IsNullOrEmpty(pausaAgentes[pin].Item1))
                            fila["Estado"] = "2. Pausa (" + pausaAgentes[pin].Item1.ToString() + ")";
                        else
                            fila["Estado"] = "2. Pausa";
                        fila["backcolor"] = Colores.ColorToDelphiIntColor(Color.FromArgb(178, 178, 178));
                        break;
                    case estados.desconectado:
                        fila["Estado"] = "5. Desconectado";
                        fila["backcolor"] = Colores.ColorToDelphiIntColor(Color.FromArgb(0, 0, 0));
                        break;
                }
            }
        }
        #endregion

        #region Carga de datos
        /// <summary>
        /// A full load replaces datos, PINusuarios and secuencias and reclassifies every agent; an
        /// incremental load fetches only sequences after ultimoIDcargado. inicializar does the full
        /// load, the worker thread the incremental ones.
        /// </summary>
        private void cargarDatos(bool cargarCompleta)
        {
            if (cargarCompleta)
            {
                datos = CentralitaDao.obtenerUsuarios();
                PINusuarios = datos.AsEnumerable().Select(x => x.Field<string>("PIN")).ToList();
                secuencias = CentralitaDao.obtenerSecuenciasHoy(false, "");
                procesarSecuencias(true);
            }
            else
            {
                secuencias = CentralitaDao.obtenerSecuenciasPosteriores(ultimoIDcargado, "");
                procesarSecuencias(false);
            }
            // Skipped once cancellation is pending; with no worker yet, during inicializar, it
            // always runs. Counters and summary are refreshed before the grid is refiltered and
            // rebound.
            if (actualizador == null || !actualizador.CancellationPending) Invoke(new Action(() => { recalcularIndicadores(); actualizarPanelResumen(); gridDatos.FiltrarYAsignarDataSource(datos, pnlFiltro1.FiltroSeleccionado); gridDatos.Refresh(); }));
        }
        private void recalcularIndicadores()
        {
            EnumerableRowCollection<DataRow> filasFiltradas;
            if (string.IsNullOrEmpty(pnlFiltro1.FiltroSeleccionado) || pnlFiltro1.FiltroSeleccionado.Trim() == "1=1") filasFiltradas = datos.AsEnumerable();
            else filasFiltradas = datos.DefaultView.ToTable().AsEnumerable();
            pnlIndicadores.ActualizarValor("1", filasFiltradas.Count());
            pnlIndicadores.ActualizarValor("2", filasFiltradas.Count(x => x.Field<string>("Estado") == "1. Disponible"));
            pnlIndicadores.ActualizarValor("3", filasFiltradas.Count(x => x.Field<string>("Estado") == "3. Hablando"));
            pnlIndicadores.ActualizarValor("4", filasFiltradas.Count(x => x.Field<string>("Estado") == "4. Ausente"));
            // StartsWith covers both "2. Pausa" and "2. Pausa (type)".
            pnlIndicadores.ActualizarValor("5", filasFiltradas.Count(x => x.Field<string>("Estado").StartsWith("2. Pausa")));
            pnlIndicadores.ActualizarValor("6", filasFiltradas.Count(x => x.Field<string>("Estado") == "5. Desconectado"));
        }
        #endregion

        #region Filtros
        /// <summary>
        /// Text filters search the named grid columns; the combo adds row-filter expressions on a
        /// LlamadasEntrantes column of datos, which none of this code adds.
        /// </summary>
        private void inicializarFiltros()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            filtros.Add(new FiltroDataTable("Departamento", "departamento"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Extensión", "extension"));
            filtros.Add(new FiltroDataTable("Nombre", "nombre"));
            this.pnlFiltro1.FiltrosBuscar = filtros;
            pnlFiltroCombo combo = new pnlFiltroCombo();
            List<FiltroConsulta> filtrosBusqueda = new List<FiltroConsulta>();
            combo.FiltrosConsultaEtiqueta = "Grupo de llamadas";
            filtrosBusqueda.Add(new FiltroConsulta("Todos", "1=1"));
            filtrosBusqueda.Add(new FiltroConsulta("Llamadas Entrantes", "LlamadasEntrantes = 1"));
            filtrosBusqueda.Add(new FiltroConsulta("Llamadas Internas", "LlamadasEntrantes = 0"));
            combo.FiltrosConsulta = filtrosBusqueda;
            pnlFiltro1.AñadirFiltroCombo(combo);
            pnlFiltro1.FiltroCambiado += filtroCambiado;
        }
        /// <summary>
        /// Refilters before counting, so the counters reflect the new filter.
        /// </summary>
        private void filtroCambiado(object sender, EventArgs e)
        {
            gridDatos.FiltrarYAsignarDataSource(datos, pnlFiltro1.FiltroSeleccionado);
            recalcularIndicadores();
        }
        #endregion
        #endregion

        /// <summary>
        /// CancelAsync only raises CancellationPending; refrescar notices it after its current
        /// sleep, up to 2 seconds later.
        /// </summary>
        public void pararActualizaciones()
        {
            if (actualizador != null) actualizador.CancelAsync();
        }

        /// <summary>
        /// Gives the two left-docked thirds each a third of the width while pnlTercio3 fills the
        /// rest. Example: a width of 999 gives 333, 333 and 333.
        /// </summary>
        private void pnlEstadoAgentes_SizeChanged(object sender, EventArgs e)
        {
            pnlTercio2.Size = pnlTercio1.Size = new Size(this.Size.Width / 3, pnlTercio1.Height);
        }

        #region Diseñador

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The worker is not in components, so disposing does not stop it; pararActualizaciones
        /// does.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlResumen = new System.Windows.Forms.Panel();
            this.pnlTercio3 = new System.Windows.Forms.Panel();
            this.lblTxtPuntos = new Controles.LabelMN();
            this.txtPuntos = new System.Windows.Forms.TextBox();
            this.lblTxtLlamadas = new Controles.LabelMN();
            this.lblHablado = new Controles.LabelMN();
            this.lblTxtOnline = new Controles.LabelMN();
            this.lblTxtHablado = new Controles.LabelMN();
            this.lblLamadas = new Controles.LabelMN();
            this.lblOnline = new Controles.LabelMN();
            this.pnlTercio1 = new System.Windows.Forms.Panel();
            this.lblEstadoTxt = new Controles.LabelMN();
            this.lblEstado = new Controles.LabelMN();
            this.lblTxtValoraciones = new Controles.LabelMN();
            this.lblTxtInactividad = new Controles.LabelMN();
            this.lblTxtTickets = new Controles.LabelMN();
            this.lblTickets = new Controles.LabelMN();
            this.lblValoraciones = new Controles.LabelMN();
            this.lblInactividad = new Controles.LabelMN();
            this.pnlTercio2 = new System.Windows.Forms.Panel();
            this.lblNombreAgente = new Controles.LabelMN();
            this.lblTxtPerdidas = new Controles.LabelMN();
            this.lblPerdidas = new Controles.LabelMN();
            this.lblTxtTono = new Controles.LabelMN();
            this.lblTxtPausas = new Controles.LabelMN();
            this.lblPausas = new Controles.LabelMN();
            this.lblTono = new Controles.LabelMN();
            this.pnlIndicadores = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.pnlFiltro1 = new pnlFiltro();
            this.pnlDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlResumen.SuspendLayout();
            this.pnlTercio3.SuspendLayout();
            this.pnlTercio1.SuspendLayout();
            this.pnlTercio2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.gridDatos);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 192);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(9);
            this.pnlDatos.Size = new System.Drawing.Size(999, 606);
            this.pnlDatos.TabIndex = 5;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDatos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridDatos.Location = new System.Drawing.Point(9, 9);
            this.gridDatos.Margin = new System.Windows.Forms.Padding(9);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(981, 588);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 1;
            // 
            // pnlResumen
            // 
            this.pnlResumen.BackColor = System.Drawing.Color.White;
            this.pnlResumen.Controls.Add(this.pnlTercio3);
            this.pnlResumen.Controls.Add(this.pnlTercio1);
            this.pnlResumen.Controls.Add(this.pnlTercio2);
            this.pnlResumen.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResumen.Location = new System.Drawing.Point(0, 0);
            this.pnlResumen.Name = "pnlResumen";
            this.pnlResumen.Size = new System.Drawing.Size(999, 158);
            this.pnlResumen.TabIndex = 6;
            // 
            // pnlTercio3
            // 
            this.pnlTercio3.Controls.Add(this.lblTxtPuntos);
            this.pnlTercio3.Controls.Add(this.txtPuntos);
            this.pnlTercio3.Controls.Add(this.lblTxtLlamadas);
            this.pnlTercio3.Controls.Add(this.lblHablado);
            this.pnlTercio3.Controls.Add(this.lblTxtOnline);
            this.pnlTercio3.Controls.Add(this.lblTxtHablado);
            this.pnlTercio3.Controls.Add(this.lblLamadas);
            this.pnlTercio3.Controls.Add(this.lblOnline);
            this.pnlTercio3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTercio3.Location = new System.Drawing.Point(666, 0);
            this.pnlTercio3.Name = "pnlTercio3";
            this.pnlTercio3.Size = new System.Drawing.Size(333, 158);
            this.pnlTercio3.TabIndex = 26;
            // 
            // lblTxtPuntos
            // 
            this.lblTxtPuntos.AutoSize = true;
            this.lblTxtPuntos.campoTipoFicherocli = null;
            this.lblTxtPuntos.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTxtPuntos.LlaveEtiexcel = null;
            this.lblTxtPuntos.LlaveIni = null;
            this.lblTxtPuntos.Location = new System.Drawing.Point(133, 30);
            this.lblTxtPuntos.Name = "lblTxtPuntos";
            this.lblTxtPuntos.SeccionIni = null;
            this.lblTxtPuntos.Size = new System.Drawing.Size(73, 25);
            this.lblTxtPuntos.TabIndex = 23;
            this.lblTxtPuntos.TablaEtiexcel = null;
            this.lblTxtPuntos.Text = "Puntos";
            // 
            // txtPuntos
            // 
            this.txtPuntos.BackColor = System.Drawing.Color.White;
            this.txtPuntos.Font = new System.Drawing.Font("Microsoft Sans Serif", 23.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPuntos.Location = new System.Drawing.Point(61, 18);
            this.txtPuntos.Name = "txtPuntos";
            this.txtPuntos.ReadOnly = true;
            this.txtPuntos.Size = new System.Drawing.Size(146, 43);
            this.txtPuntos.TabIndex = 22;
            this.txtPuntos.Text = "00,0";
            // 
            // lblTxtLlamadas
            // 
            this.lblTxtLlamadas.AutoSize = true;
            this.lblTxtLlamadas.campoTipoFicherocli = null;
            this.lblTxtLlamadas.LlaveEtiexcel = null;
            this.lblTxtLlamadas.LlaveIni = null;
            this.lblTxtLlamadas.Location = new System.Drawing.Point(62, 104);
            this.lblTxtLlamadas.Name = "lblTxtLlamadas";
            this.lblTxtLlamadas.SeccionIni = null;
            this.lblTxtLlamadas.Size = new System.Drawing.Size(70, 13);
            this.lblTxtLlamadas.TabIndex = 15;
            this.lblTxtLlamadas.TablaEtiexcel = null;
            this.lblTxtLlamadas.Text = "Nº Llamadas:";
            // 
            // lblHablado
            // 
            this.lblHablado.AutoSize = true;
            this.lblHablado.campoTipoFicherocli = null;
            this.lblHablado.LlaveEtiexcel = null;
            this.lblHablado.LlaveIni = null;
            this.lblHablado.Location = new System.Drawing.Point(152, 129);
            this.lblHablado.Name = "lblHablado";
            this.lblHablado.SeccionIni = null;
            this.lblHablado.Size = new System.Drawing.Size(49, 13);
            this.lblHablado.TabIndex = 18;
            this.lblHablado.TablaEtiexcel = null;
            this.lblHablado.Text = "00:00:00";
            // 
            // lblTxtOnline
            // 
            this.lblTxtOnline.AutoSize = true;
            this.lblTxtOnline.campoTipoFicherocli = null;
            this.lblTxtOnline.LlaveEtiexcel = null;
            this.lblTxtOnline.LlaveIni = null;
            this.lblTxtOnline.Location = new System.Drawing.Point(62, 81);
            this.lblTxtOnline.Name = "lblTxtOnline";
            this.lblTxtOnline.SeccionIni = null;
            this.lblTxtOnline.Size = new System.Drawing.Size(40, 13);
            this.lblTxtOnline.TabIndex = 13;
            this.lblTxtOnline.TablaEtiexcel = null;
            this.lblTxtOnline.Text = "Online:";
            // 
            // lblTxtHablado
            // 
            this.lblTxtHablado.AutoSize = true;
            this.lblTxtHablado.campoTipoFicherocli = null;
            this.lblTxtHablado.LlaveEtiexcel = null;
            this.lblTxtHablado.LlaveIni = null;
            this.lblTxtHablado.Location = new System.Drawing.Point(62, 129);
            this.lblTxtHablado.Name = "lblTxtHablado";
            this.lblTxtHablado.SeccionIni = null;
            this.lblTxtHablado.Size = new System.Drawing.Size(88, 13);
            this.lblTxtHablado.TabIndex = 14;
            this.lblTxtHablado.TablaEtiexcel = null;
            this.lblTxtHablado.Text = "Tiempo Hablado:";
            // 
            // lblLamadas
            // 
            this.lblLamadas.AutoSize = true;
            this.lblLamadas.campoTipoFicherocli = null;
            this.lblLamadas.LlaveEtiexcel = null;
            this.lblLamadas.LlaveIni = null;
            this.lblLamadas.Location = new System.Drawing.Point(135, 104);
            this.lblLamadas.Name = "lblLamadas";
            this.lblLamadas.SeccionIni = null;
            this.lblLamadas.Size = new System.Drawing.Size(13, 13);
            this.lblLamadas.TabIndex = 17;
            this.lblLamadas.TablaEtiexcel = null;
            this.lblLamadas.Text = "0";
            // 
            // lblOnline
            // 
            this.lblOnline.AutoSize = true;
            this.lblOnline.campoTipoFicherocli = null;
            this.lblOnline.LlaveEtiexcel = null;
            this.lblOnline.LlaveIni = null;
            this.lblOnline.Location = new System.Drawing.Point(105, 81);
            this.lblOnline.Name = "lblOnline";
            this.lblOnline.SeccionIni = null;
            this.lblOnline.Size = new System.Drawing.Size(21, 13);
            this.lblOnline.TabIndex = 16;
            this.lblOnline.TablaEtiexcel = null;
            this.lblOnline.Text = "0%";
            // 
            // pnlTercio1
            // 
            this.pnlTercio1.Controls.Add(this.lblEstadoTxt);
            this.pnlTercio1.Controls.Add(this.lblEstado);
            this.pnlTercio1.Controls.Add(this.lblTxtValoraciones);
            this.pnlTercio1.Controls.Add(this.lblTxtInactividad);
            this.pnlTercio1.Controls.Add(this.lblTxtTickets);
            this.pnlTercio1.Controls.Add(this.lblTickets);
            this.pnlTercio1.Controls.Add(this.lblValoraciones);
            this.pnlTercio1.Controls.Add(this.lblInactividad);
            this.pnlTercio1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTercio1.Location = new System.Drawing.Point(333, 0);
            this.pnlTercio1.Name = "pnlTercio1";
            this.pnlTercio1.Size = new System.Drawing.Size(333, 158);
            this.pnlTercio1.TabIndex = 24;
            // 
            // lblEstadoTxt
            // 
            this.lblEstadoTxt.AutoSize = true;
            this.lblEstadoTxt.BackColor = System.Drawing.Color.White;
            this.lblEstadoTxt.campoTipoFicherocli = null;
            this.lblEstadoTxt.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstadoTxt.LlaveEtiexcel = null;
            this.lblEstadoTxt.LlaveIni = null;
            this.lblEstadoTxt.Location = new System.Drawing.Point(5, 31);
            this.lblEstadoTxt.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lblEstadoTxt.Name = "lblEstadoTxt";
            this.lblEstadoTxt.SeccionIni = null;
            this.lblEstadoTxt.Size = new System.Drawing.Size(131, 22);
            this.lblEstadoTxt.TabIndex = 29;
            this.lblEstadoTxt.TablaEtiexcel = null;
            this.lblEstadoTxt.Text = "Estado Agente";
            // 
            // lblEstado
            // 
            this.lblEstado.campoTipoFicherocli = null;
            this.lblEstado.Font = new System.Drawing.Font("Microsoft JhengHei", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstado.LlaveEtiexcel = null;
            this.lblEstado.LlaveIni = null;
            this.lblEstado.Location = new System.Drawing.Point(2, 11);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.SeccionIni = null;
            this.lblEstado.Size = new System.Drawing.Size(329, 58);
            this.lblEstado.TabIndex = 28;
            this.lblEstado.TablaEtiexcel = null;
            // 
            // lblTxtValoraciones
            // 
            this.lblTxtValoraciones.AutoSize = true;
            this.lblTxtValoraciones.campoTipoFicherocli = null;
            this.lblTxtValoraciones.LlaveEtiexcel = null;
            this.lblTxtValoraciones.LlaveIni = null;
            this.lblTxtValoraciones.Location = new System.Drawing.Point(6, 104);
            this.lblTxtValoraciones.Name = "lblTxtValoraciones";
            this.lblTxtValoraciones.SeccionIni = null;
            this.lblTxtValoraciones.Size = new System.Drawing.Size(122, 13);
            this.lblTxtValoraciones.TabIndex = 9;
            this.lblTxtValoraciones.TablaEtiexcel = null;
            this.lblTxtValoraciones.Text = "Valoraciones Negativas:";
            // 
            // lblTxtInactividad
            // 
            this.lblTxtInactividad.AutoSize = true;
            this.lblTxtInactividad.campoTipoFicherocli = null;
            this.lblTxtInactividad.LlaveEtiexcel = null;
            this.lblTxtInactividad.LlaveIni = null;
            this.lblTxtInactividad.Location = new System.Drawing.Point(6, 81);
            this.lblTxtInactividad.Name = "lblTxtInactividad";
            this.lblTxtInactividad.SeccionIni = null;
            this.lblTxtInactividad.Size = new System.Drawing.Size(73, 13);
            this.lblTxtInactividad.TabIndex = 7;
            this.lblTxtInactividad.TablaEtiexcel = null;
            this.lblTxtInactividad.Text = "Inactividades:";
            // 
            // lblTxtTickets
            // 
            this.lblTxtTickets.AutoSize = true;
            this.lblTxtTickets.campoTipoFicherocli = null;
            this.lblTxtTickets.LlaveEtiexcel = null;
            this.lblTxtTickets.LlaveIni = null;
            this.lblTxtTickets.Location = new System.Drawing.Point(6, 129);
            this.lblTxtTickets.Name = "lblTxtTickets";
            this.lblTxtTickets.SeccionIni = null;
            this.lblTxtTickets.Size = new System.Drawing.Size(97, 13);
            this.lblTxtTickets.TabIndex = 8;
            this.lblTxtTickets.TablaEtiexcel = null;
            this.lblTxtTickets.Text = "Tiempo Disponible:";
            // 
            // lblTickets
            // 
            this.lblTickets.AutoSize = true;
            this.lblTickets.campoTipoFicherocli = null;
            this.lblTickets.LlaveEtiexcel = null;
            this.lblTickets.LlaveIni = null;
            this.lblTickets.Location = new System.Drawing.Point(111, 129);
            this.lblTickets.Name = "lblTickets";
            this.lblTickets.SeccionIni = null;
            this.lblTickets.Size = new System.Drawing.Size(13, 13);
            this.lblTickets.TabIndex = 12;
            this.lblTickets.TablaEtiexcel = null;
            this.lblTickets.Text = "0";
            // 
            // lblValoraciones
            // 
            this.lblValoraciones.AutoSize = true;
            this.lblValoraciones.campoTipoFicherocli = null;
            this.lblValoraciones.LlaveEtiexcel = null;
            this.lblValoraciones.LlaveIni = null;
            this.lblValoraciones.Location = new System.Drawing.Point(130, 104);
            this.lblValoraciones.Name = "lblValoraciones";
            this.lblValoraciones.SeccionIni = null;
            this.lblValoraciones.Size = new System.Drawing.Size(13, 13);
            this.lblValoraciones.TabIndex = 20;
            this.lblValoraciones.TablaEtiexcel = null;
            this.lblValoraciones.Text = "0";
            // 
            // lblInactividad
            // 
            this.lblInactividad.AutoSize = true;
            this.lblInactividad.campoTipoFicherocli = null;
            this.lblInactividad.LlaveEtiexcel = null;
            this.lblInactividad.LlaveIni = null;
            this.lblInactividad.Location = new System.Drawing.Point(85, 81);
            this.lblInactividad.Name = "lblInactividad";
            this.lblInactividad.SeccionIni = null;
            this.lblInactividad.Size = new System.Drawing.Size(49, 13);
            this.lblInactividad.TabIndex = 19;
            this.lblInactividad.TablaEtiexcel = null;
            this.lblInactividad.Text = "00:00:00";
            // 
            // pnlTercio2
            // 
            this.pnlTercio2.Controls.Add(this.lblNombreAgente);
            this.pnlTercio2.Controls.Add(this.lblTxtPerdidas);
            this.pnlTercio2.Controls.Add(this.lblPerdidas);
            this.pnlTercio2.Controls.Add(this.lblTxtTono);
            this.pnlTercio2.Controls.Add(this.lblTxtPausas);
            this.pnlTercio2.Controls.Add(this.lblPausas);
            this.pnlTercio2.Controls.Add(this.lblTono);
            this.pnlTercio2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTercio2.Location = new System.Drawing.Point(0, 0);
            this.pnlTercio2.Name = "pnlTercio2";
            this.pnlTercio2.Size = new System.Drawing.Size(333, 158);
            this.pnlTercio2.TabIndex = 25;
            // 
            // lblNombreAgente
            // 
            this.lblNombreAgente.AutoSize = true;
            this.lblNombreAgente.campoTipoFicherocli = null;
            this.lblNombreAgente.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNombreAgente.LlaveEtiexcel = null;
            this.lblNombreAgente.LlaveIni = null;
            this.lblNombreAgente.Location = new System.Drawing.Point(7, 23);
            this.lblNombreAgente.Name = "lblNombreAgente";
            this.lblNombreAgente.SeccionIni = null;
            this.lblNombreAgente.Size = new System.Drawing.Size(231, 33);
            this.lblNombreAgente.TabIndex = 0;
            this.lblNombreAgente.TablaEtiexcel = null;
            this.lblNombreAgente.Text = "Nombre Agente";
            // 
            // lblTxtPerdidas
            // 
            this.lblTxtPerdidas.AutoSize = true;
            this.lblTxtPerdidas.campoTipoFicherocli = null;
            this.lblTxtPerdidas.LlaveEtiexcel = null;
            this.lblTxtPerdidas.LlaveIni = null;
            this.lblTxtPerdidas.Location = new System.Drawing.Point(13, 81);
            this.lblTxtPerdidas.Name = "lblTxtPerdidas";
            this.lblTxtPerdidas.SeccionIni = null;
            this.lblTxtPerdidas.Size = new System.Drawing.Size(99, 13);
            this.lblTxtPerdidas.TabIndex = 1;
            this.lblTxtPerdidas.TablaEtiexcel = null;
            this.lblTxtPerdidas.Text = "Llamadas Perdidas:";
            // 
            // lblPerdidas
            // 
            this.lblPerdidas.AutoSize = true;
            this.lblPerdidas.campoTipoFicherocli = null;
            this.lblPerdidas.LlaveEtiexcel = null;
            this.lblPerdidas.LlaveIni = null;
            this.lblPerdidas.Location = new System.Drawing.Point(114, 81);
            this.lblPerdidas.Name = "lblPerdidas";
            this.lblPerdidas.SeccionIni = null;
            this.lblPerdidas.Size = new System.Drawing.Size(13, 13);
            this.lblPerdidas.TabIndex = 4;
            this.lblPerdidas.TablaEtiexcel = null;
            this.lblPerdidas.Text = "0";
            // 
            // lblTxtTono
            // 
            this.lblTxtTono.AutoSize = true;
            this.lblTxtTono.campoTipoFicherocli = null;
            this.lblTxtTono.LlaveEtiexcel = null;
            this.lblTxtTono.LlaveIni = null;
            this.lblTxtTono.Location = new System.Drawing.Point(13, 129);
            this.lblTxtTono.Name = "lblTxtTono";
            this.lblTxtTono.SeccionIni = null;
            this.lblTxtTono.Size = new System.Drawing.Size(88, 13);
            this.lblTxtTono.TabIndex = 2;
            this.lblTxtTono.TablaEtiexcel = null;
            this.lblTxtTono.Text = "Tiempo en Tono:";
            // 
            // lblTxtPausas
            // 
            this.lblTxtPausas.AutoSize = true;
            this.lblTxtPausas.campoTipoFicherocli = null;
            this.lblTxtPausas.LlaveEtiexcel = null;
            this.lblTxtPausas.LlaveIni = null;
            this.lblTxtPausas.Location = new System.Drawing.Point(13, 104);
            this.lblTxtPausas.Name = "lblTxtPausas";
            this.lblTxtPausas.SeccionIni = null;
            this.lblTxtPausas.Size = new System.Drawing.Size(45, 13);
            this.lblTxtPausas.TabIndex = 3;
            this.lblTxtPausas.TablaEtiexcel = null;
            this.lblTxtPausas.Text = "Pausas:";
            // 
            // lblPausas
            // 
            this.lblPausas.AutoSize = true;
            this.lblPausas.campoTipoFicherocli = null;
            this.lblPausas.LlaveEtiexcel = null;
            this.lblPausas.LlaveIni = null;
            this.lblPausas.Location = new System.Drawing.Point(61, 104);
            this.lblPausas.Name = "lblPausas";
            this.lblPausas.SeccionIni = null;
            this.lblPausas.Size = new System.Drawing.Size(49, 13);
            this.lblPausas.TabIndex = 5;
            this.lblPausas.TablaEtiexcel = null;
            this.lblPausas.Text = "00:00:00";
            // 
            // lblTono
            // 
            this.lblTono.AutoSize = true;
            this.lblTono.campoTipoFicherocli = null;
            this.lblTono.LlaveEtiexcel = null;
            this.lblTono.LlaveIni = null;
            this.lblTono.Location = new System.Drawing.Point(103, 129);
            this.lblTono.Name = "lblTono";
            this.lblTono.SeccionIni = null;
            this.lblTono.Size = new System.Drawing.Size(49, 13);
            this.lblTono.TabIndex = 6;
            this.lblTono.TablaEtiexcel = null;
            this.lblTono.Text = "00:00:00";
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores._OrientacionHorizontal = true;
            this.pnlIndicadores.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIndicadores.CheckNombre = false;
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 798);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.OrientacionHorizontal = true;
            this.pnlIndicadores.Size = new System.Drawing.Size(999, 35);
            this.pnlIndicadores.TabIndex = 4;
            // 
            // pnlFiltro1
            // 
            this.pnlFiltro1.CamposSinConsultaAparte = null;
            this.pnlFiltro1.cargarDatosPerso = true;
            this.pnlFiltro1.ClaveFiltro = null;
            this.pnlFiltro1.ClaveRegistro = null;
            this.pnlFiltro1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro1.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro1.FechaDesde = new System.DateTime(0L);
            this.pnlFiltro1.FechaHasta = new System.DateTime(0L);
            this.pnlFiltro1.FiltroCuerpoDocumento = false;
            this.pnlFiltro1.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro1.FiltroFechasFuturas = false;
            this.pnlFiltro1.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro1.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro1.Instancia = null;
            this.pnlFiltro1.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro1.Location = new System.Drawing.Point(0, 158);
            this.pnlFiltro1.MostrarTodosFiltroFechas = true;
            this.pnlFiltro1.Name = "pnlFiltro1";
            this.pnlFiltro1.NumEmpresa = 0;
            this.pnlFiltro1.Operador = null;
            this.pnlFiltro1.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFiltro1.Size = new System.Drawing.Size(999, 34);
            this.pnlFiltro1.SubClaveFiltro = null;
            this.pnlFiltro1.TabIndex = 3;
            this.pnlFiltro1.TextoBusquedaDocumento = null;
            // 
            // pnlEstadoAgentes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlIndicadores);
            this.Controls.Add(this.pnlFiltro1);
            this.Controls.Add(this.pnlResumen);
            this.Name = "pnlEstadoAgentes";
            this.Size = new System.Drawing.Size(999, 833);
            this.SizeChanged += new System.EventHandler(this.pnlEstadoAgentes_SizeChanged);
            this.pnlDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlResumen.ResumeLayout(false);
            this.pnlTercio3.ResumeLayout(false);
            this.pnlTercio3.PerformLayout();
            this.pnlTercio1.ResumeLayout(false);
            this.pnlTercio1.PerformLayout();
            this.pnlTercio2.ResumeLayout(false);
            this.pnlTercio2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// pnlResumen holds the three summary thirds, pnlDatos the grid and pnlIndicadores the
        /// footer counters.
        /// </summary>
        private pnlFiltro pnlFiltro1;
        private Comun.Clientes.Paneles.pnlIndicadoresPie pnlIndicadores;
        private System.Windows.Forms.Panel pnlDatos;
        private Controles.IxraLix.GarraNix gridDatos;
        private System.Windows.Forms.Panel pnlResumen;
        private Controles.LabelMN lblValoraciones;
        private Controles.LabelMN lblInactividad;
        private Controles.LabelMN lblHablado;
        private Controles.LabelMN lblLamadas;
        private Controles.LabelMN lblOnline;
        private Controles.LabelMN lblTxtLlamadas;
        private Controles.LabelMN lblTxtHablado;
        private Controles.LabelMN lblTxtOnline;
        private Controles.LabelMN lblTickets;
        private Controles.LabelMN lblTxtTickets;
        private Controles.LabelMN lblTxtInactividad;
        private Controles.LabelMN lblTxtPuntos;
        private System.Windows.Forms.TextBox txtPuntos;
        private System.Windows.Forms.Panel pnlTercio1;
        private Controles.LabelMN lblTxtValoraciones;
        private System.Windows.Forms.Panel pnlTercio3;
        private System.Windows.Forms.Panel pnlTercio2;
        private Controles.LabelMN lblNombreAgente;
        private Controles.LabelMN lblTxtPerdidas;
        private Controles.LabelMN lblPerdidas;
        private Controles.LabelMN lblTxtTono;
        private Controles.LabelMN lblTxtPausas;
        private Controles.LabelMN lblPausas;
        private Controles.LabelMN lblTono;
        private Controles.LabelMN lblEstado;
        private Controles.LabelMN lblEstadoTxt;

        #endregion
    }
}
