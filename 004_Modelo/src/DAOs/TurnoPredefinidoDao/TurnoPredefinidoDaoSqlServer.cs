/*
 * Maps the TurnoPredefinido table of one company database, with each call opening its own
 * connection through FactoriaConexionSqlServer. Writes build their parameters with
 * crearParametrosTurnoPredefinido, and reads build objects with serializarTurnoPredefinido.
 * Inserts return the new identity through an output parameter. Records are looked up by id or
 * referencia, and the class keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.TurnoPredefinidoDao
{
    /// <summary>
    /// Turnos predefinidos de la empresa (tabla TurnoPredefinido), que sirven de plantilla para los turnos.
    /// </summary>
    public class TurnoPredefinidoDaoSqlServer
    {
        /// <summary>
        /// Only seven fields are sent; there is no fecha or worker here. id is always included and
        /// is used only by the UPDATE.
        /// </summary>
        private List<Parametro> crearParametrosTurnoPredefinido(TurnoPredefinido turnoPredefinido)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", turnoPredefinido.id));
            // A null property is sent as DBNull.Value so the column stores SQL NULL.
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)turnoPredefinido.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "referencia", (object)turnoPredefinido.referencia ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "horaIni", (object)turnoPredefinido.horaIni ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "horaFin", (object)turnoPredefinido.horaFin ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "tiempo", (object)turnoPredefinido.tiempo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tipoTurno", (object)turnoPredefinido.tipoTurno ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// A NULL id throws at Convert.ToInt32; every other column may be NULL.
        /// </summary>
        public TurnoPredefinido serializarTurnoPredefinido(DataRow fila)
        {
            TurnoPredefinido turnoPredefinido = new TurnoPredefinido();
            turnoPredefinido.id = Convert.ToInt32(fila["id"]);
            turnoPredefinido.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            turnoPredefinido.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            turnoPredefinido.horaIni = FactoriaConexionSqlServer.getNullableDateTime(fila["horaIni"]);
            turnoPredefinido.horaFin = FactoriaConexionSqlServer.getNullableDateTime(fila["horaFin"]);
            turnoPredefinido.tiempo = FactoriaConexionSqlServer.getNullableInt(fila["tiempo"]);
            turnoPredefinido.tipoTurno = FactoriaConexionSqlServer.getNullableString(fila["tipoTurno"]);
            return turnoPredefinido;
        }

        public DataTable obtenerTurnosPredefinidos(string instancia, int numEmpresa)
        {
            string sql = "SELECT * FROM TurnoPredefinido ORDER BY descripcion";
            // Passes no query parameters and a list holding the column name "id" to
            // ejecutarConsultaLectura; rows come back sorted by descripcion.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string> { "id" });
        }

        /// <summary>
        /// Devuelve el id asignado, que también queda en turnoPredefinido.
        /// </summary>
        public int crearTurnoPredefinido(string instancia, int numEmpresa, TurnoPredefinido turnoPredefinido)
        {
            // INSERT and SET run in one batch, so SCOPE_IDENTITY() gives the id created by this
            // insert.
            string sql = "INSERT INTO TurnoPredefinido (descripcion, referencia, horaIni, horaFin, tiempo, tipoTurno) " +
                " VALUES (@descripcion, @referencia, @horaIni, @horaFin, @tiempo, @tipoTurno) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            // The number of affected rows is ignored; the method reports only the id it reads from
            // the output parameter.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTurnoPredefinido(turnoPredefinido), par);
            turnoPredefinido.id = Convert.ToInt32(par.Value);
            // The same id is stored on the object and returned. For example, if the new row gets
            // 7, both turnoPredefinido.id and the result are 7.
            return turnoPredefinido.id;
        }

        public void eliminar(string instancia, int numEmpresa, int id)
        {
            // Turnos created from this template are not touched by this DELETE.
            string sql = "DELETE TurnoPredefinido WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public TurnoPredefinido obtener(string instancia, int numEmpresa, int id)
        {
            string sql = "SELECT * FROM TurnoPredefinido WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return serializarTurnoPredefinido(tabla.Rows[0]);
            // Returns null when the id does not exist.
            return null;
        }

        public void actualizar(string instancia, int numEmpresa, TurnoPredefinido turnoPredefinido)
        {
            string sql = "UPDATE TurnoPredefinido SET descripcion = @descripcion, referencia = @referencia, horaIni = @horaIni, " +
                " horaFin = @horaFin, tiempo = @tiempo, tipoTurno = @tipoTurno WHERE id = @id";
            // If no row has turnoPredefinido.id, nothing changes and no error is raised.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTurnoPredefinido(turnoPredefinido));
        }

        public TurnoPredefinido buscarPorReferencia(string instancia, int numEmpresa, string referencia)
        {
            // The query has no ORDER BY. If several templates share a referencia, which row comes
            // first is not fixed, and only that one is returned.
            string sql = "SELECT * FROM TurnoPredefinido WHERE referencia = @referencia";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "referencia", referencia));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return serializarTurnoPredefinido(tabla.Rows[0]);
            // Returns null when no template has that referencia.
            return null;
        }
    }
}
