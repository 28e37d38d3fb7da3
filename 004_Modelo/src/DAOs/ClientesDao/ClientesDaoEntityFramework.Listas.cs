/*
 * Builds SQL Server queries over the clientes table and its related tables, runs them against one
 * company's database, and returns DataTables, entity lists, counts, yes/no answers or the next
 * free code. Every public method gets its connection from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa) and passes the SQL text and any
 * Parametro list to FactoriaConexionSqlServer. Caller values go in as named parameters, but column
 * names, table names, extra field lists and free-form filters are concatenated into the text, so
 * callers must pass them as ready-made SQL. Small static helpers supply the optional pieces: a
 * tipobd filter, an IN list with numbered parameters, extra aliased columns, and attachment date
 * subqueries. Every WHERE starts with a fixed condition or 1=1, so each optional fragment can
 * begin with AND.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        /// <summary>
        /// Sort choice for obtenerListaClientesCamposEspecificos: Nombre appends ORDER BY
        /// clientes.snombrecli, and NoOrdenar appends no ORDER BY, so the server decides row order.
        /// </summary>
        public enum EOrdenClientes
        {
            NoOrdenar,
            Nombre
        }

        private static string getWhereTipo(string campo, tipoCliente tipoCliente)
        {
            return tipoCliente == tipoCliente.Todos ? "" : string.Format(" AND {0} = {1} ", campo, (int)tipoCliente);
        }

        private static string getWhereTipos(string campo, List<tipoCliente> tipos)
        {
            if (tipos == null || tipos.Count == 0 || tipos.Contains(tipoCliente.Todos))
                return "";
            return string.Format(" AND {0} IN ({1}) ", campo, string.Join(",", tipos.Select(t => ((int)t).ToString())));
        }

        /// <summary>
        /// Returns the largest numeric codigo plus one, or 1 when no code parses. All codes are
        /// read and parsed in memory rather than taking MAX in SQL, because codigo is compared here
        /// as text that may hold a "/" suffix. Example: codes "7", "12/3" and "abc" give 13 when
        /// esSubcliente is true ("12/3" is cut to "12"), and 8 when it is false ("12/3" fails to
        /// parse).
        /// </summary>
        public int maxCodigo(string instancia, int numEmpresa, tipoCliente tipoCliente, bool esSubcliente)
        {
            string sql = " SELECT codigo FROM [clientes] WHERE codigo IS NOT NULL " + getWhereTipo("tipobd", tipoCliente);

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            int maximo = 0;
            foreach (DataRow fila in dt.Rows)
            {
                // Concatenating with an empty string turns the column value into text. A value
                // that is not numeric simply fails the parse below and is skipped.
                string codigo = fila["codigo"] + "";
                // The part before the first "/" is kept only for subclients. For other clients, a
                // code with a slash never parses.
                if (esSubcliente && codigo.Contains("/"))
                    codigo = codigo.Substring(0, codigo.IndexOf('/'));

                int valor;
                // Trim lets space-padded codes parse. Zero and negative values never replace
                // maximo, because it starts at 0.
                if (int.TryParse(codigo.Trim(), out valor) && valor > maximo)
                    maximo = valor;
            }

            return maximo + 1;
        }

        /// <summary>
        /// Typed variant: it always requests all fields (getAllFields true) and maps each row with
        /// getEntityFromDataRow. An empty result gives an empty list.
        /// </summary>
        public List<clientes> buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim, tipoCliente tipoCliente)
        {
            DataTable dt = buscarPorCampo(instancia, numEmpresa, tipo, campo, valor, trim, true, tipoCliente);

            return dt.Rows.Cast<DataRow>().Select(fila => getEntityFromDataRow(fila)).ToList();
        }

        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim, bool getAllFields, tipoCliente tipoCliente)
        {
            // Column trimming applies only when trim is set and tipo is String. Example: a stored
            // "  ABC " then matches a search for "ABC ".
            string columna = trim && tipo == DbType.String ? string.Format("LTRIM(RTRIM(C.{0}))", campo) : "C." + campo;
            // The value is trimmed whenever trim is set and it is actually a string, whatever tipo
            // says. Only the column side depends on tipo.
            object valorBusqueda = trim && valor is string ? ((string)valor).Trim() : valor;

            string sql = " SELECT " + (getAllFields ? "C.*, " + SELECT_CLIENTESEXT : "C.icodcli, C.codigo, C.snombrecli, C.tipobd, C.CodSubUSu") +
               " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
               " WHERE " + columna + " = @valor " + getWhereTipo("C.tipobd", tipoCliente);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valorBusqueda));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Unlike buscarPorCampo, neither side is trimmed and there is no alias, so campo must name
        /// a column of clientes directly. The result is true when at least one row matches.
        /// </summary>
        public bool ExisteClientePorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, tipoCliente tipoCliente)
        {
            string sql = string.Format(" SELECT COUNT(*) FROM [clientes] WHERE {0} = @valor ", campo) + getWhereTipo("tipobd", tipoCliente);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        public bool buscarPorCodigoCliente(string instancia, int numEmpresa, string codigoCliente, tipoCliente tipo)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] WHERE codigo = @codigo " + getWhereTipo("tipobd", tipo);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "codigo", codigoCliente));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// Checks whether the code is already used by another client. The client's own row is
        /// excluded through icodcli, and only rows with the same tipobd, given as a raw integer,
        /// are counted.
        /// </summary>
        public bool EsCodigoEnOtroCliente(string instancia, config configuracion, int numEmpresa, string codigo, int icodcli, int tipobd)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] WHERE codigo = @codigo AND icodcli <> @icodcli AND tipobd = @tipobd ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipobd", tipobd));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// numero belongs to clientesext while tipobd belongs to clientes, so the INNER JOIN is
        /// needed to restrict the check to the same type. The client's own extension row is
        /// excluded through icodcli.
        /// </summary>
        public bool EsNumeroEnOtroClientesext(string instancia, config configuracion, int numEmpresa, int? numero, int icodcli, int tipobd)
        {
            string sql = " SELECT COUNT(*) FROM [clientesext] CE INNER JOIN [clientes] C ON C.icodcli = CE.icodcli " +
               " WHERE CE.numero = @numero AND CE.icodcli <> @icodcli AND C.tipobd = @tipobd ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numero", numero));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipobd", tipobd));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// There is no tipobd condition here, so a mandate number counts as taken if any other
        /// client of any type holds it.
        /// </summary>
        public bool EsNumMandatoEnOtroCliente(string instancia, config configuracion, int numEmpresa, string nummandato, int icodcli)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] WHERE nmandato = @nmandato AND icodcli <> @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nmandato", nummandato));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        public bool hayClienteDuplicado(string instancia, int numEmpresa, FiltroDuplicados filtro)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] WHERE " + filtro.filtro;

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, filtro.parametros)) > 0;
        }

        /// <summary>
        /// Defaults: clients of any state, no extra columns, no centre restriction and no free-form
        /// filter.
        /// </summary>
        public DataTable obtenerListaClientes(string instancia, int numEmpresa, tipoCliente tipoCliente, bool ordenadosNombre)
        {
            return obtenerListaClientes(instancia, numEmpresa, tipoCliente, ordenadosNombre, false, null, null, null);
        }

        /// <summary>
        /// The fixed column list includes ce.numero and ce.backcolor from the LEFT JOIN.
        /// camposAñadidos entries are appended unchanged, so a column name found in both tables
        /// needs its alias. Filters are applied in this order: type, fechaBaja IS NULL when
        /// soloAlta is set, centres through CentrosDao.getWhereCentros, then the raw filtro. Rows
        /// are sorted by name, or by icodcli descending.
        /// </summary>
        public DataTable obtenerListaClientes(string instancia, int numEmpresa, tipoCliente tipoCliente, bool ordenadosNombre, bool soloAlta, List<string> camposAñadidos, List<int> filtroCentros, string filtro)
        {
            string campos = "clientes.icodcli, clientes.codigo, clientes.snombrecli, clientes.snombreclicomercial, clientes.snifcli, clientes.stelefonocli, clientes.smovilcli, " +
                "clientes.telefono2, clientes.telefono3, clientes.email, clientes.sdomiciliocli, clientes.spoblacioncli, clientes.sprovinciacli, clientes.scodpostalcli, " +
                "clientes.estadoCli, clientes.tipofichero, clientes.fechaalta, clientes.fechaBaja, clientes.tipobd, clientes.CodSubUSu, clientes.idcentros, ce.numero, ce.backcolor";
            if (camposAñadidos != null && camposAñadidos.Count > 0)
                campos += ", " + string.Join(", ", camposAñadidos);

            string sql = " SELECT " + campos +
                " FROM [clientes] LEFT JOIN [clientesext] ce ON ce.icodcli = clientes.icodcli " +
                " WHERE 1=1 " + getWhereTipo("clientes.tipobd", tipoCliente) +
                (soloAlta ? " AND clientes.fechaBaja IS NULL " : "") +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "clientes.idcentros", filtroCentros) +
                (string.IsNullOrEmpty(filtro) ? "" : " AND " + filtro) +
                (ordenadosNombre ? " ORDER BY clientes.snombrecli " : " ORDER BY clientes.icodcli DESC ");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string>() { "icodcli" });
        }

        /// <summary>
        /// Wraps the single type in a list and maps the bool to EOrdenClientes. Unlike
        /// obtenerListaClientes, false here means no ORDER BY, not newest icodcli first.
        /// </summary>
        public DataTable obtenerListaClientesCamposEspecificos(string instancia, int numEmpresa, tipoCliente tipoCliente, string campos, bool ordenadosNombre, bool soloAlta, string filtro = null, List<int> filtroCentros = null)
        {
            return obtenerListaClientesCamposEspecificos(instancia, numEmpresa, new List<tipoCliente>() { tipoCliente }, campos,
                ordenadosNombre ? EOrdenClientes.Nombre : EOrdenClientes.NoOrdenar, soloAlta, filtro, filtroCentros);
        }

        public DataTable obtenerListaClientesCamposEspecificos(string instancia, int numEmpresa, List<tipoCliente> tipos, string campos, EOrdenClientes orden, bool soloAlta, string filtro, List<int> filtroCentros)
        {
            string sql = " SELECT " + campos +
                " FROM [clientes] " +
                " WHERE 1=1 " + getWhereTipos("clientes.tipobd", tipos) +
                (soloAlta ? " AND clientes.fechaBaja IS NULL " : "") +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "clientes.idcentros", filtroCentros) +
                (string.IsNullOrEmpty(filtro) ? "" : " AND " + filtro) +
                (orden == EOrdenClientes.Nombre ? " ORDER BY clientes.snombrecli " : "");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Id and name pairs for every client of the type, sorted by name, e.g. for filling a
        /// picker.
        /// </summary>
        public DataTable obtenerListaNombresClientes(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            string sql = " SELECT icodcli, snombrecli FROM [clientes] WHERE 1=1 " + getWhereTipo("tipobd", tipoCliente) + " ORDER BY snombrecli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Lists only clients whose CodSubUSu equals subUsuario, sorted by name.
        /// </summary>
        public DataTable obtenerListaClientesPorUsuario(string instancia, int numEmpresa, int subUsuario, tipoCliente tipoCliente)
        {
            string sql = " SELECT icodcli, codigo, snombrecli, snifcli, stelefonocli, smovilcli, email, tipobd FROM [clientes] " +
                " WHERE CodSubUSu = @codsubusu " + getWhereTipo("tipobd", tipoCliente) + " ORDER BY snombrecli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", subUsuario));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Shortcut for all types, without the sincronizar restriction.
        /// </summary>
        public DataTable obtenerListaClientesServicio(string instancia, int numEmpresa, DateTime fecha)
        {
            return obtenerListaClientesServicio(instancia, numEmpresa, fecha, tipoCliente.Todos, false);
        }

        /// <summary>
        /// Includes clients whose fechaalta is on or after fecha (inclusive).
        /// soloContSincronizacion adds sincronizar = 1. The LEFT JOIN keeps clients that have no
        /// clientesext row.
        /// </summary>
        public DataTable obtenerListaClientesServicio(string instancia, int numEmpresa, DateTime fecha, tipoCliente tipoCliente, bool soloContSincronizacion)
        {
            string sql = " SELECT C.*, " + SELECT_CLIENTESEXT +
                " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
                " WHERE C.fechaalta >= @fecha " + getWhereTipo("C.tipobd", tipoCliente) +
                (soloContSincronizacion ? " AND C.sincronizar = 1 " : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Uses the same WHERE as obtenerListaClientesServicio but without the join, so the count
        /// and the list must be changed together to stay consistent.
        /// </summary>
        public int obtenerNumeroClientesServicio(string instancia, int numEmpresa, DateTime fecha, tipoCliente tipoCliente, bool soloContSincronizacion)
        {
            string sql = " SELECT COUNT(*) FROM [clientes] C " +
                " WHERE C.fechaalta >= @fecha " + getWhereTipo("C.tipobd", tipoCliente) +
                (soloContSincronizacion ? " AND C.sincronizar = 1 " : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Returns columns under neutral aliases (id, nombre, telefono...). incluirDatosExtra adds
        /// code, postcode and extra phones. Optional conditions are appended in order, and each
        /// parameter is added only when its clause is used.
        /// </summary>
        public DataTable obtenerListaClientesCorreo(string instancia, int numEmpresa, tipoCliente tipoCliente, int? inumexp, int? iyear, bool soloConCorreo, bool incluirDatosExtra, DateTime? dfechaact, int? lineaact, string filtroAdicional)
        {
            string sql = "select C.icodcli as id, C.snombrecli as nombre, C.stelefonocli as telefono, C.sdomiciliocli as domicilio, C.snifcli as nifcif, C.spoblacioncli as poblacion, C.smovilcli as movil, C.email as email, " +
                "C.sprovinciacli as provincia, C.sNombrePais as pais, C.estadoCli as estado, C.Nacionalidad as nacionalidad, C.tipobd as tipoOrigen, C.sfaxcli as fax " +
                (incluirDatosExtra ? ", C.codigo, C.scodpostalcli as codpostal, C.telefono2, C.telefono3, C.snombreclicomercial " : "") +
                "FROM clientes C WHERE 1=1 " + getWhereTipo("C.tipobd", tipoCliente);
            List<Parametro> parametros = new List<Parametro>();

            // Without a wildcard, "not like ''" excludes only the exact empty string, so together
            // with the null check only clients with some email text remain.
            if (soloConCorreo)
                sql += " AND C.email is not null AND C.email not like '' ";

            if (!string.IsNullOrEmpty(filtroAdicional))
                sql += " AND " + filtroAdicional;

            // Applied only when both inumexp and iyear are set; one of them alone is ignored. A
            // client qualifies when it appears in exclipro for that expediente or is its
            // codcliente in expedien.
            if (inumexp != null && iyear != null)
            {
                sql += " AND (C.icodcli in (select icodcli from exclipro where inumexp = @inumexp and iyear = @iyear) " +
                    " OR C.icodcli in (select codcliente from expedien where inumexp = @inumexp and iyear = @iyear)) ";
                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            }

            // Also needs both values set: keeps only clients with a segcli row at that exact
            // dfechaact and linea.
            if (dfechaact != null && lineaact != null)
            {
                sql += " AND C.icodcli in (select icodcli from segcli where dfechaact = @dfechaact and linea = @lineaact) ";
                parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
                parametros.Add(new Parametro(DbType.Int32, "lineaact", lineaact));
            }

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// A client is returned if it is assigned to subusuario through CodSubUSu or is linked to
        /// icodcli in clitrabajadores as a worker. The LEFT JOIN to clientesext (CE) lets
        /// camposAñadidos and filtroAdicional use CE columns.
        /// </summary>
        public DataTable buscarClientesAsociados(string instancia, int numEmpresa, int subusuario, int icodcli, tipoCliente tipoCliente, List<string> camposAñadidos, string filtroAdicional = null)
        {
            string sql = " SELECT C.icodcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.email, C.sdomiciliocli, C.spoblacioncli, C.tipobd, C.estadoCli " +
                (camposAñadidos != null && camposAñadidos.Count > 0 ? ", " + string.Join(", ", camposAñadidos) : "") +
                " FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
                " WHERE (C.CodSubUSu = @codsubusu OR C.icodcli IN (SELECT icodcli FROM [clitrabajadores] WHERE icodclitrabajador = @icodcli)) " +
                getWhereTipo("C.tipobd", tipoCliente) +
                (string.IsNullOrEmpty(filtroAdicional) ? "" : " AND " + filtroAdicional) +
                " ORDER BY C.snombrecli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", subusuario));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Same query without extra columns or extra filter.
        /// </summary>
        public DataTable buscarClientesAsociadosMovil(string instancia, int numEmpresa, int subusuario, int icodcli, tipoCliente tipoCliente)
        {
            return buscarClientesAsociados(instancia, numEmpresa, subusuario, icodcli, tipoCliente, null);
        }

        /// <summary>
        /// Adds two counts in one round trip: rows in expedien with the client as codcliente, and
        /// rows in exclipro for the client. Any non-zero total gives true.
        /// </summary>
        public bool TieneExpedientesRelacionados(string instancia, int numEmpresa, int icodcli, tipoCliente tipocliente)
        {
            string sql = " SELECT (SELECT COUNT(*) FROM [expedien] WHERE codcliente = @icodcli) + (SELECT COUNT(*) FROM [exclipro] WHERE icodcli = @icodcli) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }
            public DataTable obtenerEntidadPotencial(string instancia, int numEmpresa, int icodcli_potencial, tipoCliente tipoCliente, List<int> filtroCentros)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "entidadespotenciales", "icodcli_potencial", "icodcli_entidad", "R.id", icodcli_potencial, filtroCentros,
                tipoCliente == tipoCliente.Todos ? null : "C.tipobd = " + (int)tipoCliente);
        }

        /// <summary>
        /// The relation is read in both directions: the OR join returns the other client of each
        /// cliRelcli row that involves icodcli. Example: a row with principal 5 and relacionado 9
        /// returns client 9 when asked for 5, and client 5 when asked for 9.
        /// </summary>
        public DataTable obtenerClientesRelacionados(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros, tipoCliente tipoCliente)
        {
            string sql = " SELECT R.id, " + CAMPOS_CLIENTE_RELACIONADO +
                " FROM [cliRelcli] R INNER JOIN [clientes] C ON (C.icodcli = R.icodclirelacionado AND R.icodcliprincipal = @icodcli) " +
                " OR (C.icodcli = R.icodcliprincipal AND R.icodclirelacionado = @icodcli) " +
                " WHERE 1=1 " + getWhereTipo("C.tipobd", tipoCliente) +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "C.idcentros", filtroCentros) +
                " ORDER BY C.snombrecli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerFichasAsociadasTrabajador(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros, tipoCliente? tipoCliente)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clitrabajadores", "icodclitrabajador", "icodcli", "R.id", icodcli, filtroCentros,
                tipoCliente.HasValue && tipoCliente.Value != Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos ? "C.tipobd = " + (int)tipoCliente.Value : null);
        }

        /// <summary>
        /// Groups of the type, ordered by padre and then codigo, each mapped with
        /// getGrupoconsultaFromDataRow.
        /// </summary>
        public List<gruposconsulta> obtenerGrupos(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            string sql = " SELECT * FROM [gruposconsulta] WHERE 1=1 " + getWhereTipo("tipobd", tipoCliente) + " ORDER BY padre, codigo ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            return dt.Rows.Cast<DataRow>().Select(fila => getGrupoconsultaFromDataRow(fila)).ToList();
        }
            /// <summary>
            /// Shared contact columns for every emailer query. They need clientes under alias c,
            /// and the trailing space lets further text follow directly.
            /// </summary>
            private const string CAMPOS_EMAILER = "c.icodcli, c.codigo, c.snombrecli, c.email, c.tipobd, c.snifcli, c.stelefonocli, c.smovilcli ";

        /// <summary>
        /// With an origen, this adds two correlated subqueries over the client's cliadjun rows for
        /// that origen: the earliest date as min and the latest as max. soloPDF keeps only imagen
        /// values ending in .pdf. The caller's outer query must alias clientes as c and send an
        /// "origen" parameter. A null origen adds nothing.
        /// </summary>
        private static string getCamposFechasAdjuntos(int? origen, bool soloPDF)
        {
            if (!origen.HasValue)
                return "";

            string filtro = " FROM cliadjun C2 WHERE C2.icodcli = c.icodcli AND C2.origen = @origen" + (soloPDF ? " AND C2.imagen LIKE '%.pdf'" : "");
            return ", (SELECT min(C2.fecha)" + filtro + ") as min, (SELECT max(C2.fecha)" + filtro + ") as max ";
        }

        private static string getWhereLista(string campo, string prefijoParametro, IList<int> valores, List<Parametro> parametros)
        {
            if (valores == null || valores.Count == 0)
                return "";

            List<string> nombres = new List<string>();
            for (int i = 0; i < valores.Count; i++)
            {
                nombres.Add("@" + prefijoParametro + i);
                parametros.Add(new Parametro(DbType.Int32, prefijoParametro + i, valores[i]));
            }
            return string.Format(" AND {0} IN ({1}) ", campo, string.Join(", ", nombres));
        }

        /// <summary>
        /// Qualifies each extra column with the alias, e.g. alias "T" with ["a", "b"] gives ", T.a,
        /// T.b". Null or empty gives an empty string.
        /// </summary>
        private static string getCamposExtra(string alias, List<string> camposExtra)
        {
            return camposExtra == null || camposExtra.Count == 0 ? "" : ", " + string.Join(", ", camposExtra.Select(c => alias + "." + c));
        }

        /// <summary>
        /// The origen parameter is always added, but the SQL refers to it only when origen has a
        /// value.
        /// </summary>
        public DataTable obtenerListaClientesEmailer(string instancia, int numEmpresa, tipoCliente tipoCliente, int? origen, bool soloPDF)
        {
            string sql = " SELECT " + CAMPOS_EMAILER + getCamposFechasAdjuntos(origen, soloPDF) +
                " FROM [clientes] c WHERE 1=1 " + getWhereTipo("c.tipobd", tipoCliente) + " ORDER BY c.snombrecli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Filters by explicit client ids. A null or empty list returns every client, not none.
        /// </summary>
        public DataTable obtenerListaClientesEmailer(string instancia, int numEmpresa, List<int> icodclis, int? origen, bool soloPDF)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            string sql = " SELECT " + CAMPOS_EMAILER + getCamposFechasAdjuntos(origen, soloPDF) +
                " FROM [clientes] c WHERE 1=1 " + getWhereLista("c.icodcli", "icodcli", icodclis, parametros) + " ORDER BY c.snombrecli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Same columns without attachment dates; only clients with a non-empty email, filtered by
        /// type.
        /// </summary>
        public DataTable obtenerListaClientesEmailerMandril(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            string sql = " SELECT " + CAMPOS_EMAILER + " FROM [clientes] c WHERE c.email IS NOT NULL AND c.email <> '' " + getWhereTipo("c.tipobd", tipoCliente) + " ORDER BY c.snombrecli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// All clients with notificarexpedientes = 1 and a non-empty email, with no type filter and
        /// no ordering.
        /// </summary>
        public DataTable obtenerListaDireccionesClientesNotificarExpedientesActivado(string instancia, int numEmpresa)
        {
            string sql = " SELECT " + CAMPOS_EMAILER + " FROM [clientes] c WHERE c.notificarexpedientes = 1 AND c.email IS NOT NULL AND c.email <> '' ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// tablaDatos (alias T) must have an icodcli column; it is joined to clientes, giving one
        /// row per matching T record, so a client can appear several times. listaRegistros filters
        /// T by campoId and icodclis filters the clients, under separate parameter prefixes.
        /// obtenerUsuario adds T.codsubusu.
        /// </summary>
        public DataTable obtenerListaEmailer(string instancia, int numEmpresa, List<int> icodclis, List<int> listaRegistros, List<string> camposExtra, string tablaDatos, string campoId, int? origen, bool soloPDF, bool obtenerUsuario)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            string sql = " SELECT " + CAMPOS_EMAILER + getCamposExtra("T", camposExtra) + (obtenerUsuario ? ", T.codsubusu " : "") + getCamposFechasAdjuntos(origen, soloPDF) +
                string.Format(" FROM [{0}] T INNER JOIN [clientes] c ON c.icodcli = T.icodcli WHERE 1=1 ", tablaDatos) +
                getWhereLista("T." + campoId, "registro", listaRegistros, parametros) +
                getWhereLista("c.icodcli", "icodcli", icodclis, parametros) +
                " ORDER BY c.snombrecli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// tablaDatos (alias R) must have icodcli, inumexp and iyear. camposExtra columns are taken
        /// from the joined expedien row e, not from R. No ORDER BY is applied.
        /// </summary>
        public DataTable obtenerListaEmailerExpediente(string instancia, int numEmpresa, int inumexp, int iyear, List<int> icodclis, List<string> camposExtra, string tablaDatos, int? origen, bool soloPDF)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            string sql = " SELECT " + CAMPOS_EMAILER + getCamposExtra("e", camposExtra) + getCamposFechasAdjuntos(origen, soloPDF) +
                string.Format(" FROM [{0}] R INNER JOIN [clientes] c ON c.icodcli = R.icodcli ", tablaDatos) +
                " INNER JOIN [expedien] e ON e.inumexp = R.inumexp AND e.iyear = R.iyear " +
                " WHERE R.inumexp = @inumexp AND R.iyear = @iyear " +
                getWhereLista("c.icodcli", "icodcli", icodclis, parametros);

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// tablaDatos (alias F) must have icodcli, numdiario, orden, linea and tipodiario. All four
        /// values must match, and camposExtra are read from F.
        /// </summary>
        public DataTable obtenerListaEmailerFacturas(string instancia, int numEmpresa, int numdiario, int orden, int linea, string tipodiario, List<int> icodclis, List<string> camposExtra, string tablaDatos, int? origen, bool soloPDF)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "numdiario", numdiario));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "tipodiario", tipodiario));
            string sql = " SELECT " + CAMPOS_EMAILER + getCamposExtra("F", camposExtra) + getCamposFechasAdjuntos(origen, soloPDF) +
                string.Format(" FROM [{0}] F INNER JOIN [clientes] c ON c.icodcli = F.icodcli ", tablaDatos) +
                " WHERE F.numdiario = @numdiario AND F.orden = @orden AND F.linea = @linea AND F.tipodiario = @tipodiario " +
                getWhereLista("c.icodcli", "icodcli", icodclis, parametros);

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
