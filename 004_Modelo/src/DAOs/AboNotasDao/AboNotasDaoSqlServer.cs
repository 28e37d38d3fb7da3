/*
 * Reads and writes rows of the abonotas table in the SQL Server database that ObtenerConfiguracion
 * resolves from an instance name and a company number. Each public method builds a parameterised
 * statement and passes it to FactoriaConexionSqlServer. Rows are picked out by the full
 * combination of codabo, fecha and comentario, so callers must pass back the exact values they
 * read to update, delete or find a note. The list query can also filter by a date range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.AboNotasDao
{
    public class AboNotasDaoSqlServer
    {

        private List<Parametro> crearParametrosAbonotas(abonotas abonotas)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codabo", abonotas.codabo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", abonotas.fecha));
            parametros.Add(new Parametro(DbType.String, "comentario", abonotas.comentario));
            return parametros;
        }

        /// <summary>
        /// Inserts one note row; the parameter names must stay the same as the placeholders in the
        /// VALUES list.
        /// </summary>
        public void crearAbonotas(string instancia, int numEmpresa, abonotas abonotas)
        {
            string consulta = @" INSERT INTO [abonotas] " +
                               "  (" +
                               "      codabo," +
                               "      fecha," +
                               "      comentario" +
                               "  ) " +
                               " VALUES " +
                               "  (" +
                               "      @codabo," +
                               "      @fecha," +
                               "      @comentario" +
                               "  ) ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosAbonotas(abonotas));
        }

        /// <summary>
        /// Changes fecha and comentario only on rows whose current codabo, fecha and comentario all
        /// equal the values in abonotas. For example, passing {5, D, "a"} with new values D2 and
        /// "b" rewrites only rows holding exactly 5, D and "a". If none match, nothing changes.
        /// </summary>
        public void actualizarAbonotas(string instancia, int numEmpresa, abonotas abonotas, DateTime fechaNueva, 
        String comentarioNuevo)
        {
            string consulta = @" UPDATE [abonotas] " +
                               "      SET " +
                               "      fecha = @fechaNueva," +
                               "      comentario = @comentarioNuevo " +
                               "  WHERE " +
                               "      codabo = @codabo AND " +
                               "      fecha = @fecha AND " +
                               "      comentario = @comentario ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.DateTime, "fechaNueva", fechaNueva));
            parametros.Add(new Parametro(DbType.String, "comentarioNuevo", comentarioNuevo));
            // The new values take the distinct names fechaNueva and comentarioNuevo so they do not
            // clash with the old values used in the WHERE clause.
            parametros.AddRange(crearParametrosAbonotas(abonotas));

            int filasafectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes every row that matches all three values at once, so a note is removed only when
        /// the caller supplies its exact date and comment.
        /// </summary>
        public void eliminarAbonotas(string instancia, int numEmpresa, int codabo, DateTime fecha, String comentario)
        {
            String consulta = @" DELETE [abonotas] " +
                              "  WHERE " +
                              "      codabo = @codabo AND " +
                              "      fecha = @fecha AND " +
                              "      comentario = @comentario ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codabo", codabo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.String, "comentario", comentario));
            int filasafectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Maps a result row onto a new entity. It expects the row to have the codabo, fecha and
        /// comentario columns.
        /// </summary>
        private abonotas getAbonotasFromDataRow(DataRow fila)
        {
            abonotas abonotas = new abonotas();

            abonotas.codabo = Convert.ToInt32(fila["codabo"]);
            abonotas.fecha = Convert.ToDateTime(fila["fecha"]);
            abonotas.comentario = Convert.ToString(fila["comentario"]);
            return abonotas;
        }

        /// <summary>
        /// Looks up a note by all three values. It returns the first row found, or null when the
        /// query returns no rows.
        /// </summary>
        public abonotas buscarAbonotas(string instancia, int numEmpresa, int codabo, DateTime fecha, String comentario)
        {
            String consulta = @" SELECT * FROM [abonotas] " +
                              "  WHERE " +
                              "      codabo = @codabo AND " +
                              "      fecha = @fecha AND " +
                              "      comentario = @comentario ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codabo", codabo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.String, "comentario", comentario));

            DataTable consultaSQL = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (consultaSQL.Rows.Count > 0)
            {
                DataRow fila = consultaSQL.Rows[0];
                return getAbonotasFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Lists one codabo's notes as a DataTable of codabo, comentario and fecha, optionally
        /// limited to a date range.
        /// </summary>
        public DataTable obtenerListaAbonotasAbogado(string instancia, int numEmpresa, int codigo, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            List<Parametro> parametros = new List<Parametro>();
            String sqlFechaDesdeHasta = "";
            // The range filter is applied only when both dates are given; if either is null, all
            // of that codabo's notes are returned.
            if (fechaDesde != null && fechaHasta != null)
            {
                sqlFechaDesdeHasta = " AND fecha >= @fechaDesde AND fecha < DATEADD(day, 1, @fechaHasta)";

                // DbType.Date drops the time part, so the range runs from the start of fechaDesde
                // up to, but not including, midnight after fechaHasta, covering the whole final day.
                parametros.Add(new Parametro(DbType.Date, "fechaDesde", fechaDesde));
                parametros.Add(new Parametro(DbType.Date, "fechaHasta", fechaHasta));
            }

            // Only the fixed SQL fragment is joined into the text, and the dates and code still
            // travel as parameters.
            String consultaSQL = @"select codabo, comentario, fecha FROM abonotas WHERE codabo = @codabo" + sqlFechaDesdeHasta;

            parametros.Add(new Parametro(DbType.Int32, "codabo", codigo));

            // These column names are passed along with the query, matching the three columns in
            // the select list.
            List<String> campos = new List<String>();
            campos.Add("codabo");
            campos.Add("comentario");
            campos.Add("fecha");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros, campos);
        }


    }
}
