/*
 * Builds one user's activity history from call-centre sequence records, keyed by PIN, as a grid of
 * events with start time, end time and duration, plus footer totals. Load sets up the columns,
 * footer indicators and search filter, then cargarDatos fetches the sequences and
 * procesarSecuencias walks them in SecuenciaId order. Each event type either opens a row, held in
 * one of the fila* fields, or closes the open row of its kind and adds its length to a running
 * total. The open rows, the pending start time and the totals live in fields, so an event opened
 * in one batch can be closed by a later batch. The refresh button asks again starting from the
 * highest id seen, and a filter change re-filters the grid and recounts.
 */
using Comun.Auxiliar;
using Controles;
using ModeloCloudClienteServidor.Centralita;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Centralita.Auxiliar;

namespace Comun.Centralita.Formularios
{
    public partial class frmDetalleSecuencias : Form
    {
        /// <summary>
        /// Highest SecuenciaId processed so far. -1 means nothing has been loaded yet, and
        /// cargarDatos then does a full load.
        /// </summary>
        private long ultimoIDcargado = -1;
        private string PIN;
        private string nombreUsuario;
        /// <summary>
        /// True between a call start and a call end. finTiempoAdmin reads it so that no
        /// availability row is opened while a call is still running.
        /// </summary>
        private bool llamadaEnCurso = false;

        /// <summary>
        /// Rows of datos whose event has started but not yet ended, one per event kind. Each is set
        /// to null when its closing event arrives, and stays open across incremental loads.
        /// </summary>
        private DataRow filaPausa = null;
        private DataRow filaLlamada = null;
        private DataRow filaDisponible = null;
        private DataRow filaLogin = null;
        private DataRow filaWrapup = null;

        private DateTime? inicioPausa = null;
        private DateTime? finPausa = null;

        private DateTime? inicioLlamada = null;
        private DateTime? finLlamada = null;

        private DateTime? inicioDisponible = null;
        private DateTime? finDisponible = null;

        /// <summary>
        /// Time of the last login or pause end. A following finDisponibilidad uses it to backdate
        /// the start of an availability row.
        /// </summary>
        private DateTime? fecha = null;

        private DataTable secuencias;
        private DataTable datos;

        /// <summary>
        /// Describe only the event just before the current one. They are rewritten after every
        /// event, including unrecognised types, which clear both.
        /// </summary>
        private bool eventoAnteriorFinPausa;
        private bool eventoAnteriorLogin;

        private DateTime? inicioLogin = null;
        private DateTime? finLogin = null;

        private DateTime? inicioWrapup = null;
        private DateTime? finWrapup = null;

        /// <summary>
        /// Running totals shown in the footer. They are zeroed in Load and only ever grow
        /// afterwards. Login time is shown in its own row but is added to none of these totals.
        /// </summary>
        private TimeSpan tiempoHablando;
        private TimeSpan tiempoDisponible;
        private TimeSpan tiempoPausa;
        private TimeSpan tiempoAdmin;

        public frmDetalleSecuencias(string PIN, string nombreUsuario)
        {
            this.PIN = PIN;
            this.nombreUsuario = nombreUsuario;
            InitializeComponent();
        }
        private void frmDetalleSecuencias_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("Historial {0}", nombreUsuario);
            btnActualizar.Visible = true;
            // The totals must start at zero before the first load, because procesarSecuencias only
            // adds to them.
            tiempoAdmin = tiempoPausa = tiempoDisponible = tiempoHablando = TimeSpan.FromSeconds(0);

