/*
 * Reads and writes custom fields of an expediente in two ways. The experso1 table maps to the
 * experso1 entity, while any numbered expersoX table is read as DataTable rows and changed one
 * column at a time. Every public method resolves the company connection from the instance name and
 * company number, builds Parametro lists and passes the SQL to FactoriaConexionSqlServer for
 * reading or writing. Rows are keyed by inumexp, iyear and linea. crearParametrosExperso1 and
 * getExperso1FromDataRow are the two directions of one column-to-property mapping, so a column
 * added to experso1 must be added in both and in the INSERT text of Create.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.Experso1Dao
{
    /// <summary>
    /// Campos personalizados de los expedientes: tabla experso1 y, por número, las demás tablas expersoX, todas con
    /// clave (inumexp, iyear, linea).
    /// </summary>
    public class Experso1DaoSqlServer
    {
        /// <summary>
        /// Builds the full parameter list for the INSERT in Create, one entry per column, and each
        /// name must match an @ placeholder there. Null properties are passed as DBNull.Value so
        /// the column is written as SQL NULL. The (object) cast gives both sides of ?? a common
        /// type, which a string or nullable value alongside DBNull would not have. Strings go as
        /// String, dates as DateTime, PersoNum as Double, PersoLogic as Int16 and subusu as Int32.
        /// </summary>
        private List<Parametro> crearParametrosExperso1(experso1 experso1)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The three key values are passed as they are, with no null handling; linea must
            // already be assigned, which Create ensures before calling this.
            parametros.Add(new Parametro(DbType.Int32, "inumexp", experso1.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", experso1.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", experso1.linea));
            parametros.Add(new Parametro(DbType.String, "perso1", (object)experso1.perso1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso2", (object)experso1.perso2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso3", (object)experso1.perso3 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso4", (object)experso1.perso4 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso5", (object)experso1.perso5 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso6", (object)experso1.perso6 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso7", (object)experso1.perso7 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso8", (object)experso1.perso8 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso9", (object)experso1.perso9 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso10", (object)experso1.perso10 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso11", (object)experso1.perso11 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso12", (object)experso1.perso12 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso13", (object)experso1.perso13 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso14", (object)experso1.perso14 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso15", (object)experso1.perso15 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso16", (object)experso1.perso16 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso17", (object)experso1.perso17 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso18", (object)experso1.perso18 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso19", (object)experso1.perso19 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso20", (object)experso1.perso20 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha1", (object)experso1.PersoFecha1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha2", (object)experso1.PersoFecha2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha3", (object)experso1.PersoFecha3 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "PersoNum1", (object)experso1.PersoNum1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "PersoNum2", (object)experso1.PersoNum2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "PersoNum3", (object)experso1.PersoNum3 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "PersoNum4", (object)experso1.PersoNum4 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "PersoNum5", (object)experso1.PersoNum5 ?? DBNull.Value));
            // The PersoLogic flags travel as 16-bit integers, the same width
            // getExperso1FromDataRow reads back with getNullableShort.
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic1", (object)experso1.PersoLogic1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic2", (object)experso1.PersoLogic2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic3", (object)experso1.PersoLogic3 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic4", (object)experso1.PersoLogic4 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic5", (object)experso1.PersoLogic5 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic6", (object)experso1.PersoLogic6 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusu", (object)experso1.subusu ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso90", (object)experso1.perso90 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso91", (object)experso1.perso91 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso92", (object)experso1.perso92 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso93", (object)experso1.perso93 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso94", (object)experso1.perso94 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso95", (object)experso1.perso95 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso96", (object)experso1.perso96 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso97", (object)experso1.perso97 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso98", (object)experso1.perso98 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "perso99", (object)experso1.perso99 ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Maps one row of SELECT * FROM experso1 back into an entity. The key columns go straight
        /// through Convert.ToInt32, so they must be non-null in the row, and every other column
        /// passes through the FactoriaConexionSqlServer getNullable helper for its type. Each named
        /// column must exist in the row's table or the DataRow indexer throws, so this suits only
        /// queries returning all experso1 columns.
        /// </summary>
        private experso1 getExperso1FromDataRow(DataRow fila)
        {
            experso1 experso1 = new experso1();
            experso1.inumexp = Convert.ToInt32(fila["inumexp"]);
            experso1.iyear = Convert.ToInt32(fila["iyear"]);
            experso1.linea = Convert.ToInt32(fila["linea"]);
            experso1.perso1 = FactoriaConexionSqlServer.getNullableString(fila["perso1"]);
            experso1.perso2 = FactoriaConexionSqlServer.getNullableString(fila["perso2"]);
            experso1.perso3 = FactoriaConexionSqlServer.getNullableString(fila["perso3"]);
            experso1.perso4 = FactoriaConexionSqlServer.getNullableString(fila["perso4"]);
            experso1.perso5 = FactoriaConexionSqlServer.getNullableString(fila["perso5"]);
            experso1.perso6 = FactoriaConexionSqlServer.getNullableString(fila["perso6"]);
            experso1.perso7 = FactoriaConexionSqlServer.getNullableString(fila["perso7"]);
            experso1.perso8 = FactoriaConexionSqlServer.getNullableString(fila["perso8"]);
            experso1.perso9 = FactoriaConexionSqlServer.getNullableString(fila["perso9"]);
            experso1.perso10 = FactoriaConexionSqlServer.getNullableString(fila["perso10"]);
            experso1.perso11 = FactoriaConexionSqlServer.getNullableString(fila["perso11"]);
            experso1.perso12 = FactoriaConexionSqlServer.getNullableString(fila["perso12"]);
            experso1.perso13 = FactoriaConexionSqlServer.getNullableString(fila["perso13"]);
            experso1.perso14 = FactoriaConexionSqlServer.getNullableString(fila["perso14"]);
            experso1.perso15 = FactoriaConexionSqlServer.getNullableString(fila["perso15"]);
            experso1.perso16 = FactoriaConexionSqlServer.getNullableString(fila["perso16"]);
            experso1.perso17 = FactoriaConexionSqlServer.getNullableString(fila["perso17"]);
            experso1.perso18 = FactoriaConexionSqlServer.getNullableString(fila["perso18"]);
            experso1.perso19 = FactoriaConexionSqlServer.getNullableString(fila["perso19"]);
            experso1.perso20 = FactoriaConexionSqlServer.getNullableString(fila["perso20"]);
            experso1.PersoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha1"]);
            experso1.PersoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha2"]);
            experso1.PersoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha3"]);
            experso1.PersoNum1 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum1"]);
            experso1.PersoNum2 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum2"]);
            experso1.PersoNum3 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum3"]);
            experso1.PersoNum4 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum4"]);
            experso1.PersoNum5 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum5"]);
            experso1.PersoLogic1 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic1"]);
            experso1.PersoLogic2 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic2"]);
            experso1.PersoLogic3 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic3"]);
            experso1.PersoLogic4 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic4"]);
            experso1.PersoLogic5 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic5"]);
            experso1.PersoLogic6 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic6"]);
            experso1.subusu = FactoriaConexionSqlServer.getNullableInt(fila["subusu"]);
            experso1.perso90 = FactoriaConexionSqlServer.getNullableString(fila["perso90"]);
            experso1.perso91 = FactoriaConexionSqlServer.getNullableString(fila["perso91"]);
            experso1.perso92 = FactoriaConexionSqlServer.getNullableString(fila["perso92"]);
            experso1.perso93 = FactoriaConexionSqlServer.getNullableString(fila["perso93"]);
            experso1.perso94 = FactoriaConexionSqlServer.getNullableString(fila["perso94"]);
            experso1.perso95 = FactoriaConexionSqlServer.getNullableString(fila["perso95"]);
            experso1.perso96 = FactoriaConexionSqlServer.getNullableString(fila["perso96"]);
            experso1.perso97 = FactoriaConexionSqlServer.getNullableString(fila["perso97"]);
            experso1.perso98 = FactoriaConexionSqlServer.getNullableString(fila["perso98"]);
            experso1.perso99 = FactoriaConexionSqlServer.getNullableString(fila["perso99"]);
            return experso1;
        }

        private List<Parametro> crearParametrosClave(int inumexp, int iyear, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            return parametros;
        }

        /// <summary>
        /// Si no trae línea se le asigna la siguiente del expediente.
        /// </summary>
        public void Create(string instancia, int numEmpresa, experso1 experso1)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            // A linea of zero or below counts as unset. A positive value is kept and inserted as
            // given, so a line number that already exists goes straight to the database.
            if (experso1.linea < 1)
            {
                // Only experso1 is consulted, and only by inumexp and iyear, so line numbers run
                // separately for each expediente and year.
                string sqlMax = "SELECT MAX(linea) AS maxlinea FROM experso1 WHERE inumexp = @inumexp AND iyear = @iyear";
                List<Parametro> parametrosMax = new List<Parametro>();
                parametrosMax.Add(new Parametro(DbType.Int32, "inumexp", experso1.inumexp));
                parametrosMax.Add(new Parametro(DbType.Int32, "iyear", experso1.iyear));
                DataTable tablaMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion, sqlMax, parametrosMax);
                experso1.linea = (tablaMax.Rows[0]["maxlinea"] is DBNull ? 0 : Convert.ToInt32(tablaMax.Rows[0]["maxlinea"])) + 1;
            }

            // Every @name here needs a same-named entry from crearParametrosExperso1; columns and
            // placeholders are listed in the order that method adds them.
            string sql = "INSERT INTO [experso1] (inumexp, iyear, linea, perso1, perso2, perso3, perso4, perso5, perso6, perso7, perso8, perso9, perso10, perso11, perso12, perso13, perso14, perso15, perso16, perso17, perso18, perso19, perso20, PersoFecha1, PersoFecha2, PersoFecha3, PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6, subusu, perso90, perso91, perso92, perso93, perso94, perso95, perso96, perso97, perso98, perso99) " +
                " VALUES (@inumexp, @iyear, @linea, @perso1, @perso2, @perso3, @perso4, @perso5, @perso6, @perso7, @perso8, @perso9, @perso10, @perso11, @perso12, @perso13, @perso14, @perso15, @perso16, @perso17, @perso18, @perso19, @perso20, @PersoFecha1, @PersoFecha2, @PersoFecha3, @PersoNum1, @PersoNum2, @PersoNum3, @PersoNum4, @PersoNum5, @PersoLogic1, @PersoLogic2, @PersoLogic3, @PersoLogic4, @PersoLogic5, @PersoLogic6, @subusu, @perso90, @perso91, @perso92, @perso93, @perso94, @perso95, @perso96, @perso97, @perso98, @perso99)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, sql, crearParametrosExperso1(experso1));
        }

        /// <summary>
        /// Looks up one line by its full key and returns null when no row matches, or the first row
        /// if the query returns several.
        /// </summary>
        public experso1 Find(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            string sql = "SELECT * FROM [experso1] WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear, linea));
            if (tabla.Rows.Count > 0)
                return getExperso1FromDataRow(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Returns every line of the expediente sorted by linea, and an empty list rather than null
        /// when there are none.
        /// </summary>
        public IEnumerable<experso1> ObtenerDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = "SELECT * FROM [experso1] WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            List<experso1> lista = new List<experso1>();
            foreach (DataRow fila in tabla.Rows)
                lista.Add(getExperso1FromDataRow(fila));
            return lista;
        }

        /// <summary>
        /// Filas del expediente en la tabla experso numExperso (p.ej. 3 lee experso3).
        /// </summary>
        public DataTable ObtenerExpersoX(string instancia, int numEmpresa, int inumexp, int iyear, int numExperso)
        {
            // A table name cannot be a parameter, so it is formatted into the text; numExperso is
            // an int, so only its digits, and a minus sign for a negative value, can reach the
            // SQL. The rows are returned as a raw DataTable because this class maps only experso1
            // columns to an entity.
            string sql = string.Format("SELECT * FROM [experso{0}] WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY linea", numExperso);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Escribe valor en la columna campo de la fila; el nombre de la columna va en el texto SQL.
        /// </summary>
        public void ActualizarCampoExpersoX(string instancia, int numEmpresa, int numExperso, int inumexp, int iyear, int linea, string campo, object valor)
        {
            // Identifiers cannot be sent as parameters, so the column name is wrapped in brackets
            // and each ] in it is doubled to keep it one bracketed identifier: a campo of a]b
            // becomes [a]]b].
            string sql = string.Format("UPDATE [experso{0}] SET [{1}] = @valor WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea",
                numExperso, campo.Replace("]", "]]"));
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear, linea);
            // This Parametro carries no DbType, so the type is left to be inferred from the value;
            // null becomes DBNull so the column can be set to NULL.
            parametros.Add(new Parametro("valor", valor ?? DBNull.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Removes one line by its full key from the chosen expersoX table. T-SQL accepts DELETE
        /// without FROM, and a key with no matching row deletes nothing.
        /// </summary>
        public void EliminarExpersoX(string instancia, int numEmpresa, int numExperso, int inumexp, int iyear, int linea)
        {
            string sql = string.Format("DELETE [experso{0}] WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea", numExperso);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear, linea));
        }
    }
}
