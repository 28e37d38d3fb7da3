/*
 * Builds, as SQL text, one query that lists attachments and documents from many source tables at
 * once. obtenerConsultaSQLAdjuntos fills in defaults and hands the work to a fresh
 * ConsultaAdjuntos. Its construir method picks the sources, builds one SELECT branch per source
 * table and joins them with UNION ALL. Each branch emits the 17 values of CAMPOS_ADJUNTOS in
 * order, then idcarpeta and nombreCarpeta, with WHERE conditions chosen from
 * FiltrosConsultaAdjuntos. Values appear as @name references taken from
 * NombreParametrosConsultaAdjuntos, so the caller must bind every parameter its chosen filters
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Modelo.Servicios.ServicioPropiedadesAdjun;

namespace Modelo.DAOs.AdjuntosClientesDao
{
    public partial class AdjuntosClientesDaoSqlServer
    {
        /// <summary>
        /// Columnas de cada origen, en el orden del UNION ALL, con los campos estandarizados.
        /// idAdjunto e idTabla son las que usa propiedadesAdjun.SQLBuildPropAdj para unir PropiedadesAdjun.
        /// </summary>
        private static readonly string[] CAMPOS_ADJUNTOS = { "icodcli", "inumexp", "iyear", "fechaactuacion", "linea", "fechadcto", "lineadcto",
            "titulo", "nombrecarta", "origen", "sactuacion", "icodopor", "id", "idAdjunto", "idTabla", "tabla", "subidoftp" };

        /// <summary>
        /// These typed NULL and zero literals, with CERO below, keep each column's type fixed in
        /// every branch. UNION ALL then sees matching types whichever sources are combined.
        /// </summary>
        private const string NULO_INT = "CAST(NULL AS int)";
        private const string NULO_FECHA = "CAST(NULL AS datetime)";
        private const string NULO_TEXTO = "CAST(NULL AS varchar(255))";
        private const string CERO = "CAST(0 AS int)";

        /// <summary>
        /// Consulta (sin parámetros propios) con los adjuntos de los orígenes indicados unidos por UNION ALL.
        /// Los valores van como parámetros con los nombres de nombreParametros; con estandarizarCampos las
        /// columnas son CAMPOS_ADJUNTOS, si no las fechas, líneas y nombre toman los nombres de aliasCampos; tras ellas, idcarpeta y nombreCarpeta.
        /// Todo incluye todos los orígenes sin filtrar por cliente ni expediente. obtenerEsSQLite, reservado1
        /// y reservado2 no cambian la consulta.
        /// </summary>
        public string obtenerConsultaSQLAdjuntos(List<IncluyeAdjuntosEnConsulta> incluyeAdjuntos, FiltrosConsultaAdjuntos filtros = null,
            bool obtenerEsSQLite = false, bool estandarizarCampos = false, NombreParametrosConsultaAdjuntos nombreParametros = null,
            bool reservado1 = false, bool reservado2 = false, AliasCamposConsultaAdjuntos aliasCampos = null)
        {
            return new ConsultaAdjuntos(filtros ?? new FiltrosConsultaAdjuntos(), nombreParametros ?? new NombreParametrosConsultaAdjuntos(),
                aliasCampos ?? new AliasCamposConsultaAdjuntos(), estandarizarCampos).construir(incluyeAdjuntos);
        }

        public string obtenerConsultaSQLAdjuntos(List<IncluyeAdjuntosEnConsulta> incluyeAdjuntos, FiltrosConsultaAdjuntos filtros,
            bool obtenerEsSQLite, bool estandarizarCampos, AliasCamposConsultaAdjuntos alias)
        {
            // Forwards with default parameter names and both reserved flags off.
            return obtenerConsultaSQLAdjuntos(incluyeAdjuntos, filtros, obtenerEsSQLite, estandarizarCampos, null, false, false, alias);
        }

        public string obtenerConsultaSQLAdjuntos(List<IncluyeAdjuntosEnConsulta> incluyeAdjuntos, FiltrosConsultaAdjuntos filtros,
            bool estandarizarCamposSQL, AliasCamposConsultaAdjuntos aliasCamposConsulta)
        {
            // Same as the overload above, with obtenerEsSQLite fixed to false.
            return obtenerConsultaSQLAdjuntos(incluyeAdjuntos, filtros, false, estandarizarCamposSQL, null, false, false, aliasCamposConsulta);
        }

        private class ConsultaAdjuntos
        {
            private readonly FiltrosConsultaAdjuntos filtros;
            private readonly NombreParametrosConsultaAdjuntos p;
            private readonly AliasCamposConsultaAdjuntos alias;
            private readonly bool estandarizar;
            private bool todo;
            /// <summary>
            /// True when any expediente source is included; docsMN then filters documents by
            /// expediente instead of by client.
            /// </summary>
            private bool hayExpedientes;

            public ConsultaAdjuntos(FiltrosConsultaAdjuntos filtros, NombreParametrosConsultaAdjuntos nombres, AliasCamposConsultaAdjuntos alias, bool estandarizar)
            {
                this.filtros = filtros;
                this.p = nombres;
                this.alias = alias;
                this.estandarizar = estandarizar;
            }

            public string construir(List<IncluyeAdjuntosEnConsulta> incluye)
            {
                todo = incluye.Contains(IncluyeAdjuntosEnConsulta.Todo);
                if (todo)
                    incluye = new List<IncluyeAdjuntosEnConsulta> { IncluyeAdjuntosEnConsulta.AdjuntosCliente, IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos,
                        IncluyeAdjuntosEnConsulta.HistorialClienteDocumentos, IncluyeAdjuntosEnConsulta.AdjuntosExpedientes, IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos,
                        IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos, IncluyeAdjuntosEnConsulta.AdjuntosOportunidades, IncluyeAdjuntosEnConsulta.AdjuntosOblicaciones,
                        IncluyeAdjuntosEnConsulta.AdjuntosVencimientos, IncluyeAdjuntosEnConsulta.AdjuntosSocial, IncluyeAdjuntosEnConsulta.AdjuntosPoderes,
                        IncluyeAdjuntosEnConsulta.AdjuntosContrario, IncluyeAdjuntosEnConsulta.AdjuntosArticulosCliente, IncluyeAdjuntosEnConsulta.Documentos };
                hayExpedientes = incluye.Any(i => i == IncluyeAdjuntosEnConsulta.AdjuntosExpedientes || i == IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos
                    || i == IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos || i == IncluyeAdjuntosEnConsulta.HistorialFaseExpedienteAdjuntos);

                List<string> ramas = new List<string>();
                HashSet<string> tablas = new HashSet<string>();
                // Repeated values are dropped, and the tablas set lets each table key in only
                // once. Asking for AdjuntosOportunidades and OportunidadesAdjuntos gives one
                // oporadjun and one opordcto branch, not three. A value with no case adds nothing.
                foreach (IncluyeAdjuntosEnConsulta origen in incluye.Distinct())
                {
                    switch (origen)
                    {
                        case IncluyeAdjuntosEnConsulta.AdjuntosCliente: añadir(ramas, tablas, "cliadjun", adjuntosCliente); break;
                        case IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos: añadir(ramas, tablas, "cliimage", historialClienteAdjuntos); break;
                        case IncluyeAdjuntosEnConsulta.HistorialClienteDocumentos: añadir(ramas, tablas, "clidcto", historialClienteDocumentos); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosOportunidades:
                            añadir(ramas, tablas, "oporadjun", oportunidadesAdjuntos);
                            añadir(ramas, tablas, "opordcto", oportunidadesDocumentos);
                            break;
                        case IncluyeAdjuntosEnConsulta.OportunidadesAdjuntos: añadir(ramas, tablas, "oporadjun", oportunidadesAdjuntos); break;
                        case IncluyeAdjuntosEnConsulta.OportunidadesDocumentos: añadir(ramas, tablas, "opordcto", oportunidadesDocumentos); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosOblicaciones: añadir(ramas, tablas, "cliobligdetailadj", adjuntosObligaciones); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosVencimientos: añadir(ramas, tablas, "cliVenAdj", adjuntosVencimientos); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosSocial: añadir(ramas, tablas, "socieAdjuntos", adjuntosSocial); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosPoderes: añadir(ramas, tablas, "podeadj", adjuntosPoderes); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosContrario: añadir(ramas, tablas, "contadjun", adjuntosContrario); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosArticulosCliente: añadir(ramas, tablas, "artadjun", adjuntosArticulos); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosFicheroPerso: añadir(ramas, tablas, "attach", adjuntosFicheroPerso); break;
                        case IncluyeAdjuntosEnConsulta.AdjuntosExpedientes: añadir(ramas, tablas, "expadjun", adjuntosExpedientes); break;
                        case IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos: añadir(ramas, tablas, "expimage", () => historialExpedienteAdjuntos(false)); break;
                        case IncluyeAdjuntosEnConsulta.HistorialFaseExpedienteAdjuntos: añadir(ramas, tablas, "expimagefase", () => historialExpedienteAdjuntos(true)); break;
                        case IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos: añadir(ramas, tablas, "expedcto", historialExpedienteDocumentos); break;
                        case IncluyeAdjuntosEnConsulta.Documentos: añadir(ramas, tablas, "docs", documentos); break;
                        case IncluyeAdjuntosEnConsulta.DocsMN: añadir(ramas, tablas, "docsmn", docsMN); break;
                    }
                }

                // With no branch at all, a single row-less SELECT keeps the column list valid.
                // Every value is a NULL int named as in CAMPOS_ADJUNTOS, and 1 = 0 filters
                // everything out.
                if (ramas.Count == 0)
                    ramas.Add(rama(Enumerable.Repeat(NULO_INT, CAMPOS_ADJUNTOS.Length).ToArray(), CAMPOS_ADJUNTOS, null, new List<string> { "1 = 0" }, null));

                // A single branch is returned bare. Several are each wrapped in parentheses and
                // joined, e.g. (SELECT ... FROM cliadjun C ...) UNION ALL (SELECT ... FROM
                // expadjun E ...).
                return ramas.Count == 1 ? ramas[0] : string.Join(" UNION ALL ", ramas.Select(r => "(" + r + ")"));
            }

            private static void añadir(List<string> ramas, HashSet<string> tablas, string clave, Func<string> rama)
            {
                // A branch's SQL is built only when its key is new, which is why branches arrive
                // as Func.
                if (tablas.Add(clave))
                    ramas.Add(rama());
            }

            private string par(string nombre)
            {
                // Only the reference is produced; the caller binds the value under that name.
                return "@" + nombre;
            }

            private string[] nombres(string fechaactuacion, string linea, string fechadcto, string lineadcto, string nombrecarta, string idAdjunto = AliasCamposConsultaAdjuntos.IDADJUNTO, string icodcli = "icodcli")
            {
                // Standard names come from a copy of CAMPOS_ADJUNTOS, so the shared static array
                // is never modified. Only the first column can still be renamed (codcolab for
                // attach).
                if (estandarizar)
                {
                    string[] estandar = (string[])CAMPOS_ADJUNTOS.Clone();
                    estandar[0] = icodcli;
                    return estandar;
                }
                // Otherwise the client, date, line, letter name and idAdjunto positions take the
                // given aliases, while the remaining ten names stay fixed.
                return new[] { icodcli, "inumexp", "iyear", fechaactuacion, linea, fechadcto, lineadcto, "titulo", nombrecarta, "origen", "sactuacion", "icodopor", "id", idAdjunto, "idTabla", "tabla", "subidoftp" };
            }

            private string[] nombresPorDefecto()
            {
                // The default alias constants, for sources whose columns need no special naming.
                return nombres(AliasCamposConsultaAdjuntos.FECHAACTUACION, AliasCamposConsultaAdjuntos.LINEA, AliasCamposConsultaAdjuntos.FECHADCTO,
                    AliasCamposConsultaAdjuntos.LINEADCTO, AliasCamposConsultaAdjuntos.NOMBRECARTA);
            }

            /// <summary>
            /// Tras los campos van la carpeta del documento (idcarpeta, la columna de su tabla o NULL) y su nombre
            /// (nombreCarpeta, 'Sin Archivar' sin carpeta), que leen la columna Carpeta y la búsqueda Carpetas del manager.
            /// </summary>
            private static string rama(string[] valores, string[] nombres, string desde, List<string> condiciones, string filtrosTexto, string idcarpeta = NULO_INT)
            {
                // A value already ending in " as origen" is emitted trimmed, without a second
                // alias; the test is case-sensitive. Every other value becomes value AS [name],
                // paired by position with nombres. The idcarpeta expression is used twice: as its
                // own column and inside the carpetasDoc lookup. A NULL idcarpeta finds no folder
                // and yields 'Sin Archivar'.
                string campos = string.Join(", ", valores.Select((v, i) => v.TrimEnd().EndsWith(" as origen") ? v.Trim() : v + " AS [" + nombres[i] + "]"))
                    + ", " + idcarpeta + " AS [idcarpeta], ISNULL((SELECT K.nombre FROM carpetasDoc K WHERE K.idcarpeta = " + idcarpeta + "), 'Sin Archivar') AS [nombreCarpeta]";
                string sql = "SELECT " + campos;
                if (desde != null)
                    sql += " FROM " + desde;
                // WHERE 1 = 1 lets every condition be appended with AND, even when there are none.
                sql += " WHERE 1 = 1";
                foreach (string condicion in condiciones)
                    sql += " AND " + condicion;
                // filtrosTexto is appended word for word after the conditions, so it has to start
                // with its own connector such as AND.
                if (!string.IsNullOrEmpty(filtrosTexto))
                    sql += " " + filtrosTexto;
                return sql;
            }

            private static string formatear(string filtro, params object[] alias)
            {
                // Null or empty filters add nothing. Otherwise {0}, {1} in the filter are replaced
                // by the aliases given, e.g. with "E", "X" the filter can refer to the attachment
                // row and the joined expedien row.
                return string.IsNullOrEmpty(filtro) ? string.Empty : string.Format(filtro, alias);
            }

            private string condicionUsuarios(string aliasSeguimiento)
            {
                string lista = filtros.filtroUsuariosHistoOpe;
                if (string.IsNullOrWhiteSpace(lista))
                    return null;
                // The list is written into the SQL text, so only digits, commas and spaces are
                // accepted. "3, 7" gives s.subusu IN (3, 7); anything else throws
                // ArgumentException.
                if (!Regex.IsMatch(lista, @"^[0-9, ]+$"))
                    throw new ArgumentException("Lista de usuarios no válida", "filtroUsuariosHistoOpe");
                return aliasSeguimiento + ".subusu IN (" + lista + ")";
            }

            private string condicionFactura(string a, string campoNumero, string campoYear, string campoSubusu, string campoSerie, bool conOrigen)
            {
                // Year, number and sub-user always match parameters. With a = C and the cliadjun
                // columns this reads C.yearfactor = @IYearFact AND C.numfacturaor = @INumFact AND
                // C.codsubusuor = @ICodSubUsu, each name being the one held in p.
                string condicion = string.Format("{0}.{1} = {2} AND {0}.{3} = {4} AND {0}.{5} = {6}", a, campoYear, par(p.IYearFact), campoNumero, par(p.INumFact), campoSubusu, par(p.ICodSubUsu));
                if (campoSerie != null)
                    condicion += string.Format(" AND {0}.{1} = {2}", a, campoSerie, par(p.SerieFact));
                // The origin is a literal: 6 when filtroFacturaOrigen is empty, otherwise its
                // integer value. A non-numeric value makes int.Parse throw FormatException.
                if (conOrigen)
                    condicion += string.Format(" AND {0}.origen = {1}", a, string.IsNullOrEmpty(filtros.filtroFacturaOrigen) ? 6 : int.Parse(filtros.filtroFacturaOrigen));
                return condicion;
            }

            private string condicionProforma(string a)
            {
                // Unlike condicionFactura, the origin here is a parameter and there is no serie
                // test.
                return string.Format("{0}.origen = {1} AND {0}.yearfactor = {2} AND {0}.numfacturaor = {3} AND {0}.codsubusuor = {4}",
                    a, par(p.OrigenProforma), par(p.IYearFact), par(p.INumFact), par(p.ICodSubUsu));
            }

            /// <summary>Null cuando no se filtra por expediente.</summary>
            private string condicionExpediente(string a)
            {
                if (todo)
                    return null;
                if (filtros.filtrarPorExp)
                    return string.Format("{0}.inumexp = {1} AND {0}.iyear = {2}", a, par(p.iNumExp), par(p.iYear));
                if (!string.IsNullOrEmpty(filtros.filtroTablaRelExpCli))
                {
                    // The table name is written into the EXISTS subquery, so it goes through
                    // validarNombreTabla first. The subquery keeps expedientes linked to the
                    // client parameter through that table.
                    validarNombreTabla(filtros.filtroTablaRelExpCli);
                    return string.Format("EXISTS (SELECT 1 FROM {0} R WHERE R.inumexp = {1}.inumexp AND R.iyear = {1}.iyear AND R.icodcli = {2})",
                        filtros.filtroTablaRelExpCli, a, par(p.iCodCli));
                }
                return null;
            }

            private List<string> condiciones(params string[] condiciones)
            {
                // Null or empty entries are dropped, so optional conditions can be passed as null
                // without producing an empty AND.
                return condiciones.Where(c => !string.IsNullOrEmpty(c)).ToList();
            }

            private string clienteSiProcede(string campo)
            {
                return todo ? null : campo + " = " + par(p.iCodCli);
            }

            private string desdeExpediente(string tabla, string a, string joins)
            {
                string desde = tabla + " " + a + (joins ?? string.Empty);
                // The INNER JOIN to expedien X is added only when filtroExpPublicado is set,
                // because that filter reaches X through {1}. It also drops attachments whose
                // expediente row is missing.
                if (!string.IsNullOrEmpty(filtros.filtroExpPublicado))
                    desde += string.Format(" INNER JOIN expedien X ON X.inumexp = {0}.inumexp AND X.iyear = {0}.iyear", a);
                return desde;
            }

            private string adjuntosCliente()
            {
                // Client attachments have no expediente or actuación data, so those positions are
                // typed NULLs or zero. The idTabla literal and 'cliadjun' mark each row's source.
                string[] valores = { "C.icodcli", NULO_INT, NULO_INT, NULO_FECHA, CERO, "C.fecha", "C.linea", "C.descripcion", "C.imagen",
                    OrigenesAdjuntos.BuildSQLOrigen("C"), NULO_TEXTO, NULO_INT, CERO, "C.idAdjun", "CAST(5 AS smallint)", "'cliadjun'", "C.subidoftp" };
                string[] campos = nombres(AliasCamposConsultaAdjuntos.FECHAACTUACION, AliasCamposConsultaAdjuntos.LINEA, alias.cliadjun_fechadcto,
                    AliasCamposConsultaAdjuntos.LINEADCTO, AliasCamposConsultaAdjuntos.NOMBRECARTA);

                List<string> donde;
                if (filtros.filtrarPorFactura)
                    donde = condiciones(condicionFactura("C", "numfacturaor", "yearfactor", "codsubusuor", "serieor", true));
                else if (filtros.filtrarPorProforma)
                    donde = condiciones(condicionProforma("C"));
                else if (filtros.filtrarPorPrevisionCobro)
                    donde = condiciones("C.origen = 14", "C.icodcli = " + par(p.iCodCli), "C.idprevcobro = " + par(p.iCodPrevCobro));
                else if (filtros.filtrarPorCuenta)
                    donde = condiciones("C.origen = 1", "C.icodcli = " + par(p.iCodCli), "C.lineaorigen = " + par(p.Linea), "C.fechaorigen = @fecha");
                else
                    donde = condiciones(clienteSiProcede("C.icodcli"));

                // Three text filters are chained: filtroAdjuntosClientes with {0} = C,
                // filtroSubidoPorCliente as it is, and filtroCliPublicado with {0} = C. The result
                // is trimmed.
                string texto = formatear(filtros.filtroAdjuntosClientes, "C") + " " + (filtros.filtroSubidoPorCliente ?? string.Empty) + formatear(filtros.filtroCliPublicado, "C");
                return rama(valores, campos, "cliadjun C", donde, texto.Trim(), "C.idcarpeta");
            }

            private string historialClienteAdjuntos()
            {
                string[] valores = { "c.icodcli", NULO_INT, NULO_INT, "c.dfechaactuacion", "c.lineaactu", "c.fecha", "c.linea", "c.descripcion", "c.imagen",
                    "'" + OrigenesAdjuntos.AdjuntoHistorial + "'", "s.sactuacion", "s.icodopor", CERO, "c.idAdjun", "CAST(6 AS smallint)", "'cliimage'", "c.subidoftp" };
                string[] campos = nombres(alias.cliimagedcto_fechaactuacion, alias.cliimagedcto_lineaactu, alias.cliimagedcto_fechadcto,
                    alias.cliimagedcto_lineadcto, AliasCamposConsultaAdjuntos.NOMBRECARTA);
                // The LEFT JOIN to segcli keeps attachments with no matching actuación, giving
                // NULL sactuacion and icodopor. A user list from condicionUsuarios drops those
                // rows, because a NULL subusu is never IN the list.
                List<string> donde = condiciones(clienteSiProcede("c.icodcli"),
                    filtros.filtrarPorActuacion ? "c.dfechaactuacion = " + par(p.FechaActuacion) + " AND c.lineaactu = " + par(p.Linea) : null,
                    condicionUsuarios("s"));
                return rama(valores, campos, "cliimage c LEFT JOIN segcli s ON s.icodcli = c.icodcli AND s.dfechaact = c.dfechaactuacion AND s.linea = c.lineaactu",
                    donde, formatear(filtros.filtroCliPublicado, "c"), "c.idcarpeta");
            }

            private string historialClienteDocumentos()
            {
                string[] valores = { "c.icodcli", NULO_INT, NULO_INT, "c.fechaactuacion", "c.linea", "c.fechadcto", "c.lineadcto", "c.titulo", "c.nombrecarta",
                    "'" + OrigenesAdjuntos.DocumentoHistorial + "'", "s.sactuacion", "s.icodopor", CERO, "c.idAdjun", "CAST(7 AS smallint)", "'clidcto'", "c.subidoftp" };
                string[] campos = nombres(alias.cliimagedcto_fechaactuacion, alias.cliimagedcto_lineaactu, alias.cliimagedcto_fechadcto,
                    alias.cliimagedcto_lineadcto, AliasCamposConsultaAdjuntos.NOMBRECARTA);
                List<string> donde = condiciones(clienteSiProcede("c.icodcli"),
                    filtros.filtrarPorActuacion ? "c.fechaactuacion = " + par(p.FechaActuacion) + " AND c.linea = " + par(p.Linea) : null,
                    condicionUsuarios("s"));
                // Same shape as the client history attachments, but joined on fechaactuacion and
                // linea, the actuación columns of clidcto.
                return rama(valores, campos, "clidcto c LEFT JOIN segcli s ON s.icodcli = c.icodcli AND s.dfechaact = c.fechaactuacion AND s.linea = c.linea",
                    donde, formatear(filtros.filtroCliPublicado, "c"), "c.idcarpeta");
            }

            private string condicionOportunidad()
            {
                // An oportunidad filter replaces the client filter rather than adding to it.
                return filtros.filtrarPorOportunidad ? "O.icodopor = " + par(p.ICodOpor) : clienteSiProcede("O.icodcli");
            }

            private string oportunidadesAdjuntos()
            {
                string[] valores = { "O.icodcli", NULO_INT, NULO_INT, NULO_FECHA, CERO, "O.fecha", "O.linea", "O.descripcion", "O.imagen",
                    "'" + OrigenesAdjuntos.AdjuntoOportunidad + "'", NULO_TEXTO, "O.icodopor", "O.id", "O.id", "CAST(8 AS smallint)", "'oporadjun'", "O.subidoftp" };
                string[] campos = nombres(alias.opor_fechaactuacion, alias.opor_linea, alias.opor_fechadcto, alias.opor_lineadcto, alias.opor_nombrecarta);
                return rama(valores, campos, "oporadjun O", condiciones(condicionOportunidad()), null);
            }

            private string oportunidadesDocumentos()
            {
                string[] valores = { "O.icodcli", NULO_INT, NULO_INT, "O.fechaoportunidad", "O.linea", "O.fechadcto", "O.lineadcto", "O.titulo", "O.nombrecarta",
                    "'" + OrigenesAdjuntos.DocumentoOportunidad + "'", NULO_TEXTO, "O.icodopor", "O.id", "O.id", "CAST(9 AS smallint)", "'opordcto'", "O.subidoftp" };
                string[] campos = nombres(alias.opor_fechaactuacion, alias.opor_linea, alias.opor_fechadcto, alias.opor_lineadcto, alias.opor_nombrecarta);
                return rama(valores, campos, "opordcto O", condiciones(condicionOportunidad()), null);
            }

            private string adjuntosObligaciones()
            {
                // Obligation attachments have no line of their own, so A.id fills lineadcto, id
                // and idAdjunto. The client code comes through the LEFT JOIN to
                // clientesobligdetalles and is NULL when no detail row matches.
                string[] valores = { "D.icodcli", NULO_INT, NULO_INT, NULO_FECHA, CERO, "A.fecha", "A.id", "A.descripcion", "A.adjunto",
                    "'" + OrigenesAdjuntos.AdjuntoObligaciones + "'", NULO_TEXTO, NULO_INT, "A.id", "A.id", "CAST(12 AS smallint)", "'cliobligdetailadj'", "A.subidoftp" };
                string[] campos = nombres(alias.clioblig_fechaactuacion, alias.clioblig_linea, alias.clioblig_fechadcto, alias.clioblig_lineadcto, alias.clioblig_nombrecarta);
                // Filtering by obligación uses the detail id alone and skips the client test.
                string condicion = filtros.filtrarPorObligacion ? "A.id_cliobligdetail = " + par(p.ICodOblig) : clienteSiProcede("D.icodcli");
                return rama(valores, campos, "cliobligdetailadj A LEFT JOIN clientesobligdetalles D ON D.id = A.id_cliobligdetail", condiciones(condicion), null);
            }

            private string adjuntosVencimientos()
            {
                string[] valores = { "B.icodcli", NULO_INT, NULO_INT, NULO_FECHA, CERO, "A.fecha", "A.id", "A.descripcion", "A.adjunto",
                    "'" + OrigenesAdjuntos.AdjuntoVencimiento + "'", NULO_TEXTO, NULO_INT, "A.id", "A.id", "CAST(13 AS smallint)", "'cliVenAdj'", "A.subidoftp" };
                string[] campos = nombres(AliasCamposConsultaAdjuntos.FECHAACTUACION, AliasCamposConsultaAdjuntos.LINEA, alias.clivto_fechadcto, alias.clivto_idadjunto, alias.clivto_nombrecarta);
                // Same pattern as obligaciones: filter by idcliven for a vencimiento, otherwise by
                // the client taken from clivencimientos.
                string condicion = filtros.filtrarPorVencimiento ? "A.idcliven = " + par(p.iCodVto) : clienteSiProcede("B.icodcli");
                return rama(valores, campos, "cliVenAdj A LEFT JOIN clivencimientos B ON B.id = A.idcliven", condiciones(condicion), null);
            }

            private string adjuntosSocial()
            {
                // A.linea fills the linea position here, where the other client sources put zero.
                string[] valores = { "A.icodcli", NULO_INT, NULO_INT, NULO_FECHA, "A.linea", "A.fecha", "A.id", "A.titulo", "A.ruta",
                    "'" + OrigenesAdjuntos.AdjuntoSocial + "'", NULO_TEXTO, NULO_INT, "A.id", "A.id", "CAST(21 AS smallint)", "'socieAdjuntos'", "A.subidoftp" };
                string[] campos = nombres(AliasCamposConsultaAdjuntos.FECHAACTUACION, AliasCamposConsultaAdjuntos.LINEA, alias.socieadjunto_fecha,
                    AliasCamposConsultaAdjuntos.LINEADCTO, alias.socieadjunto_nombrecarta);
                // The tipo and linea test applies only with filtrarPorTipoDatosSociales and is
                // added to the client condition.
                List<string> donde = condiciones(clienteSiProcede("A.icodcli"),
                    filtros.filtrarPorTipoDatosSociales ? "A.tipo = " + par(p.Tipo) + " AND A.linea = " + par(p.Linea) : null);
                return rama(valores, campos, "socieAdjuntos A", donde, null);
            }

            private string adjuntosPoderes()
            {
                string[] valores = { "P.icodcli", NULO_INT, NULO_INT, NULO_FECHA, CERO, "A.fecha", "A.linea", "A.descripcion", "A.Imagen",
                    "'" + OrigenesAdjuntos.AdjuntoPoderes + "'", NULO_TEXTO, NULO_INT, "A.inumpoder", "A.idAdjun", "CAST(24 AS smallint)", "'podeadj'", "A.subidoftp" };
                // A poder filter tests the poder number alone; the client code comes from poderes
                // through the LEFT JOIN.
                string condicion = filtros.filtrarPorPoder ? "A.inumpoder = " + par(p.iNumPoder) : clienteSiProcede("P.icodcli");
                return rama(valores, nombresPorDefecto(), "podeadj A LEFT JOIN poderes P ON P.inumpoder = A.inumpoder", condiciones(condicion), null);
            }

            private string adjuntosContrario()
            {
                string[] valores = { "A.icodclicon", NULO_INT, NULO_INT, NULO_FECHA, CERO, "A.fecha", "A.linea", "A.descripcion", "A.imagen",
                    "'" + OrigenesAdjuntos.Adjunto + "'", NULO_TEXTO, NULO_INT, CERO, "A.idAdjun", "CAST(23 AS smallint)", "'contadjun'", "A.subidoftp" };
                // Contrario attachments compare icodclicon with the same client parameter used for
                // clients.
                return rama(valores, nombresPorDefecto(), "contadjun A", condiciones(clienteSiProcede("A.icodclicon")), null);
            }

            private string adjuntosArticulos()
            {
                string[] valores = { NULO_INT, NULO_INT, NULO_INT, NULO_FECHA, CERO, "A.fecha", "A.linea", "A.descripcion", "A.imagen",
                    "'" + OrigenesAdjuntos.Adjunto + "'", NULO_TEXTO, NULO_INT, "A.id", "A.idAdjun", "CAST(25 AS smallint)", "'artadjun'", "A.subidoftp" };
                return rama(valores, nombresPorDefecto(), "artadjun A", condiciones(todo ? null : "A.id = " + par(p.IdArticulo)), null);
            }

            private string adjuntosFicheroPerso()
            {
                string[] valores = { "A.codcolab", NULO_INT, NULO_INT, NULO_FECHA, "A.linea", "A.fecha", "A.linea", "A.descripcion", "A.imagen",
                    "'" + OrigenesAdjuntos.Adjunto + "'", NULO_TEXTO, NULO_INT, CERO, "A.idAdjun", "CAST(22 AS smallint)", "'attach'", "A.subidoftp" };
                // The first column is named codcolab even with standard names. In a UNION ALL the
                // first branch's names are the ones returned, so codcolab only shows when this
                // branch comes first or stands alone.
                string[] campos = nombres(AliasCamposConsultaAdjuntos.FECHAACTUACION, "linea", AliasCamposConsultaAdjuntos.FECHADCTO,
                    AliasCamposConsultaAdjuntos.LINEADCTO, AliasCamposConsultaAdjuntos.NOMBRECARTA, icodcli: "codcolab");
                // Both the collaborator code, sent as the client parameter, and the type parameter
                // must match.
                List<string> donde = condiciones(todo ? null : "A.codcolab = " + par(p.iCodCli) + " AND A.tipo = " + par(p.Tipo));
                return rama(valores, campos, "attach A", donde, null);
            }

            private string adjuntosExpedientes()
            {
                string[] valores = { NULO_INT, "E.inumexp", "E.iyear", NULO_FECHA, CERO, "E.fecha", "E.linea", "E.descripcion", "E.imagen",
                    OrigenesAdjuntos.BuildSQLOrigen("E"), NULO_TEXTO, NULO_INT, CERO, "E.idAdjun", "CAST(1 AS smallint)", "'expadjun'", "E.subidoftp" };
                string[] campos = nombres(alias.expadjun_fechaactuacion, alias.expadjun_lineaactu, alias.expadjun_fechadcto,
                    alias.expadjun_lineadcto, AliasCamposConsultaAdjuntos.NOMBRECARTA, alias.expadjun_idadjun);

                List<string> donde;
                // Priority as in the client attachments: factura, then proforma, then previsión de
                // cobro, which tests no client here. Otherwise the expediente condition applies,
                // plus the phase id when filtrarPorFase is set.
                if (filtros.filtrarPorFactura)
                    donde = condiciones(condicionFactura("E", "numfacturaor", "yearfactor", "codsubusuor", "serieor", true));
                else if (filtros.filtrarPorProforma)
                    donde = condiciones(condicionProforma("E"));
                else if (filtros.filtrarPorPrevisionCobro)
                    donde = condiciones("E.origen = 14", "E.idprevcobro = " + par(p.iCodPrevCobro));
                else
                    donde = condiciones(condicionExpediente("E"), filtros.filtrarPorFase ? "E.idfaseseg = " + par(p.IdFaseSeg) : null);

                // filtroExpPublicado gets {0} = E and {1} = X, the expedien alias that
                // desdeExpediente joins in when this filter is present.
                string texto = formatear(filtros.filtroAdjuntosExp, "E") + formatear(filtros.filtroExpPublicado, "E", "X");
                return rama(valores, campos, desdeExpediente("expadjun", "E", null), donde, texto, "E.idcarpeta");
            }

            /// <summary>
            /// Serves both HistorialExpedienteAdjuntos and HistorialFaseExpedienteAdjuntos and
            /// always reads expimage. porFase filters by the follow-up's phase and ignores the
            /// actuación filter.
            /// </summary>
            private string historialExpedienteAdjuntos(bool porFase)
            {
                string[] valores = { NULO_INT, "e.inumexp", "e.iyear", "e.dfechaactuacion", "e.lineaactu", "e.fecha", "e.linea", "e.descripcion", "e.imagen",
                    "'" + OrigenesAdjuntos.AdjuntoHistorial + "'", "s.sactuacion", NULO_INT, CERO, "e.idAdjun", "CAST(2 AS smallint)", "'expimage'", "e.subidoftp" };
                string[] campos = nombres(alias.expimagedcto_fechaactuacion, alias.expimagedcto_linea, alias.expimagedcto_fechadcto,
                    alias.expimagedcto_lineadcto, AliasCamposConsultaAdjuntos.NOMBRECARTA);
                // With porFase the s.idfaseseg test also drops attachments that have no segexp
                // row, since their s columns are NULL.
                List<string> donde = condiciones(condicionExpediente("e"),
                    porFase ? "s.idfaseseg = " + par(p.IdFaseSeg) : null,
                    !porFase && filtros.filtrarPorActuacion ? "e.dfechaactuacion = " + par(p.FechaActuacion) + " AND e.lineaactu = " + par(p.Linea) : null,
                    condicionUsuarios("s"));
                string joins = " LEFT JOIN segexp s ON s.inumexp = e.inumexp AND s.iyear = e.iyear AND s.dfechaact = e.dfechaactuacion AND s.linea = e.lineaactu";
                return rama(valores, campos, desdeExpediente("expimage", "e", joins), donde, formatear(filtros.filtroExpPublicado, "e", "X"), "e.idcarpeta");
            }

            private string historialExpedienteDocumentos()
            {
                string[] valores = { NULO_INT, "e.inumexp", "e.iyear", "e.fechaactuacion", "e.linea", "e.fechadcto", "e.lineadcto", "e.titulo", "e.nombrecarta",
                    "'" + OrigenesAdjuntos.DocumentoHistorial + "'", "s.sactuacion", NULO_INT, CERO, "e.idAdjun", "CAST(3 AS smallint)", "'expedcto'", "e.subidoftp" };
                string[] campos = nombres(alias.expimagedcto_fechaactuacion, alias.expimagedcto_linea, alias.expimagedcto_fechadcto,
                    alias.expimagedcto_lineadcto, AliasCamposConsultaAdjuntos.NOMBRECARTA);
                List<string> donde = condiciones(condicionExpediente("e"),
                    filtros.filtrarPorActuacion ? "e.fechaactuacion = " + par(p.FechaActuacion) + " AND e.linea = " + par(p.Linea) : null,
                    condicionUsuarios("s"));
                // Joins segexp on fechaactuacion and linea, the actuación columns of expedcto.
                string joins = " LEFT JOIN segexp s ON s.inumexp = e.inumexp AND s.iyear = e.iyear AND s.dfechaact = e.fechaactuacion AND s.linea = e.linea";
                return rama(valores, campos, desdeExpediente("expedcto", "e", joins), donde, formatear(filtros.filtroExpPublicado, "e", "X"), "e.idcarpeta");
            }

            private string[] valoresDocs(string origen)
            {
                // Both document sources share this row shape: D.id fills lineadcto, id and
                // idAdjunto, and only the origen expression differs.
                return new[] { "D.icodcli", "D.inumexp", "D.iyear", "D.fecha", "D.linea", "D.fechaAlta", "D.id", "D.titulo", "D.ruta",
                    origen, NULO_TEXTO, NULO_INT, "D.id", "D.id", "CAST(4 AS smallint)", "'docs'", "D.subidoftp" };
            }

            private string[] camposDocs()
            {
                return nombres(alias.documentos_fechaactuacion, AliasCamposConsultaAdjuntos.LINEA, alias.documentos_fechadcto,
                    alias.documentos_lineadcto, alias.documentos_nombrecarta);
            }

            private string documentos()
            {
                string porExpediente = null;
                // With filtrarDocPorExpediente and filtrarPorExp both set, the test uses the
                // document's invoice columns and invoice parameters, without serie or origin. With
                // filtrarDocPorExpediente alone it uses expediente number and year.
                if (filtros.filtrarDocPorExpediente)
                    porExpediente = filtros.filtrarPorExp
                        ? condicionFactura("D", "inumfactura", "yearfact", "codsubusu", null, false)
                        : string.Format("D.inumexp = {0} AND D.iyear = {1}", par(p.iNumExp), par(p.iYear));
                List<string> donde = condiciones(filtros.filtrarDocPorCliente ? "D.icodcli = " + par(p.iCodCli) : null, porExpediente,
                    filtros.filtrarDocPorTipoEntidad ? "D.tipoEntidad LIKE " + par(p.TipoEntidadDoc) : null);
                // Rows whose tipoEntidad is 'clientes' get origin 'Adj.', all others 'Doc.'.
                return rama(valoresDocs("CASE WHEN D.tipoEntidad LIKE 'clientes' THEN 'Adj.' ELSE 'Doc.' END"), camposDocs(), "docs D", donde, null, "D.idcarpeta");
            }

            private string docsMN()
            {
                string condicion;
                // Factura comes first. Next comes the expediente condition when any expediente
                // source is in the query, though that condition may be empty. Otherwise the client
                // is used. The separate 'docsmn' key lets this branch sit next to documentos even
                // though both read docs.
                if (filtros.filtrarPorFactura)
                    condicion = condicionFactura("D", "inumfactura", "yearfact", "codsubusu", "serie", false);
                else if (hayExpedientes)
                    condicion = condicionExpediente("D");
                else
                    condicion = clienteSiProcede("D.icodcli");
                return rama(valoresDocs("'" + OrigenesAdjuntos.DocumentoMN + "'"), camposDocs(), "docs D", condiciones(condicion), null, "D.idcarpeta");
            }
        }
    }
}
