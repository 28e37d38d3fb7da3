/*
 * Turns a stored filter's SQL into a subquery condition, and reads such a condition back into
 * values. ObtenerConsulta wraps the filter's SQL in "campo IN (...)" or "campo NOT IN (...)". It
 * then walks the SQL line by line, filling {CAMPO} placeholders from a string dictionary or
 * writing 1=1 where a known field has no value. The filter's SQL is loaded lazily by id through
 * the gestor. ObtenerDatos does the reverse, reading each WHERE-style line of a query into that
 * dictionary with per-type regular expressions. Both rely on WherePorCampo, built once from the
 * stored SQL, to decide which fields can be substituted, and on the SQL keeping one condition per
 * '\n'-separated line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Modelo.Gestor;
using System.Text.RegularExpressions;
using Modelo.Servicios.ServicioExpedientes;

namespace Modelo.Gestor
{
    public class ConsultaOtroFiltro : IConsulta
    {
        /// <summary>
        /// Key in the data dictionary. The value "1" makes ObtenerConsulta emit NOT IN, and
        /// ObtenerDatos sets it when the query starts with "campo NOT IN (".
        /// </summary>
        public const string CLAVE_FILTROINVERSO = "filtroinverso";

        /// <summary>
        /// Consulta que proviene de otro filtro. Debe de llevar en comentario SQL con información de campo y operaciones
        /// 
        ///      SELECT e.npic as 'ID' , e.feciniexp as 'Fecha Inicio'
        ///FROM expediente e
        ///where 1=1
        ///and e.idtipoexpediente  in (1,3) --[campo=WHERE=TIPOSEXPEDIENTE] [tipo=SELECT]
        ///and e.idestadoexpediente = 1 --[campo=WHERE=ESTADO] [tipo=SELECT]
        ///and e.letra= 'P' --[campo=WHERE=LETRA] [tipo=SELECT]
        ///and e.idexpediente in (Select idexpediente from expedienteenlace where idarticuloComarca in {ARTICULOSCOMARCA} ) --[campo=WHERE=ARTICULOSCOMARCA] [tipo=SELECT]
        /// </summary>
        /// <param name="gestor"></param>
        /// <param name="idfiltro"></param>
        public ConsultaOtroFiltro(GestorContextoSinCache gestor, int idfiltro)
        {
            // Only stores the arguments; the filter row is not fetched until Filtro is first read.
            this.gestor = gestor;
            this.idfiltro = idfiltro;
        }

        GestorContextoSinCache gestor;
        int idfiltro;

        /// <summary>
        /// Datos del registro sql
        /// </summary>
        private Modelo.Entidades.filtro _Filtro;
        /// <summary>
        /// Loaded on first access through gestor.BuscarFiltro and cached. If the lookup returns
        /// null, it is retried on every access.
        /// </summary>
        private Modelo.Entidades.filtro Filtro
        {
            get
            {
                if (_Filtro == null)
                    _Filtro = gestor.BuscarFiltro(idfiltro);

                return _Filtro;
            }
        }

        private Dictionary<string, string> _WherePorCampo;

        /// <summary>
        /// Maps each field name found in the stored SQL's WHERE-style lines to the first such line;
        /// later lines with the same name are ignored. It is built once per instance from
        /// Filtro.consultaSql, so it reflects the stored SQL, not the query being processed.
        /// </summary>
        private Dictionary<string, string> WherePorCampo
        {
            get
            {
                if (_WherePorCampo == null)
                {
                    _WherePorCampo = new Dictionary<string, string>();

                    string[] lineas = Filtro.consultaSql.Split(SEPARADOR);

                    foreach (string linea in lineas)
                    {
                        if (esLineaWhere(linea))
                        {
                            string campo = obtenerNombreCampo(linea);

                            if (!string.IsNullOrEmpty(campo) && !_WherePorCampo.ContainsKey(campo))
                                _WherePorCampo.Add(campo, linea);
                        }
                    }
                }

                return _WherePorCampo;
            }
        }

        /// <summary>
        /// Takes the text before the operator, checking IN, then LIKE (both case-insensitively),
        /// then " = ", and otherwise the first space. "e.npic = 5" gives "e.npic", while "and e.x =
        /// 1" gives "and e.x", since everything before the operator is kept. A line with no space
        /// yields an empty string, which callers treat as no field.
        /// </summary>
        private string obtenerNombreCampo(string lineaTexto)
        {
            if (lineaTexto == null)
                return string.Empty;

            lineaTexto = lineaTexto.Trim();

            if (!lineaTexto.Contains(" "))
                return string.Empty;
            else if (lineaTexto.ToUpper().Contains(" IN "))
                return lineaTexto.Substring(0, lineaTexto.ToUpper().IndexOf(" IN "));
            else if (lineaTexto.ToUpper().Contains(" LIKE "))
                return lineaTexto.Substring(0, lineaTexto.ToUpper().IndexOf(" LIKE "));
            else if (lineaTexto.Contains(" = "))
                return lineaTexto.Substring(0, lineaTexto.IndexOf(" = "));
            else
                return lineaTexto.Substring(0, lineaTexto.IndexOf(" "));
        }

        /// <summary>
        /// Returns capture group 1 + posicion, so posicion 0 is the first group. Gives an empty
        /// string when the match has fewer groups.
        /// </summary>
        private string obtenerValor(string REGEXP, string lineaTexto, int posicion)
        {
            Regex regexp = new Regex(REGEXP);
            Match match = regexp.Match(lineaTexto);

            if (match.Groups.Count >= 2 + posicion)
            {
                return match.Groups[1 + posicion].Value;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Valor que sustituye a la clave en la línea, con las comillas simples duplicadas si la clave está dentro de un literal entre comillas
        /// </summary>
        private static string valorEnLinea(string lineaTexto, string clave, string valor)
        {
            // Counts the single quotes before the first occurrence of the key; an odd count means
            // the key sits inside a literal. In "x LIKE '%{C}%'" one quote precedes {C}, so a'b
            // becomes a''b. In "x = {C}" no quote precedes it, so the value goes in unchanged, as
            // it also does when the key is absent.
            int posicion = lineaTexto.IndexOf(clave);
            return posicion >= 0 && lineaTexto.Substring(0, posicion).Count(c => c == '\'') % 2 == 1 ? valor.Replace("'", "''") : valor;
        }

        /// <summary>
        /// Matches "LIKE" anywhere in the line, case-sensitively, so a lowercase like is not
        /// recognised.
        /// </summary>
        private bool esLineaWhereTexto(string lineaTexto)
        {
            return !string.IsNullOrEmpty(lineaTexto) && lineaTexto.Contains("LIKE");
        }

        private bool esLineaWhereNumero(string lineaTexto)
        {
            // Any " = " counts unless the line mentions JOIN, so join conditions are not taken as
            // numeric filters.
            return !string.IsNullOrEmpty(lineaTexto) && lineaTexto.Contains(" = ") && !lineaTexto.Contains("JOIN");
        }

        private bool esLineaWhereFecha(string lineaTexto)
        {
            // The quote after BETWEEN is what separates date ranges from numeric ranges, which
            // esLineaWhereRangoNumeros relies on.
            return !string.IsNullOrEmpty(lineaTexto) && lineaTexto.Contains(" BETWEEN '");
        }
        

        private bool esLineaWhereRangoNumeros(string lineaTexto)
        {
            return !string.IsNullOrEmpty(lineaTexto) && lineaTexto.Contains(" BETWEEN ") && !esLineaWhereFecha(lineaTexto);
        }

        private bool esLineaWhereIn(string lineaTexto)
        {
            // Requires the list to close the line, so trailing text such as a -- comment after the
            // parenthesis makes it not an IN line.
            return !string.IsNullOrEmpty(lineaTexto) && lineaTexto.Contains(" IN (") && lineaTexto.Trim().EndsWith(")");
        }

        private bool esLineaWhere(string lineaTexto)
        {
            // True if any of the five line kinds applies; only these lines can have a field
            // substituted or read back.
            return esLineaWhereTexto(lineaTexto) || esLineaWhereNumero(lineaTexto) || esLineaWhereFecha(lineaTexto) || esLineaWhereIn(lineaTexto) || esLineaWhereRangoNumeros(lineaTexto);
        }

        /// <summary>
        /// The first two elements of each array are turned into an id by
        /// ServicioExpedientes.getIdExpediente, and the ids are joined with commas for an IN list.
        /// Null or empty input gives an empty string.
        /// </summary>
        public static string construirValor(List<int[]> numeros)
        {
            if (numeros == null || numeros.Count == 0)
                return string.Empty;

            return string.Join(
                                ",", 
                                numeros
                                .Select(x => ServicioExpedientes.getIdExpediente(x[0], x[1]).ToString())
                                .ToArray());
        }

        /// <summary>
        /// Joins the numbers with commas, e.g. [1, 3] gives "1,3". Null or empty input gives an
        /// empty string.
        /// </summary>
        public static string construirValor(List<int> numeros)
        {
            if (numeros == null || numeros.Count == 0)
                return string.Empty;

            return string.Join(
                                ",",
                                numeros
                                .Select(x => x.ToString())
                                .ToArray());
        }

        /// <summary>
        /// Joins the two values with "-", the separator ObtenerConsulta splits date and numeric
        /// ranges on; e.g. 5 and 10 give "5-10". Two DateTime values use the current culture's
        /// short date format.
        /// </summary>
        public static string construirValor(object valor1, object valor2)
        {
            string cadena = "{0}-{1}";

            if (valor1 is DateTime && valor2 is DateTime)
                cadena = "{0:d}-{1:d}";

            return string.Format(cadena, valor1, valor2);
        }

        #region IConsulta Members

        private const char SEPARADOR = '\n';
        /// <summary>
        /// Captures a LIKE literal without one leading and one trailing %, so "e.nombre LIKE
        /// '%abc%'" gives "abc".
        /// </summary>
        private const string REGEXP_TEXTO = @"[\w\*\+\.\(\)]+ LIKE '%?([^%\n]+)%?'";
        private const string REGEXP_NUMERO = @"[\w\*\+\.\(\)]+ = ([0-9]+)";
        private const string REGEXP_FECHA = @"[\w\*\+\.\(\)]+ BETWEEN '([0-9/]+)' AND '([0-9/]+)'";
        /// <summary>
        /// The capture is greedy up to the last ')', so "e.id IN (1,3)" gives "1,3" and any nested
        /// parentheses stay inside the capture.
        /// </summary>
        private const string REGEXP_IN = @"[\w\*\+\.\(\)]+ IN \(([^\n]+)\)";
        private const string REGEXP_RANGO_NUMERO = @"[\w\*\+\.\(\)]+ BETWEEN ([0-9,\.]+) AND ([0-9,\.]+)";
        /// <summary>
        /// Matches annotations with three parts, such as [campo=WHERE=LETRA]; two-part ones like
        /// [tipo=SELECT] do not match.
        /// </summary>
        private const string REGEXP_ANOTACION = @"\[(\w*)=(\w*)=(\w*)\]";

        public bool ValidarConsulta(string consulta)
        {
            // Accepts every query.
            return true;
        }

        public string ObtenerConsulta(object datos, string campo)
        {
            // datos must be a Dictionary<string, string>; any other type throws on this cast.
            Dictionary<string, string> _datos = (Dictionary<string, string>)datos;

            if (_datos.Count == 0)
                return string.Empty;

            /*Si aparece la clave "filtroinverso", se busca de manera inversa, es decir, que no esté dentro de la consulta*/
            string clave = (_datos.ContainsKey(CLAVE_FILTROINVERSO) && _datos[CLAVE_FILTROINVERSO] == "1" ? "NOT IN" : "IN");

            // The filter SQL becomes a subquery on its own lines, so each line below is checked
            // separately. Splitting on '\n' leaves the '\r' of these added breaks at the end of
            // their lines.
            string cadena = string.Format("{0} {1} (\r\n{2}\r\n)", campo, clave, Filtro.consultaSql);

            string resultadoFinal = string.Empty;

            string[] lineas = cadena.Split(SEPARADOR);

            foreach (string linea in lineas)
            {
                // Annotated lines are handled only in this branch and never reach the plain WHERE
                // handling below, whatever the annotation says.
                Match analisisAnotecion = Regex.Match(linea, REGEXP_ANOTACION);

                if(analisisAnotecion.Success)
                {
                    var grupoTipo = analisisAnotecion.Groups[1].ToString();
                    var grupoAplicacion = analisisAnotecion.Groups[2].ToString();
                    var grupoCampo = analisisAnotecion.Groups[3].ToString();

                    // Only the "campo" type is handled; a line with any other annotation type is
                    // dropped from the result.
                    switch(grupoTipo)
                    {
                        case "campo":
                            //Campo para rellenar por nosotrs
                            if(grupoAplicacion == "WHERE")
                            {
                                //Si esta en la description de la consulta, si no lo ponemos, el valor sera 1=1 para el where
                                if(_datos.ContainsKey(grupoCampo))
                                {
                                    StringBuilder sb = new StringBuilder(linea);
                                    // Removes the annotation text, then puts the value in place of
                                    // {CAMPO}, with quotes doubled when the placeholder sits
                                    // inside a literal.
                                    sb.Replace(analisisAnotecion.Groups[0].ToString(), "");
                                    sb.Replace(string.Format("{{{0}}}", grupoCampo), valorEnLinea(linea, string.Format("{{{0}}}", grupoCampo), _datos[grupoCampo]));

                                    resultadoFinal += sb.ToString();
                                }
                                else
                                {
                                    // With no value, the condition is neutralised but its
                                    // connector is kept. "and e.letra= 'P' --[campo=WHERE=LETRA]"
                                    // without LETRA becomes "and 1=1", and a first word other than
                                    // and/where is discarded.
                                    string conector = linea.TrimStart().Split(' ')[0];
                                    resultadoFinal += (Regex.IsMatch(conector, "^(and|where)$", RegexOptions.IgnoreCase) ? conector : "") + " 1=1 " + SEPARADOR;
                                }
                            }
                            //Ne principio solo lo hacemos para WHERE, tengo dudas con HAVING
                            else if(grupoAplicacion == "HAVING")
                            {
                                // Unlike WHERE, a HAVING line whose field has no value is dropped,
                                // with no 1=1 put in its place.
                                if(_datos.ContainsKey(grupoCampo))
                                {
                                    StringBuilder sb = new StringBuilder(linea);
                                    sb.Replace(analisisAnotecion.Groups[0].ToString(), "");
                                    sb.Replace(string.Format("{{{0}}}", grupoCampo), valorEnLinea(linea, string.Format("{{{0}}}", grupoCampo), _datos[grupoCampo]));

                                    resultadoFinal += sb.ToString();
                                }
                            }
                            break;
                    }

                    continue;
                }
                else if (!esLineaWhere(linea))
                {
                    resultadoFinal += linea + SEPARADOR;
                    continue;
                }

                string _campo = obtenerNombreCampo(linea);

                // Only fields that also appear in the stored filter SQL are substituted; other
                // condition lines are copied as they are.
                if (string.IsNullOrEmpty(_campo) || !WherePorCampo.ContainsKey(_campo))
                {
                    resultadoFinal += linea + SEPARADOR;
                    continue;
                }

                // For a known field with no value, the whole line, connector included, becomes
                // 1=1.
                if (!_datos.ContainsKey(_campo))
                    resultadoFinal += " 1=1 ";
                else
                {
                    // The placeholder is the field name as extracted, e.g. "{e.npic}" for the line
                    // "e.npic = {e.npic}".
                    string clavevalor = "{" + _campo + "}";

                    if (esLineaWhereTexto(linea) || esLineaWhereNumero(linea) || esLineaWhereIn(linea))
                    {
                        resultadoFinal += linea.Replace(@clavevalor, valorEnLinea(linea, clavevalor, _datos[_campo]));
                    }
                    else if (esLineaWhereFecha(linea))
                    {
                        // The value must hold two parts separated by '-', as construirValor builds
                        // it; fewer parts throw. Only the placeholder directly before "' AND " and
                        // the one directly after " AND '" are replaced, with quotes doubled.
                        var campos = _datos[_campo].Split('-');

                        if (campos.Length < 2)
                            throw new Exception("Valor de fecha incorrecto");

                        resultadoFinal +=
                                        linea.Replace(clavevalor + "' AND ", campos[0].Replace("'", "''") + "' AND ")
                                            .Replace(" AND '" + clavevalor, " AND '" + campos[1].Replace("'", "''"));
                    }
                    else if (esLineaWhereRangoNumeros(linea))
                    {
                        // Works like the date case but without quotes, so the two numbers are
                        // inserted without escaping.
                        var campos = _datos[_campo].Split('-');

                        if (campos.Length < 2)
                            throw new Exception("Valor numérico incorrecto");

                        resultadoFinal +=
                                        linea.Replace(clavevalor + " AND ", campos[0] + " AND ")
                                            .Replace(" AND " + clavevalor, " AND " + campos[1]);
                    }
                }

                // Every substituted or neutralised line ends with the separator.
                resultadoFinal += SEPARADOR;
            }

            return resultadoFinal;

        }

        public object ObtenerDatos(string consulta, string campo)
        {
            Dictionary<string, string> resultado = new Dictionary<string, string>();

            // The prefix must match exactly, including case and single spaces, for the NOT IN form
            // to be detected.
            if (consulta.StartsWith(string.Format("{0} NOT IN (", campo)))
                resultado.Add(CLAVE_FILTROINVERSO, "1");

            string[] lineas = consulta.Split(SEPARADOR);

            foreach (string linea in lineas)
            {
                if (!esLineaWhere(linea))
                {
                    continue;
                }

                string _campo = obtenerNombreCampo(linea);

                // The first line for a field wins; later lines with the same field are skipped.
                if (string.IsNullOrEmpty(_campo) || !WherePorCampo.ContainsKey(_campo) || resultado.ContainsKey(_campo)) //el diccionario por campo es para comprobar de que solo halla un campo en la consulta
                {
                    continue;
                }

                string valor = null;

                // Here dates are tested before plain numbers, so a BETWEEN line with quotes that
                // also contains " = " is read as a date range.
                if (esLineaWhereTexto(linea))
                {
                    // Undoes the quote doubling applied by valorEnLinea.
                    valor = obtenerValor(REGEXP_TEXTO, linea, 0).Replace("''", "'");
                }
                else if (esLineaWhereFecha(linea))
                {
                    // Both dates come back joined as "from-to", the form that ObtenerConsulta
                    // splits again.
                    valor = construirValor(
                                           obtenerValor(REGEXP_FECHA, linea, 0),
                                           obtenerValor(REGEXP_FECHA, linea, 1)
                                          );
                }
                else if (esLineaWhereNumero(linea))
                {
                    valor = obtenerValor(REGEXP_NUMERO, linea, 0);
                }
                else if(esLineaWhereIn(linea))
                {
                    valor = obtenerValor(REGEXP_IN, linea, 0);
                }
                else if(esLineaWhereRangoNumeros(linea))
                {
                    valor = construirValor(
                                           obtenerValor(REGEXP_RANGO_NUMERO, linea, 0),
                                           obtenerValor(REGEXP_RANGO_NUMERO, linea, 1)
                                          );
                }

                // Lines whose regex finds nothing add no entry.
                if (!string.IsNullOrEmpty(valor))
                    resultado.Add(_campo, valor);
            }

            return resultado;
        }

        /// <summary>
        /// Consulta el valor legible del filtro
        /// </summary>
        /// <param name="datos">Son el valor del filtro</param>
        /// <param name="campo">Campo a buscar</param>
        /// <param name="texto">Texto para mostrar</param>
        /// <returns>String con valor legible</returns>
        public string ObtenerConsultaLegible(object datos, string campo, string texto)
        {
            // Always returns an empty string; datos, campo and texto are not used.
            return "";
        }

        #endregion
    }
}
