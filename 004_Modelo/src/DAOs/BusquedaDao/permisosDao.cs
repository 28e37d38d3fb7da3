/*
 * Data access for per-operator permissions: the permisosTablas rows that map an operator, a
 * permission code and a table type to a boolean flag, plus two per-company lists of sub-users
 * linked to an operator (UsuariosAgendaOperador and UsuariosHistoOperador). Each method builds a
 * SQL string and a list of Parametro values, then calls FactoriaConexionSqlServer to run it, using
 * either the instance's common connection or a company connection from ObtenerConfiguracion. Reads
 * return entities, lists, DataTables or null, and writes return row counts or a new id. The class
 * holds no state, so calls may come in any order; the only shared logic is the row mapper and the
 * identifier escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using MySql.Data.MySqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.Runtime.Remoting.Contexts;

namespace Modelo.DAOs.BusquedaDao
{
    /// <summary>
    /// Stateless: every method takes the instance name and opens its own connection through the
    /// factory, so one instance can serve any number of callers.
    /// </summary>
    public class permisosDao
    {
        /// <summary>
        /// Doubles each closing bracket so the instance name stays inside the [..] identifier it is
        /// spliced into, e.g. "a]b" becomes "a]]b"; null gives an empty string instead of a
        /// NullReferenceException.
        /// </summary>
        private static string escaparIdentificador(string valor)
        {
            return valor == null ? "" : valor.Replace("]", "]]");
        }

        #region Crear
        #region Permisostablas

        private List<Parametro> crearParametrosPermisostablas(permisosTablas permisosTablas)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", permisosTablas.id));

            parametros.Add(new Parametro(DbType.Int32, "codPermiso", permisosTablas.codPermiso));

            parametros.Add(new Parametro(DbType.Int32, "codOpe", permisosTablas.codOpe));

            parametros.Add(new Parametro(DbType.Int32, "tipotabla", permisosTablas.tipotabla));

            parametros.Add(new Parametro(DbType.Boolean, "valor", permisosTablas.valor));

            return parametros;
        }

        /// <summary>
        /// Inserts one permission row and returns the identity value the database generated for it;
        /// the id already held by the entity is not written.
        /// </summary>
        public int crearPermisostablas(string instancia, permisosTablas permisosTablas)
        {

            // SCOPE_IDENTITY() returns the identity produced in this statement's own scope, so an
            // insert made by a trigger on the table cannot leak into the returned id.
            string sql = @" INSERT INTO [permisosTablas] " +
                        "  (" +
                        "      codPermiso," +
                        "      codOpe," +
                        "      tipotabla," +
                        "      valor" +
                        "  )" +
                        "  VALUES" +
                        "  (" +
                        "      @codPermiso," +
                        "      @codOpe," +
                        "      @tipotabla," +
                        "      @valor" +
                        "  )" +
                            " SET @idRetorno = SCOPE_IDENTITY() ";

            // Output parameter that carries the new id back. It is passed separately from the
            // Parametro list because it needs an Output direction, and its Value is only
            // meaningful after the execute call returns.
            SqlParameter sqlParam1 = new SqlParameter();
            sqlParam1.DbType = DbType.Int32;
            sqlParam1.ParameterName = "@idRetorno";
            sqlParam1.Value = 0;
            sqlParam1.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                sql,
                                                crearParametrosPermisostablas(permisosTablas),
                                                sqlParam1
                                                                                );
            // Read after execution. If the INSERT fails, the factory call is where the failure
            // surfaces and this line is not reached.
            return Convert.ToInt32(sqlParam1.Value);

        }

        #endregion Permisostablas
        #endregion Crear

        #region Actualizar

        #region Permisostablas
        /// <summary>
        /// Overwrites all four data columns of the row whose id matches the entity's id. An id that
        /// matches no row updates nothing, and the caller gets no error or signal.
        /// </summary>
        public void actualizarPermisostablas(string instancia, permisosTablas permisosTablas)
        {

            string sql = @" UPDATE [permisosTablas]  SET " +
                         "      codPermiso = @codPermiso," +
                         "      codOpe = @codOpe," +
                         "      tipotabla = @tipotabla," +
                         "      valor = @valor" +
                         "  WHERE" +
                         "      id = @id"
                                        ;

            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                            ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                            sql,
                                                            crearParametrosPermisostablas(permisosTablas)
                                                                                            );
            if (reg == 0)
            {
            }
        }

        #endregion Permisostablas

        #endregion Actualizar

        #region Eliminar

        #region Permisostablas
        /// <summary>
        /// Deletes by primary key. A missing id deletes nothing and returns quietly.
        /// </summary>
        public void eliminarPermisostablas(string instancia, int id)
        {

            string sql = @" DELETE [permisosTablas]  WHERE " +
                    "      id = @id";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                            ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                            sql,
                                                            parametros
                                                                            );
            if (reg == 0)
            {
            }
        }

        /// <summary>
        /// Removes every permission row for one operator across all table types and permission
        /// codes, for example before rewriting that operator's full permission set.
        /// </summary>
        public void eliminarPermisostablasDeOperador(string instancia, int icodope)
        {

            string sql = @" DELETE [permisosTablas]  WHERE " +
                    "      codope = @icodope";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));

            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                            ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                            sql,
                                                            parametros
                                                                            );
            if (reg == 0)
            {
            }
        }

        /// <summary>
        /// Column names must match the table exactly. Convert.ToInt32 and Convert.ToBoolean throw
        /// InvalidCastException on DBNull, so every mapped column has to be non-null.
        /// </summary>
        private permisosTablas getPermisostablasFromDataRow(DataRow fila)
        {
            permisosTablas permisosTablas = new permisosTablas();

            permisosTablas.id = Convert.ToInt32(fila["id"]);
            permisosTablas.codPermiso = Convert.ToInt32(fila["codPermiso"]);

            permisosTablas.codOpe = Convert.ToInt32(fila["codOpe"]);

            permisosTablas.tipotabla = Convert.ToInt32(fila["tipotabla"]);

            permisosTablas.valor = Convert.ToBoolean(fila["valor"]);

            return permisosTablas;
        }

        /// <summary>
        /// Lookup by primary key: returns the mapped row, or null when no row has that id, so
        /// callers must check for null.
        /// </summary>
        public permisosTablas buscarPermisostablas(string instancia, int id)
        {
            string sql = @" SELECT * FROM [permisosTablas]  WHERE " +
                     "      id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                                            ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                            sql,
                                                            parametros);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getPermisostablasFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the single flag for an operator, permission and table type. If several rows
        /// share this combination, the first row returned is used; with no ORDER BY, which one that
        /// is is not defined. Returns null when nothing matches.
        /// </summary>
        public permisosTablas buscarPermisostablas(string instancia, int codPermiso, int codOpe, int tipotabla)
        {
            string sql = @" SELECT * FROM [permisosTablas]  WHERE " +
                                   "      codPermiso = @codPermiso" +
                               "      and codOpe = @codOpe" +
                               "      and tipotabla = @tipotabla";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codPermiso", codPermiso));

            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));

            parametros.Add(new Parametro(DbType.Int32, "tipotabla", tipotabla));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                                           ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                           sql,
                                                           parametros);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getPermisostablasFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Gets all permission rows of an operator for one table type. The result is never null:
        /// when no rows match, the newly created empty list is returned.
        /// </summary>
        public List<permisosTablas> obtenerPermisosTablaOperador(string instancia, int codOpe, int tipotabla)
        {
            string sql = @" SELECT * FROM [permisosTablas]  WHERE " +
                               "      codOpe = @codOpe" +
                           "      and tipotabla = @tipotabla";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));

            parametros.Add(new Parametro(DbType.Int32, "tipotabla", tipotabla));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                                           ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                           sql,
                                                           parametros);
            List<permisosTablas> permisosTablas = new List<permisosTablas>();
            if (tabla.Rows.Count > 0)
            {

                foreach (DataRow fila in tabla.Rows)
                    permisosTablas.Add(getPermisostablasFromDataRow(fila));

                return permisosTablas;

            }
            else
            {
                return permisosTablas;
            }
        }
        #endregion Permisostablas
        
        #endregion Eliminar

        #region Maximo
        #endregion Maximo

        #region Validar
        #endregion Validar

        #region Obtener

        #region UsuariosAgenda
        /// <summary>
        /// Returns the sub-users on an operator's agenda list for one company as a raw DataTable
        /// with columns nombre, codigo, tipofichero, estado and backcolorUsu. When
        /// incluirClientesExt is true, every clientesext column is appended as well.
        /// </summary>
        public DataTable obtenerTablaUsuariosAgenda(string instancia, int numEmpresa, int codOpe, bool incluirClientesExt = false)
        {
            // The agenda table is qualified with the instance-prefixed database name, while
            // subusu, clientes and clientesext are unqualified and resolve against the company
            // connection's default database. Keeping clientes.tipobd = 1 in the ON clause instead
            // of the WHERE clause means users with no matching client still appear, with null
            // client columns. DISTINCT folds the duplicates that the joins can produce.
            string sql = $"SELECT DISTINCT usuario.nombre as nombre, usuario.icodsubusu as codigo, " +
                $" clientes.tipofichero as tipofichero, clientes.estadoCli as estado, usuario.backcolor as backcolorUsu " +
                $"{(incluirClientesExt ? ",ce.*" : "")} " +
                $" from  [{escaparIdentificador(instancia)}advAboCom].[dbo].UsuariosAgendaOperador as usuAgenda " +
                $" inner join subusu as usuario on usuAgenda.icodsubusu = usuario.icodsubusu " +
                $" left join clientes on usuario.icodsubusu = clientes.codsubusu and clientes.tipobd = 1" +
                    $"{(incluirClientesExt?" left join clientesext ce ON clientes.icodcli = ce.icodcli ":"")} "+
                $" where icodope = @codOpe and iempresa = @iempresa ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", numEmpresa));


            // Runs against the company connection, not the common one, which is why the agenda
            // table needs its database prefix.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                                          ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                          sql,
                                                          parametros);

            return tabla;
        }

        /// <summary>
        /// Existence check for a single agenda link. It returns the DataTable as-is, so an absent
        /// link shows up as zero rows rather than null.
        /// </summary>
        public DataTable buscarUsuarioAgenda(string instancia, int numEmpresa, int codOpe, int codsubusu)
        {
            string sql = $"SELECT * FROM [{escaparIdentificador(instancia)}advAboCom].[dbo].UsuariosAgendaOperador\r\n" +
                $"\t\t\t\t  WHERE icodope = @codOpe AND iempresa = @iempresa AND icodsubusu = @codsubusu";


            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                                        ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                        sql,
                                                        parametros);
        }
        /// <summary>
        /// Adds one agenda link through the common connection with an unqualified table name. No
        /// existence check is made here, so calling it twice issues two INSERTs;
        /// buscarUsuarioAgenda is the lookup for that.
        /// </summary>
        public void guardarUsuarioAgenda(string instancia, int numEmpresa, int codOpe, int codsubusu)
        {
            string sql = "INSERT INTO usuariosAgendaOperador(iCodOpe, iempresa, icodsubusu) VALUES(@codOpe, @numEmpresa, @codSubUsu)";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "codSubUsu", codsubusu));
            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                           ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                           sql,
                                                           parametros);
        }

        /// <summary>
        /// Clears every agenda link of the operator in that company. To replace the list, call this
        /// before the guardarUsuarioAgenda calls; in the other order the new rows are deleted too.
        /// </summary>
        public void borrarUsuariosAgenda(string instancia, int numEmpresa, int codOpe)
        {

            string sql = "Delete usuariosAgendaOperador where icodope = @codope and iempresa = @numEmpresa";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codope", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));

            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                           ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                           sql,
                                                           parametros);
        }

        #endregion UsuariosAgenda



        #region UsuariosActuacion
        /// <summary>
        /// Reads, through the company connection, the ids of sub-users whose actuaciones the
        /// operator may see in that company. Returns an empty list when there are none.
        /// </summary>
        public List<int> obtenerUsuariosPermitidosActuacion(string instancia, int numEmpresa, int codOpe)
        {
            string sql = $"SELECT icodsubusu from [{escaparIdentificador(instancia)}advAboCom].[dbo].UsuariosHistoOperador " +
                $"  where icodope = @codOpe and iempresa = @numEmpresa ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));


            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                                          ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                          sql,
                                                          parametros);

            List<int> ints = new List<int>();
            foreach (DataRow fila in tabla.Rows)
            {
                // The value goes through its string form, so a null icodsubusu becomes "" and
                // int.Parse throws FormatException.
                ints.Add(int.Parse(fila["icodsubusu"].ToString()));
            }
            return ints;
        }


        /// <summary>
        /// Same insert pattern as guardarUsuarioAgenda, on the actuacion table, with no duplicate
        /// check.
        /// </summary>
        public void guardarUsuarioActuacion(string instancia, int numEmpresa, int codOpe, int codsubusu)
        {
            string sql = "INSERT INTO usuariosHistoOperador(iCodOpe, iempresa, icodsubusu) VALUES(@codOpe, @numEmpresa, @codSubUsu)";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "codSubUsu", codsubusu));
            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                           ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                           sql,
                                                           parametros);
        }

        /// <summary>
        /// Clears all actuacion links of the operator in that company. As with the agenda list,
        /// call it before re-adding links when replacing the set.
        /// </summary>
        public void borrarUsuariosActuacion(string instancia, int numEmpresa, int codOpe)
        {

            string sql = "Delete usuariosHistoOperador where icodope = @codope and iempresa = @numEmpresa";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codope", codOpe));
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));

            int reg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                                           ObtenerConfiguracion.getConexionTablaComun(instancia),
                                                           sql,
                                                           parametros);
        }
        #endregion UsuariosActuacion

        #endregion Obtener
    }
}
