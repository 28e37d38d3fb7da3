/*
 * For one case file, identified by inumexp and iyear, shows a per-user table comparing estimated
 * and real hours, fees and costs, with a one-row totals table beneath it. CargarDatos stores the
 * connection and case identifiers, builds the grid columns once, then calls CargarTablas.
 * CargarTablas reads logged time and the stored summaries, fills two DataTables with preformatted
 * text and binds them. The identifier fields and the running totals are shared state that each
 * reload resets. Editing the billed deviation percentage, double-clicking the billed icon and
 * accepting the Modificar dialog each save through ServicioExpedientes and then force a full
 * reload.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaResumenHonorarios : UserControl
    {
        /// <summary>
        /// Width passed to every numeric column of both grids. The user name column uses 220 and
        /// the billed icon column uses 40 instead.
        /// </summary>
        private static int ANCHO_COLUMNA = 100;

        /// <summary>
        /// Set by CargarDatos and read by every query, service call and dialog below, so
        /// CargarTablas and the event handlers need CargarDatos to have run first.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private config configuracion;
        private int inumexp;
        private int iyear;

        /// <summary>
        /// Row sources for gridResumenes and gridTotales. They are created on the first load and
        /// cleared, not replaced, on later loads. A non-null datos also serves as the "already
        /// loaded" test in CargarTablas.
        /// </summary>
        private DataTable datos = null;
        private DataTable totales = null;

        /// <summary>
        /// Keeps CargarControles from adding the grid columns a second time when CargarDatos is
        /// called repeatedly.
        /// </summary>
        private bool controlesIniciados = false;

        /// <summary>
        /// Running sums that CargarTablas rebuilds while it walks the rows, and that feed the
        /// totals row. totalPorcenReal, totalHonoReal and totalCosteReal also include users who
        /// logged time but have no stored summary.
        /// </summary>
        private decimal totalPorcenEstimado;
        private decimal totalHorasEstimadas;
        private decimal totalHonoEstimado;
        private decimal totalCosteEstimado;
        private decimal totalPorcenReal;
        private decimal totalHonoReal;
        private decimal totalCosteReal;
        private decimal totalHorasDesvioFact;
        private decimal totalHonoDesvioFact;

        public pnlPestañaResumenHonorarios()
        {
            InitializeComponent();
        }

        #region Control

        /// <summary>
        /// Safe to call on every CargarDatos: after the first run the flag makes it return at once,
        /// so the column definitions and the user's grid layout are not rebuilt.
        /// </summary>
        private void CargarControles()
        {
            if (controlesIniciados)
                return;

            CrearGridResumenes();
            CrearGridTotales();

            controlesIniciados = true;
        }

        /// <summary>
        /// Defines 21 columns whose names mirror the DataTable columns that CargarTablas creates.
        /// The one exception is imgFacturado, which has no data column and gets its image in
        /// gridResumenes_CellFormatting.
        /// </summary>
        private void CrearGridResumenes()
        {
            List<IColumnaGrid> lstColumnas = new List<IColumnaGrid>();

            // These columns are given width 0 but are still read by the handlers. id locates the
            // stored summary when a cell is edited or the icon is double-clicked.
            lstColumnas.Add(new ColumnaGridNumero("", "id", 0, false));
            lstColumnas.Add(new ColumnaGridNumero("", "codsubusu", 0, false));
            lstColumnas.Add(new ColumnaGridTexto("Usuario", "nomUsuario", 220));
            lstColumnas.Add(new ColumnaGridTexto("% Tiempo Estimado", "porcenEstimado", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tiempo Estimado", "horasEstimadas", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Honorarios/Hora", "honorariosHora", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Coste/Hora", "costeHora", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Honorarios Estimados", "honoEstimado", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Coste Estimado", "costeEstimado", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("% Tiempo Real", "porcenReal", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tiempo Real", "horasReales", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Honorarios Reales", "honoReal", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Coste Real", "costeReal", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("% Desviación", "porcenDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Tiempo", "horasDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Honorarios", "honoDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Facturado", "facturado", ANCHO_COLUMNA, false));
            lstColumnas.Add(new ColumnaGridImagen("Fact.", "imgFacturado", 40, true, null));
            lstColumnas.Add(new ColumnaGridMoneda("% Desviación Fact.", "porcenDesvioFact", ANCHO_COLUMNA, true));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Tiempo Fact.", "desvioTiempoFact", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Honorarios Fact.", "desvioHonoFact", ANCHO_COLUMNA));

            gridResumenes.ClaveRegistro = @"Comun\EditarExpediente\gridResumenHono";
            // The grid is made editable as a whole so that the per-column ReadOnly flags set in
            // the loop below decide which cells can be edited.
            gridResumenes.ReadOnly = false;
            gridResumenes.añadirColumnas(lstColumnas);
            gridResumenes.NombreColumnaPrincipal = "nomUsuario";

            // Para no editar ninguna celda salvo porcenDesvioFact
            foreach (DataGridViewColumn col in gridResumenes.Columns)
            {
                // Alignment and read-only state are changed only for visible columns. Hidden
                // columns keep whatever añadirColumnas gave them.
                if (col.Visible)
                {
                    if (col.Name == "nomUsuario")
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    // The one cell a user can type in. Its edits reach actualizarLineaResumen
                    // through CellValueChanged.
                    if (col.Name == "porcenDesvioFact")
                        col.ReadOnly = false;
                    else
                        col.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Builds 15 single-row columns whose names mirror the totales DataTable built in
        /// CargarTablas.
        /// </summary>
        private void CrearGridTotales()
        {
            gridTotales.ReadOnly = false;

            List<IColumnaGrid> lstColumnas = new List<IColumnaGrid>();

            lstColumnas.Add(new ColumnaGridTexto("% Tot. Tiempo Estimado", "porcenEstimado", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Tiempo Estimado", "horasEstimadas", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Honorarios Estimados", "honoEstimado", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Coste Estimado", "costeEstimado", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("% Tot. Tiempo Real", "porcenReal", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Tiempo Real", "horasReales", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Honorarios Reales", "honoReal", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Coste Real", "costeReal", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Tot. Otros Gastos", "otrosGastos", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("% Desviación", "porcenDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Tiempo", "horasDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Honorarios", "honoDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desviación Coste", "costeDesvio", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desv. Tiempo Fact.", "horasDesvioFact", ANCHO_COLUMNA));
            lstColumnas.Add(new ColumnaGridTexto("Desv. Honorarios Fact.", "honoDesvioFact", ANCHO_COLUMNA));

            gridTotales.añadirColumnas(lstColumnas);

            foreach (DataGridViewColumn col in gridTotales.Columns)
            {
                // Sorting is turned off because the grid only ever holds one totals row.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        #endregion Control

        /// <summary>
        /// Adds up the logged seconds per user from the completed segexp actions of this case. It
        /// returns each user's hours rounded to 2 decimals and writes the overall hours through the
        /// ref argument. The overall figure is rounded from the raw total, not summed from the
        /// rounded values. For example, three users with 1000 s each get 0.28 h apiece (0.84 in
        /// all), while the total is 3000 s, which rounds to 0.83 h.
        /// </summary>
        private Dictionary<int, decimal> ObtenerHorasRealesUsuarios(ref decimal totalHoras)
        {
            Dictionary<int, int> tiempos = new Dictionary<int, int>();
            decimal totalSegundos = 0;

            string sql = "SELECT subusu, tiempo FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear AND acturealizada = 1";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));

            DataTable dtActuaciones = Modelo.Factorias.Servicios.ServicioConsultas.Obtener(instancia, numEmpresa, sql, parametros);

            foreach (DataRow actuacion in dtActuaciones.Rows)
            {
                // The casts expect both fields to come back as non-null Int32. A DBNull or a
                // different numeric type raises InvalidCastException.
                int subusu = (int)actuacion["subusu"];
                int tiempo = (int)actuacion["tiempo"];

                if (!tiempos.ContainsKey(subusu))
                    tiempos.Add(subusu, tiempo);
                else
                    tiempos[subusu] += tiempo;

                totalSegundos += tiempo;
            }

            // Convertir segundos a horas con 2 decimales            
            totalHoras = Decimal.Round(totalSegundos / 3600, 2);

            Dictionary<int, decimal> result = new Dictionary<int, decimal>();

            foreach (int subusu in tiempos.Keys)
                result.Add(subusu, Decimal.Round(tiempos[subusu] / (decimal)3600, 2));

            return result;
        }

        

        /// <summary>
        /// Resets the totals, gets real hours, adds one row per stored summary, then adds rows for
        /// users who logged time but have no summary. It then builds the totals row, binds both
        /// grids and applies the edit flag. Without forzarRecarga, any call after the first load
        /// returns immediately, even if the case identifiers have changed.
        /// </summary>
        private void CargarTablas(bool forzarRecarga)
        {
            // Si ya se cargaron las tablas no hacer nada
            if (datos != null && !forzarRecarga)
                return;

            // These fields survive between reloads. Without this reset, each forced reload would
            // add its sums on top of the previous ones.
            totalPorcenEstimado = 0;
            totalPorcenReal = 0;
            totalHonoEstimado = 0;
            totalCosteEstimado = 0;
            totalHonoReal = 0;
            totalCosteReal = 0;
            totalHorasEstimadas = 0;
            totalHorasDesvioFact = 0;
            totalHonoDesvioFact = 0;

            decimal totalHorasReal = 0;
            // Must run before the summary loop. That loop removes each matched user from this
            // dictionary, leaving only users without a summary for the second loop.
            Dictionary<int, decimal> tiempoPorUsuario = ObtenerHorasRealesUsuarios(ref totalHorasReal);

            List<expResumenHono> resumenes = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerResumenesHonorariosExpediente(instancia, numEmpresa, inumexp, iyear);

            if (datos == null)
            {
                // Columns added by name only are string columns, so every cell holds preformatted
                // text rather than a number.
                datos = new DataTable();

                datos.Columns.Add("id");
                datos.Columns.Add("codsubusu");
                datos.Columns.Add("nomUsuario");
                datos.Columns.Add("porcenEstimado");
                datos.Columns.Add("horasEstimadas");
                datos.Columns.Add("honorariosHora");
                datos.Columns.Add("costeHora");
                datos.Columns.Add("honoEstimado");
                datos.Columns.Add("costeEstimado");
                datos.Columns.Add("porcenReal");
                datos.Columns.Add("horasReales");
                datos.Columns.Add("honoReal");
                datos.Columns.Add("costeReal");
                datos.Columns.Add("porcenDesvio");
                datos.Columns.Add("horasDesvio");
                datos.Columns.Add("honoDesvio");
                datos.Columns.Add("facturado");
                datos.Columns.Add("porcenDesvioFact");
                datos.Columns.Add("desvioTiempoFact");
                datos.Columns.Add("desvioHonoFact");
            }
            else
                datos.Clear();

            foreach (expResumenHono r in resumenes)
            {
                DataRow d = datos.NewRow();

                d["id"] = r.id;
                d["codsubusu"] = r.codsubusu;
                d["nomUsuario"] = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, r.codsubusu);
                d["porcenEstimado"] = formatearDecimal(r.porcenEstimado, false);
                totalPorcenEstimado += r.porcenEstimado;
                d["horasEstimadas"] = formatearTiempo(r.horasEstimadas);
                totalHorasEstimadas += r.horasEstimadas;
                d["honorariosHora"] = formatearDecimal(r.honorarioHora, true);
                d["costeHora"] = formatearDecimal(r.costeHora, true);
                // Estimated fees and cost are hours times the hourly rate, e.g. 10 h at 50 €/h and
                // 30 €/h give "500.00 €" and "300.00 €".
                decimal honoree = redondearDecimal(r.horasEstimadas * r.honorarioHora);
                d["honoEstimado"] = formatearDecimal(honoree, true);
                totalHonoEstimado += honoree;
                decimal costeee = redondearDecimal(r.horasEstimadas * r.costeHora);
                d["costeEstimado"] = formatearDecimal(costeee, true);
                totalCosteEstimado += costeee;

                // Si se ha trabajado en el expediente
                if (tiempoPorUsuario.ContainsKey(r.codsubusu))
                {
                    // Real share of all logged hours, e.g. 3 of 12 h gives 25.00. A zero total
                    // gives 0 instead of dividing by zero.
                    decimal percr = totalHorasReal > 0 ? redondearDecimal((tiempoPorUsuario[r.codsubusu] * 100) / totalHorasReal) : 0;
                    d["porcenReal"] = formatearDecimal(percr, false);
                    totalPorcenReal += percr;
                    d["horasReales"] = formatearTiempo(tiempoPorUsuario[r.codsubusu]);
                    decimal honorr = redondearDecimal(tiempoPorUsuario[r.codsubusu] * r.honorarioHora);
                    d["honoReal"] = formatearDecimal(honorr, true);
                    totalHonoReal += honorr;
                    decimal coster = redondearDecimal(tiempoPorUsuario[r.codsubusu] * r.costeHora);
                    d["costeReal"] = formatearDecimal(coster, true);
                    totalCosteReal += coster;
                    // Deviation relative to the estimate, e.g. 12 real against 10 estimated hours
                    // gives 20.00 and "2:00". An estimate of 0 gives 0.
                    d["porcenDesvio"] = formatearDecimal(r.horasEstimadas > 0 ? redondearDecimal(((tiempoPorUsuario[r.codsubusu] - r.horasEstimadas) * 100) / r.horasEstimadas) : 0, false);
                    decimal horasDesv = redondearDecimal(tiempoPorUsuario[r.codsubusu] - r.horasEstimadas);
                    d["horasDesvio"] = formatearTiempo(horasDesv);
                    d["honoDesvio"] = formatearDecimal(honorr - honoree, true);

                    // Filled only for billed rows that have logged time, e.g. porcenDesvioFact 50
                    // on a 2 h deviation gives 1.00 h, and at 50 €/h that is "50.00 €". Other rows
                    // leave both cells empty.
                    if (r.facturado)
                    {
                        decimal tDesv = redondearDecimal((r.porcenDesvioFact * horasDesv) / 100);
                        d["desvioTiempoFact"] = formatearTiempo(tDesv);
                        totalHorasDesvioFact += tDesv;
                        decimal honorDesv = redondearDecimal(tDesv * r.honorarioHora);
                        d["desvioHonoFact"] = formatearDecimal(honorDesv, true);
                        totalHonoDesvioFact += honorDesv;
                    }
                }

                // The bool goes into a string column and becomes "True" or "False".
                // asignarImagenFact and the double-click handler read it back with
                // Convert.ToBoolean.
                d["facturado"] = r.facturado;
                d["porcenDesvioFact"] = formatearDecimal(r.porcenDesvioFact, false);

                datos.Rows.Add(d);

                // Removing matched users leaves only those who logged time without a summary.
                // Removing a key that was never present just returns false.
                tiempoPorUsuario.Remove(r.codsubusu);
            }

            // Si hay usuarios que se han asignado nuevos al expediente y no se ha generado el resumen aun hacerlo
            foreach (int codsubusu in tiempoPorUsuario.Keys)
            {
                // A user that cannot be found is skipped. The one exception is code 0, which gets
                // a placeholder row named DESPACHO with zero rates.
                subusu usu = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, codsubusu);

                if (usu == null && codsubusu == 0)
                    usu = new subusu()
                    {
                        nombre = "DESPACHO",
                        honohora = 0,
                        costehora = 0
                    };

                if (usu != null)
                {
                    DataRow d = datos.NewRow();

                    // id -1 marks a row with no stored summary. The estimate and deviation cells
                    // are left unset, and only real hours, fees and costs are shown.
                    d["id"] = -1;
                    d["codsubusu"] = codsubusu;
                    d["nomUsuario"] = usu.nombre;
                    d["porcenEstimado"] = null;
                    d["horasEstimadas"] = null;
                    d["honorariosHora"] = formatearDecimal(usu.honohora.HasValue ? usu.honohora.Value : 0, true);
                    d["costeHora"] = formatearDecimal(usu.costehora.HasValue ? usu.costehora.Value : 0, true);
                    d["honoEstimado"] = null;
                    d["costeEstimado"] = null;
                    decimal perr = totalHorasReal > 0 ? redondearDecimal((tiempoPorUsuario[codsubusu] * 100) / totalHorasReal) : 0;
                    d["porcenReal"] = formatearDecimal(perr, false);
                    totalPorcenReal += perr;
                    d["horasReales"] = formatearTiempo(tiempoPorUsuario[codsubusu]);
                    // A missing hourly rate counts as 0, so that user's real fees and cost add
                    // nothing to the totals.
                    decimal honorrr = tiempoPorUsuario[codsubusu] * (usu.honohora.HasValue ? usu.honohora.Value : 0);
                    d["honoReal"] = formatearDecimal(honorrr, true);
                    totalHonoReal += honorrr;
                    decimal costerr = tiempoPorUsuario[codsubusu] * (usu.costehora.HasValue ? usu.costehora.Value : 0);
                    d["costeReal"] = formatearDecimal(costerr, true);
                    totalCosteReal += costerr;
                    d["porcenDesvio"] = null;
                    d["horasDesvio"] = null;
                    d["honoDesvio"] = null;
                    d["facturado"] = false;

                    datos.Rows.Add(d);
                }
            }

            // Built and reused in the same way as datos: created once, then cleared on each
            // reload.
            if (totales == null)
            {
                totales = new DataTable();

                totales.Columns.Add("porcenEstimado");
                totales.Columns.Add("horasEstimadas");
                totales.Columns.Add("honoEstimado");
                totales.Columns.Add("costeEstimado");
                totales.Columns.Add("porcenReal");
                totales.Columns.Add("horasReales");
                totales.Columns.Add("honoReal");
                totales.Columns.Add("costeReal");
                totales.Columns.Add("otrosGastos");
                totales.Columns.Add("porcenDesvio");
                totales.Columns.Add("horasDesvio");
                totales.Columns.Add("honoDesvio");
                totales.Columns.Add("costeDesvio");
                totales.Columns.Add("horasDesvioFact");
                totales.Columns.Add("honoDesvioFact");
            }
            else
                totales.Clear();

            DataRow d1 = totales.NewRow();

            d1["porcenEstimado"] = formatearDecimal(totalPorcenEstimado, false);
            
            // Comprobar si el tiempo presupuestado para el expediente no es 0
            object value = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itiempopresupuesto");
            decimal horasEst = totalHorasEstimadas;

            if (value != null && value != DBNull.Value)
            {
                int itiempopresupuesto = Convert.ToInt32(value);
                horasEst = redondearDecimal(itiempopresupuesto / (decimal)3600);
            }
            
            d1["horasEstimadas"] = formatearTiempo(horasEst);

            d1["honoEstimado"] = formatearDecimal(totalHonoEstimado, true);
            d1["costeEstimado"] = formatearDecimal(totalCosteEstimado, true);
            d1["porcenReal"] = formatearDecimal(totalPorcenReal, false);
            d1["horasReales"] = formatearTiempo(totalHorasReal);
            d1["honoReal"] = formatearDecimal(totalHonoReal, true);
            d1["costeReal"] = formatearDecimal(totalCosteReal, true);
            // Overall deviation uses the summed hours, e.g. 15 h real against 12 h estimated gives
            // 25.00, "3:00", and the fee and cost differences from the totals.
            d1["porcenDesvio"] = formatearDecimal(totalHorasEstimadas > 0 ? redondearDecimal(((totalHorasReal - totalHorasEstimadas) * 100) / totalHorasEstimadas) : 0, false);
            d1["horasDesvio"] = formatearTiempo(totalHorasReal - totalHorasEstimadas);
            d1["honoDesvio"] = formatearDecimal(totalHonoReal - totalHonoEstimado, true);
            d1["costeDesvio"] = formatearDecimal(totalCosteReal - totalCosteEstimado, true);
            d1["horasDesvioFact"] = formatearTiempo(totalHorasDesvioFact);
            d1["honoDesvioFact"] = formatearDecimal(totalHonoDesvioFact, true);

            totales.Rows.Add(d1);

            try
            {
                // Refreshing is set on both grids during binding and is always cleared in the
                // finally block, even if an assignment throws.
                gridResumenes.Refreshing = true;
                gridResumenes.DataSource = datos;

                gridTotales.Refreshing = true;
                gridTotales.DataSource = totales;
            }
            finally
            {
                gridResumenes.Refreshing = false;
                gridTotales.Refreshing = false;
            }

            // Reapplies HabilitarEdicion on every load, because setting that property does not
            // touch the panels itself.
            DeshabilitarEdicion();
        }

        private void DeshabilitarEdicion()
        {
            // Only the two button panels follow this flag.
            pnlBotonesGrid.Enabled = _habilitarEdicion;
            pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Runs, queued, after any cell of gridResumenes changes, and acts only on
        /// porcenDesvioFact. The bounds test returns on an index past the end. The product test
        /// returns when exactly one index is negative, e.g. row -1 with column 3 gives -3.
        /// </summary>
        private void actualizarLineaResumen(int numFila, int numCol)
        {
            if (numFila >= gridResumenes.Rows.Count || numCol >= gridResumenes.Columns.Count || numFila * numCol < 0)
                return;

            // Si es la columna de % Desviación a Fact. guardar el cambio en BBDD
            string colName = gridResumenes.Columns[numCol].Name;

            if (colName == "porcenDesvioFact")
            {
                // The hidden id cell links the grid row to its stored summary. If the service
                // finds no summary, nothing is saved.
                int id = Convert.ToInt32(gridResumenes.Rows[numFila].Cells["id"].Value);
                expResumenHono resumen = Modelo.Factorias.Servicios.ServicioExpedientes.buscarResumenHonorariosExpediente(instancia, numEmpresa, id);

                if (resumen == null)
                    return;

                // The cell text is parsed with the current culture and rounded to 2 decimals
                // before saving. Text that is not a number reloads the stored value instead.
                decimal porcen;
                if (!decimal.TryParse(Convert.ToString(gridResumenes.Rows[numFila].Cells["porcenDesvioFact"].Value), out porcen))
                {
                    CargarTablas(true);
                    return;
                }
                // Stored rounded, e.g. a typed 12.347 is saved as 12.35.
                resumen.porcenDesvioFact = redondearDecimal(porcen);

                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarResumenHonorariosExpediente(instancia, numEmpresa, resumen);

                // A full reload is needed because the billed deviation time, the billed fees and
                // their totals all depend on this percentage.
                CargarTablas(true);
            }
        }

        /// <summary>
        /// decimal.Round by default rounds halves to the even digit, so 2.345 gives 2.34 and 2.355
        /// gives 2.36.
        /// </summary>
        private decimal redondearDecimal(decimal valor)
        {
            return decimal.Round(valor, 2);
        }

        /// <summary>
        /// Uses the current culture's decimal separator and no thousands grouping, e.g. 1234.5 as
        /// money gives "1234.50 €" and 25 as a percentage gives "25.00".
        /// </summary>
        private string formatearDecimal(decimal valor, bool valorMonetario)
        {
            return string.Format("{0:0.00}{1}", valor, valorMonetario ? " €" : "");
        }

        /// <summary>
        /// Turns decimal hours into "h:mm". For example, 1.75 gives 6300 s, which is "1:45". For
        /// -1.25 the sign is written first and hours and minutes are taken as absolute, giving
        /// "-1:15".
        /// </summary>
        private string formatearTiempo(decimal tiempoEnHoras)
        {
            // Convert.ToInt32 rounds to the nearest second and throws OverflowException outside
            // the int range. Leftover seconds are dropped from the minutes, e.g. 4527 s shows as
            // "1:15". The sign comes from the total seconds, so -0.5 h still shows as "-0:30" even
            // though the hour part is 0.
            int totalSegundos = Convert.ToInt32(tiempoEnHoras * 3600);
            string signo = totalSegundos < 0 ? "-" : "";
            int horas = Math.Abs(totalSegundos / 3600);
            int minutos = Math.Abs((totalSegundos % 3600) / 60);

            return string.Format("{0}{1}:{2}{3}", signo, horas, minutos < 10 ? "0" : "", minutos);
        }

        /// <summary>
        /// Chooses which button panel MostrarBotonesGrid shows: the text button in pnlBotonesGrid
        /// or the icon button in pnlBotonesGridImagen.
        /// </summary>
        public enum EstiloBotones
        {
            SoloTexto, SoloImagen
        }

        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;

        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Reassigning the stored visibility moves it onto the panel that matches the
                    // new style.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        private bool _mostrarBotonesGrid = true;

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Whatever the style, the other panel is hidden, so at most one set of buttons is
                // visible. Both buttons call btnConfig_Click.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;

                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        /// <summary>
        /// Read only by DeshabilitarEdicion, so a change takes effect on the next CargarTablas.
        /// </summary>
        private bool _habilitarEdicion = true;

        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }

        #region Eventos

        /// <summary>
        /// Loads without forcing. After the first load, this overload only updates the stored
        /// identifiers and leaves the grids as they were. Showing a different case needs the
        /// overload with forzarRecarga set to true.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear)
        {
            CargarDatos(instancia, numEmpresa, configuracion, inumexp, iyear, false);
        }

        public void CargarDatos(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, bool forzarRecarga)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.inumexp = inumexp;
            this.iyear = iyear;

            CargarControles();

            CargarTablas(forzarRecarga);
        }

        private void gridResumenes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Looks up the icon column on every formatting call and swaps the cell value for an
            // image chosen from the same row's facturado text.
            if (e.ColumnIndex == gridResumenes.Columns["imgFacturado"].Index)
                asignarImagenFact(gridResumenes, e);
        }

        private void asignarImagenFact(GarraNix grid, DataGridViewCellFormattingEventArgs e)
        {
            // Convert.ToBoolean parses the stored "True" or "False" text without regard to case.
            if (Convert.ToBoolean(grid.Rows[e.RowIndex].Cells["facturado"].Value))
                e.Value = Comun.Properties.Resources.check2;
            else
                e.Value = Comun.Properties.Resources.delete;
        }

        private void gridTotales_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Attached to CellContentDoubleClick. Double-clicking the Fact. icon flips the stored
        /// billed flag and reloads. Clicks on other columns are ignored after the same bounds test
        /// used in actualizarLineaResumen.
        /// </summary>
        private void gridResumenes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int fila = e.RowIndex;
            int col = e.ColumnIndex;

            if (fila >= gridResumenes.Rows.Count || col >= gridResumenes.Columns.Count || fila * col < 0)
                return;

            if (gridResumenes.Columns[col].Name == "imgFacturado")
            {
                int id = Convert.ToInt32(gridResumenes.Rows[fila].Cells["id"].Value);
                expResumenHono resumen = Modelo.Factorias.Servicios.ServicioExpedientes.buscarResumenHonorariosExpediente(instancia, numEmpresa, id);

                if (resumen == null)
                    return;

                // The new value is the opposite of what the grid shows, e.g. a row showing not
                // billed is saved as billed.
                resumen.facturado = !Convert.ToBoolean(gridResumenes.Rows[fila].Cells["facturado"].Value);

                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarResumenHonorariosExpediente(instancia, numEmpresa, resumen);

                CargarTablas(true);
            }
        }
        
        private void gridTotales_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection on every change keeps the single totals row from staying
            // highlighted. The local variable refers to the same control as the field it hides.
            GarraNix gridTotales = (GarraNix)sender;
            gridTotales.ClearSelection();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Opens the data entry dialog for this case and reloads both grids only when it closes
            // with OK.
            Formularios.frmIntroDatosHonorarios frm = new Formularios.frmIntroDatosHonorarios(instancia, numEmpresa, 
                configuracion, inumexp, iyear, 0, 0, false);

            if (frm.ShowDialog() == DialogResult.OK)
                CargarTablas(true);
        }

        private void gridResumenes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Hacer esta llamada asíncrona para que no lanze el error en tiempo de ejecución de que el DataGridView está en modo de cálculo

            this.BeginInvoke(new MethodInvoker(() =>
            {
                // This queued call is made for a change in any column. actualizarLineaResumen
                // ignores every column except porcenDesvioFact.
                actualizarLineaResumen(e.RowIndex, e.ColumnIndex);
            }));
        }
        #endregion
    }
}
