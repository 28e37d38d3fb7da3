/*
 * Runs SQL Server queries for two areas: a three-level tree of predefined action tabs in
 * `pestanasActuPredef`, and the `segexp` action rows of files. The tab tree lives in the
 * common-table database chosen by `getConexionTablaComun(instancia, null)`. It is read, created,
 * renamed and deleted here. The action rows live in a per-company database chosen by
 * `getConexionEmpresa(instancia, numEmpresa)`. They are updated, listed for calendar-style views
 * by `obtenerMaterias`, and grouped into periodic series through their `*_per` key columns. Every
 * method builds its SQL and a list of `Parametro`, then hands both to `FactoriaConexionSqlServer`.
 * The methods share no state, so they can be called in any order.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios;
using ServicioClientes = Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Returns every third-level tab row: rows whose parent's parent has `padre = 0`. Each row
        /// gets `nummobregrupos`, the number of third-level rows with the same `snombre`, including
        /// itself. For example, two groups named "X" under different types each get 2, and a
        /// uniquely named group gets 1.
        /// </summary>
        public DataTable obtenerListaGruposActuacionPredefinida(string instancia)
        {
            string sqlgrupos = @"select p1.*,(select count(id) from pestanasActuPredef  p2
							where p2.padre in (select id from pestanasActuPredef where padre in (select id from pestanasActuPredef where padre = 0))
							and p2.snombre=p1.snombre) as nummobregrupos
							from pestanasActuPredef p1
							where p1.padre in (select id from pestanasActuPredef where padre in (select id from pestanasActuPredef where padre = 0))";

            // The query is fixed and takes no parameters, so only the common-table connection is
            // needed.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sqlgrupos);
        }

        /// <summary>
        /// Returns the class, type and group names and ids for one group, plus three zero-based
        /// positions ordered by id. `ibtabclase` is the class's position among all roots.
        /// `tipoactu` is the type's position among its siblings. `indice` is the group's position
        /// among its siblings. For example, with roots of ids 3 and 7, a group under root 7 gets
        /// `ibtabclase` 1. The table is empty when `idgrupo` is not a third-level row.
        /// </summary>
        public DataTable obtenerClaveDeActuaciEnGruposActuacionPredefinida(string instancia, int idgrupo)
        {
            string sqlgrupos = @" select clase.snombre as nombreclase,tipo.snombre as nombretipo,grupo.snombre as nombregrupo,
								 clase.id as idclase,tipo.id as idtipo,grupo.id as idgrupo,
								 tbl.ibtabclase,tbl1.tipoactu, tbl2.indice
								 from pestanasActuPredef clase 
								 inner join pestanasActuPredef tipo on tipo.padre=clase.id
								 inner join pestanasActuPredef grupo on grupo.padre=tipo.id 
								 inner join 
								 (SELECT ROW_NUMBER() OVER(ORDER BY id asc) - 1 AS ibtabclase, clase.* 
								 from pestanasActuPredef clase
								 where clase.padre = 0)tbl on tbl.id=clase.id
								 inner join
								 (select ROW_NUMBER() OVER(PARTITION BY padre ORDER BY id asc) - 1 AS tipoactu, *
								 from pestanasActuPredef where padre in
								 (select id from pestanasActuPredef where padre=0))tbl1 on tbl1.id=tipo.id
								 inner join
								 (
								 select ROW_NUMBER() OVER(PARTITION BY padre ORDER BY id asc) - 1 AS indice, id
								 from pestanasActuPredef where padre in
								 (select id from pestanasActuPredef where padre in (select id from pestanasActuPredef where padre=0))
								 )tbl2 on tbl2.id = grupo.id
								 where clase.padre = 0 and grupo.id=@idgrupo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sqlgrupos, parametros);
        }

        /// <summary>
        /// Lists the direct children of `padre`; `padre = 0` gives the root classes. `snombre` and
        /// `padre` come back under the aliases `valor` and `color`, so callers read those column
        /// names.
        /// </summary>
        public DataTable obtenerListaTiposActuacionPredefinidaParaModificar(string instancia, int padre)
        {
            string sql = "select id, snombre as valor, padre as color from pestanasActuPredef where padre = @padre ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "padre", padre));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, parametros);
        }

        /// <summary>
        /// Inserts a tab under `predefinida.padre` and returns the identity that SQL Server
        /// generated for it.
        /// </summary>
        public int crearTipoActuacionPredefinida(string instancia, actuaciPestana predefinida)
        {
            // `SCOPE_IDENTITY()` runs in the same batch as the INSERT, so it returns the id
            // created by this statement.
            String sql = @"INSERT INTO pestanasActuPredef(padre, snombre) VALUES (@padre, @snombre) SET @idRetorno = SCOPE_IDENTITY()";

            System.Data.SqlClient.SqlParameter idRetorno = new System.Data.SqlClient.SqlParameter();
            idRetorno.DbType = System.Data.DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            // Declared as an output parameter and passed separately to
            // `ejecutarConsultaEscritura`, so its `Value` holds the new id once the command has
            // run.
            idRetorno.Direction = System.Data.ParameterDirection.Output;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32 , "padre" , predefinida.padre));
            parametros.Add(new Parametro(System.Data.DbType.String, "snombre", predefinida.snombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, parametros, idRetorno);
            
            // This value is read only after execution; before that, it still holds the initial 0.
            return Convert.ToInt32(idRetorno.Value);
        }

        /// <summary>
        /// Returns null when no row has this id; otherwise returns only `id`, `padre` and `snombre`
        /// from the first row.
        /// </summary>
        public actuaciPestana buscarTipoActuacionPredefinida(string instancia, int id)
        {
            String sql = "SELECT * FROM pestanasActuPredef WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, parametros);

            if (resultado.Rows.Count == 0)
                return null;

            var fila = resultado.Rows[0];

            actuaciPestana predefinida = new actuaciPestana();

            // The id comes from the argument, not from the row.
            predefinida.id = id;

            // The nullable helpers map a database NULL in either column to a null property.
            predefinida.padre = FactoriaConexionSqlServer.getNullableInt(fila["padre"]);
            predefinida.snombre = FactoriaConexionSqlServer.getNullableString(fila["snombre"]);

            return predefinida;
        }

        /// <summary>
        /// Renames one tab; the parent link is not touched.
        /// </summary>
        public void actualizarTipoActuacionPredefinida(string instancia, int id, string nombre)
        {
            String sql = "UPDATE pestanasActuPredef SET snombre = @snombre WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            parametros.Add(new Parametro(System.Data.DbType.String, "snombre", nombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, parametros);
        }

        /// <summary>
        /// Deletes only the tab whose id matches.
        /// </summary>
        public void eliminarTipoActuacionPredefinida(string instancia, int id)
        {
            String sql = "DELETE FROM pestanasActuPredef WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, parametros);
        }

        /// <summary>
        /// Clears the alarm fields `alarmaven` and `indexalven` of one action row. The row is
        /// identified by the four-column key: file number, year, action date and line. `dfechaact`
        /// must match the stored value exactly.
        /// </summary>
        public void descartarAviso(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int lineaact)
        {
            string sql = "UPDATE segexp SET alarmaven = 0,indexalven = 0 WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", lineaact));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns a file's pictogram actions ordered by date and then line, as a table of the
        /// caller's `DataTable` subtype. Any exception is logged and swallowed, so callers must
        /// handle a null result.
        /// </summary>
        public T obtenerPictogramas<T>(string instancia, int numEmpresa, int inumexp, int iyear)
            where T : System.Data.DataTable, new()
        {
            T res = null;

            string sql = @"SELECT dfechanotificacion, inumexp, iyear, dfechaact, linea, sactuacion, notas, tipoactu, subusu, horainiact, horafinact FROM segexp WHERE inumexp = @inumexp " +
                "AND iyear = @iyear AND tipo LIKE @tipo ORDER BY dfechaact, linea";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            // The pattern has no wildcards, so `LIKE` works here as an equality test on `tipo`.
            parametros.Add(new Parametro(System.Data.DbType.String, "tipo", "Pictograma"));
            try
            {
                res = FactoriaConexionSqlServer.ejecutarConsultaLectura<T>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null, -1);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
            }
            return res;
        }

        /// <summary>
        /// Sets `acturecordada` to 1 on one action row, identified by the same four-column key used
        /// by `descartarAviso`.
        /// </summary>
        public void marcarActuacionExpedienteRecordada(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            string sql = "UPDATE segexp SET acturecordada = 1 WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Builds two SELECTs with the same 14-column shape and returns their UNION. The first
        /// reads file actions from `segexp`; the second reads client actions from `segcli`. Each
        /// filter is appended to both branches. When `segcli` has no matching column, that branch
        /// gets `1 = 1` so its rows are kept, or `1 = 2` so all of them are dropped. `where`
        /// switches from " WHERE " to " AND " after the first condition. `primero` tracks the same
        /// thing for `crearFiltroLista`.
        /// </summary>
        public System.Data.DataTable obtenerMaterias(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, List<string> tiposActuacion, List<int> subusu,
           List<string> aulas, List<string> descripciones, int? inumexp, int? iyear, int? icodcliAlumno, int? icodcliCliente, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente,
           string numAlumnos, string numHoras, string ocupacion, string categoria, string modalidad, string aula,
           string fechaInicioDesde, string fechaInicioHasta, string fechaFinDesde, string fechaFinHasta, string campoFecha3Desde, string campoFecha3Hasta, string plazasOcupadas, bool marcaWeb = false)
        {
            // Patients use `exppacientes` with database type 4; every other client type uses
            // `expalumnos` with type 5. The type later limits the `segcli` rows by `C.tipobd`.
            string tablaClientes = "expalumnos";
            int tipoBD = 5;

            if (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Paciente)
            {
                tablaClientes = "exppacientes";
                tipoBD = 4;
            }

            // `COUNT(A.linea)` counts the file's joined client rows. Because of the LEFT JOIN, a
            // file with none gets 0. Only events with `origen = 1` supply the colour here.
            string sqlExpediente = @" SELECT E.descripcion, USU.nombre, COUNT(A.linea) as ocupacion, S.inumexp, S.iyear, S.dfechaact,  S.linea, S.sactuacion, S.subusu, "
                + "  S.horainiact, S.horafinact, S.aula, E.campotipo1 as capacidad, EV.backcolor "
                + "  FROM segexp S  "
                + "  JOIN expedien E  "
                + "  ON S.inumexp = E.inumexp AND S.iyear = E.iyear  "
                + "  LEFT JOIN subusu USU  "
                + "  ON S.subusu = USU.icodsubusu "
                + " LEFT JOIN " + tablaClientes + " A ON S.inumexp = A.inumexp AND S.iyear = A.iyear   "
                + " LEFT JOIN events EV "
                + " ON S.inumexp = EV.inumexp AND S.iyear = EV.iyear AND S.dfechaact = EV.dfechaact AND S.linea = EV.lineaact AND EV.origen = 1 ";

            // NULL placeholders keep the column count and positions aligned with the first SELECT,
            // as UNION requires. `icodcli` sits where the file number goes, and the result's
            // column names come from the first SELECT. Events with `origen = 5` are matched to
            // `icodcli` through `EV.inumexp`.
            string sqlSegCli = @" SELECT NULL, USU.nombre, NULL, S.icodcli, NULL, S.dfechaact,  S.linea, S.sactuacion, S.subusu, "
                + "  S.horainiact, S.horafinact, S.aula, NULL, EV.backcolor "
                + "  FROM segcli S  "
                + "  LEFT JOIN subusu USU  "
                + "  ON S.subusu = USU.icodsubusu "
                + " LEFT JOIN clientes C "
                + " ON S.icodcli = C.icodcli "
                + " LEFT JOIN events EV "
                + " ON S.icodcli = EV.inumexp AND S.dfechaact = EV.dfechaact AND S.linea = EV.lineaact AND EV.origen = 5 ";

            Boolean primero = true;
            string filtro = "";
            string where = " WHERE ";
            List<Parametro> parametros = new List<Parametro>();

            // Applies only when both the file number and the year are given. `segcli` receives
            // `WHERE 1 = 1` so that every later condition on it can start with AND.
            if (inumexp != null && iyear != null)
            {
                sqlExpediente = sqlExpediente + " WHERE S.inumexp = " + inumexp + " AND S.iyear = " + iyear;
                sqlSegCli = sqlSegCli + " WHERE 1 = 1 ";
                primero = false;
                where = " AND ";
            }
            if (icodcliCliente != null)
            {
                // Files are matched on their `codcliente`; client actions are matched directly on
                // `icodcli`.
                sqlExpediente = sqlExpediente + where + " E.codcliente = " + icodcliCliente + "";
                sqlSegCli = sqlSegCli + where + " S.icodcli = " + icodcliCliente + "";
                primero = false;
                where = " AND ";
            }
            if (icodcliAlumno != null)
            {
                sqlExpediente = sqlExpediente + where + " A.icodcli = " + icodcliAlumno + "";
                sqlSegCli = sqlSegCli + where + " S.icodcli = " + icodcliAlumno + "";
                primero = false;
                where = " AND ";
            }
            if (marcaWeb == true)
            {
                // Only published files are kept; client actions are not affected.
                sqlExpediente = sqlExpediente + where + " E.publicar = 1 ";
                sqlSegCli = sqlSegCli + where + " 1 = 1 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(plazasOcupadas))
            {
                // `plazasOcupadas` is a comma-separated list, split into parameters
                // `estadocurso0`, `estadocurso1`, and so on. For example, "'A', 'B'" gives " AND
                // A.estadocurso IN (@estadocurso0,@estadocurso1) ".
                sqlExpediente = sqlExpediente + this.crearFiltroLista("A.estadocurso", separarValoresLista(plazasOcupadas), primero, parametros, "estadocurso");
                sqlSegCli = sqlSegCli + where + " 1 = 1 ";
                primero = false;
                where = " AND ";
            }

            if (!String.IsNullOrEmpty(numAlumnos))
            {
                // The value is used as the LIKE pattern exactly as given, so the caller supplies
                // any wildcards. `segcli` has no `campotipo` columns, so `1 = 2` removes that
                // branch. The next five filters follow the same pattern.
                sqlExpediente = sqlExpediente + where + " E.campotipo1 LIKE @numAlumnos";
                parametros.Add(new Parametro(DbType.String, "numAlumnos", numAlumnos));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(numHoras))
            {
                sqlExpediente = sqlExpediente + where + " E.campotipo2 LIKE @numHoras";
                parametros.Add(new Parametro(DbType.String, "numHoras", numHoras));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(ocupacion))
            {
                sqlExpediente = sqlExpediente + where + " E.campotipo3 LIKE @ocupacion";
                parametros.Add(new Parametro(DbType.String, "ocupacion", ocupacion));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(categoria))
            {
                sqlExpediente = sqlExpediente + where + " E.campotipo4 LIKE @categoria";
                parametros.Add(new Parametro(DbType.String, "categoria", categoria));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(modalidad))
            {
                sqlExpediente = sqlExpediente + where + " E.campotipo5 LIKE @modalidad";
                parametros.Add(new Parametro(DbType.String, "modalidad", modalidad));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(aula))
            {
                sqlExpediente = sqlExpediente + where + " E.campotipo6 LIKE @aula";
                parametros.Add(new Parametro(DbType.String, "aula", aula));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }

            // The range is inclusive at both ends. The dates are passed as typed parameters shared
            // by both branches.
            sqlExpediente = sqlExpediente + where + " S.dfechaact >= @fechaDesdeAct";
            sqlSegCli = sqlSegCli + where + " S.dfechaact >= @fechaDesdeAct";
            parametros.Add(new Parametro(DbType.DateTime, "fechaDesdeAct", fechaInicio));
            // The date range is always applied, so from here on `primero` is false and every later
            // condition starts with AND.
            primero = false;
            where = " AND ";
            
            sqlExpediente = sqlExpediente + where + " S.dfechaact <= @fechaHastaAct";
            sqlSegCli = sqlSegCli + where + " S.dfechaact <= @fechaHastaAct";
            parametros.Add(new Parametro(DbType.DateTime, "fechaHastaAct", fechaFin));
            primero = false;
            where = " AND ";

            // Applied only when both bounds are given, and both bounds are exclusive. The bounds
            // are passed as strings, so the comparison follows SQL Server's conversion of the
            // column and the string.
            if (!String.IsNullOrEmpty(fechaInicioDesde) && !String.IsNullOrEmpty(fechaInicioHasta))
            {
                sqlExpediente = sqlExpediente + where + " E.campofechatipo1 > @fechaInicioDesde AND E.campofechatipo1 < @fechaInicioHasta";
                parametros.Add(new Parametro(DbType.String, "fechaInicioDesde", fechaInicioDesde));
                parametros.Add(new Parametro(DbType.String, "fechaInicioHasta", fechaInicioHasta));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(fechaFinDesde) && !String.IsNullOrEmpty(fechaFinHasta))
            {
                sqlExpediente = sqlExpediente + where + " E.campofechatipo2 > @fechaFinDesde AND E.campofechatipo2 < @fechaFinHasta";
                parametros.Add(new Parametro(DbType.String, "fechaFinDesde", fechaFinDesde));
                parametros.Add(new Parametro(DbType.String, "fechaFinHasta", fechaFinHasta));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }
            if (!String.IsNullOrEmpty(campoFecha3Desde) && !String.IsNullOrEmpty(campoFecha3Hasta))
            {
                sqlExpediente = sqlExpediente + where + " E.campofechatipo3 > @campoFecha3Desde AND E.campofechatipo3 < @campoFecha3Hasta";
                parametros.Add(new Parametro(DbType.String, "campoFecha3Desde", campoFecha3Desde));
                parametros.Add(new Parametro(DbType.String, "campoFecha3Hasta", campoFecha3Hasta));
                sqlSegCli = sqlSegCli + where + " 1 = 2 ";
                primero = false;
                where = " AND ";
            }

            // A null list means no filter. An empty list means no row can match, so an empty table
            // with no columns is returned without querying. This rule also applies to the next
            // three lists.
            if (tiposActuacion != null)
            {
                if (tiposActuacion.Count == 0)
                    return new System.Data.DataTable();

                // The same fragment and parameter names serve both branches; this works because
                // both branches are one command and use the alias S.
                filtro = this.crearFiltroLista("S.tipo", tiposActuacion, primero, parametros, "tipo");
                sqlExpediente = sqlExpediente + filtro;
                sqlSegCli = sqlSegCli + filtro;
                primero = false;
            }
            if (subusu != null)
            {
                if (subusu.Count == 0)
                    return new System.Data.DataTable();

                // `subusu` values are integers written into the SQL as literals, so no parameters
                // are added for them.
                filtro = this.crearFiltroLista("S.subusu", subusu, primero);
                sqlExpediente = sqlExpediente + filtro;
                sqlSegCli = sqlSegCli + filtro;
                primero = false;
            }
            if (aulas != null)
            {
                if (aulas.Count == 0)
                    return new System.Data.DataTable();

                filtro = this.crearFiltroLista("S.aula", aulas, primero, parametros, "aulas");
                sqlExpediente = sqlExpediente + filtro;
                sqlSegCli = sqlSegCli + filtro;
                primero = false;
            }
            if (descripciones != null)
            {
                if (descripciones.Count == 0)
                    return new System.Data.DataTable();

                filtro = this.crearFiltroLista("S.sactuacion", descripciones, primero, parametros, "descripcion");
                sqlExpediente = sqlExpediente + filtro;
                sqlSegCli = sqlSegCli + filtro;
                primero = false;
            }

            // The client-action branch keeps only rows whose client has the type chosen above. A
            // row with no matching client has a NULL `C.tipobd` and is excluded.
            string sqlTipo = " C.tipobd = " + tipoBD;
            if (primero)
                sqlSegCli = sqlSegCli + " WHERE " + sqlTipo + "";
            else
                sqlSegCli = sqlSegCli + " AND " + sqlTipo + "";

            // The file branch needs GROUP BY because of `COUNT`. The client branch groups its own
            // columns with no aggregate, which collapses identical rows.
            string sqlGroupBy1 = " GROUP BY E.descripcion, USU.nombre,S.inumexp, S.iyear, S.dfechaact, S.linea, S.sactuacion, S.subusu, "
                + "  S.horainiact, S.horafinact, S.aula, E.campotipo1, EV.backcolor";

            string sqlGroupBy2 = " GROUP BY USU.nombre,S.icodcli, S.dfechaact, S.linea, S.sactuacion, S.subusu, "
                + "  S.horainiact, S.horafinact, S.aula, EV.backcolor";

            // GROUP BY goes on each branch after all of its WHERE conditions and before the
            // branches are joined.
            sqlExpediente = sqlExpediente + sqlGroupBy1;
            sqlSegCli = sqlSegCli + sqlGroupBy2;

            // UNION, not UNION ALL, so identical rows from the two branches appear only once.
            sqlExpediente = sqlExpediente + " UNION " + sqlSegCli;

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExpediente, parametros);
        }

        private string crearFiltroLista(string campo, List<string> lista, Boolean primero, List<Parametro> parametros, string prefijo)
        {
            string filtro = "";

            if (lista != null && lista.Count > 0)
            {
                filtro = filtro + (primero ? " WHERE " : " AND ") + campo + " IN (";

                for (int i = 0; i < lista.Count; i++)
                {
                    if (i > 0)
                        filtro = filtro + ",";

                    filtro = filtro + "@" + prefijo + i;
                    parametros.Add(new Parametro(DbType.String, prefijo + i, lista[i].ToString()));
                }

                filtro = filtro + ") ";
            }

            return filtro;
        }

        /// <summary>
        /// Splits on commas, trims each part, strips one pair of surrounding single quotes and
        /// turns doubled quotes back into single ones. For example, " 'O''Neil' , X" gives
        /// ["O'Neil", "X"]. Commas inside quotes still split, and "A,,B" keeps an empty middle
        /// entry.
        /// </summary>
        private static List<string> separarValoresLista(string valores)
        {
            List<string> lista = new List<string>();

            foreach (string parte in valores.Split(','))
            {
                string valor = parte.Trim();
                if (valor.Length >= 2 && valor.StartsWith("'") && valor.EndsWith("'"))
                    valor = valor.Substring(1, valor.Length - 2).Replace("''", "'");
                lista.Add(valor);
            }

            return lista;
        }

        /// <summary>
        /// The integer version writes the values straight into the SQL. For example, [3,8] with
        /// `primero` true gives " WHERE S.subusu IN (3,8) ". A null or empty list returns "".
        /// </summary>
        private string crearFiltroLista(string campo, List<Int32> lista, Boolean primero)
        {
            string filtro = "";

            if (lista != null && lista.Count > 0)
            {
                filtro = filtro + (primero ? " WHERE " : " AND ") + campo + " IN (";

                for (int i = 0; i < lista.Count; i++)
                {
                    if (i > 0)
                        filtro = filtro + ",";

                    filtro = filtro + "" + lista[i] + "";
                }

                filtro = filtro + ") ";
            }
            return filtro;
        }

        /// <summary>
        /// Clears the invoice number, year, series, user and origin of one action row. When
        /// `conceptoEliminado` is true, it also sets `facturado` to '-1' and clears `fechacuentas`.
        /// </summary>
        public void quitarMarcaFacturado(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, Boolean conceptoEliminado)
        {
            String sql = "";

            if (conceptoEliminado)
            {
                sql = @" update segexp set origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null, 
						 facturado='-1',fechacuentas=null
						 where inumexp=@inumexp and iyear=@iyear and dfechaact=@dfechaact and linea=@linea";
            }
            else
            {
                sql = @" update segexp set origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null 
						 where inumexp=@inumexp and iyear=@iyear and dfechaact=@dfechaact and linea=@linea ";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro( DbType.Int32 , "inumexp" , inumexp));
            parametros.Add(new Parametro( DbType.Int32, "iyear" , iyear));
            parametros.Add(new Parametro( DbType.DateTime, "dfechaact" , dfechaact));
            parametros.Add(new Parametro( DbType.Int32, "linea" , linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #region actuaciones periodicas

        public int calcularSiguienteLineaPer(string instancia, int numEmpresa, int inumexp_per, int iyear_per, DateTime dfechaact_per)
        {
            String sql = "SELECT MAX(linea_per) FROM segexp WHERE inumexp_per = @inumexp_per AND iyear_per = @iyear_per AND dfechaact_per = @dfechaact_per ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp_per", inumexp_per));
            parametros.Add(new Parametro(DbType.Int32, "iyear_per", iyear_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", dfechaact_per));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The `(int)` cast expects `linea_per` to come back as an int.
            return ((resultado is DBNull) ? 0 : (int) resultado) + 1;
        }

        /// <summary>
        /// Returns every row of one periodic series, converted by `parsearSegexp`. There is no
        /// ORDER BY, so the order is not guaranteed.
        /// </summary>
        public List<segexp> obtenerActuacionesPeriodicas(string instancia, int numEmpresa, int inumexp_per, int iyear_per, DateTime dfechaact_per, int linea_per)
        {
            String sql = @" SELECT * FROM segexp 
                            WHERE
                                inumexp_per = @inumexp_per AND
                                iyear_per = @iyear_per AND
                                dfechaact_per = @dfechaact_per AND
                                linea_per = @linea_per ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp_per",   inumexp_per));
            parametros.Add(new Parametro(DbType.Int32, "iyear_per",     iyear_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", dfechaact_per));
            parametros.Add(new Parametro(DbType.Int32, "linea_per", linea_per));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            List<segexp> actuaciones = new List<segexp>();

            foreach (DataRow fila in resultado.Rows)
            {
                actuaciones.Add(parsearSegexp(fila));
            }

            return actuaciones;
        }

        /// <summary>
        /// Returns the latest action date among the rows that share the given action's four series
        /// fields.
        /// </summary>
        public DateTime? obtenerFechaUltimaActuacionDeLaSerie(string instancia, int numEmpresa, segexp actuacion)
        {
            String sql = @" SELECT MAX(dfechaact) as res FROM segexp 
                            WHERE
                                inumexp_per = @inumexp_per AND
                                iyear_per = @iyear_per AND
                                dfechaact_per = @dfechaact_per AND
                                linea_per = @linea_per ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp_per", actuacion.inumexp_per));
            parametros.Add(new Parametro(DbType.Int32, "iyear_per", actuacion.iyear_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", actuacion.dfechaact_per));
            parametros.Add(new Parametro(DbType.Int32, "linea_per", actuacion.linea_per));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The nullable helper turns a NULL maximum into a null result.
            if (resultado.Rows.Count > 0)
                return FactoriaConexionSqlServer.getNullableDateTime(resultado.Rows[0]["res"]);

            return null;
        }
        #endregion

        /// <summary>
        /// Passes the `actuaci` table, the requested fields and the filter to the connection
        /// factory, which builds a data adapter for `instancia` and `numEmpresa`.
        /// </summary>
        public DbDataAdapter ObtenerDataAdapterActuPredef(string instancia, int numEmpresa, string[] campos, SqlFilter filtro)
        {
            return FactoriaConexionSqlServer.ObtenerDataAdapterTabla(instancia, numEmpresa, "actuaci", campos, filtro);
        }
    }
}
