/*
 * Turns filter data into SQL-style condition strings and reads such strings back. Each IConsulta
 * class handles one data shape: text with a search mode, a list of values, a numeric range or a
 * date range. Each one builds the condition, parses it back to the same shape where it can, and
 * renders a readable description. Etiquetas resolves and stores display labels for fields through
 * four lookup kinds. It keeps configurations, label tables and customer file-type rows in static
 * caches keyed by instance, table or index, and ReiniciarEtiquetas drops part of those caches.
 */
using DevExpress.XtraCharts;
using Modelo.Conversores;
using Modelo.DAOs.ArticulosDao;
using Modelo.DAOs.ClientesDao;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Gestor
{
    /// <summary>
    /// Text filter whose value may join several terms with [OR] and [AND] markers. Each term
    /// becomes its own like clause on the same field.
    /// </summary>
    public class ConsultaTexto : IConsulta
    {
        public bool ValidarConsulta(String consulta)
        {
            // An empty query is valid. Otherwise splitting on the uppercased markers must leave no
            // empty term: "A[OR]B" passes, while "[OR]B" or "A[AND][OR]B" yields an empty part and
            // fails.
            if (consulta == "") return true;
            String[] partes = consulta.ToUpper().Split(new string[] { "[OR]", "[AND]" }, StringSplitOptions.None);
            for (int i = 0; i < partes.Length; i++)
            {
                if (String.IsNullOrEmpty(partes[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// datos is either a plain string, searched with Contiene, or an object[] of
        /// {TipoBusquedaTexto, string}, the shape ObtenerDatos returns. Any other type fails the
        /// cast.
        /// </summary>
        public string ObtenerConsulta(object datos, String campo)
        {
            TipoBusquedaTexto tipo = TipoBusquedaTexto.Contiene;
            String valor = "";
            if (datos is string)
                valor = datos.ToString();
            else
            {
                object[] datosArray = (object[])datos;
                tipo = (TipoBusquedaTexto)datosArray[0];
                valor = (String)datosArray[1];
            }
            return ObtenerConsulta(valor, tipo, campo);
        }

        /// <summary>
        /// When set, a field name without a '[' is wrapped in brackets before the condition is
        /// built.
        /// </summary>
        public bool esFiltroPerso=false;

        /// <summary>
        /// The markers are first replaced in place by {OR} and {AND} placeholders, along with the
        /// spaces around them. The text is then escaped for like. Finally each placeholder is
        /// expanded into "close term, operator, open term on the same field".
        /// </summary>
        private string ObtenerConsulta(string consulta, TipoBusquedaTexto tipoBusqueda, String campo)
        {
            int pos = 0;
            string conAux = consulta.ToUpper();
            string con = consulta;
            if (con == "") return "";
           
            //Cambiamos los ORs por {OR}
            while (pos < conAux.Length)
            {
                // The search is case-insensitive because it runs on an uppercased copy, while the
                // removal works on con with its original case.
                pos = con.ToUpper().IndexOf("[OR]", pos);
                if (pos < 0) break;
                int numCaracteres = 4;
                // Spaces on both sides of the marker are counted into the removed span, so "ab
                // [or] cd" becomes "ab{OR}cd".
                while (pos >= 0 && con[pos - 1] == ' ') { pos--; numCaracteres++; }
                while (pos + numCaracteres < con.Length && con[pos + numCaracteres] == ' ') numCaracteres++;
                con = con.Remove(pos, numCaracteres);
                con = con.Insert(pos, "{OR}");
                pos = pos + numCaracteres;
            }
            //Cambiamos los AND por {AND}
            pos = 0;
            // Same pass for [AND], producing {AND} placeholders with the surrounding spaces
            // removed.
            while (pos < conAux.Length)
            {
                pos = con.ToUpper().IndexOf("[AND]", pos);
                if (pos < 0) break;
                int numCaracteres = 5;
                while (pos >= 0 && con[pos - 1] == ' ') { pos--; numCaracteres++; }
                while (pos + numCaracteres < con.Length && con[pos + numCaracteres] == ' ') numCaracteres++;
                con = con.Remove(pos, numCaracteres);
                con = con.Insert(pos, "{AND}");
                pos = pos + numCaracteres;
            }

            // Contiene and Distinta put % at both ends of each term, Termina only at the start,
            // Comienza only at the end, and Exacta at neither.
            bool espacioInicio = tipoBusqueda == TipoBusquedaTexto.Contiene || tipoBusqueda == TipoBusquedaTexto.Distinta || tipoBusqueda == TipoBusquedaTexto.Termina;
            bool espacioFinal = tipoBusqueda == TipoBusquedaTexto.Contiene || tipoBusqueda == TipoBusquedaTexto.Distinta || tipoBusqueda == TipoBusquedaTexto.Comienza;
            if (esFiltroPerso && !campo.Contains('[')) campo = String.Format("[{0}]", campo);

            // Opening piece of every term, for example "Nombre not like '%" for Distinta. The
            // quote is left open so the term text follows it.
            String condicion = String.Format("{0} {2} '{1}",campo,espacioInicio?"%":"",tipoBusqueda==TipoBusquedaTexto.Distinta?"not like":"like");
            String finCondicion = espacioFinal ? "%'" : "'";
            // Worked example, assuming the escaping leaves plain letters alone: "ab{OR}cd" with
            // Contiene on Nombre gets condicion "Nombre like '%" and finCondicion "%'". "{OR"
            // becomes "%' OR" and "OR}" becomes "OR Nombre like '%". The result is "Nombre like
            // '%ab%' OR Nombre like '%cd%'".
            return condicion + Cadenas.corregirCadenaParaFiltroLike(con, true, false).Replace("{OR", finCondicion + " OR").Replace("OR}", "OR " + condicion).Replace("{AND", finCondicion + " AND").Replace("AND}", "AND " + condicion) + finCondicion;
        }

        /// <summary>
        /// Reverses ObtenerConsulta. Everything is lowercased first, so the returned text is
        /// lowercase. Example: "Nombre like '%ab%' or Nombre like '%cd%'" with campo Nombre loses
        /// every "nombre like '%" and "%'". That leaves "ab or cd", which becomes "ab[OR]cd" and is
        /// returned as {Contiene, "ab[OR]cd"}.
        /// </summary>
        public object ObtenerDatos(string consulta, String campo)
        {
            consulta = consulta.ToLower();
            campo = campo.ToLower();
            // Any "not" in the lowercased text marks the condition as Distinta; only the form "not
            // " followed by a space is removed from the text.
            int pos = consulta.IndexOf("not");
            bool negacion = false;
            if (pos >= 0)
            {
                negacion=true;
                consulta = consulta.Replace("not ", "");
            }
            // If the field appears in brackets in the query, the bracketed form is the one
            // searched for and stripped below.
            if (consulta.Contains(String.Format("[{0}]", campo))) campo = String.Format("[{0}]",campo);
            // The presence of a leading % after the like quote and of a trailing %' decides both
            // which prefix and suffix are removed and the search mode chosen below.
            bool likeIni = consulta.Contains(String.Format("{0} like '%",campo));
            bool likeFin = consulta.Contains("%'");
            string buscaCond = likeIni ? String.Format("{0} like '%",campo) : String.Format("{0} like '",campo);
            string delFin = likeFin ? "%'" : "'";
            string datos = consulta.Replace(buscaCond, "").Replace(delFin, "");
            // Only operators with spaces on both sides are turned back into markers.
            datos = datos.Replace(" and ", "[AND]").Replace(" or ", "[OR]");
            TipoBusquedaTexto tipo=TipoBusquedaTexto.Contiene;
            if (negacion) tipo=TipoBusquedaTexto.Distinta;
            else{
                // Trailing % only means Comienza, leading % only means Termina, and neither means
                // Exacta. Both stay Contiene.
                if (likeFin && !likeIni) tipo=TipoBusquedaTexto.Comienza;
                if (!likeFin & likeIni) tipo=TipoBusquedaTexto.Termina;
                if (!likeFin && !likeIni) tipo=TipoBusquedaTexto.Exacta;
            }
            return new object[]{tipo,datos};
            
        }

        /// <summary>
        /// texto, when not empty, replaces the field name. An object[] is shown as its elements
        /// joined by spaces, so {Contiene, "ab[OR]cd"} with texto "Nombre" gives "Nombre Contiene
        /// ab[OR]cd". A plain string gives "Nombre = [value]".
        /// </summary>
        public string ObtenerConsultaLegible(object datos, String campo, String texto)
        {
            String nomCampo = String.IsNullOrEmpty(texto) ? campo : texto ;
            if (nomCampo == null || datos == null) return "";
            if (datos is object[]) return nomCampo + " " + String.Join(" ",((object[])datos).Select(x => x.ToString()).ToArray());
            else return String.Format("{0} = [{1}]", nomCampo, datos.ToString());
        }

    }

    /// <summary>
    /// Builds an IN list from a List&lt;object&gt;. It never parses a condition back (ObtenerDatos
    /// returns null) and has no readable text.
    /// </summary>
    public class ConsultaMultiple : IConsulta
    {
        public bool ValidarConsulta(string consulta)
        {
            return true;
        }

        /// <summary>
        /// Each value's ToString is appended as is, followed by ", ". Values 1 and 2 give "1, 2, ",
        /// and trimming two characters gives "campo IN (1, 2)".
        /// </summary>
        public string ObtenerConsulta(object datos, String campo)
        {
            String filtro = "";
            List<object> lstDatos = (List<object>)datos;
            foreach (var dato in lstDatos)
                filtro += dato.ToString() + ", ";
            // An empty list leaves the string empty, and so does a single value whose text is
            // empty, since that leaves exactly ", ". In both cases no condition is produced.
            if (filtro.Length > 2)
            {
                filtro = filtro.Substring(0, filtro.Length - 2);
                return String.Format("{0} IN ({1})", campo, filtro);
            }
            else
                return "";
        }

        public object ObtenerDatos(string consulta, String campo)
        {
            return null;
        }

        public string ObtenerConsultaLegible(object datos, String campo, String texto)
        {
            return "";
        }

    }

    public class ConsultaRango : IConsulta
    {
        /// <summary>
        /// When true, the readable text shows both limits through Fechas.intToTime instead of as
        /// plain numbers.
        /// </summary>
        private bool formatoTiempo;
        public ConsultaRango()
        {
            formatoTiempo = false;
        }
        public ConsultaRango(bool formatoTiempo)
        {
            this.formatoTiempo = formatoTiempo;
        }
        public bool ValidarConsulta(string consulta)
        {
            return true;
        }

        /// <summary>
        /// datos must be a long[] holding {min, max}, both inclusive. For example, {5, 10} on
        /// Precio gives "5&lt;=Precio AND Precio&lt;=10".
        /// </summary>
        public string ObtenerConsulta(object datos, String campo)
        {
            long[] valores = (long[])datos;
            return String.Format("{0}<={1} AND {1}<={2}", valores[0], campo, valores[1]);
        }

        /// <summary>
        /// Parses the form ObtenerConsulta writes. Splitting "5&lt;=Precio AND Precio&lt;=10" on
        /// '&lt;' gives "5", "=Precio AND Precio" and "=10". The last part drops its '=' to give
        /// 10. Any other number of parts yields the default -99999999..99999999 range, and a limit
        /// that is not a number makes long.Parse throw.
        /// </summary>
        public object ObtenerDatos(string consulta, String campo)
        {
            long[] datos = new long[2];
            string[] imp = consulta.Split('<');
            if (imp.Length == 3)
            {
                datos[0] = long.Parse(imp[0]);
                datos[1] = long.Parse(imp[2].Substring(1));
            }
            else
            {
                datos[0] = -99999999;
                datos[1] = 99999999;
            }
            return datos;
        }

        public string ObtenerConsultaLegible(object datos, String campo, String texto)
        {
            String nomCampo = String.IsNullOrEmpty(texto) ? campo : texto;
            if (nomCampo == null || datos == null) return "";
            long[] valores = (long[])datos;
            // For example, "Precio desde 5 hasta 10". In time format each limit is cast to int
            // before conversion.
            return String.Format("{0} desde {1} hasta {2}", nomCampo, formatoTiempo ? Fechas.intToTime((int)valores[0]) : valores[0] + "", formatoTiempo ? Fechas.intToTime((int)valores[1]) : valores[1] + "");
        }
    }

    /// <summary>
    /// Date-range filter; limits may come as keywords, as a condition string or as DateTime values.
    /// </summary>
    public class ConsultaFecha : IConsulta
    {
        public bool ValidarConsulta(string consulta)
        {
            return true;
        }
        /// <summary>
        /// Start of the day as "dd/MM/yyyy 00:00:00"; only the date part of fecha is used.
        /// </summary>
        public static String obtenerFechaDesde(DateTime fecha)
        {
            return fecha.ToString("dd/MM/yyyy") + " 00:00:00";
        }
        /// <summary>
        /// End of the day as "dd/MM/yyyy 23:59:59", so a range built with these includes the whole
        /// last day.
        /// </summary>
        public static String obtenerFechaHasta(DateTime fecha)
        {
            return fecha.ToString("dd/MM/yyyy") + " 23:59:59";
        }

        public string ObtenerConsulta(object datos, String campo)
        {
            // An empty field gives no condition.
            if (campo == "") return "";
			campo = Modelo.Servicios.ServicioPerso.ServicioPerso.FormatearCampoSQL(campo);

            // datos may be a keyword or condition string (resolved by obtenerFechas), an object[]
            // of {desde, hasta[, compararAno]} where a null third item counts as false, or a
            // DateTime[2].
            bool compararAno = false;
            DateTime[] fechas;
            if (datos is string) fechas = obtenerFechas(datos.ToString());
            else
            {
                if (datos is object[])
                {
                    object[] opciones = (object[])datos;
                    fechas = new DateTime[2];
                    fechas[0] = (DateTime)opciones[0];
                    fechas[1] = (DateTime)opciones[1];
                    if (opciones.Length == 3 && opciones[2] != null) compararAno = (bool)opciones[2];
                }
                else fechas = (DateTime[])datos;
            }
            // Only day and month of each limit are kept, and the year is taken from each row's own
            // field value with DATEPART. The range therefore matches the same days in any year,
            // and rows with a null date are excluded.
            if (compararAno)
            {
                String desde = String.Format("'{0}' +  Convert(varchar, DATEPART(year, {1})) + ' 00:00:00'", fechas[0].ToString("dd/MM/"), campo);
                String hasta = String.Format("'{0}' +  Convert(varchar, DATEPART(year, {1})) + ' 23:59:59'", fechas[1].ToString("dd/MM/"), campo);
                return String.Format("{1} is not null and {0}<={1} AND {1}<={2}", desde, campo, hasta);
            }
            else
            {
                // Otherwise the range runs from 00:00:00 on the first date to 23:59:59 on the
                // second, both written as quoted dd/MM/yyyy strings.
                String desde = "'" + ConsultaFecha.obtenerFechaDesde(fechas[0]) + "'";
                String hasta = "'" + ConsultaFecha.obtenerFechaHasta(fechas[1]) + "'";
                return String.Format("{0}<={1} AND {1}<={2}", desde, campo, hasta);
            }
        }

        public object ObtenerDatos(string consulta, String campo)
        {
            return obtenerFechas(consulta);
        }

        /// <summary>
        /// Keywords give ranges relative to now. "hoy" is today only, "siete" is the current Monday
        /// to Sunday, "quince" is today to fifteen days ahead, and "mes" is the first to last day
        /// of this month. The time of day in these values is dropped later by the dd/MM/yyyy
        /// formatting.
        /// </summary>
        private DateTime[] obtenerFechas(String dato)
        {
            DateTime[] fechas = new DateTime[2];
            switch (dato)
            {
                case "hoy":
                    fechas[0] = DateTime.Now;
                    fechas[1] = DateTime.Now;
                    break;
                case "siete":
                    DateTime inicio = DateTime.Now;
                    // Walks back at most six days. Run on a Wednesday, it starts two days earlier
                    // and ends four days after today.
                    while (inicio.DayOfWeek != DayOfWeek.Monday)
                        inicio = inicio.AddDays(-1);
                    fechas[0] = inicio;
                    fechas[1] = inicio.AddDays(6);
                    break;
                case "quince":
                    fechas[0] = DateTime.Now;
                    fechas[1] = DateTime.Now.AddDays(15);
                    break;
                case "mes":
                    DateTime fecha = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    fechas[0] = fecha;
                    // One month later minus one day gives the last day of the current month,
                    // whatever its length.
                    fechas[1] = fecha.AddMonths(1).AddDays(-1);
                    break;
                default:
                    // A string in the ObtenerConsulta form "'d1 00:00:00'<=campo AND campo<='d2
                    // 23:59:59'" splits on '=' into three parts. The first is cleaned of '<' and
                    // quotes, the last of quotes, and both are parsed. Any other text falls back
                    // to today for both limits.
                    String[] imp = dato.Split('=');
                    if (imp.Length == 3)
                    {
                        fechas[0] = DateTime.Parse(imp[0].Replace("<", "").Replace("'", ""));
                        fechas[1] = DateTime.Parse(imp[2].Replace("'", ""));
                    }
                    else
                    {
                        fechas[0] = DateTime.Now;
                        fechas[1] = DateTime.Now;
                    }
                    break;

            }
            return fechas;
        }


        public string ObtenerConsultaLegible(object datos, String campo, String texto)
        {
            String nomCampo = String.IsNullOrEmpty(texto) ? campo : texto;
            if (nomCampo == null || datos == null) return "";
            DateTime[] fechas;
            if (datos is string) fechas = obtenerFechas(datos.ToString());
            else fechas = (DateTime[])datos;
            // Dates are shown in the current culture's short date format.
            return String.Format("Desde {0}: \"{1}\" hasta \"{2}\"", nomCampo, fechas[0].ToShortDateString(), fechas[1].ToShortDateString());
        }

    }

    /// <summary>
    /// All members are static, so the caches below are shared by every caller until
    /// ReiniciarEtiquetas clears part of them.
    /// </summary>
    public class Etiquetas
    {
        public enum IdIdioma { Español }

        public enum IdEtiquetas { }

        /// <summary>
        /// Maps instance to company number to config. It is filled lazily by getConfiguracion and
        /// never cleared here.
        /// </summary>
        private static Dictionary<string, Dictionary<int, config>> _configuraciones = new Dictionary<string, Dictionary<int, config>>();
        /// <summary>
        /// Holds the kind-2 label table last used, taken from cacheetiexcel on every kind-2 call.
        /// </summary>
        private static DataTable datos;
        /// <summary>
        /// Kind-3 label rows for the single table named in tablaActualEtiquetasArticulos.
        /// </summary>
        private static DataTable datosEtiquetasArticulos;
        /// <summary>
        /// Kind-4 rows keyed by the index after '|'. They are not keyed by instance or company, so
        /// the first load for an index is reused for any later caller.
        /// </summary>
        private static Dictionary<int, DataRow> dictDatosTipoficherocli;
        private static String tablaActualEtiquetasArticulos;
        /// <summary>
        /// Maps instance to table to kind-2 label table. A miss on insert clears one instance's
        /// entry.
        /// </summary>
        private static Dictionary<string, Dictionary<String,DataTable>> cacheetiexcel=new Dictionary<string, Dictionary<String,DataTable>>();

        /// <summary>
        /// A null instance is treated as "", so callers without one share one slot. Each instance
        /// and company pair is fetched from the service once and then served from the cache.
        /// </summary>
        private static config getConfiguracion(string instancia, int numEmpresa)
        {
            if (instancia == null) instancia = "";
            Dictionary<int, config> configEmpInstancia = getConfiguracionInstancia(instancia);
            if (configEmpInstancia.ContainsKey(numEmpresa)) return configEmpInstancia[numEmpresa];
            configEmpInstancia[numEmpresa] = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            return configEmpInstancia[numEmpresa];
        }

        private static Dictionary<int, config> getConfiguracionInstancia(string instancia)
        {
            Dictionary<int, config> confInstancia;
            if (_configuraciones.ContainsKey(instancia)) confInstancia = _configuraciones[instancia];
            else
            {
                confInstancia = new Dictionary<int, config>();
                _configuraciones.Add(instancia, confInstancia);
            }
            return confInstancia;
        }
        /// <summary>
        /// Same lazy per-instance, per-table caching for kind-2 label tables.
        /// </summary>
        private static DataTable getCacheetiexcel(string instancia, String tabla)
        {
            if (instancia == null) instancia = "";
            Dictionary<string, DataTable> cacheEtiExcelInstancia = getCacheetiexcelInstancia(instancia);
            if (cacheEtiExcelInstancia.ContainsKey(tabla)) return cacheEtiExcelInstancia[tabla];
            cacheEtiExcelInstancia[tabla] = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(instancia, tabla);
            return cacheEtiExcelInstancia[tabla];
        }

        private static Dictionary<String,DataTable> getCacheetiexcelInstancia(string instancia)
        {
            if (instancia == null) instancia = "";
            Dictionary<String, DataTable> confInstancia;
            if (cacheetiexcel.ContainsKey(instancia)) confInstancia = cacheetiexcel[instancia];
            else
            {
                confInstancia = new Dictionary<String, DataTable>();
                cacheetiexcel.Add(instancia, confInstancia);
            }
            return confInstancia;
        }

        /// <summary>
        /// Resolves a display label for campoTexto by kind. Kind 1 reads EtiquetasIni by
        /// reflection, kind 2 uses a per-table field-to-label table, kind 3 uses per-table
        /// name-to-value rows, and kind 4 uses a column of a cached file-type row. When nothing
        /// matches, campoTexto comes back unchanged. If the result is empty and campo is given,
        /// campo is returned instead.
        /// </summary>
        public static String ObtenerEtiqueta(String instancia, int numEmpresa, String tabla, String campoTexto, int tipo, String campo = null)
        {
            switch (tipo)
            {
                case 1:
                    bool esTexto = false;
                    Type tipoConfig = typeof(Modelo.Configuracion.EtiquetasIni);
                    if (tipoConfig != null)
                    {
                        // "func:Name" calls the static method Name. A config parameter receives
                        // this company's configuration, a bool named plural receives false, and
                        // any other parameter receives null.
                        if (campoTexto.StartsWith("func:"))
                        {
                            var methodInfo = tipoConfig.GetMethod(campoTexto.Substring(5));
                            if (methodInfo != null)
                            {
                                object[] parametros = null;
                                var lstParams = methodInfo.GetParameters();
                                if (lstParams.Length != 0)
                                {
                                    parametros = new object[lstParams.Length];
                                    for (int z = 0; z < lstParams.Length; z++)
                                    {
                                        if (lstParams[z].ParameterType == typeof(config))
                                            parametros[z] = getConfiguracion(instancia, numEmpresa);
                                        else if (lstParams[z].ParameterType == typeof(bool) && lstParams[z].Name == "plural")
                                            parametros[z] = false;
                                        else
                                            parametros[z] = null;
                                    }
                                }
                                campoTexto = methodInfo.Invoke(null, parametros).ToString();
                                esTexto = true;
                            }
                        }
                        else
                        {
                            int pos = campoTexto.IndexOf('|');
                            int indice = 0;
                            if (pos > 0)
                            {
                                // The part after '|' is an element index, so "Prop|2" reads
                                // element 2 of a string[] property Prop. Without '|' the index is
                                // 0. A property that is not a string[] is used through ToString
                                // and the index is ignored.
                                indice = System.Convert.ToInt32(campoTexto.Substring(pos + 1, campoTexto.Length - pos - 1));
                                campoTexto = campoTexto.Substring(0, pos);
                            }
                            System.Reflection.PropertyInfo propertyInfo = tipoConfig.GetProperty(campoTexto);
                            if (propertyInfo != null)
                            {
                                object valor = propertyInfo.GetValue(null, null);
                                if (valor is string[])
                                    campoTexto = ((string[])valor)[indice];
                                else
                                    campoTexto = valor.ToString();
                                esTexto = true;
                            }
                        }
                    }
                    break;
                case 2:
                    // Field names are matched case-insensitively, and the first matching row's
                    // etiqueta wins.
                    datos = getCacheetiexcel(instancia, tabla);
                    String campoBusqueda = campoTexto.ToLower();
                    foreach (DataRow item in datos.Rows)
                    {
                        if (item["campo"] != null && item["campo"].ToString().ToLower() == campoBusqueda)
                        {
                            campoTexto = item["etiqueta"].ToString();
                            break;
                        }
                    }
                    break;
                case 3:
                    // Asking for a different table discards the cached kind-3 rows, so only one
                    // table's rows are held at a time.
                    if (tablaActualEtiquetasArticulos != tabla) datosEtiquetasArticulos = null;
                    if (datosEtiquetasArticulos == null)
                    {
                        datosEtiquetasArticulos = Modelo.Factorias.Servicios.ServicioComun.obtenerEtiquetasTodosArticulos(instancia,tabla);
                        tablaActualEtiquetasArticulos = tabla;
                    }
                    foreach (DataRow item in datosEtiquetasArticulos.Rows)
                    {
                        var val = item["nombreEtiqueta"].ToString();
                        // Names are matched exactly, with case counted, unlike kind 2.
                        if (val != null && val.ToString() == campoTexto)
                        {
                            campoTexto = item["valorEtiqueta"].ToString();
                            break;
                        }
                    }
                    // "lblart" is tested before "lbl", so "lblartPeso" becomes "Peso" and not
                    // "artPeso". The prefix check ignores case.
                    if (campoTexto != null && campoTexto.StartsWith("lblart",StringComparison.CurrentCultureIgnoreCase)) campoTexto = campoTexto.Substring(6);
                    else if (campoTexto != null && campoTexto.StartsWith("lbl", StringComparison.CurrentCultureIgnoreCase)) campoTexto = campoTexto.Substring(3);
                    break;
                case 4:
                    // The format is "column|index". Without '|' the column stays empty, the row
                    // for index 0 is still loaded, and campoTexto is left as given.
                    int pos2 = campoTexto.IndexOf('|');
                    int indice2 = 0;
                    String etiqueta = "";
                    if (pos2 > 0)
                    {
                        indice2 = System.Convert.ToInt32(campoTexto.Substring(pos2 + 1, campoTexto.Length - pos2 - 1));
                        etiqueta = campoTexto.Substring(0, pos2);
                    }
                    DataRow datos2 = GetDatosTipoFicheroPerso(instancia, numEmpresa, indice2);
                    if (!String.IsNullOrEmpty(etiqueta)) campoTexto = datos2[etiqueta].ToString();
                    break;
            }
            if (!String.IsNullOrEmpty(campo) && String.IsNullOrEmpty(campoTexto)) campoTexto = campo;
            return campoTexto;
        }

        /// <summary>
        /// Saves a label. Kinds 1 and 3 do nothing. Kind 2 updates the cached row and writes it
        /// through, or inserts a new one. Kind 4 writes a column of the cached file-type row,
        /// persists that row and stores it back in the cache.
        /// </summary>
        public static void GuardarEtiquetas(String instancia, int numEmpresa, String tabla, String campo, int tipo, String etiqueta)
        {
            switch (tipo)
            {
                case 1:
                    break;
                case 2:
                    datos = getCacheetiexcel(instancia, tabla);
                    var campoBusqueda = campo.ToLower();
                    String valor = null;
                    bool encontrado = false;
                    foreach (DataRow item in datos.Rows)
                    {
                        if (item["campo"] != null && item["campo"].ToString().ToLower() == campoBusqueda)
                        {
                            // The cached row is updated before the write, so later reads return
                            // the new label without a reload.
                            item["etiqueta"] = etiqueta;
                            Modelo.Factorias.Servicios.ServicioComun.escribirEtiquetaExcel(instancia, tabla, campo, etiqueta, valor);
                            encontrado = true;
                            break;
                        }
                    }
                    if (!encontrado)
                    {
                        // Clearing the whole instance's kind-2 cache makes the next read fetch the
                        // table again, now including the inserted row.
                        getCacheetiexcelInstancia(instancia).Clear();
                        Modelo.Factorias.Servicios.ServicioComun.insertarEtiquetaExcel(instancia, tabla, campo, etiqueta);
                    }
                    break;
                case 3:
                    break;
                case 4:
                    // Same "column|index" format as kind 4 in ObtenerEtiqueta.
                    int pos2 = campo.IndexOf('|');
                    int indice2 = 0;
                    String etiquetaLocal = "";
                    if (pos2 > 0)
                    {
                        indice2 = System.Convert.ToInt32(campo.Substring(pos2 + 1, campo.Length - pos2 - 1));
                        etiquetaLocal = campo.Substring(0, pos2);
                    }
                    DataRow datos2 = GetDatosTipoFicheroPerso(instancia, numEmpresa, indice2);
                    datos2[etiquetaLocal] = etiqueta;
                    Modelo.Factorias.Servicios.ServicioClientes.actualizarTipoficherocli(instancia, numEmpresa, ClientesDaoEntityFramework.tipoficherocliFromDataRow(datos2));
                    SetDatosTipoFicheroPerso(indice2, datos2);
                    break;
            }
        }

        /// <summary>
        /// Drops the kind-2, kind-3 and kind-4 caches. _configuraciones and cacheetiexcel are kept,
        /// so configurations and kind-2 tables stay cached.
        /// </summary>
        public static void ReiniciarEtiquetas()
        {
            dictDatosTipoficherocli = null;
            datosEtiquetasArticulos = null;
            datos = null;
        }

        /// <summary>
        /// DBNull gives 0. Each listed value maps to a fixed index from 0 to 10. Failing that, a
        /// boxed int below 12, negatives included, is returned as is. Everything else gives 0,
        /// including non-int values that convert to a small number.
        /// </summary>
        public static int obtenerEtiquetaColor(object backcolor)
        {
            if (backcolor is DBNull) return 0;
            switch (System.Convert.ToInt32(backcolor))
            {
                case (int)0xFFFFFF:
                case 0x20000000:
                    return 0;
                case 8689404:
                    return 1;
                case 14982788:
                    return 2;
                case 6610596:
                    return 3;
                case 13952740:
                    return 4;
                case 7649020:
                    return 5;
                case 16051844:
                    return 6;
                case 8703700:
                    return 7;
                case 16033476:
                    return 8;
                case 12897956:
                    return 9;
                case 7661308:
                    return 10;
            }
            if (backcolor is int && (int)backcolor < 12) return (int)backcolor;
            return 0;
        }

        /// <summary>
        /// Loads the row for an index on first use and serves it from the cache afterwards.
        /// </summary>
        private static DataRow GetDatosTipoFicheroPerso(String instancia, int numEmpresa, int tipobd)
        {
            if (dictDatosTipoficherocli == null) dictDatosTipoficherocli = new Dictionary<int, DataRow>();
            if (!dictDatosTipoficherocli.Keys.Contains(tipobd))
                dictDatosTipoficherocli[tipobd] = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosTipoficherocli(instancia, numEmpresa, tipobd);
            return dictDatosTipoficherocli[tipobd];
        }

        /// <summary>
        /// Replaces the cached row so the next read returns the saved values.
        /// </summary>
        private static void SetDatosTipoFicheroPerso(int tipobd, DataRow datos)
        {
            if (dictDatosTipoficherocli == null) dictDatosTipoficherocli = new Dictionary<int, DataRow>();
            dictDatosTipoficherocli[tipobd] = datos;
        }
    }
}
