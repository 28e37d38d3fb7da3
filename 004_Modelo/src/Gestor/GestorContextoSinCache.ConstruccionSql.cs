/*
 * Builds the SQL a gestor runs and a readable summary of its criteria. ConstruirConsultaBase loops
 * over companies and active databases, normalises each stored query with SanitizarCapitalizacion
 * and hands it to ConstruirConsulta, which adds extra select columns and summaries and, through
 * incluirParteWhere and crearParteWhere, wraps it as a derived table filtered by the filters, date
 * filter and user restriction. Profile and perso markers are then filled or removed and the pieces
 * joined with union all. ConstruirConsultaLegible walks the button filters to produce the text
 * shown with results, and the remaining helpers build pivot column lists and account-balance
 * joins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Text;
using System.Text.RegularExpressions;
using Modelo.Entidades;
using Modelo.Conversores;
using Modelo.Logs;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor
{
    public partial class GestorContextoSinCache
    {
        /// <summary>
        /// Each database query of a company is wrapped in parentheses and joined with union all,
        /// and the company blocks are joined the same way, so every source must return compatible
        /// columns; e.g. two companies with two databases each give ((q1) union all (q2)) union all
        /// ((q3) union all (q4)). camposObligatorios may be null and may be replaced by
        /// AñadirCamposPorEdades.
        /// </summary>
        private string ConstruirConsultaBase(List<int> empresas, List<Modelo.Entidades.gestorcolumna> columnas, List<filtro> filtros, List<gestorbasedatos> basedatosActivas, int idgrupo, int codusu, string filtroFecha, string operacion, List<gestorresumen> resumenes, List<gestorcolumna> sqlAdicional, List<int> idsColumnasDashBoard, List<string> camposObligatorios = null)
        {
            string consultaBase = "";
            int? confIndiv;
            confIndiv = null;
            Modelo.Entidades.tipogestor objTipoGestor = ObtenerTipoGestor();
            string campoUsuario = objTipoGestor.campoUsuario;

            foreach (int idEmpresa in empresas)
            {
                // The per-company personal configuration is passed to ConstruirConsulta as its
                // codusu, so it drives the user restriction added by crearParteWhere.
                confIndiv = configuracionPersonal(idEmpresa, operador, codusu, idgrupo);
                string consultaMultiBD = "";
                foreach (gestorbasedatos objGestorBD in basedatosActivas)
                {
                    if (!string.IsNullOrEmpty(objGestorBD.tabla))
                    {
                        // Once an earlier, already lowercased query of this company contains a
                        // tipobd in ( list, a database with a tabla value is merged into that list
                        // instead of adding another subquery; e.g. tipobd in (1) followed by tabla
                        // 2 becomes tipobd in (2, 1).
                        if (consultaMultiBD.Contains("tipobd in ("))
                        {
                            consultaMultiBD = consultaMultiBD.Replace("tipobd in (", "tipobd in (" + objGestorBD.tabla + ", ");
                            continue;
                        }
                    }
                    string columnaCascara = SanitizarCapitalizacion(objGestorBD.consultaDatos);
                    string columnaReemplazada = ReemplazarInstanciaEmpresa(columnaCascara, instancia, idEmpresa);
                    // The alias names company and database, e.g. company 5 and database 2 give
                    // E5T2; it becomes both the derived table alias and the Tabla column value.
                    string columnaFiltrada = ConstruirConsulta(columnaReemplazada, idEmpresa, filtros, "E" + idEmpresa + "T" + objGestorBD.id, confIndiv, campoUsuario, filtroFecha, operacion, resumenes, objGestorBD.id, sqlAdicional);
                    // Profile fields are joined only when the profile is available and the query
                    // carries the marker; otherwise both profile markers are stripped so they
                    // never reach the SQL.
                    if (PerfilDisponible && columnaFiltrada.Contains(MARCA_CAMPOS_PERFIL))
                    {
                        List<Entidades.campoPerfil> listaCamposPerfil = servPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true);

                        List<string> columnasDashBoard = columnas.Where(x => idsColumnasDashBoard.Contains(x.idcolumna)).Select(x => x.nombre).ToList();

                        // Keeps a profile field when its id is named by a visible column, an
                        // active filter or camposObligatorios, or by a dashboard column; a null
                        // camposObligatorios counts as not mandatory because ?.Contains then
                        // yields null, not true.
                        listaCamposPerfil = listaCamposPerfil.Where(x =>
                                                !(!columnas.Any(y => y.visible && y.nombre == x.id.ToString())
                                                &&
                                                !filtros.Any(y => y.activado && y.nombre == x.id.ToString())
                                                &&
                                                camposObligatorios?.Contains(x.id.ToString()) != true)
                                                || columnasDashBoard.Contains(x.id.ToString())
                                                ).ToList();

                        columnaFiltrada = incluirConsultaPerfil(columnaFiltrada, listaCamposPerfil, idEmpresa);
                    }
                    else
                    {
                        columnaFiltrada = columnaFiltrada.Replace(MARCA_CAMPOS_PERFIL, "");
                        columnaFiltrada = columnaFiltrada.Replace(MARCA_JOIN_PERFIL, "");
                    }
                    // The marker becomes a subusu filter only when the own time-control setting is
                    // on and a nonzero codusu is given; otherwise it is removed.
                    if (PerfilDisponible && columnaFiltrada.Contains(MARCA_CONTROL_USUARIOS) && configuracion.bMostrarControlHorarioPropio && codusu != 0)
                    {
                        columnaFiltrada = columnaFiltrada.Replace(MARCA_CONTROL_USUARIOS, "where act.subusu = " + codusu);
                    }
                    else
                    {
                        columnaFiltrada = columnaFiltrada.Replace(MARCA_CONTROL_USUARIOS, "");
                    }

                    // Perso fields are added only for gestor types that support them and only
                    // where the query has the [camposperso] placeholder.
                    if (Servicios.ServicioPerso.ServicioPerso.esGestorConPerso(IdTipoGestor) && columnaFiltrada.Contains("[camposperso]"))
                    {
                        var listaCamposPerso = servPerso.ObtenerCamposFromModulo(instancia, numEmpresa, IdTipoGestor);

                        // Extends camposObligatorios through ref, so the added ids also count for
                        // later databases and companies within this same call.
                        AñadirCamposPorEdades(columnas, ref camposObligatorios);

                        // Perso columns are addressed as IdTipoGestor * ID_BASE_PIVOT + perso id;
                        // a field is kept when that id is a visible column, mandatory, an active
                        // filter, appears as [id] in filtroFecha, or is a dashboard column.
                        listaCamposPerso = listaCamposPerso.Where(x => !(!columnas.Any(y => y.visible && y.idcolumna == IdTipoGestor * ID_BASE_PIVOT + x.id)
                                          && camposObligatorios?.Contains((IdTipoGestor * ID_BASE_PIVOT + x.id).ToString()) != true
                                          && !filtros.Any(y => y.activado && y.idfiltro == IdTipoGestor * ID_BASE_PIVOT + x.id)
                                          && !filtroFecha.Contains(string.Format("[{0}]", IdTipoGestor * ID_BASE_PIVOT + x.id)))
                                          || idsColumnasDashBoard.Contains(IdTipoGestor * ID_BASE_PIVOT + x.id)
                                          ).ToList();

                        columnaFiltrada = Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, columnaFiltrada, -1, listaCamposPerso);
                    }
                    // The first subquery gets no separator; each later one is prefixed with union
                    // all.
                    consultaMultiBD += string.Format("{0}({1}) ", (consultaMultiBD != "") ? " union all " : "", columnaFiltrada);
                }
                consultaBase += string.Format("{0}({1}) ", (consultaBase != "") ? " union all " : "", consultaMultiBD);
            }
            // The ORDER BY applies to the whole union, so campoOrdenar must name a column that
            // every branch returns.
            if (!string.IsNullOrEmpty(objTipoGestor.campoOrdenar)) consultaBase += string.Format(" ORDER BY {0}", objTipoGestor.campoOrdenar);
            // Setting the DebugGestorQuery app setting to 1 logs the final SQL text.
            if (ConfigurationManager.AppSettings["DebugGestorQuery"] == "1") LogManager.RecordMessage(consultaBase, LogManager.MessageType.TEST_ERROR);
            return consultaBase;
        }

        /// <summary>
        /// Collects extra mandatory perso ids for columns that combine several fields, creating the
        /// list when it is null and adding each id only once. Column campo values here are
        /// comma-separated ids already offset by IdTipoGestor * ID_BASE_PIVOT.
        /// </summary>
        private void AñadirCamposPorEdades(List<gestorcolumna> columnas, ref List<string> camposObligatorios)
        {
            if (camposObligatorios == null) camposObligatorios = new List<string>();
            foreach (var campo in columnas)
                if (campo.campo.Contains("[todasfechasclave]"))
                {
                    // For the [todasfechasclave] form, the id before the first comma picks a perso
                    // field whose tab supplies the ids to add.
                    var subcampo = campo.campo.Substring(0, campo.campo.IndexOf(','));
                    var idpestana = Factorias.Servicios.ServicioPerso.buscarCampoPerso(instancia, numEmpresa, Convert.ToInt32(subcampo) - IdTipoGestor * ID_BASE_PIVOT).idPestana;
                    // DataTable.Select with columna = 0 keeps only that tab's rows whose columna
                    // is 0; those with a marcaControl are added back with the offset.
                    var campospestana = Factorias.Servicios.ServicioPerso.ObtenerCamposFromPestana(instancia, new[] { idpestana }, true, false, false).Select("columna = 0");
                    for (int i = 0; i < campospestana.Length; i++)
                    {
                        if (campospestana[i]["marcaControl"] is DBNull) continue;
                        var nombre = Convert.ToString(Convert.ToInt32(campospestana[i]["id"]) + IdTipoGestor * ID_BASE_PIVOT);
                        if (!camposObligatorios.Contains(nombre))
                            camposObligatorios.Add(nombre);
                    }
                }
                else if (campo.campo.Contains(","))
                {
                    // The first id is skipped and each later one is added as written when its
                    // perso field has a marcaControl; e.g. with offset B, ids X,Y,Z check perso
                    // fields Y-B and Z-B.
                    var campos = campo.campo.Split(',');
                    for (int i = 1; i < campos.Length; i++)
                    {
                        var campoperso = Factorias.Servicios.ServicioPerso.buscarCampoPerso(instancia, numEmpresa, Convert.ToInt32(campos[i]) - IdTipoGestor * ID_BASE_PIVOT);
                        if (campoperso != null && campoperso.marcaControl != null)
                        {
                            if (!camposObligatorios.Contains(campos[i]))
                                camposObligatorios.Add(campos[i].ToString());
                        }
                    }
                }
        }

        /// <summary>
        /// Lowercases the whole query except @{...} tokens, which lose their wrapper and keep their
        /// original case; e.g. SELECT @{Nombre} FROM T becomes select Nombre from t.
        /// </summary>
        private static string SanitizarCapitalizacion(string consulta)
        {
            var target = new StringBuilder(consulta.ToLower());
            foreach (var campo in new Regex("@{[^}]*}").Matches(consulta).Cast<Match>().Select(x => x.Value))
                target.Replace(campo.ToLower(), campo.Substring(2, campo.Length - 3));
            // ConstruirConsulta looks for , MARCAFROM in upper case, so the lowered marker is
            // restored here.
            target.Replace("marcafrom", "MARCAFROM");
            return target.ToString();
        }

        /// <summary>
        /// Construye la consulta SQL completa a partir de la consulta base única (sin filtros)
        /// de un gestor.
        /// </summary>
        private string ConstruirConsulta(string consultaBase, int idEmpresa, List<filtro> filtros, string tabla, int? codusu, string campoUsuario, string filtroFecha, string operacion, List<gestorresumen> resumenes, int idgestorbasedatos, List<gestorcolumna> sqlAdicional)
        {
            // An empty stored query short-circuits to an empty string with no extra columns or
            // WHERE.
            if (string.IsNullOrEmpty(consultaBase)) return "";

            string consultaFinal = consultaBase;
            // Each extra SQL column uses parteSqlResto when it is tied to a different database and
            // parteSql otherwise; the joined list is lowercased.
            string sqlAdicionalFinal = string.Join(",", sqlAdicional.Select(x => x.parteSqlIdgestorbasedatos > 0 && x.parteSqlIdgestorbasedatos != idgestorbasedatos ? x.parteSqlResto : x.parteSql).ToArray()).ToLower();

            // Extra select list, e.g. tabla E5T2 and company 5 give , 'E5T2' as Tabla, 5 as
            // empresaBD followed by any additional columns.
            string selectDatosExtra = string.Format(", '{0}' as Tabla, {1} as empresaBD{2}{3} ", tabla, idEmpresa, sqlAdicionalFinal != "" ? "," : "", ReemplazarInstanciaEmpresa(sqlAdicionalFinal, instancia, idEmpresa));

            //Resumenes (el resultado del case se devuelve en lugar del from cuando se usa la sentencia marcafrom)
            string strResumenes = "";
            string strSubResumen = "{0} as [{1}]";
            // Each summary with caseSql becomes one more column named after it, e.g. , caseSql as
            // [nombre].
            foreach (gestorresumen objResumen in resumenes)
            {
                if (!string.IsNullOrEmpty(objResumen.caseSql))
                    strResumenes = strResumenes + ", " + string.Format(strSubResumen, objResumen.caseSql, objResumen.nombre);
            }
            if (strResumenes != "") selectDatosExtra += strResumenes;

            //Inclusión del Where
            if (consultaFinal.ToUpper().Contains(", MARCAFROM"))
                consultaFinal = consultaFinal.Replace(", MARCAFROM", selectDatosExtra);
            else
            {
                // Without the marker the extra columns are inserted just before the last FROM in
                // the text; if there is none, nothing is inserted.
                int pos = consultaFinal.ToUpper().LastIndexOf("FROM");
                if (pos >= 0) consultaFinal = consultaFinal.Insert(pos, selectDatosExtra);
            }
            // Wrapping happens after the columns are added, so the derived table exposes Tabla,
            // empresaBD and the summaries to the outer WHERE.
            consultaFinal = incluirParteWhere(consultaFinal, tabla, filtros, idEmpresa, codusu, campoUsuario, filtroFecha, operacion);

            return consultaFinal;
        }

        /// <summary>
        /// Turns the query into Select [nombreempresa,] * from ( inner ) alias and appends the
        /// filters. When the last WHERE follows the last FROM, the alias goes before it so that
        /// WHERE moves outside: select a from t where x=1 with alias E5T2 becomes Select * from (
        /// select a from t  ) E5T2 where x=1, and new conditions are added as AND ( ... ).
        /// </summary>
        private string incluirParteWhere(string consultaFinal, string tabla, List<filtro> filtros, int idEmpresa, int? codusu, string campoUsuario, string filtroFecha, string operacion)
        {
            //Incluye la parte where para filtrar la consulta
            int pos2 = consultaFinal.ToUpper().LastIndexOf("FROM");
            int pos = consultaFinal.ToUpper().LastIndexOf("WHERE");
            if (pos >= 0 && pos > pos2) consultaFinal = consultaFinal.Insert(pos, " ) " + tabla + " "); else consultaFinal = consultaFinal + " ) " + tabla + " ";
            consultaFinal = "Select " + AgregarNombreEmpresa(idEmpresa) + "* from ( " + consultaFinal;
            // An empty column map is passed, so crearParteWhere makes no column-name substitutions
            // on this path.
            string parteWhere = crearParteWhere(filtros, idEmpresa, codusu, campoUsuario, filtroFecha, operacion, new Dictionary<string, string>(), tabla);
            if (parteWhere != "")
            {
                // Extends the existing outer WHERE with AND, or starts a new one.
                if (pos >= 0 && pos > pos2)
                    consultaFinal = consultaFinal + " AND ( " + parteWhere + " )";
                else
                    consultaFinal = consultaFinal + " WHERE " + parteWhere;
            }

            return consultaFinal;
        }

        /// <summary>
        /// Only some gestor types, read from the class-level objTipoGestor, get a literal
        /// nombreempresa column; others get an empty string. Names are cached per instance and
        /// company in listaEmpresas, so buscarEmpresa runs once per pair.
        /// </summary>
        private string AgregarNombreEmpresa(int idEmpresa)
        {
            switch (objTipoGestor.idtipogestor)
            {
                case 3:
                case 6:
                case 13:
                case 20:
                    // A null instancia is cached under the empty key.
                    string key = instancia ?? "";
                    if (!listaEmpresas.ContainsKey(key)) listaEmpresas.Add(key, new Dictionary<int, string>());
                    if (!listaEmpresas[key].ContainsKey(idEmpresa)) listaEmpresas[key].Add(idEmpresa, servComun.buscarEmpresa(instancia, idEmpresa).snombreprocu);
                    string nomEmpresa = listaEmpresas[key][idEmpresa];
                    // Quotes are doubled so the name can sit inside a SQL string literal, e.g. A'B
                    // becomes 'A''B'.
                    if (nomEmpresa.Contains("'")) nomEmpresa = nomEmpresa.Replace("'", "''");
                    return "'" + nomEmpresa + "' as nombreempresa,";
            }

            return "";
        }

        /// <summary>
        /// Builds the WHERE text without the keyword. Active filters are grouped by grupo and,
        /// within a group, by campo; clauses for one campo, the campos of a group and the groups
        /// themselves are all joined with operacion. FiltroAdicional comes first, then the date
        /// filter and the user restriction are joined with AND.
        /// </summary>
        private string crearParteWhere(List<filtro> filtros, int idEmpresa, int? codusu, string campoUsuario, string filtroFecha, string operacion, Dictionary<string, string> columnas, string tabla)
        {
            string consultaWhere = "";

            var consultasGrupos = new Dictionary<string, Dictionary<string, string>>();
            foreach (filtro objFiltro in filtros)
            {
                // Reset for each filter, then reloaded below with the clause already built for the
                // same campo in the same group.
                consultaWhere = "";
                // Inactive or fieldless filters and the database and company selectors never
                // produce SQL here; profile filters are skipped as well.
                if (!objFiltro.activado || objFiltro.campo == null || objFiltro.SubTipoBoton == TipoBoton.BaseDatos || objFiltro.SubTipoBoton == TipoBoton.Empresa) continue;

                if (esFiltroPerfil(objFiltro)) continue;
                if (!consultasGrupos.Keys.Contains(objFiltro.grupo)) consultasGrupos.Add(objFiltro.grupo, new Dictionary<string, string>());
                var consultasFiltro = consultasGrupos[objFiltro.grupo];
                if (consultasFiltro.Keys.Contains(objFiltro.campo))
                    consultaWhere = consultasFiltro[objFiltro.campo];
                else
                    consultasFiltro.Add(objFiltro.campo, "");
                string sqlBase = objFiltro.consultaSql;
                // A consultaSql containing ? holds per-company parts written company?sql and
                // separated by &; e.g. 1?a=1&2?b=2 gives b=2 for company 2. A ? at index 0 does
                // not take this path.
                if (sqlBase.IndexOf('?') > 0)
                {
                    var arrParteSql = sqlBase.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                    string parteValida = "";
                    bool parteOtrasEmpresas = false;
                    foreach (var parteSql in arrParteSql)
                    {
                        var arrParteSqlEmpresa = parteSql.Split('?');
                        int idEmpresaSql = 0;
                        if (arrParteSqlEmpresa.Length == 2 && int.TryParse(arrParteSqlEmpresa[0], out idEmpresaSql))
                        {
                            parteOtrasEmpresas = !string.IsNullOrEmpty(arrParteSqlEmpresa[1]);
                            if (idEmpresaSql == idEmpresa)
                            {
                                parteValida = arrParteSqlEmpresa[1];
                                break;
                            }
                        }
                    }
                    // When no part matches and the last part read had SQL, 1 = 2 is used so the
                    // filter matches no row for this company, e.g. company 3 with 1?a=1&2?b=2.
                    if (parteOtrasEmpresas && parteValida == "") parteValida = "1 = 2";
                    sqlBase = parteValida;
                }
                // incluirVacios widens the clause to empty or to non-empty values, and the
                // combined text is then negated as a whole when negacion is set.
                sqlBase = ConstruirConsultaVacios(sqlBase, objFiltro.campo, objFiltro.incluirVacios);
                if (objFiltro.negacion == true && !string.IsNullOrEmpty(sqlBase)) sqlBase = " NOT( " + sqlBase + ")";
                List<string> otrosCampos = new List<string>();
                if (!string.IsNullOrEmpty(objFiltro.otroscampos)) otrosCampos = objFiltro.otroscampos.Split('|').ToList();
                otrosCampos.Add(objFiltro.campo.ToLower());

                foreach (string otroCampo in otrosCampos)
                {
                    // Plain text replacement of the campo and otroscampos names by mapped column
                    // expressions.
                    if (columnas.ContainsKey(otroCampo)) sqlBase = sqlBase.Replace(otroCampo, columnas[otroCampo]);
                }

                // Empty clauses are dropped so they leave no dangling operator.
                if (!string.IsNullOrEmpty(sqlBase)) consultaWhere += (consultaWhere != "" ? operacion : "") + sqlBase;

                consultasFiltro[objFiltro.campo] = consultaWhere;
            }

            // The final text restarts here from FiltroAdicional, passed through
            // ReemplazarInstanciaEmpresa for this company, or from empty.
            if (FiltroAdicional != "")
                consultaWhere = ReemplazarInstanciaEmpresa(FiltroAdicional, instancia, idEmpresa);
            else
                consultaWhere = "";
            // E.g. a group with x=1 and x=2 on one campo and y=3 on another, with operacion AND,
            // gives ( ( x=1 AND x=2 ) AND ( y=3 ) ); groups with only blank clauses add nothing.
            foreach (string keyGrupo in consultasGrupos.Keys)
            {
                var grupo = consultasGrupos[keyGrupo];
                string strGrupo = "";
                foreach (string key in grupo.Keys)
                    if (grupo[key].Trim() != "")
                        strGrupo = strGrupo + (strGrupo != "" ? operacion : "") + "( " + grupo[key] + " )";
                if (strGrupo != "")
                    consultaWhere = consultaWhere + (consultaWhere != "" ? operacion : "") + "( " + strGrupo + " )";
            }

            //Añado el filtro de la fecha
            if (filtroFecha != "")
                consultaWhere = consultaWhere + (consultaWhere != "" ? " AND " : "") + "( " + filtroFecha + " )";

            //Se aplican los filtros del usuario delegado
            if (!string.IsNullOrEmpty(campoUsuario) && codusu != null)
            {
                // The user restriction applies only with both a campoUsuario and a codusu; the two
                // names compared case-insensitively below get subqueries, any other is a plain
                // equality.
                consultaWhere += consultaWhere != "" ? " AND " : "";
                if (campoUsuario.Equals("exclipro", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Matches idexp against inumexp * 10000 + iyear from exclipro rows of that
                    // user's tipobd 1 clients; the bigint cast makes the product a bigint.
                    consultaWhere += string.Format(" idexp IN (SELECT EX.inumexp * CAST(10000 as bigint) + EX.iyear FROM exclipro EX INNER JOIN clientes C ON EX.icodcli = C.icodcli WHERE C.tipobd = 1 AND C.CodSubUSu = {0})", codusu.Value.ToString());
                }
                else if (campoUsuario.Equals("clitrabajadores", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Correlated on tabla, the derived table alias, so a row is kept when its
                    // client is linked through clitrabajadores to a client whose CodSubUSu is the
                    // user.
                    consultaWhere += string.Format(" EXISTS ( SELECT * FROM clitrabajadores INNER JOIN clientes clitrab ON clitrabajadores.icodclitrabajador = clitrab.icodcli WHERE clitrabajadores.icodcli = {0}.icodcli AND clitrab.CodSubUSu = {1} ) ", tabla, codusu.Value.ToString());
                }
                else
                {
                    // E.g. campoUsuario codsubusu and codusu 12 give codsubusu = 12.
                    consultaWhere = consultaWhere + campoUsuario + " = " + codusu.Value.ToString();
                }
            }

            return consultaWhere;
        }

        #region Auxiliares

        /// <summary>
        /// Joins two parts with intermedio only when both have text; with one empty the other is
        /// returned alone, and with both empty the result is intermedio by itself.
        /// </summary>
        public static string concatenarString(string parte1, string parte2, string intermedio)
        {
            if (string.IsNullOrEmpty(parte1) && !string.IsNullOrEmpty(parte2))
                return parte2;
            if (string.IsNullOrEmpty(parte2) && !string.IsNullOrEmpty(parte1))
                return parte1;
            return parte1 + intermedio + parte2;
        }
        #endregion

        /// <summary>
        /// Fills the [TABLASALDO], [CAMPOSALDO] and [CAMPONOMBRECUENTA] placeholders with one union
        /// all branch per exercise of the current company, so balances and account names span every
        /// exercise table.
        /// </summary>
        private string reemplazarCuentas(string consulta)
        {
            //Plantillas de las consultas de saldo y nombre de cuenta, una por cada ejercicio de la empresa
            string queryNumeros = "select * from ejercici where icodprocu = " + numEmpresa;
            // Haber entries are negated and take cuentahaber while debe entries keep their sign
            // and take cuentadebe, so summing per account gives the net balance.
            string queryBaseDiario = "select case when tipo = 'H' then -1*ImporteEuro else ImporteEuro end as importe,\r\n                                case when tipo =  'H' then cuentahaber else cuentadebe end as cuenta\r\n                                from [{0}diario]";
            string queryPrincipalCuentas = "left join (select sum (importe) as cliSaldo, cuenta from({0}) T\r\n                                        group by cuenta) TT on TT.cuenta = clientes.cuencont";
            string queryNombreCuentaBase = "(select top(1) descripcion from\r\n              ({0}) TTT) as nombreCuenta";
            string queryNombreCuenta = "select descripcion from [{0}cuentas]\r\n               where clientes.cuencont = numcta";

            string campoCliSaldo = "";
            string campoNombreCuenta = "";

            //Se obtienen los ejercicios de la empresa
            var TablaEjerciciosEmpresa = ServicioGestorConsultas.obtenerDatos(this.instancia, true, numEmpresa, queryNumeros);
            foreach (DataRow row in TablaEjerciciosEmpresa.Rows)
            {
                // The ejercici column is unboxed straight to int, so it must hold an int; its
                // value prefixes the table names, e.g. 1 gives [1diario] and [1cuentas].
                int numEjercicio = (int)row["ejercici"];

                string queryCliSaldo = string.Format(queryBaseDiario, numEjercicio);
                string queryNombreCuentaGestor = string.Format(queryNombreCuenta, numEjercicio);

                campoCliSaldo = campoCliSaldo + (campoCliSaldo != "" ? " union all " : "") + queryCliSaldo;
                campoNombreCuenta = campoNombreCuenta + (campoNombreCuenta != "" ? " union all " : "") + queryNombreCuentaGestor;
            }
            if (campoCliSaldo != "")
            {
                // The balance join sums importe per cuenta and matches clientes.cuencont; the name
                // subquery takes the first description found across exercises.
                queryPrincipalCuentas = string.Format(queryPrincipalCuentas, campoCliSaldo);
                queryNombreCuentaBase = string.Format(queryNombreCuentaBase, campoNombreCuenta);

                consulta = consulta.Replace("[TABLASALDO]", queryPrincipalCuentas);
                consulta = consulta.Replace("[CAMPOSALDO]", "TT.cliSaldo");
                consulta = consulta.Replace("[CAMPONOMBRECUENTA]", queryNombreCuentaBase);
            }
            else
            {
                // With no exercises the placeholders still resolve, to a zero balance and a
                // constant name, so the query text keeps its shape.
                consulta = consulta.Replace("[TABLASALDO]", "");
                consulta = consulta.Replace("[CAMPOSALDO]", "0 as cliSaldo");
                consulta = consulta.Replace("[CAMPONOMBRECUENTA]", "'''' as nombreCuenta");
            }

            return consulta;
        }

        /// <summary>
        /// incluirVacios 1 adds rows whose campo is null or empty text, -1 adds rows with a
        /// non-empty value, and 0 or any other value leaves the clause as it is. With an empty
        /// clause, 1 or -1 becomes the whole condition, e.g. campo cod with 1 gives ( [cod] is null
        /// or CONVERT( VARCHAR, [cod]) = '' ).
        /// </summary>
        private string ConstruirConsultaVacios(string sqlBase, string campo, int incluirVacios)
        {
            if (string.IsNullOrEmpty(sqlBase))
            {
                if (incluirVacios == 0) return sqlBase;
                if (incluirVacios == 1) return string.Format(" ( [{0}] is null or CONVERT( VARCHAR, [{0}]) = '' ) ", campo);
                if (incluirVacios == -1) return string.Format(" ( {0} is not null and {0} <> CONVERT( VARCHAR, '') ) ", campo);
            }
            else
            {
                if (incluirVacios == 1) return string.Format(" ( ({0}) OR ( [{1}] is null or CONVERT( VARCHAR, [{1}]) = ''  ) ) ", sqlBase, campo);
                if (incluirVacios == -1) return string.Format(" ( ({0}) OR ( {1} is not null and CONVERT( VARCHAR, {1}) <> ''  ) ) ", sqlBase, campo);
            }
            return sqlBase;
        }

        /// <summary>
        /// Appends valor to a comma-separated list wrapped in the optional characters, where a null
        /// char adds nothing; e.g. [1] plus 2 with [ and ] gives [1], [2]. Values that strVacio
        /// treats as empty leave the list unchanged.
        /// </summary>
        public static string actualizarParteIn(string parteInSql, string valor, char? charApertura = null, char? charCierre = null)
        {
            if (!valor.strVacio())
            {
                if (!parteInSql.strVacio()) parteInSql += ",";
                parteInSql = parteInSql + " " + charApertura + valor + charCierre;
            }
            return parteInSql;
        }

        public string ConstruirConsultaLegible(int idConsulta, int idGrupo)
        {
            // Uses a CRLF between criteria.
            return ConstruirConsultaLegible(idConsulta, idGrupo, "\r\n");
        }

        /// <summary>
        /// Construye la consulta que se mostrará en el Excel de resultado (capítulo Consulta) para indicar cuáles han sido los criterios usados
        /// </summary>
        public string ConstruirConsultaLegible(int idConsulta, int idGrupo, string separador)
        {
            // Only button filters are read, and each one that yields text is appended followed by
            // separador.
            List<filtro> filtrosBoton = ListarFiltrosPorTipo(idConsulta, idGrupo, TipoFiltro.Boton, NivelFiltro.Todos);

            string consultaLegible = "";
            foreach (filtro objFiltro in filtrosBoton)
            {
                // Inactive or fieldless filters are skipped, except the database selector, whose
                // text comes from the active database list instead.
                if ((!objFiltro.activado || objFiltro.campo == null) && objFiltro.SubTipoBoton != TipoBoton.BaseDatos) continue;
                string consultaNuevaLegible = "";
                IConsulta objTipoConsulta = null;

                // Static filters show their description or text, multiple, database and company
                // filters build their text here, Otro adds nothing, and the remaining kinds
                // delegate to an IConsulta.
                switch (objFiltro.SubTipoBoton)
                {
                    case TipoBoton.Estatico:
                        consultaNuevaLegible = string.IsNullOrEmpty(objFiltro.descripcion) ? objFiltro.texto : objFiltro.descripcion;
                        break;
                    case TipoBoton.Texto:
                        objTipoConsulta = new ConsultaTexto();
                        break;
                    case TipoBoton.Multiple:
                        consultaNuevaLegible = ConsultaLegibleMultiple(objFiltro);
                        break;
                    case TipoBoton.Rango:
                        objTipoConsulta = new ConsultaRango();
                        break;
                    case TipoBoton.Otro:
                        break;
                    case TipoBoton.BaseDatos:
                        consultaNuevaLegible = ConsultaLegibleBaseDatos(idConsulta, idGrupo);
                        break;
                    case TipoBoton.Fecha:
                        objTipoConsulta = new ConsultaFecha();
                        break;
                    case TipoBoton.Tiempo:
                        objTipoConsulta = new ConsultaRango(true);
                        break;
                    case TipoBoton.Empresa:
                        consultaNuevaLegible = ConsultaLegibleEmpresa(objFiltro);
                        break;
                };

                // The IConsulta first parses the filter's SQL for this campo and then formats that
                // parsed data with the description.
                if (objTipoConsulta != null)
                    consultaNuevaLegible = objTipoConsulta.ObtenerConsultaLegible(objTipoConsulta.ObtenerDatos(objFiltro.consultaSql, objFiltro.campo), objFiltro.campo, objFiltro.descripcion);

                if (!string.IsNullOrEmpty(consultaNuevaLegible))
                    consultaNuevaLegible = consultaLegible = consultaLegible + consultaNuevaLegible + separador;
            }

            return consultaLegible;
        }

        private string ConsultaLegibleEmpresa(filtro objFiltro)
        {
            // Strips campo IN ( and every ) from the SQL and splits on commas, e.g. codemp IN
            // (1,2) gives 1 and 2; companies that are not found are skipped.
            var consultaEmpresas = objFiltro.consultaSql.Replace(objFiltro.campo + " IN (", "").Replace(")", "");
            var empresasSeleccionadas = consultaEmpresas.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (empresasSeleccionadas.Length == 0) return "";

            string consultaLegibleEmpresa = "";
            foreach (var codEmpresa in empresasSeleccionadas)
            {
                director objEmpresa = Factorias.Servicios.ServicioComun.buscarEmpresa(instancia, Convert.ToInt32(codEmpresa));
                if (objEmpresa != null)
                    consultaLegibleEmpresa += string.Format("{0} \"{1}\"", consultaLegibleEmpresa != "" ? " [O] " : "", objEmpresa.snombreprocu);
            }
            if (consultaLegibleEmpresa != "") consultaLegibleEmpresa = string.Format("Empresa = [{0}]", consultaLegibleEmpresa);

            return consultaLegibleEmpresa;
        }

        private string ConsultaLegibleBaseDatos(int idConsulta, int idGrupo)
        {
            List<gestorbasedatos> baseDatosActivas = ObtenerBasesDatosPorConsulta(idConsulta, idGrupo);
            List<gestorbasedatos> todasLasBasesDatos = ListarBasesDatos(idGrupo);
            // Nothing is reported when no database or every database is active, since neither
            // narrows the results.
            if (baseDatosActivas.Count == 0 || baseDatosActivas.Count == todasLasBasesDatos.Count)
                return "";

            string consultaLegibleBaseDatos = "";
            foreach (var objGestorBD in baseDatosActivas)
                consultaLegibleBaseDatos += string.Format("{0} \"{1}\"", consultaLegibleBaseDatos != "" ? " [O] " : "", objGestorBD.nombre);
            if (consultaLegibleBaseDatos != "") consultaLegibleBaseDatos = string.Format("Bases de Datos = [{0}]", consultaLegibleBaseDatos);

            return consultaLegibleBaseDatos;
        }

        private string ConsultaLegibleMultiple(filtro objFiltro)
        {
            filtromultiple objFiltroMultiple = BuscarFiltroMultiple(objFiltro.idfiltro);
            List<object> listaDatosSeleccionados = ObtenerDatosMultiple(objFiltro, objFiltroMultiple);
            string consultaNuevaLegible = "";
            foreach (object seleccion in listaDatosSeleccionados)
            {
                string nombreCampo = "";
                // Without usarCodigo each selection is an int key whose display name is looked up;
                // with it the selection itself is shown.
                if (objFiltroMultiple.usarCodigo == null || objFiltroMultiple.usarCodigo.Value == 0)
                {
                    //Obtenemos el valor de la selección
                    int valor = (int)seleccion;
                    // Adds campoId = value with AND when the SQL contains where after its first
                    // character, otherwise with WHERE; e.g. select * from t with campoId id and
                    // value 4 gives select * from t  WHERE  id = 4.
                    string consultaBase = string.Format("{0} {3} {1} = {2} ", objFiltroMultiple.consultaSql, objFiltroMultiple.campoId, valor, objFiltroMultiple.consultaSql.IndexOf("where", StringComparison.CurrentCultureIgnoreCase) > 0 ? " AND " : " WHERE ");
                    consultaBase = ReemplazarInstanciaEmpresa(consultaBase, instancia, numEmpresa);
                    DataTable tresultado = ServicioGestorConsultas.obtenerDatos(instancia, numEmpresa, consultaBase);
                    // Only exactly one matching row gives a name, read from the first |-separated
                    // part of campoBusqueda; otherwise the entry shows as empty quotes.
                    if (tresultado.Rows.Count == 1)
                    {
                        string campo = objFiltroMultiple.campoBusqueda;
                        if (campo.Contains("|")) campo = campo.Split('|')[0];
                        nombreCampo = tresultado.Rows[0][campo].ToString();
                    }
                }
                else
                    nombreCampo = seleccion.ToString();

                consultaNuevaLegible += string.Format("{0} \"{1}\"", consultaNuevaLegible != "" ? " [O] " : "", nombreCampo);
            }

            // The label is descripcion or, when empty, texto, giving e.g. Label = [ "A" [O]  "B"].
            string nombre = string.IsNullOrEmpty(objFiltro.descripcion) ? objFiltro.texto : objFiltro.descripcion;
            if (consultaNuevaLegible != "") consultaNuevaLegible = string.Format("{0} = [{1}]", nombre, consultaNuevaLegible);

            return consultaNuevaLegible;
        }

        /// <summary>
        /// Offset that turns a perso field id into its column id for this gestor type.
        /// </summary>
        private int GetIDBasePerso()
        {
            return IdTipoGestor * ID_BASE_PIVOT;
        }

        /// <summary>
        /// For profile fields with visualizar above 0, where null counts as not, returns the [id]
        /// list for a PIVOT IN clause and appends the matching select items to camposSelect. Date
        /// fields are selected through ISDATE and CONVERT style 103, so values that are not dates
        /// become null.
        /// </summary>
        private string ConstruirForPivot(List<campoPerfil> listaCamposPerfil, ref string camposSelect)
        {
            string campoForIn = null;

            foreach (var campoPerfil in listaCamposPerfil)
            {
                if ((int?)campoPerfil.visualizar > 0)
                {
                    string campoId = System.Convert.ToString(campoPerfil.id);
                    campoForIn = actualizarParteIn(campoForIn, campoId, '[', ']');
                    if (servPerfil.esCampoFecha(campoPerfil))
                    {
                        string campoFormat = "( CASE WHEN ISDATE([{0}]) = 1 THEN CONVERT(datetime, [{0}], 103) ELSE null END ) as [{0}]";
                        camposSelect = actualizarParteIn(camposSelect, string.Format(campoFormat, campoId), ' ', ' ');
                    }
                    else
                        camposSelect = actualizarParteIn(camposSelect, System.Convert.ToString(campoPerfil.id), '[', ']');
                }
            }

            return campoForIn;
        }

        /// <summary>
        /// Conditional aggregation instead of PIVOT: one MIN(CASE ...) column per visible profile
        /// field, taking tabla.valor where tabla.campo is the field id, with date fields converted
        /// as in ConstruirForPivot. E.g. fields 4 and 9 give codcliperfil, then MIN(CASE WHEN
        /// tabla.campo = 4 THEN tabla.valor END) AS [4] and the same for 9, one per line.
        /// </summary>
        private string ConstruirSelectCamposPerfil(List<campoPerfil> listaCamposPerfil)
        {
            const string select = @"codcliperfil,{0}";
            var listaCampos = new List<string>();
            foreach (var campoPerfil in listaCamposPerfil)
            {
                if ((int?)campoPerfil.visualizar > 0)
                {
                    if (servPerfil.esCampoFecha(campoPerfil))
                        listaCampos.Add(string.Format("MIN(CASE WHEN tabla.campo = {0} AND ISDATE(tabla.valor) = 1 THEN CONVERT(datetime, tabla.valor, 103) ELSE null END) as [{0}]", campoPerfil.id));
                    else
                        listaCampos.Add(string.Format("MIN(CASE WHEN tabla.campo = {0} THEN tabla.valor END) AS [{0}]", campoPerfil.id));
                }
            }

            return string.Format(select, Environment.NewLine) + string.Join(string.Format("{0},", Environment.NewLine), listaCampos) + Environment.NewLine;
        }
    }
}
