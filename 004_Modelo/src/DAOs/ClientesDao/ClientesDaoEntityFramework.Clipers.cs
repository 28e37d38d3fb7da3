/*
 * Stores numbered per-client detail lines in clipers3, each keyed by the client code CodCli and a
 * line number Linea. It also has read queries over clipers1, cliprallink, clientes and
 * combovalores. The three column-text constants build the INSERT and UPDATE statements.
 * crearParametrosClipers3 supplies a named parameter for every placeholder, and
 * getClipers3FromDataRow maps a row back to a clipers3 object. Every clipers3 and clipers1 query
 * reuses that full parameter builder, even when its SQL only names @CodCli or @Linea. For this
 * reason the key-only methods build a throwaway clipers3 holding just the key. New line numbers
 * are taken per client from the highest existing Linea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        /// <summary>
        /// Column list for the INSERT, without the key columns, which crearMedicacion puts in
        /// front. The INSERT pairs columns with VALORES_CLIPERS3 by position, so both constants
        /// must keep the same order and count. Adding a column also means changing
        /// ACTUALIZAR_CLIPERS3, crearParametrosClipers3 and getClipers3FromDataRow.
        /// </summary>
        private const string CAMPOS_CLIPERS3 = 
            "Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, " +
            "Perso9, Perso10, Perso11, Perso12, Perso13, Perso14, Perso15, Perso16, " +
            "Perso17, Perso18, Perso19, Perso20, PersoFecha1, PersoFecha2, PersoFecha3, PersoNum1, " +
            "PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, " +
            "PersoLogic5, PersoLogic6, PersoFecha4, PersoFecha5, PersoFecha6, Perso21, Perso22, Perso23, " +
            "Perso24, notas, notas2, notas3, notas4, notas5, notas6, PersoLogic7, " +
            "idarticulo, stockMax, stockMin, stockReal, PersoNum6, PersoNum7, PersoNum8, PersoNum9, " +
            "PersoNum10, Perso25, Perso26 ";
        /// <summary>
        /// Placeholders for the INSERT, in the same order as CAMPOS_CLIPERS3. Each name must match
        /// a parameter added in crearParametrosClipers3.
        /// </summary>
        private const string VALORES_CLIPERS3 = 
            "@Perso1, @Perso2, @Perso3, @Perso4, @Perso5, @Perso6, @Perso7, @Perso8, " +
            "@Perso9, @Perso10, @Perso11, @Perso12, @Perso13, @Perso14, @Perso15, @Perso16, " +
            "@Perso17, @Perso18, @Perso19, @Perso20, @PersoFecha1, @PersoFecha2, @PersoFecha3, @PersoNum1, " +
            "@PersoNum2, @PersoNum3, @PersoNum4, @PersoNum5, @PersoLogic1, @PersoLogic2, @PersoLogic3, @PersoLogic4, " +
            "@PersoLogic5, @PersoLogic6, @PersoFecha4, @PersoFecha5, @PersoFecha6, @Perso21, @Perso22, @Perso23, " +
            "@Perso24, @notas, @notas2, @notas3, @notas4, @notas5, @notas6, @PersoLogic7, " +
            "@idarticulo, @stockMax, @stockMin, @stockReal, @PersoNum6, @PersoNum7, @PersoNum8, @PersoNum9, " +
            "@PersoNum10, @Perso25, @Perso26 ";
        /// <summary>
        /// SET list for actualizarMedicacion. It matches by name, not by position, and it leaves
        /// out CodCli and Linea because those are used only in the WHERE clause.
        /// </summary>
        private const string ACTUALIZAR_CLIPERS3 = 
            "Perso1 = @Perso1, Perso2 = @Perso2, Perso3 = @Perso3, Perso4 = @Perso4, Perso5 = @Perso5, " +
            "Perso6 = @Perso6, Perso7 = @Perso7, Perso8 = @Perso8, Perso9 = @Perso9, Perso10 = @Perso10, " +
            "Perso11 = @Perso11, Perso12 = @Perso12, Perso13 = @Perso13, Perso14 = @Perso14, Perso15 = @Perso15, " +
            "Perso16 = @Perso16, Perso17 = @Perso17, Perso18 = @Perso18, Perso19 = @Perso19, Perso20 = @Perso20, " +
            "PersoFecha1 = @PersoFecha1, PersoFecha2 = @PersoFecha2, PersoFecha3 = @PersoFecha3, PersoNum1 = @PersoNum1, PersoNum2 = @PersoNum2, " +
            "PersoNum3 = @PersoNum3, PersoNum4 = @PersoNum4, PersoNum5 = @PersoNum5, PersoLogic1 = @PersoLogic1, PersoLogic2 = @PersoLogic2, " +
            "PersoLogic3 = @PersoLogic3, PersoLogic4 = @PersoLogic4, PersoLogic5 = @PersoLogic5, PersoLogic6 = @PersoLogic6, PersoFecha4 = @PersoFecha4, " +
            "PersoFecha5 = @PersoFecha5, PersoFecha6 = @PersoFecha6, Perso21 = @Perso21, Perso22 = @Perso22, Perso23 = @Perso23, " +
            "Perso24 = @Perso24, notas = @notas, notas2 = @notas2, notas3 = @notas3, notas4 = @notas4, " +
            "notas5 = @notas5, notas6 = @notas6, PersoLogic7 = @PersoLogic7, idarticulo = @idarticulo, stockMax = @stockMax, " +
            "stockMin = @stockMin, stockReal = @stockReal, PersoNum6 = @PersoNum6, PersoNum7 = @PersoNum7, PersoNum8 = @PersoNum8, " +
            "PersoNum9 = @PersoNum9, PersoNum10 = @PersoNum10, Perso25 = @Perso25, Perso26 = @Perso26 ";

        /// <summary>
        /// Builds one named parameter for the two key columns and for each data column of clipers3,
        /// taking the values from the object. Callers that only need the key pass an object with
        /// just CodCli and, where used, Linea set. The other parameters then carry the object's
        /// default values, and the SQL ignores them.
        /// </summary>
        private List<Parametro> crearParametrosClipers3(clipers3 medicacion)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The key parameters come first, but the SQL matches parameters by name, so their
            // place in this list does not matter.
            parametros.Add(new Parametro(DbType.Int32, "CodCli", medicacion.CodCli));
            parametros.Add(new Parametro(DbType.Int32, "Linea", medicacion.Linea));
            parametros.Add(new Parametro(DbType.String, "Perso1", medicacion.Perso1));
            parametros.Add(new Parametro(DbType.String, "Perso2", medicacion.Perso2));
            parametros.Add(new Parametro(DbType.String, "Perso3", medicacion.Perso3));
            parametros.Add(new Parametro(DbType.String, "Perso4", medicacion.Perso4));
            parametros.Add(new Parametro(DbType.String, "Perso5", medicacion.Perso5));
            parametros.Add(new Parametro(DbType.String, "Perso6", medicacion.Perso6));
            parametros.Add(new Parametro(DbType.String, "Perso7", medicacion.Perso7));
            parametros.Add(new Parametro(DbType.String, "Perso8", medicacion.Perso8));
            parametros.Add(new Parametro(DbType.String, "Perso9", medicacion.Perso9));
            parametros.Add(new Parametro(DbType.String, "Perso10", medicacion.Perso10));
            parametros.Add(new Parametro(DbType.String, "Perso11", medicacion.Perso11));
            parametros.Add(new Parametro(DbType.String, "Perso12", medicacion.Perso12));
            parametros.Add(new Parametro(DbType.String, "Perso13", medicacion.Perso13));
            parametros.Add(new Parametro(DbType.String, "Perso14", medicacion.Perso14));
            parametros.Add(new Parametro(DbType.String, "Perso15", medicacion.Perso15));
            parametros.Add(new Parametro(DbType.String, "Perso16", medicacion.Perso16));
            parametros.Add(new Parametro(DbType.String, "Perso17", medicacion.Perso17));
            parametros.Add(new Parametro(DbType.String, "Perso18", medicacion.Perso18));
            parametros.Add(new Parametro(DbType.String, "Perso19", medicacion.Perso19));
            parametros.Add(new Parametro(DbType.String, "Perso20", medicacion.Perso20));
            // The PersoFecha columns are sent as DateTime and read back with getNullableDateTime.
            // Parameter type and reader must change together.
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha1", medicacion.PersoFecha1));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha2", medicacion.PersoFecha2));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha3", medicacion.PersoFecha3));
            // The PersoNum, stockMax, stockMin and stockReal columns are sent as Double and read
            // back with getNullableDouble.
            parametros.Add(new Parametro(DbType.Double, "PersoNum1", medicacion.PersoNum1));
            parametros.Add(new Parametro(DbType.Double, "PersoNum2", medicacion.PersoNum2));
            parametros.Add(new Parametro(DbType.Double, "PersoNum3", medicacion.PersoNum3));
            parametros.Add(new Parametro(DbType.Double, "PersoNum4", medicacion.PersoNum4));
            parametros.Add(new Parametro(DbType.Double, "PersoNum5", medicacion.PersoNum5));
            // The PersoLogic columns are sent as Int16, not as Boolean, and read back with
            // getNullableShort.
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic1", medicacion.PersoLogic1));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic2", medicacion.PersoLogic2));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic3", medicacion.PersoLogic3));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic4", medicacion.PersoLogic4));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic5", medicacion.PersoLogic5));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic6", medicacion.PersoLogic6));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha4", medicacion.PersoFecha4));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha5", medicacion.PersoFecha5));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha6", medicacion.PersoFecha6));
            parametros.Add(new Parametro(DbType.String, "Perso21", medicacion.Perso21));
            parametros.Add(new Parametro(DbType.String, "Perso22", medicacion.Perso22));
            parametros.Add(new Parametro(DbType.String, "Perso23", medicacion.Perso23));
            parametros.Add(new Parametro(DbType.String, "Perso24", medicacion.Perso24));
            parametros.Add(new Parametro(DbType.String, "notas", medicacion.notas));
            parametros.Add(new Parametro(DbType.String, "notas2", medicacion.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", medicacion.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", medicacion.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", medicacion.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", medicacion.notas6));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic7", medicacion.PersoLogic7));
            // idarticulo is the only Int32 data column besides the key, and it is read back with
            // getNullableInt.
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", medicacion.idarticulo));
            parametros.Add(new Parametro(DbType.Double, "stockMax", medicacion.stockMax));
            parametros.Add(new Parametro(DbType.Double, "stockMin", medicacion.stockMin));
            parametros.Add(new Parametro(DbType.Double, "stockReal", medicacion.stockReal));
            parametros.Add(new Parametro(DbType.Double, "PersoNum6", medicacion.PersoNum6));
            parametros.Add(new Parametro(DbType.Double, "PersoNum7", medicacion.PersoNum7));
            parametros.Add(new Parametro(DbType.Double, "PersoNum8", medicacion.PersoNum8));
            parametros.Add(new Parametro(DbType.Double, "PersoNum9", medicacion.PersoNum9));
            parametros.Add(new Parametro(DbType.Double, "PersoNum10", medicacion.PersoNum10));
            parametros.Add(new Parametro(DbType.String, "Perso25", medicacion.Perso25));
            parametros.Add(new Parametro(DbType.String, "Perso26", medicacion.Perso26));

            return parametros;
        }

        /// <summary>
        /// Maps a row to a clipers3 object. CodCli and Linea are read with Convert.ToInt32, so they
        /// must be present and not NULL. Every other column is read only if the row's table has it,
        /// so a narrower SELECT still maps and the missing properties keep their default values.
        /// </summary>
        private clipers3 getClipers3FromDataRow(DataRow fila)
        {
            clipers3 medicacion = new clipers3();
            medicacion.CodCli = Convert.ToInt32(fila["CodCli"]);
            medicacion.Linea = Convert.ToInt32(fila["Linea"]);
            if (fila.Table.Columns.Contains("Perso1")) medicacion.Perso1 = FactoriaConexionSqlServer.getNullableString(fila["Perso1"]);
            if (fila.Table.Columns.Contains("Perso2")) medicacion.Perso2 = FactoriaConexionSqlServer.getNullableString(fila["Perso2"]);
            if (fila.Table.Columns.Contains("Perso3")) medicacion.Perso3 = FactoriaConexionSqlServer.getNullableString(fila["Perso3"]);
            if (fila.Table.Columns.Contains("Perso4")) medicacion.Perso4 = FactoriaConexionSqlServer.getNullableString(fila["Perso4"]);
            if (fila.Table.Columns.Contains("Perso5")) medicacion.Perso5 = FactoriaConexionSqlServer.getNullableString(fila["Perso5"]);
            if (fila.Table.Columns.Contains("Perso6")) medicacion.Perso6 = FactoriaConexionSqlServer.getNullableString(fila["Perso6"]);
            if (fila.Table.Columns.Contains("Perso7")) medicacion.Perso7 = FactoriaConexionSqlServer.getNullableString(fila["Perso7"]);
            if (fila.Table.Columns.Contains("Perso8")) medicacion.Perso8 = FactoriaConexionSqlServer.getNullableString(fila["Perso8"]);
            if (fila.Table.Columns.Contains("Perso9")) medicacion.Perso9 = FactoriaConexionSqlServer.getNullableString(fila["Perso9"]);
            if (fila.Table.Columns.Contains("Perso10")) medicacion.Perso10 = FactoriaConexionSqlServer.getNullableString(fila["Perso10"]);
            if (fila.Table.Columns.Contains("Perso11")) medicacion.Perso11 = FactoriaConexionSqlServer.getNullableString(fila["Perso11"]);
            if (fila.Table.Columns.Contains("Perso12")) medicacion.Perso12 = FactoriaConexionSqlServer.getNullableString(fila["Perso12"]);
            if (fila.Table.Columns.Contains("Perso13")) medicacion.Perso13 = FactoriaConexionSqlServer.getNullableString(fila["Perso13"]);
            if (fila.Table.Columns.Contains("Perso14")) medicacion.Perso14 = FactoriaConexionSqlServer.getNullableString(fila["Perso14"]);
            if (fila.Table.Columns.Contains("Perso15")) medicacion.Perso15 = FactoriaConexionSqlServer.getNullableString(fila["Perso15"]);
            if (fila.Table.Columns.Contains("Perso16")) medicacion.Perso16 = FactoriaConexionSqlServer.getNullableString(fila["Perso16"]);
            if (fila.Table.Columns.Contains("Perso17")) medicacion.Perso17 = FactoriaConexionSqlServer.getNullableString(fila["Perso17"]);
            if (fila.Table.Columns.Contains("Perso18")) medicacion.Perso18 = FactoriaConexionSqlServer.getNullableString(fila["Perso18"]);
            if (fila.Table.Columns.Contains("Perso19")) medicacion.Perso19 = FactoriaConexionSqlServer.getNullableString(fila["Perso19"]);
            if (fila.Table.Columns.Contains("Perso20")) medicacion.Perso20 = FactoriaConexionSqlServer.getNullableString(fila["Perso20"]);
            if (fila.Table.Columns.Contains("PersoFecha1")) medicacion.PersoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha1"]);
            if (fila.Table.Columns.Contains("PersoFecha2")) medicacion.PersoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha2"]);
            if (fila.Table.Columns.Contains("PersoFecha3")) medicacion.PersoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha3"]);
            if (fila.Table.Columns.Contains("PersoNum1")) medicacion.PersoNum1 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum1"]);
            if (fila.Table.Columns.Contains("PersoNum2")) medicacion.PersoNum2 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum2"]);
            if (fila.Table.Columns.Contains("PersoNum3")) medicacion.PersoNum3 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum3"]);
            if (fila.Table.Columns.Contains("PersoNum4")) medicacion.PersoNum4 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum4"]);
            if (fila.Table.Columns.Contains("PersoNum5")) medicacion.PersoNum5 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum5"]);
            if (fila.Table.Columns.Contains("PersoLogic1")) medicacion.PersoLogic1 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic1"]);
            if (fila.Table.Columns.Contains("PersoLogic2")) medicacion.PersoLogic2 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic2"]);
            if (fila.Table.Columns.Contains("PersoLogic3")) medicacion.PersoLogic3 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic3"]);
            if (fila.Table.Columns.Contains("PersoLogic4")) medicacion.PersoLogic4 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic4"]);
            if (fila.Table.Columns.Contains("PersoLogic5")) medicacion.PersoLogic5 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic5"]);
            if (fila.Table.Columns.Contains("PersoLogic6")) medicacion.PersoLogic6 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic6"]);
            if (fila.Table.Columns.Contains("PersoFecha4")) medicacion.PersoFecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha4"]);
            if (fila.Table.Columns.Contains("PersoFecha5")) medicacion.PersoFecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha5"]);
            if (fila.Table.Columns.Contains("PersoFecha6")) medicacion.PersoFecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha6"]);
            if (fila.Table.Columns.Contains("Perso21")) medicacion.Perso21 = FactoriaConexionSqlServer.getNullableString(fila["Perso21"]);
            if (fila.Table.Columns.Contains("Perso22")) medicacion.Perso22 = FactoriaConexionSqlServer.getNullableString(fila["Perso22"]);
            if (fila.Table.Columns.Contains("Perso23")) medicacion.Perso23 = FactoriaConexionSqlServer.getNullableString(fila["Perso23"]);
            if (fila.Table.Columns.Contains("Perso24")) medicacion.Perso24 = FactoriaConexionSqlServer.getNullableString(fila["Perso24"]);
            if (fila.Table.Columns.Contains("notas")) medicacion.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            if (fila.Table.Columns.Contains("notas2")) medicacion.notas2 = FactoriaConexionSqlServer.getNullableString(fila["notas2"]);
            if (fila.Table.Columns.Contains("notas3")) medicacion.notas3 = FactoriaConexionSqlServer.getNullableString(fila["notas3"]);
            if (fila.Table.Columns.Contains("notas4")) medicacion.notas4 = FactoriaConexionSqlServer.getNullableString(fila["notas4"]);
            if (fila.Table.Columns.Contains("notas5")) medicacion.notas5 = FactoriaConexionSqlServer.getNullableString(fila["notas5"]);
            if (fila.Table.Columns.Contains("notas6")) medicacion.notas6 = FactoriaConexionSqlServer.getNullableString(fila["notas6"]);
            if (fila.Table.Columns.Contains("PersoLogic7")) medicacion.PersoLogic7 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic7"]);
            if (fila.Table.Columns.Contains("idarticulo")) medicacion.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            if (fila.Table.Columns.Contains("stockMax")) medicacion.stockMax = FactoriaConexionSqlServer.getNullableDouble(fila["stockMax"]);
            if (fila.Table.Columns.Contains("stockMin")) medicacion.stockMin = FactoriaConexionSqlServer.getNullableDouble(fila["stockMin"]);
            if (fila.Table.Columns.Contains("stockReal")) medicacion.stockReal = FactoriaConexionSqlServer.getNullableDouble(fila["stockReal"]);
            if (fila.Table.Columns.Contains("PersoNum6")) medicacion.PersoNum6 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum6"]);
            if (fila.Table.Columns.Contains("PersoNum7")) medicacion.PersoNum7 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum7"]);
            if (fila.Table.Columns.Contains("PersoNum8")) medicacion.PersoNum8 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum8"]);
            if (fila.Table.Columns.Contains("PersoNum9")) medicacion.PersoNum9 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum9"]);
            if (fila.Table.Columns.Contains("PersoNum10")) medicacion.PersoNum10 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum10"]);
            if (fila.Table.Columns.Contains("Perso25")) medicacion.Perso25 = FactoriaConexionSqlServer.getNullableString(fila["Perso25"]);
            if (fila.Table.Columns.Contains("Perso26")) medicacion.Perso26 = FactoriaConexionSqlServer.getNullableString(fila["Perso26"]);

            return medicacion;
        }

        public int crearMedicacion(string instancia, int numEmpresa, clipers3 medicacion)
        {
            // Only @CodCli is used here. The full parameter list is passed because the same
            // builder serves every query.
            string sql = "SELECT MAX(Linea) as 'maxcodigo' FROM clipers3 WHERE CodCli = @CodCli ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(medicacion));
            // MAX over no rows comes back as a single DBNull row, not as an empty table, so
            // Rows[0] always exists here and DBNull counts as 0.
            medicacion.Linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            // The key columns go first, then the shared column and placeholder lists. The derived
            // Linea reaches the INSERT because the parameters are built again after it has been
            // assigned.
            sql = " INSERT INTO [clipers3] (CodCli, Linea, " + CAMPOS_CLIPERS3 + ") VALUES (@CodCli, @Linea, " + VALORES_CLIPERS3 + ") ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(medicacion));

            return medicacion.Linea;
        }

        /// <summary>
        /// Overload that sets CodCli from icodcli before the normal creation path, which overwrites
        /// any CodCli already on the object.
        /// </summary>
        public int crearMedicacion(string instancia, int numEmpresa, clipers3 medicacion, int icodcli)
        {
            medicacion.CodCli = icodcli;

            return crearMedicacion(instancia, numEmpresa, medicacion);
        }

        /// <summary>
        /// Overwrites every data column of the line matching CodCli and Linea with the object's
        /// values, so properties left unset are written as they stand and not kept from the old
        /// row.
        /// </summary>
        public void actualizarMedicacion(string instancia, int numEmpresa, clipers3 medicacion)
        {
            string sql = " UPDATE [clipers3] SET " + ACTUALIZAR_CLIPERS3 + " WHERE CodCli = @CodCli AND Linea = @Linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(medicacion));
        }

        public void borrarMedicacion(string instancia, int numEmpresa, int icodcli, int linea)
        {
            // The key-only clipers3 below supplies @CodCli and @Linea for this DELETE; the other
            // parameters are unused.
            string sql = " DELETE [clipers3] WHERE CodCli = @CodCli AND Linea = @Linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(new clipers3 { CodCli = icodcli, Linea = linea }));
        }

        /// <summary>
        /// Returns the mapped line, or null when the client has no line with that number.
        /// </summary>
        public clipers3 buscarMedicacion(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " SELECT * FROM [clipers3] WHERE CodCli = @CodCli AND Linea = @Linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(new clipers3 { CodCli = icodcli, Linea = linea }));

            return dt.Rows.Count > 0 ? getClipers3FromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Returns all of a client's lines ordered by Linea. The extra list naming CodCli and Linea
        /// is handed to ejecutarConsultaLectura along with the query.
        /// </summary>
        public DataTable obtenerMedicacion(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT * FROM [clipers3] WHERE CodCli = @CodCli ORDER BY Linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(new clipers3 { CodCli = icodcli }), new List<string>() { "CodCli", "Linea" });
        }

        /// <summary>
        /// Joins each clipers3 line to its client for the client name, code and centre. WHERE 1=1
        /// lets the optional conditions all start with AND. soloAlta keeps only clients whose
        /// fechaBaja is NULL. A non-empty filtro is appended verbatim after AND, so it must be a
        /// complete SQL condition written against the clipers3 and clientes column names. Rows are
        /// ordered by client name, then by line.
        /// </summary>
        public DataTable obtenerMedicacionClientes(string instancia, int numEmpresa, bool soloAlta, string filtro)
        {
            string sql = " SELECT clipers3.*, clientes.snombrecli, clientes.codigo, clientes.idcentros FROM [clipers3] INNER JOIN [clientes] ON clientes.icodcli = clipers3.CodCli WHERE 1=1 " +
                (soloAlta ? " AND clientes.fechaBaja IS NULL " : "") +
                (string.IsNullOrEmpty(filtro) ? "" : " AND " + filtro) +
                " ORDER BY clientes.snombrecli, clipers3.Linea ";

            // The query is run without parameters, since every condition is already part of the
            // SQL text.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Passes straight through to obtenerMedicacionClientes with the same arguments.
        /// </summary>
        public DataTable obtenerMedicacionDeControlMedicacion(string instancia, int numEmpresa, bool soloAlta, string filtro)
        {
            return obtenerMedicacionClientes(instancia, numEmpresa, soloAlta, filtro);
        }

        /// <summary>
        /// Same query with soloAlta forced to true, so clients with a fechaBaja are always left
        /// out.
        /// </summary>
        public DataTable obtenerMedicacionPorHoras(string instancia, int numEmpresa, string filtro)
        {
            return obtenerMedicacionClientes(instancia, numEmpresa, true, filtro);
        }

        public DataTable obtenerClipers1(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT * FROM [clipers1] WHERE CodCli = @CodCli ORDER BY Linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(new clipers3 { CodCli = icodcli }));
        }

        public DataTable obtenerCliPers1MN(string instancia, int numEmpresa, int icodcli)
        {
            // Returns only the key, three text columns and the first date column, ordered by line.
            string sql = " SELECT CodCli, Linea, Perso1, Perso2, Perso3, PersoFecha1 FROM [clipers1] WHERE CodCli = @CodCli ORDER BY Linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClipers3(new clipers3 { CodCli = icodcli }));
        }

        public DataTable obtenerLinksClientes(string instancia, int numEmpresa, int icodcli)
        {
            // Newest first: ordered by fechaLink descending, and within the same date by lineaLink
            // descending.
            string sql = " SELECT * FROM cliprallink WHERE icodcli = @icodcli ORDER BY fechaLink DESC, lineaLink DESC ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the highest whole number found in the origen text of clients with tipobd 1, or
        /// -1 when none parses. For example, origen values " 3", "x" and "7" give 7; "x" is
        /// skipped, and " 3" parses after Trim.
        /// </summary>
        public int obtenerMaxPrioridadProfesorEvvaFen(string instancia, int numEmpresa)
        {
            string sql = " SELECT origen FROM [clientes] WHERE tipobd = 1 AND origen IS NOT NULL ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            int maximo = -1;
            foreach (DataRow fila in dt.Rows)
            {
                int prioridad;
                // Concatenating with "" turns the cell into text before Trim. Values that are not
                // whole numbers are skipped instead of failing the loop.
                if (int.TryParse((fila["origen"] + "").Trim(), out prioridad) && prioridad > maximo)
                    maximo = prioridad;
            }

            return maximo;
        }

        public DataTable obtenerPestañasDinamicas(string instancia, int numEmpresa)
        {
            // Returns the combovalores rows whose campo is the fixed value set below, ordered by
            // tabla and then valor.
            string sql = " SELECT * FROM [combovalores] WHERE campo = @campo ORDER BY tabla, valor ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "campo", "PestanaDinamica"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
