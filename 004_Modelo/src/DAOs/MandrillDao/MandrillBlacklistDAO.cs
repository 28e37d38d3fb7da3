/*
 * Reads and writes rows of the mandrillBlacklist table through FactoriaConexionSqlServer, always
 * on the common-table connection chosen by instancia. Inserts and updates share one parameter
 * builder that maps a mandrillBlacklist object to named parameters. Reads map each result row back
 * through getMandrillblacklistFromDataRow. Inserts return the new identity through an output
 * parameter. The single-row lookups return null when nothing matches, while the list query returns
 * the raw DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.MandrillDao
{
    public class MandrillBlacklistDAO
    {
        List<Parametro> crearParametrosMandrillblacklist(mandrillBlacklist mandrillBlacklist)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", mandrillBlacklist.id));
            listaParametros.Add(new Parametro(DbType.Int32, "CodOpe", mandrillBlacklist.CodOpe));
            listaParametros.Add(new Parametro(DbType.String, "email", mandrillBlacklist.email));
            listaParametros.Add(new Parametro(DbType.String, "remitente", mandrillBlacklist.remitente));
            listaParametros.Add(new Parametro(DbType.Int16, "motivo", (System.Int16)mandrillBlacklist.motivo));
            listaParametros.Add(new Parametro(DbType.DateTime, "caducidad", mandrillBlacklist.caducidad));

            return listaParametros;
        }

        public int crearMandrillblacklist(string instancia, mandrillBlacklist mandrillBlacklist)
        {
            // id is left out of the column list so the table assigns it. SCOPE_IDENTITY() then
            // yields the identity produced by this insert in this scope, and the query copies it
            // into the @idRetorno output parameter.
            string consulta = @" INSERT INTO [mandrillBlacklist] 
                                 (
                                     CodOpe,
                                     email,
                                     remitente,
                                     motivo,
                                     caducidad
                                 ) 
                                 VALUES 
                                 (
                                     @CodOpe,
                                     @email,
                                     @remitente,
                                     @motivo,
                                     @caducidad
                                 ) 
                                 SET @idRetorno = SCOPE_IDENTITY() ";

            // The output parameter is passed to ejecutarConsultaEscritura so that the value set by
            // the SQL can be read from parametroSalida.Value after the call returns; the initial 0
            // is only its starting value.
            SqlParameter parametroSalida = new SqlParameter();
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@idRetorno";
            parametroSalida.Value = 0;
            parametroSalida.Direction = ParameterDirection.Output;
            
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosMandrillblacklist(mandrillBlacklist), parametroSalida);

            int idRetorno = Convert.ToInt32(parametroSalida.Value);

            return idRetorno;
        }

        public void actualizarMandrillblacklist(string instancia, mandrillBlacklist mandrillBlacklist)
        {
            // Overwrites every column except id with the object's current values, so any field
            // left unset on the object is written as it stands. The row is picked by
            // mandrillBlacklist.id.
            string consulta = @" UPDATE [mandrillBlacklist] SET 
                                     CodOpe = @CodOpe,
                                     email = @email,
                                     remitente = @remitente,
                                     motivo = @motivo,
                                     caducidad = @caducidad
                                 WHERE 
                                     id = @id ";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosMandrillblacklist(mandrillBlacklist));

            if (resultado == 0)
            {
            }
        }

        public void eliminarMandrillblacklist(string instancia, int id)
        {
            string consulta = " DELETE [mandrillBlacklist] " +
                                " WHERE " +
                                "     id = @id ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, listaParametros);

            if (resultado == 0)
            {
            }
        }

        /// <summary>
        /// id, CodOpe and motivo go straight through Convert, so a DBNull in those columns raises
        /// an exception. email, remitente and caducidad pass through the nullable helpers instead.
        /// motivo is read as a 16-bit number and cast to motivoBlacklist.
        /// </summary>
        public mandrillBlacklist getMandrillblacklistFromDataRow(System.Data.DataRow fila)
        {
            mandrillBlacklist objMandrillblacklist = new mandrillBlacklist();

            objMandrillblacklist.id = Convert.ToInt32(fila["id"]);
            objMandrillblacklist.CodOpe = Convert.ToInt32(fila["CodOpe"]);
            objMandrillblacklist.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            objMandrillblacklist.remitente = FactoriaConexionSqlServer.getNullableString(fila["remitente"]);
            objMandrillblacklist.motivo = (motivoBlacklist)Convert.ToInt16(fila["motivo"]);
            objMandrillblacklist.caducidad = FactoriaConexionSqlServer.getNullableDateTime(fila["caducidad"]);

            return objMandrillblacklist;
        }

        public mandrillBlacklist buscarMandrillblacklist(string instancia, int id)
        {
            string consulta = " SELECT * FROM [mandrillBlacklist] " +
                                " WHERE " +
                                "     id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt_mandrillBlacklist = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, listaParametros);

            // Only the first row is mapped. The query has no ORDER BY, so if several rows match,
            // which one comes back is not fixed.
            if (dt_mandrillBlacklist.Rows.Count > 0)
            {
                DataRow fila = dt_mandrillBlacklist.Rows[0];
                return getMandrillblacklistFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Looks up an entry by exact equality on CodOpe, email and remitente together. It returns
        /// null when no row matches and otherwise the first matching row.
        /// </summary>
        public mandrillBlacklist buscarMandrillblacklist(string instancia, int CodOpe, string email, string remitente)
        {
            string consulta = " SELECT * FROM [mandrillBlacklist] " +
                                " WHERE " +
                                "     CodOpe = @CodOpe AND email = @email AND remitente = @remitente";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "CodOpe", CodOpe));
            listaParametros.Add(new Parametro(DbType.String, "email", email));
            listaParametros.Add(new Parametro(DbType.String, "remitente", remitente));

            DataTable dt_mandrillBlacklist = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, listaParametros);

            if (dt_mandrillBlacklist.Rows.Count > 0)
            {
                DataRow fila = dt_mandrillBlacklist.Rows[0];
                return getMandrillblacklistFromDataRow(fila);
            }
            else
                return null;
        }


        public DataTable obtenerMandrillBlacklist(string instancia, int CodOpe, string remitente)
        {
            // With a null or empty remitente, no sender filter is added and every row for CodOpe
            // is returned. Otherwise, rows with no sender are kept alongside those whose remitente
            // matches @remitente with LIKE, so wildcards in the argument apply. For example,
            // "ventas%" returns the null-sender rows plus every sender starting with "ventas".
            string filtroRemitente = string.IsNullOrEmpty(remitente) ? "" : " AND (remitente IS NULL OR remitente LIKE @remitente) ";

            string consulta = " SELECT * FROM [mandrillBlacklist] " +
                                " WHERE " +
                                "     CodOpe = @CodOpe "+ filtroRemitente + " ORDER BY email ASC";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "CodOpe", CodOpe));
            // This must use the same test as filtroRemitente, since @remitente is only bound when
            // the query text references it.
            if (!string.IsNullOrEmpty(remitente))
                listaParametros.Add(new Parametro(DbType.String, "remitente", remitente));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, listaParametros);
        }
    }
}