            // The grid columns and the indicator keys must exist before cargarDatos binds data and
            // updates indicators.
            crearRejilla();
            crearIndicadores();
            inicializarFiltros();
            cargarDatos(true);
        }
        private void crearIndicadores()
        {
            pnlIndicadores.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            // The keys "0" to "4" are the ones recalcularIndicadores updates: record count, then
            // available, talking, pause and administrative time.
            pnlIndicadores.AñadirIndicador("0", "Registros", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.ninguno, true);
            pnlIndicadores.AñadirIndicador("1", "Disponible", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.ninguno, true);
            pnlIndicadores.AñadirIndicador("2", "Hablando", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.ninguno, true);
            pnlIndicadores.AñadirIndicador("3", "Pausa", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.ninguno, true);
            pnlIndicadores.AñadirIndicador("4", "Administrativo", Modelo.Configuracion.Visualizacion.Unidades.Numero, Controles.IxraLix.MNIndicador.Signo.ninguno, true);
        }
        private void crearRejilla()
        {

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            // The data names must match the column names that crearTabla gives datos, or the grid
            // cells stay empty.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Evento", "Evento", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Hora Inicio", "HoraIni", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Hora Fin", "HoraFin", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Duración", "Duracion", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "ID", 0, false));
            gridDatos.añadirColumnas(columnas);
        }
        private void inicializarFiltros()
        {
            List<FiltroDataTable> filtrosBuscar = new List<FiltroDataTable>();
            filtrosBuscar.Add(new FiltroDataTable("Evento", "Evento"));
           
            pnlFiltro1.FiltrosBuscar = filtrosBuscar;
        }
        /// <summary>
        /// The record count follows the current filter, but the four time totals always cover every
        /// processed event.
        /// </summary>
        private void recalcularIndicadores()
        {
            if(datos == null)
            {
                pnlIndicadores.ActualizarValor("0", 0);
                pnlIndicadores.ActualizarValor("1", "0:00:00");
                pnlIndicadores.ActualizarValor("2", "0:00:00");
                pnlIndicadores.ActualizarValor("3", "0:00:00");
                pnlIndicadores.ActualizarValor("4", "0:00:00");
            }
            else
            {
                EnumerableRowCollection<DataRow> dias;
                // An empty filter, or the always-true "1=1", counts all rows. Otherwise only the
                // rows that pass the table's default view are counted, copied out with ToTable.
                if(String.IsNullOrEmpty(pnlFiltro1.FiltroSeleccionado)||pnlFiltro1.FiltroSeleccionado.Trim()=="1=1")
                    dias = datos.AsEnumerable();
                else
                    dias = datos.DefaultView.ToTable().AsEnumerable();
                
                pnlIndicadores.ActualizarValor("0", dias.Count());
                pnlIndicadores.ActualizarValor("1", AuxCentralita.timeSpanAFormatoLegible(tiempoDisponible));
                pnlIndicadores.ActualizarValor("2", AuxCentralita.timeSpanAFormatoLegible(tiempoHablando));
                pnlIndicadores.ActualizarValor("3", AuxCentralita.timeSpanAFormatoLegible(tiempoPausa));
                pnlIndicadores.ActualizarValor("4", AuxCentralita.timeSpanAFormatoLegible(tiempoAdmin));
            }
        }
        /// <summary>
        /// With cargarCompleta false, the load is still full if nothing has been loaded yet
        /// (ultimoIDcargado is -1). Otherwise the highest id seen is passed to the DAO, and
        /// procesarSecuencias appends to the existing table.
        /// </summary>
        private void cargarDatos(bool cargarCompleta)
        {
            if (cargarCompleta || ultimoIDcargado == -1)
            {
                secuencias = CentralitaDao.obtenerSecuenciasLegiblesUsuario(PIN, -1);
                procesarSecuencias(true);
            }
            else
            {
                secuencias = CentralitaDao.obtenerSecuenciasLegiblesUsuario(PIN, ultimoIDcargado);
                procesarSecuencias(false);
            }

            // Invoke runs the rebinding and recount on the thread that owns the form's controls.
            this.Invoke(new Action(() => 
            {
                recalcularIndicadores();
                gridDatos.FiltrarYAsignarDataSource(datos, pnlFiltro1.FiltroSeleccionado);
                gridDatos.Refresh();
            }));
        }
        private void procesarSecuencias(bool procesadoCompleto)
        {
            // Events are paired by order, so sorting by SecuenciaId is what lets each end event
            // close the row its start event opened.
            var secuenciasOrdenadas = secuencias.AsEnumerable().OrderBy(x => x.Field<long>("SecuenciaId"));
            // An empty batch returns before crearTabla, so datos, ultimoIDcargado and the totals
            // keep their previous values.
            if (secuenciasOrdenadas.Count() == 0)
                return;

            if (procesadoCompleto)
                crearTabla();

            // Recorded before the loop so the next incremental load starts after this batch.
            ultimoIDcargado = secuenciasOrdenadas.Max(x => x.Field<long>("SecuenciaId"));

            for (int i = 0; i < secuenciasOrdenadas.Count(); i++)
            {
                DataRow item = secuenciasOrdenadas.ElementAt(i);
                AuxCentralita.tipoEvento tipo = (AuxCentralita.tipoEvento)item.Field<int>("tipoSecuencia");

                switch (tipo)
                {
                    // Starting a pause opens a pause row and also closes any open availability row
                    // at the pause time.
                    case AuxCentralita.tipoEvento.pausaIniciada:
                        filaPausa = datos.NewRow();
                        filaPausa["ID"] = item["SecuenciaId"];
                        filaPausa["Evento"] = string.Format("Pausa ({0})", item["TipoPausa"].ToString());
                        filaPausa["HoraIni"] = item.Field<DateTime>("FechaHora").ToString("HH:mm:ss");
                        inicioPausa = item.Field<DateTime>("FechaHora");
                        datos.Rows.Add(filaPausa);
                        finalizarDisponibilidad(item);
                        break;
                    case AuxCentralita.tipoEvento.pausaFinalizada:
                        // Recorded even when no pause row is open, so a finDisponibilidad that
                        // comes right after still has a start time.
                        fecha = item.Field<DateTime>("FechaHora");
                        if (filaPausa != null)
                        {
                            finPausa = item.Field<DateTime>("FechaHora");
                            filaPausa["HoraFin"] = finPausa.Value.ToString("HH:mm:ss");
                            // For example, a pause from 10:15:00 to 10:27:30 gives "00:12:30" and
                            // adds 12.5 minutes to tiempoPausa.
                            var intervalo = finPausa.Value.Subtract(inicioPausa.Value);
                            filaPausa["Duracion"] = intervalo.ToString(@"hh\:mm\:ss");
                            tiempoPausa = tiempoPausa.Add(intervalo);
                            filaPausa = null;
                        }
                        break;
                    case AuxCentralita.tipoEvento.inicioLlamada:
                        llamadaEnCurso = true;
                        filaLlamada = datos.NewRow();
                        filaLlamada["ID"] = item["SecuenciaId"];
                        filaLlamada["Evento"] = "Hablando";
                        filaLlamada["HoraIni"] = item.Field<DateTime>("FechaHora").ToString("HH:mm:ss");
                        inicioLlamada = item.Field<DateTime>("FechaHora");
                        datos.Rows.Add(filaLlamada);
                        finalizarDisponibilidad(item);
                        break;
                    // Both call-end kinds close the talking row the same way. The code does not
                    // distinguish what follows the call.
                    case AuxCentralita.tipoEvento.finLlamadaPausa:
                    case AuxCentralita.tipoEvento.finLlamadaDisponible:
                        llamadaEnCurso = false;
                        if (filaLlamada != null)
                        {
                            finLlamada = item.Field<DateTime>("FechaHora");
                            filaLlamada["HoraFin"] = finLlamada.Value.ToString("HH:mm:ss");
                            var intervalo = finLlamada.Value.Subtract(inicioLlamada.Value);
                            filaLlamada["Duracion"] = intervalo.ToString(@"hh\:mm\:ss");
                            tiempoHablando = tiempoHablando.Add(intervalo);
                            filaLlamada = null;
                        }
                        break;
                    // If the previous event was a pause end or a login, availability is taken to
                    // have run from that moment until now. A row is opened at fecha and closed at
                    // once. For example, a login at 09:00:00 followed by this event at 09:05:00
                    // gives a "Disponible" row 09:00:00–09:05:00 and adds five minutes to
                    // tiempoDisponible. In every other case, only an already open availability row
                    // is closed.
                    case AuxCentralita.tipoEvento.finDisponibilidad:
                        if ((eventoAnteriorFinPausa || eventoAnteriorLogin) && fecha != null)
                        {
                            iniciarDisponibilidad(item, fecha);
                            finalizarDisponibilidad(item);
                            // Cleared so that a later availability end does not reuse the same
                            // start time.
                            fecha = null;
                        }
                        else
                            finalizarDisponibilidad(item);
                        break;
                    case AuxCentralita.tipoEvento.login:
                        filaLogin = datos.NewRow();
                        filaLogin["ID"] = item["SecuenciaId"];
                        filaLogin["Evento"] = "Login";
                        filaLogin["HoraIni"] = item.Field<DateTime>("FechaHora").ToString("HH:mm:ss");
                        // Also saved in fecha so that a finDisponibilidad right after the login
                        // can backdate availability to this moment.
                        inicioLogin = fecha = item.Field<DateTime>("FechaHora");
                        datos.Rows.Add(filaLogin);
                        break;
                    case AuxCentralita.tipoEvento.logoff:
                        // Availability is closed before the session row, so any open availability
                        // ends at the logoff time.
                        finalizarDisponibilidad(item);
                        if(filaLogin != null)
                        {
                            finLogin = item.Field<DateTime>("FechaHora");
                            filaLogin["HoraFin"] = finLogin.Value.ToString("HH:mm:ss");
                            filaLogin["Duracion"] = finLogin.Value.Subtract(inicioLogin.Value).ToString(@"hh\:mm\:ss");
                            filaLogin = null;
                        }
                        break;
                    case AuxCentralita.tipoEvento.inicioTiempoAdmin:
                        filaWrapup = datos.NewRow();
                        filaWrapup["ID"] = item["SecuenciaId"];
                        filaWrapup["Evento"] = "Tiempo Administrativo";
                        filaWrapup["HoraIni"] = item.Field<DateTime>("FechaHora").ToString("HH:mm:ss");
                        inicioWrapup = item.Field<DateTime>("FechaHora");
                        datos.Rows.Add(filaWrapup);
                        finalizarDisponibilidad(item);
                        break;
                    case AuxCentralita.tipoEvento.finTiempoAdmin:
                        // After a pause end, the pending start time is dropped. Availability then
                        // starts at this event instead, through the branch below.
                        if (eventoAnteriorFinPausa)
                            fecha = null;

                        // Once administrative time ends, availability opens at this event's time,
                        // but only when no availability row is open and no call is running.
                        if(filaDisponible == null && !llamadaEnCurso)
                            iniciarDisponibilidad(item);

                        if (filaWrapup != null)
                        {
                            finWrapup = item.Field<DateTime>("FechaHora");
                            filaWrapup["HoraFin"] = finWrapup.Value.ToString("HH:mm:ss");
                            var intervalo = finWrapup.Value.Subtract(inicioWrapup.Value);
                            filaWrapup["Duracion"] = intervalo.ToString(@"hh\:mm\:ss");
                            tiempoAdmin = tiempoAdmin.Add(intervalo);
                            filaWrapup = null;
                        }
                        break;
                    default:
                        break;
                }

                // Updated after the switch so that the next event sees what this one was.
                eventoAnteriorFinPausa = tipo == AuxCentralita.tipoEvento.pausaFinalizada;
                eventoAnteriorLogin = tipo == AuxCentralita.tipoEvento.login;

            }
            recalcularIndicadores();
        }
        /// <summary>
        /// Opens an availability row. When fecha is given, the start is backdated to it; otherwise
        /// the row starts at this event's own time. The id is always the current event's
        /// SecuenciaId.
        /// </summary>
        private void iniciarDisponibilidad(DataRow fila, DateTime? fecha = null)
        {
            filaDisponible = datos.NewRow();
            filaDisponible["ID"] = fila["SecuenciaId"];
            filaDisponible["Evento"] = "Disponible";
            filaDisponible["HoraIni"] = fecha != null ? fecha.Value.ToString("HH:mm:ss") : fila.Field<DateTime>("FechaHora").ToString("HH:mm:ss");
            inicioDisponible = fecha != null ? fecha.Value : fila.Field<DateTime>("FechaHora");
            datos.Rows.Add(filaDisponible);
        }
        /// <summary>
        /// Does nothing when no availability row is open, so callers can call it on every event
        /// that ends availability. Otherwise it closes the row at this event's time, adds the
        /// length to tiempoDisponible and clears the row so a new one can open.
        /// </summary>
        private void finalizarDisponibilidad(DataRow fila)
        {
            if (filaDisponible == null)
                return;

            finDisponible = fila.Field<DateTime>("FechaHora");
            filaDisponible["HoraFin"] = finDisponible.Value.ToString("HH:mm:ss");
            var intervalo = finDisponible.Value.Subtract(inicioDisponible.Value);
            filaDisponible["Duracion"] = intervalo.ToString(@"hh\:mm\:ss");
            tiempoDisponible = tiempoDisponible.Add(intervalo);
            filaDisponible = null;
        }
        /// <summary>
        /// Replaces datos with a new empty table. Called only on a full load. HoraFin and Duracion
        /// stay null until the closing event fills them, so open rows show no end.
        /// </summary>
        private void crearTabla()
        {
            datos = new DataTable();

            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int64");
            column.ColumnName = "ID";
            datos.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Evento";
            column.DefaultValue = "";
            datos.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "HoraIni";
            column.DefaultValue = "00:00:00";
            datos.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "HoraFin";
            datos.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Duracion";
            datos.Columns.Add(column);
        }
        /// <summary>
        /// Loads incrementally. Rows and totals from earlier loads are kept and extended.
        /// </summary>
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            cargarDatos(false);
        }
        private void pnlFiltro1_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            // The grid is re-filtered before the recount, so the count is taken after the new
            // filter is applied.
            gridDatos.FiltrarYAsignarDataSource(datos, pnlFiltro1.FiltroSeleccionado);
            recalcularIndicadores();
        }
    }
}
