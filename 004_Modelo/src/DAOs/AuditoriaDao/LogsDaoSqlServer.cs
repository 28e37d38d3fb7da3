/*
 * Reads, inserts, updates, deletes and looks up rows of the AuditLog table in SQL Server through
 * the static FactoriaConexionSqlServer helpers, passing values as named Parametro lists. Reading
 * and creating get their connection from BaseDatosDaoSqlServer.getCadenaConexion, where a null
 * company number selects the common connection. Update, delete and lookup always call
 * getConexionEmpresa, so they address a company database. crearParametrosAuditlog is the one
 * mapping from the entity to parameters for writes, and getAuditlogFromDataRow is the reverse
 * mapping used when a single row is read back.
 */
namespace Modelo.DAOs.AuditoriaDao
{
    using Modelo.DAOs.Factorias;
    using Modelo.Factorias;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Clase 'Implementación' que contiene las funciones generadas para acceso tabla logs
    /// </summary>
    public class LogsDaoSqlServer
    {
        /// <summary>
        /// Lectura a partir de una fecha determinada
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fechaDesde"></param>
        /// <returns></returns>
        public DataTable LeerDatosLog(string instancia, int? numEmpresa, DateTime? fechaDesde)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            string csconsulta = null;
            List<Parametro> parametros = null;
            // A null date or DateTime.MinValue means no lower bound, so every row is returned;
            // otherwise only entries at or after the date are kept.
            if (fechaDesde != null && fechaDesde > DateTime.MinValue)
            {
                csconsulta = "WHERE timestamp >= @fechaDesde";
                parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.DateTime, "fechaDesde", fechaDesde.Value));
            }
            // When no filter was built csconsulta is null, which string.Format renders as empty,
            // giving "SELECT * FROM AuditLog  ORDER BY id DESC"; rows always come newest id first.
            string cadSql = string.Format("SELECT * FROM AuditLog {0} ORDER BY id DESC", csconsulta);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql, parametros);
        }

        /// <summary>
        /// Builds all seventeen named parameters from the entity, including id and entidad, and is
        /// shared by insert and update so both bind values with the same types; operador is bound
        /// as Int16 and the two Guid fields as Guid.
        /// </summary>
        private List<Parametro> crearParametrosAuditlog(Modelo.Entidades.Auditoria.log log)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", log.id));
            parametros.Add(new Parametro(DbType.Int32, "idAuditTabla", log.idAuditTabla));
            parametros.Add(new Parametro(DbType.Int32, "idAuditCampo", log.idAuditCampo));
            parametros.Add(new Parametro(DbType.String, "tipo", log.tipo));
            parametros.Add(new Parametro(DbType.String, "clave", log.clave));
            parametros.Add(new Parametro(DbType.String, "tabla", log.tabla));
            parametros.Add(new Parametro(DbType.String, "valorAnterior", log.valorAnterior));
            parametros.Add(new Parametro(DbType.String, "valorNuevo", log.valorNuevo));
            parametros.Add(new Parametro(DbType.DateTime, "timestamp", log.timestamp));
            parametros.Add(new Parametro(DbType.String, "aplicacion", log.aplicacion));
            parametros.Add(new Parametro(DbType.String, "equipo", log.equipo));
            parametros.Add(new Parametro(DbType.Int16, "operador", log.operador));
            parametros.Add(new Parametro(DbType.Boolean, "autorizado", log.autorizado));
            parametros.Add(new Parametro(DbType.Guid, "idTransaccion", log.idTransaccion));
            parametros.Add(new Parametro(DbType.Guid, "guidObjeto", log.guidObjeto));
            parametros.Add(new Parametro(DbType.Boolean, "modoCliente", log.modoCliente));
            parametros.Add(new Parametro(DbType.String, "entidad", log.entidad));
            return parametros;
        }

        /// <summary>
        /// Inserts one audit entry and returns the identity value the database assigned to it; the
        /// INSERT text names no id column, so the id carried by the entity does not decide the new
        /// key.
        /// </summary>
        public int CrearAuditlog(string instancia, int? numEmpresa, Modelo.Entidades.Auditoria.log log)
        {
            string cadConexion = FactoriaDAOs.BaseDatosDaoSqlServer.getCadenaConexion(instancia, numEmpresa);
            // SCOPE_IDENTITY runs in the same batch as the INSERT, so it yields the identity
            // generated by this statement and not one produced by a trigger in another scope.
            string cadSql = "INSERT INTO [AuditLog] (idAuditTabla, idAuditCampo, tipo, clave, tabla, valorAnterior, valorNuevo, " +
                "timestamp, aplicacion, equipo, operador, autorizado, idTransaccion, guidObjeto, modoCliente, entidad) " +
                "VALUES (@idAuditTabla, @idAuditCampo, @tipo, @clave, @tabla, @valorAnterior, @valorNuevo, @timestamp, @aplicacion, " +
                "@equipo, @operador, @autorizado, @idTransaccion, @guidObjeto, @modoCliente, @entidad) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is passed alongside the ordinary list so the batch can write
            // the new id into it; its initial 0 is overwritten by the SET at the end of the batch.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql, crearParametrosAuditlog(log), par);
            // The id is read back only after the write has run, because the output value exists
            // only once the batch has executed.
            return Convert.ToInt32(par.Value);
        }

        /// <summary>
        /// Overwrites every listed column of the row whose id equals log.id, so the entity must
        /// carry the id of an existing row; a non-matching id changes nothing.
        /// </summary>
        public void actualizarAuditlog(string instancia, int numEmpresa, Modelo.Entidades.Auditoria.log log)
        {
            string cadSql =
                " UPDATE [AuditLog] SET " +
                "     idAuditTabla = @idAuditTabla, " +
                "     idAuditCampo = @idAuditCampo, " +
                "     tipo = @tipo, " +
                "     clave = @clave, " +
                "     tabla = @tabla, " +
                "     valorAnterior = @valorAnterior, " +
                "     valorNuevo = @valorNuevo, " +
                "     timestamp = @timestamp, " +
                "     aplicacion = @aplicacion, " +
                "     equipo = @equipo, " +
                "     operador = @operador, " +
                "     autorizado = @autorizado, " +
                "     idTransaccion = @idTransaccion, " +
                "     guidObjeto = @guidObjeto, " +
                "     modoCliente = @modoCliente " +
                " WHERE " +
                "     id = @id ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadSql, crearParametrosAuditlog(log));
        }

        public void eliminarAuditlog(string instancia, int numEmpresa, int id)
        {
            string cadSql =
                " DELETE [AuditLog] " +
                " WHERE " +
                "     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadSql, parametros);
        }

        /// <summary>
        /// Removes every entry whose id is less than or equal to the given one; for example id 500
        /// deletes 500 and all lower ids, and a value below the smallest id deletes nothing.
        /// </summary>
        public void EliminarLogsHastaId(string instancia, int numEmpresa, int id)
        {
            string cadSql = "DELETE [AuditLog] WHERE id <= @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadSql, parametros);
        }

        /// <summary>
        /// Maps one AuditLog row back to the entity, using the nullable helpers for columns that
        /// may hold NULL.
        /// </summary>
        private Modelo.Entidades.Auditoria.log getAuditlogFromDataRow(DataRow fila)
        {
            Modelo.Entidades.Auditoria.log log = new Modelo.Entidades.Auditoria.log();
            log.id = Convert.ToInt32(fila["id"]);
            log.idAuditTabla = FactoriaConexionSqlServer.getNullableInt(fila["idAuditTabla"]);
            log.idAuditCampo = FactoriaConexionSqlServer.getNullableInt(fila["idAuditCampo"]);
            log.tipo = Convert.ToString(fila["tipo"]);
            log.clave = Convert.ToString(fila["clave"]);
            log.tabla = FactoriaConexionSqlServer.getNullableString(fila["tabla"]);
            log.valorAnterior = FactoriaConexionSqlServer.getNullableString(fila["valorAnterior"]);
            log.valorNuevo = FactoriaConexionSqlServer.getNullableString(fila["valorNuevo"]);
            log.timestamp = Convert.ToDateTime(fila["timestamp"]);
            log.aplicacion = Convert.ToString(fila["aplicacion"]);
            log.equipo = FactoriaConexionSqlServer.getNullableString(fila["equipo"]);
            log.operador = FactoriaConexionSqlServer.getNullableShort(fila["operador"]);
            log.autorizado = FactoriaConexionSqlServer.getNullableBool(fila["autorizado"]);
            // These three columns are cast directly, so a NULL value in any of them raises
            // InvalidCastException rather than producing a default.
            log.idTransaccion = (Guid)fila["idTransaccion"];
            log.guidObjeto = (Guid)fila["guidObjeto"];
            log.modoCliente = (bool)fila["modoCliente"];
            return log;
        }

        /// <summary>
        /// Returns the entry with the given id, or null when no row matches; only the first row of
        /// the result is mapped.
        /// </summary>
        public Modelo.Entidades.Auditoria.log buscarAuditlog(string instancia, int numEmpresa, int id)
        {
            string cadSql =
                " SELECT * FROM [AuditLog] " +
                " WHERE " +
                "     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadSql, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getAuditlogFromDataRow(fila);
            }
            else
                return null;
        }
    }
}
