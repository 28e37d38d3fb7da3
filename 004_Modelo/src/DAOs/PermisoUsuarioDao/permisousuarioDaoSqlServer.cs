/*
 * Reads and writes permission rows through the common connection of an instance, so no company
 * number is involved. Each row links a permiso number and an optional valor to an owner given by
 * three nullable keys. Writes and lookups by key use helpers that convert the entity to parameters
 * and back. The searches by owner build their WHERE with getWherePropietario, which adds its
 * parameters to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PermisoUsuarioDao
{
    /// <summary>
    /// Acceso a la tabla permiso_usuario de la BD común. Cada permiso pertenece a un usuario (codusu), a un
    /// usuario automático (codusuauto) o a una plantilla (codplantilla); las claves nulas se comparan con IS NULL.
    /// </summary>
    public class permisousuarioDaoSqlServer
    {
        private List<Parametro> crearParametrosPermisoUsuario(permisoUsuario permisousuario)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "ipermisousuario", permisousuario.ipermisousuario));
            parametros.Add(new Parametro(DbType.Int32, "codusu", (object)permisousuario.codusu ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "codusuauto", (object)permisousuario.codusuauto ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "codplantilla", (object)permisousuario.codplantilla ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "permiso", permisousuario.permiso));
            parametros.Add(new Parametro(DbType.Int32, "valor", (object)permisousuario.valor ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Builds the entity through its constructor in the order key, codusu, codusuauto,
        /// codplantilla, permiso, valor, so this argument order must match the constructor.
        /// Nullable columns go through getNullableInt, and the two required ones go through
        /// Convert.ToInt32.
        /// </summary>
        private permisoUsuario getPermisoUsuarioFromDataRow(DataRow fila)
        {
            return new permisoUsuario(Convert.ToInt32(fila["ipermisousuario"]),
                FactoriaConexionSqlServer.getNullableInt(fila["codusu"]),
                FactoriaConexionSqlServer.getNullableInt(fila["codusuauto"]),
                FactoriaConexionSqlServer.getNullableInt(fila["codplantilla"]),
                Convert.ToInt32(fila["permiso"]),
                FactoriaConexionSqlServer.getNullableInt(fila["valor"]));
        }

        /// <summary>
        /// Condición sobre las tres claves del propietario, p.ej. " codusu = @codusu AND codusuauto IS NULL AND codplantilla IS NULL ".
        /// </summary>
        private string getWherePropietario(int? codusu, int? codusuauto, int? codplantilla, List<Parametro> parametros)
        {
            // A null key must become IS NULL because an SQL comparison with NULL is never true, so
            // "= @key" would match nothing. Example: codusu 5, codusuauto null and codplantilla 3
            // give codusu = @codusu AND codusuauto IS NULL AND codplantilla = @codplantilla.
            string where = codusu.HasValue ? " codusu = @codusu " : " codusu IS NULL ";
            where += codusuauto.HasValue ? " AND codusuauto = @codusuauto " : " AND codusuauto IS NULL ";
            where += codplantilla.HasValue ? " AND codplantilla = @codplantilla " : " AND codplantilla IS NULL ";
            // A parameter is added only for a key that has a value, which matches the placeholders
            // written above. Parameters go into the caller's list, so callers add @permiso first
            // and then append the returned text after their own condition.
            if (codusu.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codusu", codusu.Value));
            if (codusuauto.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codusuauto", codusuauto.Value));
            if (codplantilla.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codplantilla", codplantilla.Value));
            return where;
        }

        public void crearPermisoUsuario(string instancia, permisoUsuario permisousuario)
        {
            string cadSql = "INSERT INTO [permiso_usuario] (codusu, codusuauto, codplantilla, permiso, valor) " +
                " VALUES (@codusu, @codusuauto, @codplantilla, @permiso, @valor) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            // SCOPE_IDENTITY() comes back through the output parameter @idRetorno and is then
            // stored in permisousuario.ipermisousuario. The method returns nothing, so callers
            // read the new key from the entity they passed in.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, crearParametrosPermisoUsuario(permisousuario), par);
            permisousuario.ipermisousuario = Convert.ToInt32(par.Value);
        }

        public void actualizarPermisoUsuario(string instancia, permisoUsuario permisousuario)
        {
            // Also rewrites the three owner keys, so this can move a permission to another owner.
            // The row is chosen by ipermisousuario.
            string cadSql = "UPDATE [permiso_usuario] SET codusu = @codusu, codusuauto = @codusuauto, codplantilla = @codplantilla, " +
                " permiso = @permiso, valor = @valor WHERE ipermisousuario = @ipermisousuario";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, crearParametrosPermisoUsuario(permisousuario));
        }

        public void eliminarPermisoUsuario(string instancia, int ipermisousuario)
        {
            string cadSql = "DELETE [permiso_usuario] WHERE ipermisousuario = @ipermisousuario";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "ipermisousuario", ipermisousuario));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }

        public void eliminarPermisoUsuario(string instancia, int permiso, int? codusu, int? codusuauto, int? codplantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "permiso", permiso));
            // Matches the owner exactly. With all three keys null, only rows whose three owner
            // columns are all NULL are deleted, not every row with that permiso.
            string cadSql = "DELETE [permiso_usuario] WHERE permiso = @permiso AND " + getWherePropietario(codusu, codusuauto, codplantilla, parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }

        public permisoUsuario buscarPermisoUsuario(string instancia, int ipermisousuario)
        {
            string cadSql = "SELECT * FROM [permiso_usuario] WHERE ipermisousuario = @ipermisousuario";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "ipermisousuario", ipermisousuario));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            if (tabla.Rows.Count > 0)
                return getPermisoUsuarioFromDataRow(tabla.Rows[0]);
            return null;
        }

        public List<permisoUsuario> obtenerPermisosUsuario(string instancia, int? codusu, int? codusuauto, int? codplantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            // With every key null the WHERE still applies and selects only rows with no owner. An
            // owner with no permissions gives an empty list, never null.
            string cadSql = "SELECT * FROM [permiso_usuario] WHERE " + getWherePropietario(codusu, codusuauto, codplantilla, parametros);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            List<permisoUsuario> permisos = new List<permisoUsuario>();
            foreach (DataRow fila in tabla.Rows)
                permisos.Add(getPermisoUsuarioFromDataRow(fila));
            return permisos;
        }

        public permisoUsuario obtenerPermisoUsuario(string instancia, int permiso, int? codusu, int? codusuauto, int? codplantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "permiso", permiso));
            // Returns the first matching row or null. There is no ORDER BY, so if the same
            // permission and owner appear more than once, which row comes back is not fixed.
            string cadSql = "SELECT * FROM [permiso_usuario] WHERE permiso = @permiso AND " + getWherePropietario(codusu, codusuauto, codplantilla, parametros);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            if (tabla.Rows.Count > 0)
                return getPermisoUsuarioFromDataRow(tabla.Rows[0]);
            return null;
        }

        public bool existePermisoUsuario(string instancia, int permiso, int? codusu, int? codusuauto, int? codplantilla)
        {
            // Runs the full lookup and then discards the entity, so this check costs one query and
            // one row mapping.
            return obtenerPermisoUsuario(instancia, permiso, codusu, codusuauto, codplantilla) != null;
        }
    }
}
