/*
 * Builds the final SQL text for a stored consulta within a group. obtenerConsultaBase loads the
 * consulta, its active data sources, its companies and its button filters, creates one MNQuery per
 * company and data source, and wraps each in a child SqlQueryBuilder with date, user, summary and
 * general filters as where clauses. obtenerConsulta builds a SELECT from that, and
 * obtenerConsultaAgregada builds an AGGREGATION with the summary column and the grouping fields.
 * Every logical field name passes through obtenerCampoSql, so each child uses its own data
 * source's SQL expressions. obtenerConsultaBase may overwrite desde, hasta, desestimarAnnos and
 * campoUsuario.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Factorias;
using System.Text.RegularExpressions;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.Gestor;
using Modelo.Entidades;

namespace Modelo.Gestor
{
    public class MNQueryBuilder
    {
        private int numEmpresa;
        private string instancia;
        private int CodOpe;

        public int? codusu { get; set; }
        public DateTime desde { get; set; }
        public DateTime hasta { get; set; }
        private DateTime? _desde2;
        public DateTime desde2 {

            // Falls back to desde when not set, reading desde at call time, so it follows later
            // changes to desde.
            get { return _desde2 == null ? desde : _desde2.Value; }
            set { _desde2 = value; }
        }
        private DateTime? _hasta2;
        public DateTime hasta2
        {

            // Same fallback as desde2, here to hasta.
            get { return _hasta2 == null ? hasta : _hasta2.Value; }
            set { _hasta2 = value; }
        }

        public string campoFecha {get;set;}
        public string campoUsuario { get; set; }
        public bool desestimarAnnos { get; set; }
        public Modelo.Entidades.NivelFiltro nivelFiltro { get; set; }
        public string campoResumen { get; set; }
        public string filtroResumen { get; set; }
        public List<string> camposAgrupacion { get; set; }
        public bool incluirUsuario { get; set; }
        public bool desestimarFechas { get; set; }

        public MNQueryBuilder(string instancia,int numEmpresa, int CodOpe)
        {
            this.numEmpresa = numEmpresa;
            this.instancia= instancia;
            this.CodOpe = CodOpe;
            this.camposAgrupacion = new List<string>();
        }

        public string obtenerConsulta(int idConsulta, int idGrupo)
        {
            int codusu = this.codusu == null ? 0 : this.codusu.Value;
            SqlQueryBuilder builder = obtenerConsultaBase(idConsulta, idGrupo, QueryType.SELECT);
            // Each child builder carries its MNQuery in Tag, set in obtenerConsultaBase, and the
            // cast relies on that.
            foreach (SqlQueryBuilder subBuilder in builder.queries)
            {
                MNQuery query = (MNQuery)subBuilder.Tag;
                incluirColumnas(builder,codusu,query);
            }
            return builder.Build();
        }

        public string obtenerConsultaAgregada(int idConsulta, int idGrupo)
        {
            int codusu = this.codusu == null ? 0 : this.codusu.Value;
            SqlQueryBuilder builder = obtenerConsultaBase(idConsulta, idGrupo, QueryType.AGGREGATION);
            // The summary column goes on each child with that child's SQL expression, while
            // grouping fields go on the parent and on every child.
            incluirColumnaAgrupacion(builder);
            incluirCamposAgrupacion(builder);
            return builder.Build();
        }

        private SqlQueryBuilder obtenerConsultaBase(int idConsulta, int idGrupo, QueryType type)
        {
            SqlQueryBuilder queryParent = new SqlQueryBuilder();
            queryParent.type = type;

            // grupoConsulta supplies the manager type used to build the context and to decide
            // below whether date filters apply.
            Modelo.Entidades.grupogestor grupoConsulta = Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarGrupo(instancia, idGrupo);

            GestorContextoSinCache gc = new GestorContextoSinCache(instancia, grupoConsulta.idtipogestor,-1,this.numEmpresa,this.CodOpe, SubtipoModulosControl.Datos);
            List<Modelo.Entidades.gestorbasedatos> basedatosActivas = gc.ObtenerBasesDatosPorConsulta(idConsulta, idGrupo);
            List<Modelo.Entidades.gestorresumen> lstResumenes = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerListaResumenes(instancia, grupoConsulta.idtipogestor,null,null,0);
            Modelo.Entidades.consulta objConsulta = gc.BuscarConsulta(idConsulta);
            List<int> empresasIds = obtenerEmpresasPorConsulta(objConsulta, this.numEmpresa);            
            // Only Boton filters of Normal level are loaded, and every child below gets the same
            // list.
            List<Modelo.Entidades.filtro> filtrosGenerales = gc.ListarFiltrosPorTipo(idConsulta, idGrupo, Modelo.Entidades.TipoFiltro.Boton, NivelFiltro.Normal);

            // campoUsuario always comes from the manager type here, replacing any value the caller
            // set before incluirFiltroUsuario reads it.
            campoUsuario = gc.ObtenerTipoGestor().campoUsuario;

            int idCache = -1;
            // For cache-backed managers, the cache is loaded with desde, hasta, desde2 and hasta2
            // as they stand at this point, before the stored dates below may replace desde and
            // hasta. Its id fills [idgestorcache], while -1 leaves that placeholder untouched.
            if (GestorContextoSinCache.esGestorConCache(objConsulta.idtipogestor))
            {
                idCache = gc.CargarDatosCache(idConsulta, idGrupo,desde,hasta,desde2,hasta2).id;
            }

            // A consulta with mantenerFecha 1 imposes its own stored period and year setting
            // unless desestimarFechas is set. Each stored date replaces the builder's value only
            // when it is present.
            if ((desestimarFechas == false && objConsulta.mantenerFecha == 1))
            {
                if (objConsulta.desde != null) this.desde = objConsulta.desde.Value;
                if (objConsulta.hasta != null) this.hasta = objConsulta.hasta.Value;
                this.desestimarAnnos = objConsulta.desestimarAnno == 1;
            }

            MNQueryCollection queriesCollection = obtenerListadoConsultas(objConsulta, basedatosActivas, empresasIds, idCache);

            bool noEsCache = !GestorContextoSinCache.esGestorConCache(grupoConsulta.idtipogestor);
            foreach (MNQuery baseQuery in queriesCollection)
            {
                SqlQueryBuilder queryBuilderItem = new SqlQueryBuilder();
                queryBuilderItem.type = queryParent.type;
                // The body is the template of this MNQuery with its placeholders already expanded.
                queryBuilderItem.Body = baseQuery.ConsultaSql;

                if (noEsCache) incluirFiltroFecha(queryBuilderItem, baseQuery); //las caches solo cogen las facturas que interesan, y la tabla no tiene ese campo
                incluirFiltroUsuario(queryBuilderItem, baseQuery);
                incluirFiltroResumen(queryBuilderItem, baseQuery);
                incluirFiltros(queryBuilderItem,filtrosGenerales,baseQuery);
                
                // Tag links the child back to its MNQuery, so later steps can map fields per data
                // source.
                queryBuilderItem.Tag = baseQuery;

                queryParent.AddQuery(queryBuilderItem);
            }            

            return queryParent;
        }

        private MNQueryCollection obtenerListadoConsultas(Modelo.Entidades.consulta objConsulta, List<Modelo.Entidades.gestorbasedatos> basedatosActivas, List<int> empresas, int idCache)
        {
            MNQueryCollection queres = new MNQueryCollection();
            Dictionary<int, object[]> cacheConversion = new Dictionary<int, object[]>();
            foreach (int idEmpresa in empresas)
            {
                foreach (Modelo.Entidades.gestorbasedatos bdActiva in basedatosActivas)
                {
                    MNQuery consultaActual = new MNQuery(idEmpresa);
                    // tabla holds the client type as digits, and int.Parse throws on any other
                    // text.
                    if (!string.IsNullOrEmpty(bdActiva.tabla)) consultaActual.TipoCliente = int.Parse(bdActiva.tabla);

                    int id = bdActiva.id;
                    // Sources with an idPrincipal share the column map and FROM text of that
                    // principal source. cacheConversion loads each id once across all companies:
                    // with 3 companies over sources 4 and 5, where 5 has idPrincipal 4, source 4
                    // is read once.
                    if (bdActiva.idPrincipal.HasValue) id = bdActiva.idPrincipal.Value;
                    if (!cacheConversion.ContainsKey(id)) cacheConversion.Add(id, obtenerDatosBases(id));
                    object[] datosBBDD = cacheConversion[id];
                    consultaActual.ColumnasPropias = (Dictionary<string, string>)datosBBDD[0];
                    consultaActual.ConsultaMN = (string)datosBBDD[2];
                    consultaActual.IdCache = idCache;

                    #region Agregación de clientes
                    // AddQuery may fold this query into an earlier one instead of storing it, so
                    // the collection can end up smaller than companies times sources.
                    queres.AddQuery(consultaActual);
                    #endregion
                }
            }
            return queres;
        }

        private void incluirFiltros(SqlQueryBuilder builder, List<filtro> filtros, MNQuery query)
        {
            foreach (filtro f in filtros)
            {
                // Inactive filters, filters without a field, and BaseDatos or Empresa buttons add
                // no where clause.
                if (!f.activado || f.campo == null || f.SubTipoBoton == TipoBoton.BaseDatos || f.SubTipoBoton == TipoBoton.Empresa) continue;
                WhereClause filtro = new WhereClause();
                filtro.Group = f.grupo;
                // The part for this query's company is picked first, and the logical field names
                // in it are then replaced with this data source's SQL.
                string sqlfiltro = reemplazarEmpresaFiltrioSql(f, query.empresa);
                sqlfiltro = reemplazarCampoSqlFiltroSql(sqlfiltro, f, query);
                filtro.SqlQuery = sqlfiltro;
                filtro.Field = f.campo;
                // The filter's field is mapped too, and mes or año turn into date expressions.
                filtro.SqlField = obtenerCampoSql(query, f.campo);
                filtro.EmptyValues = f.incluirVacios;
                builder.AddWhereClause(filtro);
            }
        }

        private void incluirColumnas(SqlQueryBuilder builder, int codusu, MNQuery query)
        {
        }

        private List<int> obtenerEmpresasPorConsulta(consulta objConsulta, int numEmpresa)
        {
            List<int> lista = new List<int>();
            if (!string.IsNullOrEmpty(objConsulta.empresas))
            {
                string[] listaEmpresas = objConsulta.empresas.Split('|');
                // empresas "3|5" yields [3, 5], and an empty or null value falls back to the
                // builder's own company. Convert.ToInt32 throws on a non-numeric part.
                foreach (string sEmpresa in listaEmpresas) lista.Add(Convert.ToInt32(sEmpresa));
            }
            else lista.Add(numEmpresa);
            return lista;
        }

        private object[] obtenerDatosBases(int id)
        {
            // Slot 0 holds the column map, slot 1 the '|' separated field list, and slot 2 the
            // FROM text used as ConsultaMN. Callers read the slots by position.
            object[] resultado = new object[3];
            Modelo.Entidades.gestorbasedatos bbdd = Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarBasedatos(instancia, id);
            resultado[0] = obtenerColumnasPropias(id);
            List<string> lstCampos = new List<string>();
            if (!string.IsNullOrEmpty(bbdd.campos)) lstCampos = bbdd.campos.Split('|').ToList();
            resultado[1] = lstCampos;
            resultado[2] = bbdd.consultaParteFrom;
            return resultado;
        }

        private Dictionary<string, string> obtenerColumnasPropias(int idBaseDato)
        {
            Dictionary<string, string> resultado = new Dictionary<string, string>();
            DataTable datos = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerSqlColumna(instancia, idBaseDato);
            foreach (DataRow fila in datos.Rows)
            {
                string campo = ((string)fila["campo"]).ToLower();
                string parteSql = (string)fila["parteSql"];
                // Keys are lowercased to match MNQuery.obtenerCampoSql, so two campo values
                // differing only in case make Add throw.
                resultado.Add(campo, parteSql);
            }
            return resultado;
        }

        private string reemplazarCampoSqlFiltroSql(string consulta, filtro filtro, MNQuery query)
        {
            string resultado = consulta;
            List<string> campos = new List<string>();
            if (!string.IsNullOrEmpty(filtro.otroscampos)) campos = filtro.otroscampos.Split('|').ToList();
            campos.Add(filtro.campo.ToLower());
            foreach (string campo in campos)
            {
                // otroscampos entries are used as written, while campo is lowercased. The whole
                // filter text is lowercased before each replacement, so literal values in it end
                // up lowercase too, and every substring match of a name is replaced.
                resultado = resultado.ToLower().Replace(campo, obtenerCampoSql(query, campo));
            }
            return resultado;
        }

        private string reemplazarEmpresaFiltrioSql(filtro filtro, int numEmpresa)
        {
            string resultado = filtro.consultaSql;
            if (resultado.IndexOf('?') > 0)//quiere decir que es un filtro propio por empresa
            {
                // The text is a list of "idEmpresa?sql" parts joined by '&'. The flag keeps the
                // state of the last parsed part, and a match stops the scan. "1?a = 1&2?b = 2"
                // gives "b = 2" for company 2 and "1 = 2", which matches no row, for company 3.
                // "1?a = 1&2?" gives an empty filter for company 3, because its last part has
                // empty SQL.
                string[] filtros = resultado.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                string filtroEmpresa = "";
                bool filtroEmpresaObligatorio = false;
                foreach (string sFiltro in filtros)
                {
                    string[] descomposicionFiltro = sFiltro.Split('?');
                    int idEmpresa=0;
                    if (descomposicionFiltro.Length == 2 && int.TryParse(descomposicionFiltro[0],out idEmpresa))
                    {
                        filtroEmpresaObligatorio = !string.IsNullOrEmpty(descomposicionFiltro[1]);
                        if (idEmpresa == numEmpresa)
                        {
                            filtroEmpresa = descomposicionFiltro[1];
                            break;
                        }
                    }
                }
                // A filter text without '?' at index 1 or later skips this branch and is returned
                // as it is.
                if (filtroEmpresaObligatorio && filtroEmpresa == "") filtroEmpresa = "1 = 2";
                resultado = filtroEmpresa;
            }
            return resultado;
        }

        private void incluirFiltroFecha(SqlQueryBuilder builder, MNQuery query)
        {
            if (!string.IsNullOrEmpty(this.campoFecha))
            {
                WhereClause whereFecha = new WhereClause();
                ConsultaFecha consFecha = new ConsultaFecha();
                // This filter uses desde and hasta, not desde2 and hasta2, together with the year
                // setting.
                object[] parametrosFecha = { desde, hasta, this.desestimarAnnos };
                whereFecha.Group = this.campoFecha;
                whereFecha.Field = this.campoFecha;
                whereFecha.SqlField = obtenerCampoSql(query, this.campoFecha);
                whereFecha.SqlQuery = consFecha.ObtenerConsulta(parametrosFecha, whereFecha.SqlField);
                whereFecha.EmptyValues = 0;
                builder.AddWhereClause(whereFecha);
            }
        }

        private void incluirFiltroUsuario(SqlQueryBuilder builder, MNQuery query)
        {
            // All three conditions are needed, and the clause compares the mapped user field with
            // codusu, e.g. codusu 12 gives "<mapped field> = 12".
            if (this.incluirUsuario && !string.IsNullOrEmpty(this.campoUsuario) && this.codusu != null)
            {
                WhereClause w = new WhereClause();
                w.Group = this.campoUsuario;
                w.Field = this.campoUsuario;
                w.SqlField = obtenerCampoSql(query, this.campoUsuario);
                w.SqlQuery = w.SqlField + " = " + codusu.Value.ToString();
                w.EmptyValues = 0;
                builder.AddWhereClause(w);
            }
        }

        private void incluirFiltroResumen(SqlQueryBuilder builder, MNQuery query)
        {
            if (!string.IsNullOrEmpty(filtroResumen))
            {
                // Each [name] placeholder, where name is letters, digits or underscores, is
                // replaced by that field's mapped SQL. "[importe] > 0" becomes "<importe
                // expression> > 0", and an unmapped name is left as the bare name.
                Regex re = new Regex(@"\[\w+\]");
                MatchCollection mc = re.Matches(filtroResumen);
                string filtroFinal = filtroResumen;
                foreach (Match m in mc)
                {
                    string campo = m.Value.Replace("[", "").Replace("]", "");
                    filtroFinal = filtroFinal.Replace(m.Value, obtenerCampoSql(query, campo));
                }

                WhereClause w = new WhereClause();
                w.Group = "RESUMEN";
                w.SqlQuery = filtroFinal;
                w.EmptyValues = 0;
                builder.AddWhereClause(w);
            }
        }

        private void incluirColumnaAgrupacion(SqlQueryBuilder builder)
        {
            foreach (SqlQueryBuilder qBuilder in builder.queries)
            {
                MNQuery query = (MNQuery)qBuilder.Tag;
                // campoResumen goes through the same mapping, so mes and año become date
                // expressions here as well.
                string fieldSql = obtenerCampoSql(query, campoResumen);
                qBuilder.AddColumn(new SqlColumn(campoResumen, fieldSql));
            }
        }

        private void incluirCamposAgrupacion(SqlQueryBuilder builder)
        {
            if (camposAgrupacion == null || camposAgrupacion.Count == 0) return;
            foreach (string campo in camposAgrupacion)
            {
                // The parent gets the plain field name in its column and group lists, while each
                // child groups by its own SQL expression under that name.
                builder.AddColumn(new SqlColumn(campo));
                builder.AddGroupBy(new SqlColumn(campo));
                foreach (SqlQueryBuilder qBuilder in builder.queries)
                {
                    MNQuery query = (MNQuery)qBuilder.Tag;
                    string fieldSql = obtenerCampoSql(query, campo);
                    qBuilder.AddGroupBy(new SqlColumn(campo, fieldSql));
                }
            }
        }

        private string obtenerCampoSql(MNQuery query, string campo)
        {
            // Without a date field, mes and año become the SQL literal '' instead of a date
            // expression.
            if (string.IsNullOrEmpty(campoFecha) && (campo == "mes" || campo == "año")) return "''";
            // Month gives 1 to 12, and adding that many months to day 0 (1900-01-01) then
            // subtracting one day lands inside that month: 3 gives 1900-03-31, whose month name
            // DateName returns.
            if (campo == "mes") return string.Format("DateName( month , DateAdd( month , Month({0}) , 0 ) - 1 )", query.obtenerCampoSql(campoFecha));
            if (campo == "año") return string.Format("Year({0})", query.obtenerCampoSql(campoFecha));
            return query.obtenerCampoSql(campo);
        }
    }
}
