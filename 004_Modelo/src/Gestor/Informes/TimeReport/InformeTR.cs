/*
 * Builds a per-user, per-client, per-day breakdown of recorded time over a 31-day window and turns
 * it into report-ready tables and formatted totals. InformeTR loads rows in one of two ways: by
 * querying segexp joined to expedien, or by filtering a caller-supplied DataTable to one calendar
 * month. Each row's user gets a ResumenHoras on first sight, keyed by user number, and the row's
 * seconds are added to it. A cargarDatosPeriodo call must come before the obtener methods, which
 * return null for users that were not loaded. TablaDatos renders one ResumenHoras into a string
 * DataTable with one row per client and one column per day, formatting seconds as h:mm and
 * clipping long text to a pixel width.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Modelo.DAOs.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;

namespace Modelo.Gestor.Informes.TimeReport
{
    public class InformeTR
    {
        /// <summary>
        /// Window length in days. It sizes the day arrays (index 0 holds the total, 1..31 the days)
        /// and the day columns, and it sets the query's exclusive upper bound of fechaInicial plus
        /// 31 days.
        /// </summary>
        public const int PERIODO = 31;

        private String instancia;
        private int numEmpresa;
        /// <summary>
        /// One ResumenHoras per user number, added only through anotarUsuario, so each user appears
        /// once.
        /// </summary>
        private Dictionary<int, ResumenHoras> listaDesgloses;

        public InformeTR(String instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            listaDesgloses = new Dictionary<int, ResumenHoras>();
        }

        public void cargarDatosPeriodo(DateTime fechaInicial, int? subusuSel, bool soloActuacionesTR)
        {
            // The selected user is registered before the query so that they still get an empty
            // breakdown, and are listed by obtenerUsuariosPeriodo, when they have no rows in the
            // window.
            if (subusuSel.HasValue)
                anotarUsuario(subusuSel.Value, fechaInicial);

            DataTable tablaDatos = obtenerDatosActuaciones(fechaInicial, subusuSel, soloActuacionesTR);

            if (tablaDatos != null)
            {
                foreach (DataRow row in tablaDatos.Rows)
                {
                    int subusu = Convert.ToInt32(row["subusu"]);
                    anotarUsuario(subusu, fechaInicial);

                    // The query excludes rows with a null codcliente, so this conversion never
                    // sees DBNull.
                    int codcliente = Convert.ToInt32(row["codcliente"]);
                    DateTime fecha = Convert.ToDateTime(row["dfechaact"]);
                    int segundos = Convert.ToInt32(row["tiempo"]);

                    listaDesgloses[subusu].anotarTiempoActuacion(codcliente, fecha, segundos);
                }
            }
        }

        /// <summary>
        /// Takes rows the caller already holds; the private overload keeps only the calendar month
        /// of fechaInicial.
        /// </summary>
        public void cargarDatosPeriodo(DateTime fechaInicial, DataTable tabla)
        {
            DataTable tablaDatos = obtenerDatosActuaciones(fechaInicial, tabla);

            if (tablaDatos != null)
            {
                foreach (DataRow row in tablaDatos.Rows)
                {
                    int subusu = Convert.ToInt32(row["subusu"]);
                    // The user is registered before the client check, so a user whose rows all
                    // lack a client still appears, with zero time.
                    anotarUsuario(subusu, fechaInicial);

                    int? codcliente = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]);
                    if (!codcliente.HasValue)
                    {
                        // When the row has no client code, the client is taken from the file
                        // identified by inumexp and iyear; both parts are needed, and rows that
                        // still have no client are skipped.
                        int? inumexp = FactoriaConexionSqlServer.getNullableInt(row["inumexp"]);
                        int? iyear = FactoriaConexionSqlServer.getNullableInt(row["iyear"]);

                        if (inumexp.HasValue && iyear.HasValue)
                            codcliente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value, true).codcliente;
                    }

                    if (codcliente.HasValue)
                    {
                        DateTime fecha = Convert.ToDateTime(row["dfechaact"]);
                        int segundos = Convert.ToInt32(row["tiempo"]);

                        listaDesgloses[subusu].anotarTiempoActuacion(codcliente.Value, fecha, segundos);
                    }
                }
            }
        }

        public List<int> obtenerUsuariosPeriodo()
        {
            // Returns a new list, so callers can iterate it while further loads add users to the
            // dictionary.
            return listaDesgloses.Keys.ToList();
        }

        public DataTable obtenerDatosUsuario(int subusu)
        {
            if (listaDesgloses.ContainsKey(subusu))
                return TablaDatos.generarDatosInforme(instancia, numEmpresa, listaDesgloses[subusu]);
            else
                return null;
        }

        /// <summary>
        /// Keys are day numbers 1..31 and values are each day's total across all clients;
        /// nuloSiCero is not passed, so empty days come back as "0:00" rather than null.
        /// </summary>
        public Dictionary<int, String> obtenerTotalesUsuario(int subusu)
        {
            if (listaDesgloses.ContainsKey(subusu))
            {
                var totales = new Dictionary<int, String>();

                ResumenHoras datosUsuario = listaDesgloses[subusu];
                for (int i = 1; i <= PERIODO; i++)
                {
                    totales.Add(i, TablaDatos.formatearHoras(datosUsuario.obtenerTiempoTotalDia(i)));
                }

                return totales;
            }
            else
                return null;
        }

        public String obtenerTotalPeriodo(int subusu)
        {
            if (listaDesgloses.ContainsKey(subusu))
            {
                ResumenHoras datosUsuario = listaDesgloses[subusu];
                // Index 0 of totalesDia holds the sum of every accepted entry in the window.
                return TablaDatos.formatearHoras(datosUsuario.obtenerTiempoTotalPeriodo());
            }
            else
                return null;
        }

        private DataTable obtenerDatosActuaciones(DateTime fechaInicial, int? subusu, bool soloActuacionesTR)
        {
            DataTable tablaDatos = null;

            try
            {
                String consultaDesde = "SELECT codcliente, dfechaact, s.tiempo, s.subusu FROM segexp s LEFT JOIN expedien e ON s.inumexp = e.inumexp AND s.iyear = e.iyear";
                String consultaWhere = "WHERE codcliente IS NOT NULL AND dfechaact >= @fechaInicial AND dfechaact < @fechaFinal";
                String consultaUsuario = null;
                String consultaActuacionTR = null;

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.DateTime, "fechaInicial", fechaInicial));
                // The upper bound is exclusive: a fechaInicial of 1 Mar 00:00 selects dfechaact <
                // 1 Apr 00:00, the same 31 days that ResumenHoras accepts.
                parametros.Add(new Parametro(DbType.DateTime, "fechaFinal", fechaInicial.AddDays(PERIODO)));

                if (subusu.HasValue)
                {
                    consultaUsuario = "AND subusu = @usuario";
                    parametros.Add(new Parametro(DbType.Int32, "usuario", subusu.Value));
                }

                if (soloActuacionesTR)
                {
                    consultaActuacionTR = "AND tipohistoTR IN (1, 2)";
                }

                // Clauses that were not set are null and format as empty strings, leaving only
                // extra spaces. The date and user values go through parameters, and the
                // tipohistoTR list is fixed text.
                consultaDesde = String.Format("{0} {1} {2} {3}", consultaDesde, consultaWhere, consultaUsuario, consultaActuacionTR);

                tablaDatos = ServicioConsultas.Obtener(instancia, numEmpresa, consultaDesde, parametros);
            }
            catch (Exception e)
            {
                // On any failure the error is logged and null is returned; both callers test for
                // null and then load nothing.
                LogManager.RecordError("Error al cargar los datos del InformeTR: " + e);
            }

            return tablaDatos;
        }

        private DataTable obtenerDatosActuaciones(DateTime fechaInicial, DataTable tabla)
        {
            // Always uses the whole calendar month of fechaInicial, not its day. For example, 15
            // Mar 2021 gives the bounds '01/03/2021' (inclusive) and '01/04/2021' (exclusive).
            var mesFiltro = "/" + (fechaInicial.Month >= 10 ? fechaInicial.Month.ToString() : "0" + fechaInicial.Month.ToString()) + "/" + fechaInicial.Year.ToString();
            // December rolls over correctly here: a date in Dec 2021 gives a next month of Jan
            // 2022, so the upper bound becomes '01/01/2022'.
            var mesSiguiente = new DateTime(fechaInicial.Year, fechaInicial.Month, 1).AddMonths(1);
            var filtro = " dfechaact >= " + "'01" + mesFiltro + "'" + " and " + "dfechaact < " + "'01/" + mesSiguiente.Month.ToString("00") + "/" + mesSiguiente.Year.ToString() + "'";

            // The filter remains set on the caller's DefaultView after return; ToTable copies the
            // visible rows into a new table. ResumenHoras still counts days from fechaInicial, so
            // rows earlier in the month than fechaInicial are filtered in but then dropped.
            tabla.DefaultView.RowFilter = filtro;
            return tabla.DefaultView.ToTable();
        }

        private void anotarUsuario(int subusu, DateTime fechaInicial)
        {
            // Only the first registration creates the entry, so day numbering for a user follows
            // the fechaInicial passed on that first call.
            if (!listaDesgloses.ContainsKey(subusu))
                listaDesgloses.Add(subusu, new ResumenHoras(subusu, fechaInicial));
        }
    }

    // <summary>
    // Almacena los datos del tiempo desglosado por cliente de todo un periodo para un usuario 
    // </summary> 
    public class ResumenHoras
    {
        private int subusu;
        private DateTime fechaInicial;
        private Dictionary<int, int[]> tiemposClientes; //0 total + las horas para cada día del periodo

        private int[] totalesDia; //0 total + las horas totales de todos los clientes de cada día

        public ResumenHoras(int subusu, DateTime fechaInicial)
        {
            this.subusu = subusu;
            this.fechaInicial = fechaInicial;

            tiemposClientes = new Dictionary<int, int[]>();
            totalesDia = new int[InformeTR.PERIODO + 1];
        }

        public void anotarTiempoActuacion(int icodcli, DateTime fecha, int segundos)
        {
            // Days truncates toward zero. With a fechaInicial of 1 Mar 00:00, 3 Mar 15:00 is 2
            // whole days ahead, which gives day 3. Dates outside days 1..31 are ignored.
            var numFila = (fecha - fechaInicial).Days + 1;
            if (numFila >= 1 && numFila <= InformeTR.PERIODO)
            {
                if (!tiemposClientes.ContainsKey(icodcli))
                    tiemposClientes.Add(icodcli, new int[InformeTR.PERIODO + 1]);

                // Each accepted entry is added to four cells: the client's day, the day total, the
                // client total and the period total. Index 0 of each array therefore stays equal
                // to the sum of indices 1..31.
                tiemposClientes[icodcli][numFila] += segundos;
                totalesDia[numFila] += segundos;

                tiemposClientes[icodcli][0] += segundos;
                totalesDia[0] += segundos;
            }
        }

        public List<int> obtenerListaClientes()
        {
            return tiemposClientes.Keys.ToList();
        }

        public int obtenerTotalTiempoCliente(int icodcli)
        {
            return tiemposClientes.ContainsKey(icodcli) ? tiemposClientes[icodcli][0] : 0; //0 total
        }

        public int obtenerTiempoClienteDia(int icodcli, int dia)
        {
            // Only the upper bound is checked; a dia of 0 returns the client's period total stored
            // at index 0.
            if (tiemposClientes.ContainsKey(icodcli) && dia <= InformeTR.PERIODO)
                return tiemposClientes[icodcli][dia];
            else
                return 0;
        }

        public int obtenerTiempoTotalDia(int dia)
        {
            // As with the client lookup, a dia of 0 returns the period total at index 0.
            if (dia <= InformeTR.PERIODO)
                return totalesDia[dia];
            else
                return 0;
        }

        public int obtenerTiempoTotalPeriodo()
        {
            return totalesDia[0]; //0 total
        }
    }

    public class TablaDatos
    {
        /// <summary>
        /// Crea el DataTable para exportar los datos a la fuente de datos del informe
        /// </summary>
        public static DataTable generarDatosInforme(String instancia, int numEmpresa, ResumenHoras datosUsuario)
        {
            DataTable tabla = crearTablaDatos();

            foreach (int icodcli in datosUsuario.obtenerListaClientes())
            {
                DataRow row = tabla.NewRow();

                // One client lookup per client row; the code and name are clipped to 45 and 200
                // pixels of width.
                var cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
                row["codigo"] = formatearTexto(cliente.codigo, 45);
                row["snombrecli"] = formatearTexto(cliente.snombrecli, 200);
                row["totalHoras"] = formatearHoras(datosUsuario.obtenerTotalTiempoCliente(icodcli));

                for (int numDia = 1; numDia <= InformeTR.PERIODO; numDia++)
                {
                    var nomColumna = obtenerNomColumnaDia(numDia);
                    int segundos = datosUsuario.obtenerTiempoClienteDia(icodcli, numDia);

                    // Days with zero seconds get no text, so blank cells appear where no time was
                    // recorded.
                    row[nomColumna] = formatearHoras(segundos, true); //nulo si cero
                }

                tabla.Rows.Add(row);
            }

            return tabla;
        }

        /// <summary>
        /// Configura la tabla
        /// </summary>
        private static DataTable crearTablaDatos()
        {
            var tipoTexto = typeof(string);

            var tabla = new DataTable();
            tabla.Columns.Add("codigo", tipoTexto);
            tabla.Columns.Add("snombrecli", tipoTexto);
            tabla.Columns.Add("totalHoras", tipoTexto);

            for (int numDia = 1; numDia <= InformeTR.PERIODO; numDia++)
                tabla.Columns.Add(obtenerNomColumnaDia(numDia), tipoTexto);

            return tabla;
        }

        private static String obtenerNomColumnaDia(int numDia)
        {
            // Pads to two digits, e.g. day 7 gives "horasDia07" and day 23 gives "horasDia23", the
            // same names crearTablaDatos creates.
            return String.Format("horasDia{0}{1}", numDia < 10 ? "0" : "", numDia);
        }

        public static String formatearHoras(int segundos, bool nuloSiCero = false)
        {
            if (segundos == 0 && nuloSiCero)
                return null;

            // Hours are not capped at 24: 90000 seconds gives "25:00".
            var horas = segundos / 3600;

            decimal minutosResto = ((segundos % 3600) / 60m);
            // Math.Round on a decimal rounds halves to even. For example, 5430 s is 1 h plus 2430
            // s, which is 40.5 min and rounds to 40, giving "1:40"; 41.5 min would round to 42.
            var minutos = Convert.ToInt32(Math.Round(minutosResto, 0));
            // Rounding can reach 60 minutes: 3599 s is 0 h plus 59.98 min, which rounds to 60 and
            // carries to "1:00".
            if (minutos == 60)
            {
                horas++;
                minutos = 0;
            }
            var textoMinutos = String.Format("{0}{1}", minutos < 10 ? "0" : "", minutos);

            return String.Format("{0}:{1}", horas, textoMinutos);
        }

        public static String formatearTexto(String texto, int anchoPixels)
        {
            // For 45 pixels this gives 4 characters and for 200 it gives 20. Text shorter than
            // this limit is returned as is, without any measuring.
            var numCarMax = anchoPixels / 10; //Estimamos por encima el número de letras que caben (algunas son de doble anchura)

            if (texto == null || texto.Length < numCarMax)
                return texto;

            try
            {
                using (Graphics graphics = Graphics.FromImage(new Bitmap(1, 1)))
                {
                    var numCarAcum = texto.Length;
                    var textoRecortado = texto;

                    using (Font font = new Font("Times New Roman", 8, FontStyle.Regular, GraphicsUnit.Point))
                    {
                        SizeF stringSize = graphics.MeasureString(texto, font);

                        // Removes one character at a time and appends "..." until the width
                        // measured in Times New Roman 8 pt fits anchoPixels. Text that already
                        // fits is returned unchanged.
                        while (stringSize.Width > anchoPixels)
                        {
                            numCarAcum--;

                            textoRecortado = String.Format("{0}...", texto.Substring(0, numCarAcum));

                            stringSize = graphics.MeasureString(textoRecortado, font);
                        }
                    }

                    return textoRecortado;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);

                // Here texto.Length is at least numCarMax, so the Substring call stays in range.
                return String.Format("{0}...", texto.Substring(0, numCarMax));
            }
        }
    }
}
