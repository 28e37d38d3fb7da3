/*
 * Reads and writes the personal record tables perso1 to perso10 and their case link tables
 * expperD1 to expperD10. It does the same for the talleres and peritos tables and their case
 * links, and for a few lookup and relation tables. Entity objects become typed parameter lists,
 * and result rows become entities or raw DataTables. Most public methods turn the instance name
 * and company number into a connection string with ObtenerConfiguracion.getConexionEmpresa and run
 * one or two statements through FactoriaConexionSqlServer. New codes and linea values come from
 * reading MAX of the column and adding one, so each create is a read followed by a write. Fichero
 * 1 records have extra columns: obtenerListaCamposExtra and obtenerCamposExtra put them into the
 * SQL text, while agregarParametrosExtra and actualizarCamposExtra carry the matching values in
 * and out.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using MySql.Data.MySqlClient;
using PersoX = Modelo.Entidades.PersoX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;



namespace Modelo.DAOs.FicherosPersonalesDao
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and the database. Table names
    /// for personal records and their links are built from the fichero number (perso{n},
    /// expperD{n}), or from the class name of a generic type argument in the contrario and tercero
    /// methods, so those names must match real tables.
    /// </summary>
    public class FicherosPersonalesDaoSqlServer
    {

        //No realiza llamada a la BD.
        private List<Parametro> crearParametrosFicheroPersonal(persoX fichero)
        {

            // Builds the parameter list shared by the insert and the update of a personal record:
            // Codigo, Perso1 to Perso30, one date, five numbers, notas and estado, each with the
            // DbType the helper binds it as. Every name must match an @ placeholder in both
            // crearFicheroPersonal and actualizarFicheroPersonal, so renaming a parameter here
            // means editing both SQL strings as well. Nothing is read from or sent to the
            // database.
            List<Parametro> parametros = new List<Parametro>();

            //Nombres de los atributos entre comillas son los nombres en la DB. Los que no
            //llevan comillas son columnas ya nombradas en cms.
            parametros.Add(new Parametro(DbType.Int32, "Codigo", fichero.Codigo));
            parametros.Add(new Parametro(DbType.String, "Perso1", fichero.Perso1));//DATO IMPORTANTE
            parametros.Add(new Parametro(DbType.String, "Perso2", fichero.Perso2));
            parametros.Add(new Parametro(DbType.String, "Perso3", fichero.Perso3));
            parametros.Add(new Parametro(DbType.String, "Perso4", fichero.Perso4));
            parametros.Add(new Parametro(DbType.String, "Perso5", fichero.Perso5));
            parametros.Add(new Parametro(DbType.String, "Perso6", fichero.Perso6));
            parametros.Add(new Parametro(DbType.String, "Perso7", fichero.Perso7));
            parametros.Add(new Parametro(DbType.String, "Perso8", fichero.Perso8));
            parametros.Add(new Parametro(DbType.String, "Perso9", fichero.Perso9));
            parametros.Add(new Parametro(DbType.String, "Perso10", fichero.Perso10));
            parametros.Add(new Parametro(DbType.String, "Perso11", fichero.Perso11));
            parametros.Add(new Parametro(DbType.String, "Perso12", fichero.Perso12));
            parametros.Add(new Parametro(DbType.String, "Perso13", fichero.Perso13));
            parametros.Add(new Parametro(DbType.String, "Perso14", fichero.Perso14));
            parametros.Add(new Parametro(DbType.String, "Perso15", fichero.Perso15));
            parametros.Add(new Parametro(DbType.String, "Perso16", fichero.Perso16));
            parametros.Add(new Parametro(DbType.String, "Perso17", fichero.Perso17));
            parametros.Add(new Parametro(DbType.String, "Perso18", fichero.Perso18));
            parametros.Add(new Parametro(DbType.String, "Perso19", fichero.Perso19));
            parametros.Add(new Parametro(DbType.String, "Perso20", fichero.Perso20));
            parametros.Add(new Parametro(DbType.String, "Perso21", fichero.Perso21));
            parametros.Add(new Parametro(DbType.String, "Perso22", fichero.Perso22));
            parametros.Add(new Parametro(DbType.String, "Perso23", fichero.Perso23));
            parametros.Add(new Parametro(DbType.String, "Perso24", fichero.Perso24));
            parametros.Add(new Parametro(DbType.String, "Perso25", fichero.Perso25));
            parametros.Add(new Parametro(DbType.String, "Perso26", fichero.Perso26));
            parametros.Add(new Parametro(DbType.String, "Perso27", fichero.Perso27));
            parametros.Add(new Parametro(DbType.String, "Perso28", fichero.Perso28));
            parametros.Add(new Parametro(DbType.String, "Perso29", fichero.Perso29));
            parametros.Add(new Parametro(DbType.String, "Perso30", fichero.Perso30));
            // PersoFecha1 is bound as DateTime and the five PersoNum values as Double.
            // buscarFicheroPersonal reads them back through getNullableDateTime and
            // getNullableDouble, so the property types are expected to be nullable on both sides.
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha1", fichero.PersoFecha1));
            parametros.Add(new Parametro(DbType.Double, "PersoNum1", fichero.PersoNum1));
            parametros.Add(new Parametro(DbType.Double, "PersoNum2", fichero.PersoNum2));
            parametros.Add(new Parametro(DbType.Double, "PersoNum3", fichero.PersoNum3));
            parametros.Add(new Parametro(DbType.Double, "PersoNum4", fichero.PersoNum4));
            parametros.Add(new Parametro(DbType.Double, "PersoNum5", fichero.PersoNum5));
            parametros.Add(new Parametro(DbType.String, "notas", fichero.notas));
            parametros.Add(new Parametro(DbType.String, "estado", fichero.estado));


            // The extra values are appended after the common ones. The list is passed by ref, but
            // the callee only adds to it, so the list returned below is the same object with more
            // entries.
            agregarParametrosExtra(ref parametros, fichero);

            return parametros;
        }

        //No realiza llamada a la BD.
        private void agregarParametrosExtra(ref List<Parametro> parametros, persoX fichero)
        {

            // Only a PersoX.perso1 instance adds anything: sixteen text columns (perso31 to
            // perso37, perso90 to perso98) plus the fechaalta date. Any other persoX leaves the
            // list unchanged. These lower-case names must match the placeholders that
            // obtenerCamposExtra builds from obtenerListaCamposExtra, which lists the same columns
            // in the same order.
            if (fichero is PersoX.perso1)
            {
                PersoX.perso1 fichero1 = (PersoX.perso1)fichero;
                parametros.Add(new Parametro(DbType.String, "perso31", fichero1.Perso31));
                parametros.Add(new Parametro(DbType.String, "perso32", fichero1.Perso32));
                parametros.Add(new Parametro(DbType.String, "perso33", fichero1.Perso33));
                parametros.Add(new Parametro(DbType.String, "perso34", fichero1.Perso34));
                parametros.Add(new Parametro(DbType.String, "perso35", fichero1.Perso35));
                parametros.Add(new Parametro(DbType.String, "perso36", fichero1.Perso36));
                parametros.Add(new Parametro(DbType.String, "perso37", fichero1.Perso37));
                parametros.Add(new Parametro(DbType.String, "perso90", fichero1.Perso90));
                parametros.Add(new Parametro(DbType.String, "perso91", fichero1.Perso91));
                parametros.Add(new Parametro(DbType.String, "perso92", fichero1.Perso92));
                parametros.Add(new Parametro(DbType.String, "perso93", fichero1.Perso93));
                parametros.Add(new Parametro(DbType.String, "perso94", fichero1.Perso94));
                parametros.Add(new Parametro(DbType.String, "perso95", fichero1.Perso95));
                parametros.Add(new Parametro(DbType.String, "perso96", fichero1.Perso96));
                parametros.Add(new Parametro(DbType.String, "perso97", fichero1.Perso97));
                parametros.Add(new Parametro(DbType.String, "perso98", fichero1.Perso98));
                parametros.Add(new Parametro(DbType.DateTime, "fechaalta", fichero1.fechaalta));                
            }
        }

        //No realiza llamada a la BD.
        private List<Parametro> crearParametrosExpperDX(expperDX persoXExpediente)
        {

            // Builds parameters for a case link row: the keys INumExp, IYear, Linea and Codigo,
            // plus the six estado texts, all as Int32 or String. The otros columns of the link are
            // not included here.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "INumExp", persoXExpediente.INumExp));
            parametros.Add(new Parametro(DbType.Int32, "IYear", persoXExpediente.IYear));
            parametros.Add(new Parametro(DbType.Int32, "Linea", persoXExpediente.Linea));
            parametros.Add(new Parametro(DbType.Int32, "Codigo", persoXExpediente.Codigo));
            parametros.Add(new Parametro(DbType.String, "estado1", persoXExpediente.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", persoXExpediente.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", persoXExpediente.estado3));
            parametros.Add(new Parametro(DbType.String, "estado4", persoXExpediente.estado4));
            parametros.Add(new Parametro(DbType.String, "estado5", persoXExpediente.estado5));
            parametros.Add(new Parametro(DbType.String, "estado6", persoXExpediente.estado6));

            return parametros;
        }

        //No realiza llamada a la BD.
        private string obtenerNombreTabla(int numFichero)
        {
            // Maps a fichero number to its table name: 3 gives "perso3" and 10 gives "perso10",
            // while 0, 11 or a negative number throw a plain Exception("Fichero incorrecto").
            // Callers run it before building any SQL, so a bad number fails before anything is
            // sent to the database.
            if (numFichero >= 1 && numFichero <= 10) return "perso" + numFichero;
            else throw new Exception("Fichero incorrecto");
        }


        #region persoX

        /// <summary>
        /// Inserts a personal record into the table of the given fichero and returns its Codigo. A
        /// Codigo below 1 means the caller wants one assigned. The method then reads MAX(Codigo),
        /// adds one and writes the result back into fichero.Codigo, so the caller's object also
        /// ends up holding the new key. A Codigo of 1 or more is inserted exactly as given.
        /// </summary>
        public int crearFicheroPersonal(string instancia, int numEmpresa, persoX fichero, int numFichero)
        {

            string nomTabla = obtenerNombreTabla(numFichero);

            string sqlCalcularCodigo =
                "SELECT MAX(Codigo) as 'maxcodigo'" +
                " FROM " + nomTabla;

            // Worked values: an empty table makes MAX return NULL, which arrives as DBNull and
            // counts as 0, giving Codigo 1. A table whose highest code is 41 gives 42.
            if (fichero.Codigo < 1)
            {
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                    sqlCalcularCodigo);

                // The unboxing cast requires the maxcodigo value to come back as a 32-bit int. A
                // column of another numeric type would make the cast throw InvalidCastException.
                int codigoAct = (tabla.Rows[0]["maxcodigo"] is DBNull) ?
                    0 : (int)tabla.Rows[0]["maxcodigo"];

                fichero.Codigo = codigoAct + 1;
            }

            // The column list and the VALUES list follow the same order as
            // crearParametrosFicheroPersonal. For a perso1 object, obtenerCamposExtra adds
            // ",perso31,...,fechaalta" to the columns and ",@perso31,...,@fechaalta" to the
            // values. For fichero 2 to 10 both calls return an empty string, because only fichero
            // 1 has an extra column list.
            string sql =
                "INSERT INTO " + nomTabla +
                " (" +
                    "Codigo, " +
                    "Perso1, Perso2, Perso3, Perso4, Perso5, " +
                    "Perso6, Perso7, Perso8, Perso9, Perso10, " +
                    "Perso11, Perso12, Perso13, Perso14, Perso15, " +
                    "Perso16, Perso17, Perso18, Perso19, Perso20, " +
                    "Perso21, Perso22, Perso23, Perso24, Perso25, " +
                    "Perso26, Perso27, Perso28, Perso29, Perso30, " +
                    "PersoFecha1, PersoNum1, PersoNum2, PersoNum3, PersoNum4, " +
                    "PersoNum5, notas, estado" + (fichero is PersoX.perso1 ? obtenerCamposExtra(TipoListaParam.Select, numFichero) : "") +
                ") " +
                "VALUES" +
                " (" +
                    "@Codigo, " +
                    "@Perso1, @Perso2, @Perso3, @Perso4, @Perso5, " +
                    "@Perso6, @Perso7, @Perso8, @Perso9, @Perso10, " +
                    "@Perso11, @Perso12, @Perso13, @Perso14, @Perso15, " +
                    "@Perso16, @Perso17, @Perso18, @Perso19, @Perso20, " +
                    "@Perso21, @Perso22, @Perso23, @Perso24, @Perso25, " +
                    "@Perso26, @Perso27, @Perso28, @Perso29, @Perso30, " +
                    "@PersoFecha1, @PersoNum1, @PersoNum2, @PersoNum3, @PersoNum4, " +
                    "@PersoNum5, @notas, @estado" + (fichero is PersoX.perso1 ? obtenerCamposExtra(TipoListaParam.InsertValues, numFichero) : "") +
                ")";


            // The parameters are built after Codigo has been settled above, so @Codigo carries the
            // assigned value. The row count returned by the write helper is not inspected here.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql,
                crearParametrosFicheroPersonal(fichero));

            return fichero.Codigo;
        }

        /// <summary>
        /// Deletes the record with the given Codigo. With throwIfNotExists true (the default), any
        /// affected count other than exactly one raises InstanceNotFoundException with a message
        /// such as "15 perso2". With false, a missing record passes silently.
        /// </summary>
        public void borrarFicheroPersonal(string instancia, int numEmpresa, int codigo, int numFichero, bool throwIfNotExists = true)
        {

            string nomTabla = obtenerNombreTabla(numFichero);

            string sql =
                "DELETE FROM " + nomTabla + " WHERE Codigo = @Codigo";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "Codigo", codigo));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql,
                parametros);

            // The check runs after the DELETE has executed. If more than one row matched, those
            // rows are already gone when the exception is raised.
            if (throwIfNotExists && filasAfectadas != 1)
                throw new System.Management.Instrumentation.InstanceNotFoundException(
                    codigo + " " + nomTabla);
        }


   
        /// <summary>
        /// Non-generic entry point that asks the generic version for a plain persoX. For fichero 1
        /// the extra columns are still selected, but actualizarCamposExtra does not copy them,
        /// because the result is not a perso1.
        /// </summary>
        public persoX buscarFicheroPersonal(string instancia, int numEmpresa, int codigo, int numFichero)
        {
            return buscarFicheroPersonal<persoX>(instancia, numEmpresa, codigo, numFichero);
        }


        /// <summary>
        /// Reads one record by Codigo into a new T. The SELECT always asks for the fichero's extra
        /// columns, which are present only for fichero 1. actualizarCamposExtra copies them when T
        /// is PersoX.perso1, so T = perso1 pairs with fichero 1.
        /// </summary>
        public T buscarFicheroPersonal<T>(string instancia, int numEmpresa, int codigo, int numFichero) where T : persoX, new()
        {

            string nomTabla = obtenerNombreTabla(numFichero);

            string sql =
                "SELECT Codigo, Perso1, Perso2, Perso3, Perso4, Perso5, " +
                "Perso6, Perso7, Perso8, Perso9, Perso10, " +
                "Perso11, Perso12, Perso13, Perso14, Perso15, " +
                "Perso16, Perso17, Perso18, Perso19, Perso20, " +
                "Perso21, Perso22, Perso23, Perso24, Perso25, " +
                "Perso26, Perso27, Perso28, Perso29, Perso30, " +
                "PersoFecha1, PersoNum1, PersoNum2, PersoNum3, PersoNum4, " +
                "PersoNum5, notas, estado " + obtenerCamposExtra(TipoListaParam.Select, numFichero) + " " +
                "FROM " + nomTabla +
                " WHERE Codigo = @Codigo";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "Codigo", codigo));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

            // Exactly one row is required. Zero rows, or more than one, raise
            // InstanceNotFoundException with "codigo table" as the message, for example "8
            // perso1".
            if (tabla.Rows.Count == 1)
            {

                T perso = new T();

                // Codigo is taken from the argument, not from the row. The text columns go through
                // ToString, so a NULL column, which arrives as DBNull, becomes the empty string
                // rather than null.
                perso.Codigo = codigo;
                perso.Perso1 = tabla.Rows[0]["Perso1"].ToString();
                perso.Perso2 = tabla.Rows[0]["Perso2"].ToString();
                perso.Perso3 = tabla.Rows[0]["Perso3"].ToString();
                perso.Perso4 = tabla.Rows[0]["Perso4"].ToString();
                perso.Perso5 = tabla.Rows[0]["Perso5"].ToString();
                perso.Perso6 = tabla.Rows[0]["Perso6"].ToString();
                perso.Perso7 = tabla.Rows[0]["Perso7"].ToString();
                perso.Perso8 = tabla.Rows[0]["Perso8"].ToString();
                perso.Perso9 = tabla.Rows[0]["Perso9"].ToString();
                perso.Perso10 = tabla.Rows[0]["Perso10"].ToString();
                perso.Perso11 = tabla.Rows[0]["Perso11"].ToString();
                perso.Perso12 = tabla.Rows[0]["Perso12"].ToString();
                perso.Perso13 = tabla.Rows[0]["Perso13"].ToString();
                perso.Perso14 = tabla.Rows[0]["Perso14"].ToString();
                perso.Perso15 = tabla.Rows[0]["Perso15"].ToString();
                perso.Perso16 = tabla.Rows[0]["Perso16"].ToString();
                perso.Perso17 = tabla.Rows[0]["Perso17"].ToString();
                perso.Perso18 = tabla.Rows[0]["Perso18"].ToString();
                perso.Perso19 = tabla.Rows[0]["Perso19"].ToString();
                perso.Perso20 = tabla.Rows[0]["Perso20"].ToString();
                perso.Perso21 = tabla.Rows[0]["Perso21"].ToString();
                perso.Perso22 = tabla.Rows[0]["Perso22"].ToString();
                perso.Perso23 = tabla.Rows[0]["Perso23"].ToString();
                perso.Perso24 = tabla.Rows[0]["Perso24"].ToString();
                perso.Perso25 = tabla.Rows[0]["Perso25"].ToString();
                perso.Perso26 = tabla.Rows[0]["Perso26"].ToString();
                perso.Perso27 = tabla.Rows[0]["Perso27"].ToString();
                perso.Perso28 = tabla.Rows[0]["Perso28"].ToString();
                perso.Perso29 = tabla.Rows[0]["Perso29"].ToString();
                perso.Perso30 = tabla.Rows[0]["Perso30"].ToString();
                // Dates and numbers are converted with the FactoriaConexionSqlServer nullable
                // helpers instead of ToString, so they keep their types.
                perso.PersoFecha1 =
                    FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[0]["PersoFecha1"]);
                perso.PersoNum1 =
                    FactoriaConexionSqlServer.getNullableDouble(tabla.Rows[0]["PersoNum1"]);
                perso.PersoNum2 =
                    FactoriaConexionSqlServer.getNullableDouble(tabla.Rows[0]["PersoNum2"]);
                perso.PersoNum3 =
                    FactoriaConexionSqlServer.getNullableDouble(tabla.Rows[0]["PersoNum3"]);
                perso.PersoNum4 =
                    FactoriaConexionSqlServer.getNullableDouble(tabla.Rows[0]["PersoNum4"]);
                perso.PersoNum5 =
                    FactoriaConexionSqlServer.getNullableDouble(tabla.Rows[0]["PersoNum5"]);
                perso.notas = tabla.Rows[0]["notas"].ToString();
                // estado goes through getNullableString, unlike notas and the PersoN texts, so its
                // NULL handling follows that helper rather than DBNull.ToString.
                perso.estado = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["estado"]);


                // Runs after the common columns are filled. It changes perso only when perso is a
                // PersoX.perso1.
                actualizarCamposExtra(perso, tabla.Rows[0]);

                return perso;
            }
            else throw new System.Management.Instrumentation.InstanceNotFoundException
                (codigo + " " + nomTabla);
        }


        private void actualizarCamposExtra(persoX fichero, DataRow fila)
        {
            // Read-side mirror of agregarParametrosExtra. The row must contain the lower-case
            // extra columns, which the SELECT in buscarFicheroPersonal includes only for fichero
            // 1. Looking up a column the row lacks makes the DataRow indexer throw
            // ArgumentException.
            if (fichero is PersoX.perso1)
            {
                ((PersoX.perso1)fichero).Perso31 = fila["perso31"].ToString();
                ((PersoX.perso1)fichero).Perso32 = fila["perso32"].ToString();
                ((PersoX.perso1)fichero).Perso33 = fila["perso33"].ToString();
                ((PersoX.perso1)fichero).Perso34 = fila["perso34"].ToString();
                ((PersoX.perso1)fichero).Perso35 = fila["perso35"].ToString();
                ((PersoX.perso1)fichero).Perso36 = fila["perso36"].ToString();
                ((PersoX.perso1)fichero).Perso37 = fila["perso37"].ToString();
                ((PersoX.perso1)fichero).Perso90 = fila["perso90"].ToString();
                ((PersoX.perso1)fichero).Perso91 = fila["perso91"].ToString();
                ((PersoX.perso1)fichero).Perso92 = fila["perso92"].ToString();
                ((PersoX.perso1)fichero).Perso93 = fila["perso93"].ToString();
                ((PersoX.perso1)fichero).Perso94 = fila["perso94"].ToString();
                ((PersoX.perso1)fichero).Perso95 = fila["perso95"].ToString();
                ((PersoX.perso1)fichero).Perso96 = fila["perso96"].ToString();
                ((PersoX.perso1)fichero).Perso97 = fila["perso97"].ToString();
                ((PersoX.perso1)fichero).Perso98 = fila["perso98"].ToString();
                ((PersoX.perso1)fichero).fechaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaalta"]);
            }
        }


        /// <summary>
        /// Returns every record whose column campo equals valor, as a raw DataTable. It holds
        /// Codigo, Perso1 to Perso30, notas, PersoFecha1 and PersoNum1 to PersoNum5, but not estado
        /// or the extra columns. A column name cannot be a parameter, so campo is placed in the
        /// text with string.Format, while the compared value stays a bound parameter.
        /// </summary>
        public DataTable buscarFicheroPersonalPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, string valor, int numFichero)
        {

            string nomTabla = obtenerNombreTabla(numFichero);

            // The pattern accepts a single identifier: a letter or underscore followed by letters,
            // digits or underscores. "Perso14" passes, while "Perso 14" or "Perso14=1" throw
            // ArgumentException. A null or empty campo skips this check.
            if (!string.IsNullOrEmpty(campo) && !Regex.IsMatch(campo, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                throw new ArgumentException("Campo incorrecto", "campo");

            string sql = string.Format("SELECT Codigo, Perso1, Perso2, Perso3, Perso4, Perso5, " +
                "Perso6, Perso7, Perso8, Perso9, Perso10, " +
                "Perso11, Perso12, Perso13, Perso14, Perso15, " +
                "Perso16, Perso17, Perso18, Perso19, Perso20, " +
                "Perso21, Perso22, Perso23, Perso24, Perso25, " +
                "Perso26, Perso27, Perso28, Perso29, Perso30, notas, PersoFecha1, PersoNum1, PersoNum2, PersoNum3, PersoNum4, " +
                "PersoNum5 " +
                "FROM {0} WHERE {1} = @valor", nomTabla, campo);

            List<Parametro> parametros = new List<Parametro>();

            // valor is always passed as a string, with the caller's DbType. For a numeric or date
            // column, the conversion is left to the connection helper and the provider.
            parametros.Add(new Parametro(tipo, "valor", valor));

            //CREADO ASI PARA QUE FUNCIONE CON PARAMETROS PARA EVITAR SQL INJECTION
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

            return tabla;
        }



        /// <summary>
        /// Overwrites every column of the record identified by fichero.Codigo with the object's
        /// values, using the same parameter builder as the insert. Codigo appears only in WHERE, so
        /// a record cannot be renumbered this way. For a perso1 object in fichero 1, the extra
        /// columns are also set.
        /// </summary>
        public void actualizarFicheroPersonal(string instancia, int numEmpresa, persoX fichero, int numFichero)
        {

            string nomTabla = obtenerNombreTabla(numFichero);

            string sql =
                "UPDATE " + nomTabla + " SET " +
                "Perso1 = @Perso1, Perso2 = @Perso2, Perso3 = @Perso3, Perso4 = @Perso4, " +
                "Perso5 = @Perso5, Perso6 = @Perso6, Perso7 = @Perso7, Perso8 = @Perso8, " +
                "Perso9 = @Perso9, Perso10 = @Perso10, Perso11 = @Perso11, Perso12 = @Perso12, " +
                "Perso13 = @Perso13, Perso14 = @Perso14, Perso15 = @Perso15, Perso16 = @Perso16, " +
                "Perso17 = @Perso17, Perso18 = @Perso18, Perso19 = @Perso19, Perso20 = @Perso20, " +
                "Perso21 = @Perso21, Perso22 = @Perso22, Perso23 = @Perso23, Perso24 = @Perso24, " +
                "Perso25 = @Perso25, Perso26 = @Perso26, Perso27 = @Perso27, Perso28 = @Perso28, " +
                "Perso29 = @Perso29, Perso30 = @Perso30, notas = @notas, estado = @estado, PersoNum1 = @PersoNum1, " +
                "PersoNum2 = @PersoNum2, PersoNum3 = @PersoNum3, PersoNum4 = @PersoNum4, PersoNum5 = @PersoNum5, " +
                "PersoFecha1 = @PersoFecha1 " + (fichero is PersoX.perso1 ? obtenerCamposExtra(TipoListaParam.Update, numFichero) : "") + " WHERE Codigo = @Codigo";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, crearParametrosFicheroPersonal(fichero));

            // Zero affected rows means no record has that Codigo, and this is reported as
            // InstanceNotFoundException. Counts above zero are accepted without further checks.
            if (filasAfectadas == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException
                    (fichero.Codigo + " " + nomTabla);
        }

        // Para indicar los campos extra de persoX de que constara cada fichero. Si en algun momento se quieren
        // añadir campos extra hay que añadir todos los campos de cada fichero. Orden primario: Perso31, Perso32,..., Perso37
        // Orden secundario: Perso90, Perso91, ..., Perso98. Campo extra: fechaalta.
        private string[] obtenerListaCamposExtra(int numFichero)
        {
            // Only fichero 1 has an extra column list. Every other number falls through the switch
            // and returns null, which obtenerCamposExtra turns into an empty fragment. The order
            // of this array sets the order of the extra columns in the SELECT, INSERT and UPDATE
            // text.
            string[] lCampos = null;
            switch (numFichero)
            {
                case 1:
                    lCampos = new string[] {
                        "perso31",
                        "perso32",
                        "perso33",
                        "perso34",
                        "perso35",
                        "perso36",
                        "perso37",
                        "perso90",
                        "perso91",
                        "perso92",
                        "perso93",
                        "perso94",
                        "perso95",
                        "perso96",
                        "perso97",
                        "perso98",
                        "fechaalta",
                    };
                    break;
            }
            return lCampos;
        }


        /// <summary>
        /// Chooses which fragment obtenerCamposExtra builds from the same column list: a plain
        /// column list, a VALUES placeholder list, or SET assignments.
        /// </summary>
        private enum TipoListaParam
        {
            Select,
            InsertValues,
            Update
        }

        /// <summary>
        /// Every fragment it returns starts with a comma, so callers can append it directly after
        /// the last fixed column, placeholder or assignment.
        /// </summary>
        private string obtenerCamposExtra(TipoListaParam tipo, int numFichero)
        {
            string[] lCampos = obtenerListaCamposExtra(numFichero);
            string slCampos = "";

            // A null or empty list gives "", so callers may append the result without checking the
            // fichero.
            if (lCampos == null || lCampos.Count() == 0)
                return "";

            switch (tipo)
            {
                case TipoListaParam.Select:
                    // Aggregate without a seed joins the names, so {"perso31","perso32"} becomes
                    // "perso31,perso32", and the prefix makes it ",perso31,perso32". This overload
                    // throws on an empty array, which the check above rules out.
                    slCampos = "," +
                        lCampos.Aggregate((a, b) => (a + "," + b));
                    break;

                case TipoListaParam.InsertValues:
                    // Seeded with "", each name adds ",@name", so {"perso31","perso32"} becomes
                    // ",@perso31,@perso32".
                    slCampos = lCampos.Aggregate("", (a, b) => (a + ",@" + b));
                    break;

                case TipoListaParam.Update:
                    // Each name adds ",name = @name", so {"perso31","perso32"} becomes ",perso31 =
                    // @perso31,perso32 = @perso32", which extends the existing SET list.
                    slCampos = lCampos.Aggregate("", (a, b) => (a +
                        string.Format(",{0} = @{0}", b)));
                    break;
            }

            return slCampos;
        }

     

        /// <summary>
        /// Lists every record of a fichero, including estado and, for fichero 1, the extra columns.
        /// No parameters are bound, and a list holding "Codigo" goes to the read helper as its last
        /// argument. obtenerNombreTabla runs while the string is built, so a bad fichero number
        /// throws before any query.
        /// </summary>
        public DataTable obtenerListaFicheroPersonal(string instancia, int numEmpresa, int numFichero)
        {
            

            string sql = "SELECT Codigo, Perso1, Perso2, Perso3, Perso4, Perso5, " +
                "Perso6, Perso7, Perso8, Perso9, Perso10, " +
                "Perso11, Perso12, Perso13, Perso14, Perso15, " +
                "Perso16, Perso17, Perso18, Perso19, Perso20, " +
                "Perso21, Perso22, Perso23, Perso24, Perso25, " +
                "Perso26, Perso27, Perso28, Perso29, Perso30, estado, notas, PersoFecha1, " +
                "PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5 " + obtenerCamposExtra(TipoListaParam.Select, numFichero) +
                " FROM " + obtenerNombreTabla(numFichero);

            List<string> filtros = new List<string>();
            filtros.Add("Codigo");
         

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, null, filtros);
        }


        public DataTable obtenerListaFicheroPersonalCorreo(string instancia, int numEmpresa, int numFichero, int? inumexp, int? iyear, bool soloConCorreo)
        {

            string nomTabla = obtenerNombreTabla(numFichero);

            // When soloConCorreo is true, each row gets a constant column named principal, with
            // value 1 as smallint, and the condition further down keeps only records whose Perso14
            // is neither NULL nor empty. Otherwise a single space is inserted instead.
            string soloConCorreoSQL = (soloConCorreo) ?
                ", CAST(1 as smallint) as principal " : " ";

            // Columns are renamed to a shared contact shape: id, nombre, telefono, domicilio,
            // nifcif, poblacion, movil, email, provincia, pais, nacionalidad. pais is always empty
            // and tipoOrigen is the constant 9. WHERE 1=1 lets each optional condition below start
            // with AND.
            string sql =
                    "SELECT Codigo as id,Perso1 as nombre, Perso3 as telefono, " +
                    "Perso6 as domicilio, Perso2 as nifcif, Perso7 as poblacion, Perso13 as movil, Perso14 as email, " +
                    string.Format("Perso9 as provincia, '' as pais, Perso10 as nacionalidad, {0} as tipoOrigen ", 9) + soloConCorreoSQL + " FROM " +
                    nomTabla + "  WHERE 1=1 ";
            if (soloConCorreo)
                sql += "AND Perso14 is not null AND Perso14 not like '' ";

            // With both case keys, only records linked to that case in expperD{n} are returned.
            // With inumexp alone, the condition Codigo = -1 limits the result to a record with
            // that code. When inumexp is null, iyear is ignored and no case condition is added.
            if (inumexp != null && iyear != null)
            {

                sql += " AND Codigo in (SELECT Codigo FROM expperD" + numFichero + " WHERE INumExp=" + inumexp + " AND IYear=" + iyear + ")";

            }
            else if (inumexp != null)
                sql += " AND Codigo = -1 ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, null, null);
        }

        public DataTable obtenerExpedientesFicheroPersonal(string instancia, int numEmpresa, int Codigo,
                int numFichero, string camposAdicionales = "")
        {

            if (numFichero < 1 || numFichero > 10) throw new Exception("Fichero incorrecto");

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Codigo", Codigo));

            string joins = " join expperD" + numFichero + " as ficheroPerso " +
                "on ficheroPerso.inumexp=e.inumexp and ficheroPerso.iyear=e.iyear " +
                " where ficheroPerso.codigo=@Codigo ";

            return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, joins, parametros, camposAdicionales);
        }
        #endregion

        #region Talleres

        /// <summary>
        /// Parameter list shared by crearTaller and actualizarTaller. The lower-case names must
        /// match the placeholders in both statements.
        /// </summary>
        private List<Parametro> crearParametrosTaller(talleres taller)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codigo", taller.codigo));
            parametros.Add(new Parametro(DbType.String, "nombre", taller.nombre));
            parametros.Add(new Parametro(DbType.String, "domicilio", taller.domicilio));
            parametros.Add(new Parametro(DbType.String, "poblacion", taller.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", taller.provincia));
            parametros.Add(new Parametro(DbType.String, "codpostal", taller.codpostal));
            parametros.Add(new Parametro(DbType.String, "nif", taller.nif));
            parametros.Add(new Parametro(DbType.String, "telefono1", taller.telefono1));
            parametros.Add(new Parametro(DbType.String, "fax", taller.fax));
            parametros.Add(new Parametro(DbType.String, "movil", taller.movil));
            parametros.Add(new Parametro(DbType.String, "email", taller.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", taller.pagweb));
            parametros.Add(new Parametro(DbType.String, "telefono2", taller.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", taller.telefono3));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", taller.nacionalidad));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", taller.cuentabanco));
            parametros.Add(new Parametro(DbType.String, "notas", taller.notas));

            return parametros;
        }

        /// <summary>
        /// Inserts a workshop and returns its new code. Unlike crearFicheroPersonal and
        /// crearPerito, the code is always computed as MAX(codigo) + 1, which replaces any value
        /// already in taller.codigo. An empty table gives 1, and a highest code of 7 gives 8.
        /// </summary>
        public int crearTaller(string instancia, int numEmpresa, talleres taller)
        {
            string sql =
                "SELECT MAX(codigo) as 'maxcodigo'" +
                " FROM talleres";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            // As with the personal records, DBNull from an empty table counts as 0, and the cast
            // needs an int column.
            int codigoAct = (tabla.Rows[0]["maxcodigo"] is DBNull) ?
                0 : (int)tabla.Rows[0]["maxcodigo"];

            taller.codigo = codigoAct + 1;

            sql =
                "INSERT INTO talleres " +
                "(" +
                    "codigo, nombre, domicilio, poblacion, provincia, codpostal, nif, " +
                    "telefono1, fax, movil, email, pagweb, telefono2, telefono3, nacionalidad, cuentabanco, notas" +
                ") " +
                "VALUES" +
                " (" +
                    "@codigo, @nombre, @domicilio, @poblacion, @provincia, @codpostal, @nif, " +
                    "@telefono1, @fax, @movil, @email, @pagweb, @telefono2, @telefono3, @nacionalidad, @cuentabanco, @notas" +
                ")";


            // The parameters are built after taller.codigo is assigned, so @codigo carries the new
            // value. The same object is returned to the caller with that code set.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql,
                crearParametrosTaller(taller));

            return taller.codigo;
        }

        /// <summary>
        /// Deletes one workshop. Any affected count other than one raises
        /// InstanceNotFoundException, for example "7 talleres". Link rows in exptalleres are not
        /// removed by this method.
        /// </summary>
        public void borrarTaller(string instancia, int numEmpresa, int codigo)
        {

            string nomTabla = "talleres";

            string sql =
                "DELETE FROM " + nomTabla + " WHERE codigo = @codigo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

            if (filasAfectadas != 1) throw new System.Management.Instrumentation.InstanceNotFoundException
                    (codigo + " " + nomTabla);
        }

        /// <summary>
        /// Reads one workshop by code. codigo comes from the argument and the text columns go
        /// through ToString, so NULL becomes "". Zero rows, or more than one, raise
        /// InstanceNotFoundException.
        /// </summary>
        public talleres buscarTaller(string instancia, int numEmpresa, int codigo)
        {
            

            string sql =
                "SELECT codigo, nombre, domicilio, poblacion, provincia, codpostal, nif, " +
                "telefono1, fax, movil, email, pagweb, telefono2, telefono3, nacionalidad, cuentabanco, notas " +
                "FROM talleres WHERE codigo = @codigo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (tabla.Rows.Count == 1)
            {

                talleres taller = new talleres();

                taller.codigo = codigo;
                taller.nombre = tabla.Rows[0]["nombre"].ToString();
                taller.domicilio = tabla.Rows[0]["domicilio"].ToString();
                taller.poblacion = tabla.Rows[0]["poblacion"].ToString();
                taller.provincia = tabla.Rows[0]["provincia"].ToString();
                taller.codpostal = tabla.Rows[0]["codpostal"].ToString();
                taller.nif = tabla.Rows[0]["nif"].ToString();
                taller.telefono1 = tabla.Rows[0]["telefono1"].ToString();
                taller.fax = tabla.Rows[0]["fax"].ToString();
                taller.movil = tabla.Rows[0]["movil"].ToString();
                taller.email = tabla.Rows[0]["email"].ToString();
                taller.pagweb = tabla.Rows[0]["pagweb"].ToString();
                taller.telefono2 = tabla.Rows[0]["telefono2"].ToString();
                taller.telefono3 = tabla.Rows[0]["telefono3"].ToString();
                taller.nacionalidad = tabla.Rows[0]["nacionalidad"].ToString();
                taller.cuentabanco = tabla.Rows[0]["cuentabanco"].ToString();
                taller.notas = tabla.Rows[0]["notas"].ToString();


                return taller;
            }
            else throw new System.Management.Instrumentation.InstanceNotFoundException
                (codigo + " talleres");
        }

        /// <summary>
        /// Overwrites every column except codigo, which only selects the row. Zero affected rows
        /// raises InstanceNotFoundException. Larger counts are not checked.
        /// </summary>
        public void actualizarTaller(string instancia, int numEmpresa, talleres taller)
        {

            string sql =
                "UPDATE talleres SET " +
                "nombre = @nombre, " +
                "domicilio = @domicilio, " +
                "poblacion = @poblacion, " +
                "provincia = @provincia, " +
                "codpostal = @codpostal, " +
                "nif = @nif, " +
                "telefono1 = @telefono1, " +
                "fax = @fax, " +
                "movil = @movil, " +
                "email = @email, " +
                "pagweb = @pagweb, " +
                "telefono2 = @telefono2, " +
                "telefono3 = @telefono3, " +
                "nacionalidad = @nacionalidad, " +
                "cuentabanco = @cuentabanco, " +
                "notas = @notas" +
                " WHERE codigo = @codigo";


            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosTaller(taller));

            if (filasAfectadas == 0) throw new System.Management.Instrumentation.InstanceNotFoundException
                    (taller.codigo + " talleres");
        }

        public DataTable obtenerListaTaller(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            // filtroAdicional is appended after WHERE exactly as given, so it must be a complete
            // SQL condition on talleres columns. A null or empty value returns every workshop. A
            // list holding "codigo" goes to the read helper as its last argument.
            string sql = "SELECT codigo, nombre, domicilio, poblacion, provincia, codpostal, nif, " +
                "telefono1, fax, movil, email, pagweb, telefono2, telefono3, nacionalidad, cuentabanco, notas " +
                "FROM talleres" + (!string.IsNullOrEmpty(filtroAdicional) ? string.Format(" WHERE {0}", filtroAdicional) : "");

            List<string> filtros = new List<string>();
            filtros.Add("codigo");


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, filtros);
        }

        public DataTable obtenerExpedientesTaller(string instancia, int numEmpresa, int codigo)
        {

            // Returns the cases linked to workshop codigo through exptalleres.codtar. The type
            // names come from tipoasun and tipoexp through left joins, so a case without a type
            // still appears. Rows whose exppoten is anything other than 0 or NULL are left out,
            // and the newest year, then the highest case number, come first.
            string sql = "select E.INumExp,E.IYear,ITipoAsunto,fCuantia,SNUmAsunto,dFechaAlta,srefabogado,Perso1," +
                "descripcion,E.estado,T.tipoasunto as stipoasunto,TP.tipoexp as STIPOEXP,E.refsiniestro,E.expediente,E.idcentros from expedien E left join tipoasun T on E.itipoasunto=T.codigo left join tipoexp TP on E.itipoexp=TP.codigo, exptalleres A where A.codtar=@codigo" +
                " and  E.INumExp=A.INumExp and E.IYear=A.IYear and ((exppoten=0) or (exppoten is null)) order by E.iyear desc,E.iNumExp desc";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros, null);
        }


        public int anhadirTallerAExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear,
            int codigo, string num_referencia)
        {

            string sqlLinea = "select max(linea) from exptalleres where " +
            "inumexp = @inumexp and iyear = @iyear";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));


            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sqlLinea, parametros);

            // MAX over no rows comes back from ejecutarConsultaValorUnico as DBNull, which counts
            // as 0, so the first link of a case gets 1.
            int maxLinea = ((valor is DBNull) ? 0 : (int)valor) + 1;

            sqlLinea = "insert into exptalleres (inumexp, iyear, linea, codtar, numreferencia) values (@inumexp, @iyear, @linea, @codtar, @numreferencia)";

            parametros.Add(new Parametro(DbType.Int32, "linea", maxLinea));
            parametros.Add(new Parametro(DbType.Int32, "codtar", codigo));
            parametros.Add(new Parametro(DbType.String, "numreferencia", num_referencia));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sqlLinea, parametros);


            return maxLinea;
        }

        /// <summary>
        /// Removes every link between this workshop and this case, whatever its linea. The affected
        /// count is not checked, so a missing link passes silently.
        /// </summary>
        public void borrarTallerExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear, int codigo)
        {

            string sql = " DELETE FROM exptalleres " +
                " where inumexp = @inumexp and iyear = @iyear and codtar = @codigo ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));


            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sql, parametros);
        }


        public DataTable obtenerTalleresDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {

            // Starts from the link rows, so a link whose workshop row no longer exists still
            // produces a row, with null workshop columns. Results are ordered by workshop code,
            // highest first.
            string sql = @"  SELECT C2.codigo,C2.nombre,C2.domicilio,C2.poblacion,C2.provincia,C2.codpostal,C2.nif, C2.telefono1, C2.fax, C2.movil, C2.email, C2.pagweb
				,C2.telefono2, C2.telefono3, C2.notas, C2.nacionalidad, C2.cuentabanco 
				FROM exptalleres C1
				LEFT JOIN talleres C2
				ON C1.codtar = C2.codigo
				WHERE C1.inumexp = @inumexp AND C1.iyear = @iyear
                ORDER BY C2.codigo DESC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));



            // A list naming "inumexp" is passed as the read helper's last argument.
            List<string> filtros = new List<string>(new string[] { "inumexp" });



            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros, filtros);
        }


        #endregion


        #region Peritos

        /// <summary>
        /// Parameter list shared by crearPerito and actualizarPerito. sincronizar is bound as
        /// Int16, and tipoperito and estado as text.
        /// </summary>
        private List<Parametro> crearParametrosPerito(peritos perito)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codigo", perito.codigo));
            parametros.Add(new Parametro(DbType.String, "nombre", perito.nombre));
            parametros.Add(new Parametro(DbType.String, "domicilio", perito.domicilio));
            parametros.Add(new Parametro(DbType.String, "poblacion", perito.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", perito.provincia));
            parametros.Add(new Parametro(DbType.String, "codpostal", perito.codpostal));
            parametros.Add(new Parametro(DbType.String, "nif", perito.nif));
            parametros.Add(new Parametro(DbType.String, "telefono1", perito.telefono1));
            parametros.Add(new Parametro(DbType.String, "fax", perito.fax));
            parametros.Add(new Parametro(DbType.String, "movil", perito.movil));
            parametros.Add(new Parametro(DbType.String, "email", perito.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", perito.pagweb));
            parametros.Add(new Parametro(DbType.String, "telefono2", perito.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", perito.telefono3));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", perito.nacionalidad));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", perito.cuentabanco));
            parametros.Add(new Parametro(DbType.String, "notas", perito.notas));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", perito.sincronizar));
            parametros.Add(new Parametro(DbType.String, "tipoperito", perito.tipoperito));
            parametros.Add(new Parametro(DbType.String, "estado", perito.estado));

            return parametros;
        }

        /// <summary>
        /// Lists the cases linked to an expert through expperitos.codper. As in
        /// obtenerExpedientesFicheroPersonal, the fragment refers to alias e and already contains
        /// WHERE. This call uses the obtenerListaExpedientes overload that ends with false instead
        /// of an extra column list.
        /// </summary>
        public DataTable obtenerExpedientesPerito(string instancia, int numEmpresa, int codigo)
        {

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            string joins = " join expperitos on expperitos.inumexp=e.inumexp and expperitos.iyear=e.iyear " +
                " where expperitos.codper=@codigo ";


            return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, joins, parametros, false);
        }

        /// <summary>
        /// Returns experts in the same contact shape as obtenerListaFicheroPersonalCorreo, with
        /// telefono taken from telefono1 and tipoOrigen the constant 8. Here the code keeps the
        /// name codigo instead of id, and a few extra contact columns are included.
        /// </summary>
        public DataTable obtenerListaPeritosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {

            string soloConCorreoSQL = (soloConCorreo) ?
                ", CAST(1 as smallint) as principal " : " ";

            string sql =
                        "SELECT codigo, nombre,telefono1 as telefono,domicilio,nif as nifcif, telefono2, telefono3, codpostal, fax, " +
                        "poblacion,movil,email,provincia, '' as pais, nacionalidad, "+ string.Format("{0} as tipoOrigen", 8)+ soloConCorreoSQL;

            // With both case keys, the inner join keeps only experts linked to the case and adds
            // their numreferencia. With inumexp alone, only code -1 qualifies. Otherwise every
            // expert is returned. Each branch ends in an open WHERE clause, so the email condition
            // below can follow with AND.
            if (inumexp != null && iyear != null)
            {
                sql += ", numreferencia FROM peritos INNER JOIN expperitos ON peritos.codigo = expperitos.codper " +
                    "WHERE INumExp=" + inumexp + " AND IYear=" + iyear + " ";

            }
            else if (inumexp != null)
            {
                sql += " FROM peritos WHERE codigo = -1 ";
            }
            else
            {
                sql += " from peritos WHERE 1=1 ";
            }

            if (soloConCorreo)
                sql += "AND email is not null AND email not like '' ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                    sql, null, null);
        }


        public DataTable obtenerListaPeritos(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            // filtroAdicional is appended after WHERE as given and must be a complete condition.
            // notas and tipoperito are not selected here, unlike in buscarPerito.
            string sql = "SELECT codigo, nombre,telefono1,telefono2,domicilio,nif, " +
                "poblacion,movil,email,fax,provincia, codpostal,pagweb,telefono3,nacionalidad,cuentabanco, estado " +
                "FROM peritos ";

            if (!string.IsNullOrEmpty(filtroAdicional))
                sql += " WHERE " + filtroAdicional;

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, null);
        }

        /// <summary>
        /// Deletes one expert without checking the affected count, so a missing code passes
        /// silently, unlike in borrarTaller. Links in expperitos stay until
        /// borrarPeritoExpedientePorPerito or borrarPeritoExpediente removes them.
        /// </summary>
        public void borrarPerito(string instancia, int numEmpresa, int codigo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            string sql = "DELETE FROM peritos WHERE CODIGO = @codigo";


            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public peritos buscarPerito(string instancia, int numEmpresa, int codigo)
        {
            

            // codigo is not in the select list, so the returned object takes it from the argument.
            // Exactly one row is required, otherwise InstanceNotFoundException is raised.
            string sql = "SELECT nombre,telefono1,telefono2,domicilio,nif, " +
                "poblacion,movil,email,fax,provincia, codpostal,pagweb,telefono3,nacionalidad,cuentabanco,notas, tipoperito, estado" +
                " FROM peritos WHERE codigo = @codigo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (tabla.Rows.Count == 1)
            {
                peritos perito = new peritos();

                perito.codigo = codigo;
                perito.nombre = tabla.Rows[0]["nombre"].ToString();
                perito.domicilio = tabla.Rows[0]["domicilio"].ToString();
                perito.poblacion = tabla.Rows[0]["poblacion"].ToString();
                perito.provincia = tabla.Rows[0]["provincia"].ToString();
                perito.codpostal = tabla.Rows[0]["codpostal"].ToString();
                perito.nif = tabla.Rows[0]["nif"].ToString();
                perito.telefono1 = tabla.Rows[0]["telefono1"].ToString();
                perito.fax = tabla.Rows[0]["fax"].ToString();
                perito.movil = tabla.Rows[0]["movil"].ToString();
                perito.email = tabla.Rows[0]["email"].ToString();
                perito.pagweb = tabla.Rows[0]["pagweb"].ToString();
                perito.telefono2 = tabla.Rows[0]["telefono2"].ToString();
                perito.telefono3 = tabla.Rows[0]["telefono3"].ToString();
                perito.nacionalidad = tabla.Rows[0]["nacionalidad"].ToString();
                perito.cuentabanco = tabla.Rows[0]["cuentabanco"].ToString();
                perito.notas = tabla.Rows[0]["notas"].ToString();
                perito.tipoperito = tabla.Rows[0]["tipoperito"].ToString();
                // estado keeps getNullableString's NULL handling. tipoperito and the other texts
                // go through ToString, so their NULLs become "".
                perito.estado = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["estado"]);

                return perito;
            }
            else throw new System.Management.Instrumentation.InstanceNotFoundException
                (codigo + " peritos");
        }

        /// <summary>
        /// Short form that links a record to a case with all six estado values null. It returns the
        /// linea chosen by crearExpperDX.
        /// </summary>
        public int anhadirFicheroPersonalAExpediente(string instancia, int numEmpresa, int inumexp,
                int iyear, int codigo, int numFichero)
        {
            return anhadirFicheroPersonalAExpediente(instancia, numEmpresa, inumexp, iyear,
                null, null, null, null, null, null, codigo, numFichero);
        }


        public int anhadirFicheroPersonalAExpediente(string instancia, int numEmpresa, int inumexp,
                int iyear, string estado1, string estado2, string estado3, string estado4,
                string estado5, string estado6, int codigo, int numFichero)
        {

            // Packs the arguments into a new expperDX and hands it to crearExpperDX, which picks
            // the linea. The result is that linea, or -1 when numFichero is outside 1 to 10. The
            // otros fields keep their defaults.
            expperDX perso = new expperDX();
            perso.INumExp = inumexp;
            perso.IYear = iyear;
            perso.Codigo = codigo;

            perso.estado1 = estado1;
            perso.estado2 = estado2;
            perso.estado3 = estado3;
            perso.estado4 = estado4;
            perso.estado5 = estado5;
            perso.estado6 = estado6;


            return crearExpperDX(instancia, numEmpresa, perso, numFichero);
        }

        /// <summary>
        /// Returns every link row of the case in expperD{n}, with the estado, otrosnum, otrostexto
        /// and otrosfecha columns. An out-of-range numFichero returns null instead of throwing, so
        /// callers must handle null as well as an empty table.
        /// </summary>
        public DataTable obtenerExpperDXsDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int numFichero)
        {
            DataTable tabla = null;

            if (numFichero < 1 || numFichero > 10) return null;
            else
            {

                string tablaNombre = "expperD" + numFichero.ToString();

                string sqlExpedientesPerso =
                    "SELECT INumExp, IYear, Linea, Codigo, estado1, estado2, estado3, " +
                        "estado4, estado5, estado6, otrosnum1, otrosnum2, otrosnum3, otrosnum4, otrosnum5, otrosnum6, otrosnum7, otrostexto1, otrostexto2, otrostexto3, otrostexto4, otrostexto5, otrostexto6, otrostexto7, otrosfecha1, otrosfecha2, otrosfecha3, otrosfecha4, otrosfecha5, otrosfecha6, otrosfecha7 " +
                        " FROM " + tablaNombre + " WHERE inumexp = @inumexp and iyear = @iyear";

                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));


                tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExpedientesPerso, parametros);

                return tabla;
            }
        }

        /// <summary>
        /// Finds the link between record Codigo and the case. It returns null when there is none or
        /// when the fichero number is out of range. If the record is linked to the case more than
        /// once, only the first row returned is parsed.
        /// </summary>
        public expperDX obtenerExpperDXPorExpedienteYCodigo(string instancia, int numEmpresa, int inumexp, int iyear, int? Codigo, int numFichero)
        {
            if (numFichero < 1 || numFichero > 10) return null;
            else
            {
                string tablaNombre = "expperD" + numFichero.ToString();
                expperDX expediente = null;

                string sqlExpedientesPerso =
                    "SELECT INumExp, IYear, Linea, Codigo, estado1, estado2, estado3, " +
                        "estado4, estado5, estado6, otrosnum1, otrosnum2, otrosnum3, otrosnum4, otrosnum5, otrosnum6, otrosnum7, otrostexto1, otrostexto2, otrostexto3, otrostexto4, otrostexto5, otrostexto6, otrostexto7, otrosfecha1, otrosfecha2, otrosfecha3, otrosfecha4, otrosfecha5, otrosfecha6, otrosfecha7 " +
                        " FROM " + tablaNombre + " WHERE inumexp = @inumexp and iyear = @iyear and Codigo = @codigo";


                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "INumExp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "IYear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "Codigo", Codigo));

                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExpedientesPerso, parametros);

                if (tabla.Rows.Count > 0)
                {
                    expediente = ParsearExpperDX(tabla.Rows[0]);
                }


                return expediente;
            }
        }

        public expperDX obtenerExpperDX(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int numFichero)
        {
            return obtenerExpperDX<expperDX>(instancia, numEmpresa, inumexp, iyear, linea, numFichero);
        }

        /// <summary>
        /// Finds a link by case and linea, and returns null for no row or a bad fichero. T lets a
        /// caller receive a subclass of expperDX filled with the base columns through
        /// ParsearExpperDX.
        /// </summary>
        public T obtenerExpperDX<T>(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int numFichero) where T : expperDX, new()
        {
            if (numFichero < 1 || numFichero > 10) return null;
            else
            {


                string tablaNombre = "expperD" + numFichero.ToString();


                string sqlExpedientesPerso =
                    "SELECT INumExp, IYear, Linea, Codigo, estado1, estado2, estado3, " +
                        "estado4, estado5, estado6, otrosnum1, otrosnum2, otrosnum3, otrosnum4, otrosnum5, otrosnum6, otrosnum7, otrostexto1, otrostexto2, otrostexto3, otrostexto4, otrostexto5, otrostexto6, otrostexto7, otrosfecha1, otrosfecha2, otrosfecha3, otrosfecha4, otrosfecha5, otrosfecha6, otrosfecha7 " +
                        " FROM " + tablaNombre + " WHERE inumexp = @inumexp and iyear = @iyear and linea = @linea";


                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "INumExp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "IYear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "Linea", linea));

                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlExpedientesPerso, parametros);

                T perso;

                perso = null;

                if (tabla.Rows.Count > 0)
                {
                    perso = ParsearExpperDX<T>(tabla.Rows[0]);
                }

                return perso;
            }
        }


        public int crearExpperDX(string instancia, int numEmpresa, expperDX relacion, int numFichero)
        {
            if (numFichero < 1 || numFichero > 10) return -1;
            else
            {
                string tablaNombre = "expperD" + numFichero.ToString();

                string sqlLinea = "SELECT MAX(linea) as 'maxLinea'" +
                   " FROM " + tablaNombre + " WHERE inumexp = @inumexp and iyear = @iyear";

                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "inumexp", relacion.INumExp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", relacion.IYear));

                // An InvalidOperationException thrown during the read or the conversion is treated
                // as "no previous linea", and the new linea becomes 1.
                try
                {
                    DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlLinea, parametros);

                    // The linea is stored in relacion before CrearParametros runs, so @Linea
                    // carries the new value. Building the parameters first would insert whatever
                    // linea the object held before.
                    relacion.Linea = ((tabla.Rows[0]["maxLinea"] is DBNull) ?
                        0 : (int)tabla.Rows[0]["maxLinea"]) + 1;
                }
                catch (InvalidOperationException)
                {
                    relacion.Linea = 1;

                }



                sqlLinea = "INSERT INTO " + tablaNombre + "(INumExp, IYear, Linea, Codigo, estado1, estado2, estado3, estado4, estado5," +
                            " estado6, otrosnum1, otrosnum2, otrosnum3, otrosnum4, otrosnum5, otrosnum6, otrosnum7, otrostexto1, otrostexto2, otrostexto3, otrostexto4, otrostexto5, otrostexto6, otrostexto7, otrosfecha1, otrosfecha2, otrosfecha3, otrosfecha4, otrosfecha5, otrosfecha6, otrosfecha7) " +
                            "VALUES (@INumExp, @IYear, @Linea, @Codigo, @estado1, " +
                            "@estado2, @estado3, @estado4, @estado5, @estado6, @otrosnum1, @otrosnum2, @otrosnum3, @otrosnum4, @otrosnum5, @otrosnum6, @otrosnum7, @otrostexto1, @otrostexto2, @otrostexto3, @otrostexto4, @otrostexto5, @otrostexto6, @otrostexto7, @otrosfecha1, @otrosfecha2, @otrosfecha3, @otrosfecha4, @otrosfecha5, @otrosfecha6, @otrosfecha7)";

                // The earlier list held only the case keys for the MAX query. It is replaced by
                // the full list built from relacion, which must supply every placeholder in the
                // INSERT.
                parametros.Clear();
                parametros = relacion.CrearParametros();

                FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlLinea, parametros);


                return relacion.Linea;
            }
        }

        /// <summary>
        /// Updates the link identified by case and linea, Codigo included, so a link can be pointed
        /// at another record. It returns the affected count, or -1 for a bad fichero. Zero rows is
        /// returned as 0 rather than thrown.
        /// </summary>
        public int actualizarExpperDX(string instancia, int numEmpresa, expperDX relacion, int numFichero)
        {
            if (numFichero < 1 || numFichero > 10) return -1;
            else
            {
                string tablaNombre = "expperD" + numFichero.ToString();

                string sql =
                    "UPDATE " + tablaNombre + " SET Codigo = @Codigo, estado1 = @estado1, " +
                    "estado2 = @estado2, estado3 = @estado3, estado4 = @estado4, " +
                    "estado5 = @estado5, estado6 = @estado6, otrosnum1 = @otrosnum1, otrosnum2 = @otrosnum2, otrosnum3 = @otrosnum3, " +
                    "otrosnum4 = @otrosnum4, otrosnum5 = @otrosnum5, otrosnum6 = @otrosnum6, otrosnum7 = @otrosnum7, otrostexto1 = @otrostexto1, " +
                    "otrostexto2 = @otrostexto2, otrostexto3 = @otrostexto3, otrostexto4 = @otrostexto4, " +
                    "otrostexto5 = @otrostexto5, otrostexto6 = @otrostexto6, otrostexto7 = @otrostexto7, otrosfecha1 = @otrosfecha1, otrosfecha2 = @otrosfecha2, " +
                    "otrosfecha3 = @otrosfecha3, otrosfecha4 = @otrosfecha4, otrosfecha5 = @otrosfecha5, otrosfecha6 = @otrosfecha6, otrosfecha7 = @otrosfecha7 " +
                    " FROM " + tablaNombre + " WHERE inumexp = @inumexp AND iyear = @iyear " +
                    " AND Linea = @Linea";

                List<Parametro> parametros = relacion.CrearParametros();

                int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

                return resultado;
            }
        }

        /// <summary>
        /// Deletes one link by case and linea. It returns the rows deleted, or -1 for a bad
        /// fichero.
        /// </summary>
        public int borrarExpperDX(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int numFichero, int codigo = -1)
        {
            if (numFichero < 1 || numFichero > 10) return -1;
            else
            {
                string condCodigo = "";
                // Only a codigo above 0 adds the extra condition and its parameter. The default
                // -1, or any value up to 0, deletes by case and linea alone.
                if (codigo > 0)
                    condCodigo = " AND codigo = @codigo";
                string tablaNombre = "expperD" + numFichero.ToString();

                string sql =
                    "DELETE " + tablaNombre + " WHERE inumexp = @inumexp AND iyear = @iyear " +
                    "AND linea = @linea " + condCodigo;

                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "INumExp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "IYear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "Linea", linea));
                if (codigo > 0)
                    parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

                int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

                return resultado;
            }
        }

        /// <summary>
        /// Non-generic form that returns a plain expperDX.
        /// </summary>
        internal expperDX ParsearExpperDX(DataRow row)
        {
            return ParsearExpperDX<expperDX>(row);
        }

        internal T ParsearExpperDX<T>(DataRow row) where T : expperDX, new()
        {

            // expperDX.FromDataRow reads the row into a base object. Each public property that
            // expperDX declares or inherits is then copied by reflection into a new T. Properties
            // that exist only on T stay at their defaults.
            expperDX relacion = expperDX.FromDataRow(row);

            T relacionOut = new T();
            foreach (var propiedad in typeof(expperDX).GetProperties())
                propiedad.SetValue(relacionOut, propiedad.GetValue(relacion));


            return relacionOut;
        }

        /// <summary>
        /// Writes the record code into column codperd{n} of the case row: fichero 3 updates
        /// codperd3 for the given inumexp and iyear. It returns the affected count, or -1 for a bad
        /// fichero.
        /// </summary>
        public int actualizarCampoFicheroPersonalEnExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codigo,
                int numFichero)
        {

            if (numFichero < 1 || numFichero > 10) return -1;
            else
            {
                string campoinumexptabla = "codperd" + numFichero.ToString();

                string sql =
                    "UPDATE expedien SET " + campoinumexptabla + " = @codigo" +
                    " WHERE inumexp = @inumexp and iyear = @iyear";


                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

                int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

                return resultado;
            }
        }

        //Método creado de forma apresurada. Si se necesita ampliar el indexado deberá realizarse de otra forma
        public int actualizarExpperd1(string instancia, int numEmpresa, expperDX p1)
        {
            
            // Updates the estado, otrosnum, otrostexto and otrosfecha columns of one expperd1
            // link, identified by case, code and linea. The fichero is fixed at 1, and Codigo only
            // selects the row, unlike in actualizarExpperDX. The otrosnum values are bound as
            // Decimal and the dates as DateTime, and the affected count is returned.
            string sql = "UPDATE expperd1 SET estado1=@estado1,estado2=@estado2,estado3=@estado3,estado4=@estado4,estado5=@estado5,estado6=@estado6,otrosnum1=@otrosnum1,otrosnum2=@otrosnum2,otrosnum3=@otrosnum3, " +
                "otrosnum4=@otrosnum4,otrosnum5=@otrosnum5,otrosnum6=@otrosnum6,otrosnum7=@otrosnum7,otrostexto1=@otrostexto1,otrostexto2=@otrostexto2,otrostexto3=@otrostexto3,otrostexto4=@otrostexto4, " +
                "otrostexto5=@otrostexto5,otrostexto6=@otrostexto6,otrostexto7=@otrostexto7,otrosfecha1=@otrosfecha1,otrosfecha2=@otrosfecha2,otrosfecha3=@otrosfecha3,otrosfecha4=@otrosfecha4, " +
                "otrosfecha5=@otrosfecha5,otrosfecha6=@otrosfecha6,otrosfecha7=@otrosfecha7 WHERE inumexp = @inumexp and iyear = @iyear and codigo = @codigo and linea = @linea";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", p1.INumExp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", p1.IYear));
            parametros.Add(new Parametro(DbType.Int32, "codigo", p1.Codigo));
            parametros.Add(new Parametro(DbType.Int32, "linea", p1.Linea));
            parametros.Add(new Parametro(DbType.String, "estado1", p1.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", p1.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", p1.estado3));
            parametros.Add(new Parametro(DbType.String, "estado4", p1.estado4));
            parametros.Add(new Parametro(DbType.String, "estado5", p1.estado5));
            parametros.Add(new Parametro(DbType.String, "estado6", p1.estado6));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum1", p1.otrosnum1));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum2", p1.otrosnum2));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum3", p1.otrosnum3));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum4", p1.otrosnum4));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum5", p1.otrosnum5));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum6", p1.otrosnum6));
            parametros.Add(new Parametro(DbType.Decimal, "otrosnum7", p1.otrosnum7));
            parametros.Add(new Parametro(DbType.String, "otrostexto1", p1.otrostexto1));
            parametros.Add(new Parametro(DbType.String, "otrostexto2", p1.otrostexto2));
            parametros.Add(new Parametro(DbType.String, "otrostexto3", p1.otrostexto3));
            parametros.Add(new Parametro(DbType.String, "otrostexto4", p1.otrostexto4));
            parametros.Add(new Parametro(DbType.String, "otrostexto5", p1.otrostexto5));
            parametros.Add(new Parametro(DbType.String, "otrostexto6", p1.otrostexto6));
            parametros.Add(new Parametro(DbType.String, "otrostexto7", p1.otrostexto7));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha1", p1.otrosfecha1));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha2", p1.otrosfecha2));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha3", p1.otrosfecha3));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha4", p1.otrosfecha4));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha5", p1.otrosfecha5));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha6", p1.otrosfecha6));
            parametros.Add(new Parametro(DbType.DateTime, "otrosfecha7", p1.otrosfecha7));

            

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return resultado;
        }
        #endregion





        /*----------------         FICHEROS PERSONALES------EXPEDIENTES-------RELACIONES-INDIRECTAS-----------------------------*/

        public cliecontPerso1 anhadirFicheroPersonalAContrario(string instancia, int numEmpresa, cliecontPerso1 rel, int numFichero)
        {
            // Only fichero 1 is supported. Any number above 1 throws NotImplementedException,
            // while 1 and lower numbers go on to CliecontPerso1Dao. The rel object passed in is
            // returned after Create.
            if (numFichero > 1)
                throw new NotImplementedException("Funcionalidad no implementada para ficheros personales mayores que 1");

            FactoriaDAOs.CliecontPerso1Dao.Create(instancia, numEmpresa, rel);
            return rel;
        }



        public cliecontPerso1 buscarFicheroPersonalAContrario(string instancia, int numEmpresa, int id, int numFichero)
        {
            // Same guard as anhadirFicheroPersonalAContrario. The lookup is by id only, and
            // numFichero plays no further part.
            if (numFichero > 1)
                throw new NotImplementedException("Funcionalidad no implementada para ficheros personales mayores que 1");

            return FactoriaDAOs.CliecontPerso1Dao.Find(instancia, numEmpresa, id);
        }

        public void borrarFicheroPersonalAContrario(string instancia, int numEmpresa, cliecontPerso1 rel, int numFichero)
        {
            // Same guard. The deletion is left entirely to CliecontPerso1Dao.Delete.
            if (numFichero > 1)
                throw new NotImplementedException("Funcionalidad no implementada para ficheros personales mayores que 1");

            FactoriaDAOs.CliecontPerso1Dao.Delete(instancia, numEmpresa, rel);
        }

        #region relaciones de conctactos

        /// <summary>
        /// Devolución de los contrarios de un elemento
        /// </summary>
        public DataTable obtenerListaContrarios<T>(string instancia, int numEmpresa, int codigo) where T : class, new()
        {
            // The table name is T's class name, so T must be named exactly like the link table.
            // Rows are joined to cliecont on icodclicon and filtered by per.codigo. An empty
            // result comes back as null rather than an empty table.
            string tabla = typeof(T).Name;
           
            string sql = "select per.icodclicon, c.snombreclicon, c.telefono, c.telefono2, c.telefono3, c.fax, c.nifclicon, c.email, c.cuentabanco" +
                ", c.movil, c.domicilio, c.codpostal, c.poblacion, c.sNombrePais, c.provincia, c.domicilio " +
                   $"from {tabla} per " +
                   "join cliecont c on per.icodclicon = c.icodclicon " +
                   "where per.codigo = @codigo ";
                

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            DataTable tablaconsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

            return tablaconsulta.Rows.Count > 0 ? tablaconsulta : null;
        }


        public bool existeContrario<T>(string instancia, int numEmpresa, int codigo, int icodclicon) where T : class, new()
        {
            string tabla = typeof(T).Name;

            // top 1 1 returns at most one row, holding the constant 1. Any row means the pair
            // (codigo, icodclicon) exists in T's table.
            string sql = $"select top 1 1 from {tabla} " +
                         "where codigo = @codigo and icodclicon = @icodclicon";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            
            DataTable tablaconsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

            return tablaconsulta.Rows.Count > 0;
        }

        #endregion


        //-------------------------------------------------------PERITOS----------------------------------//
        public int crearPerito(string instancia, int numEmpresa, peritos perito)
        {
            
            // Creates an expert and returns its code. A codigo below 1 is replaced with
            // MAX(codigo) + 1 read through ejecutarConsultaValorUnico: an empty table gives 1, and
            // a highest code of 12 gives 13. A codigo of 1 or more is inserted as given.
            string sql;

            if (perito.codigo < 1)
            {
                sql = "SELECT MAX(codigo) as 'maxcodigo'" +
                " FROM peritos";

                object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null);


                perito.codigo = ((valor is DBNull) ? 0 : (int)valor) + 1;
            }

            sql = "INSERT INTO peritos" +
                " (" +
                    "codigo, nombre, domicilio, poblacion, provincia, codpostal, nif, telefono1, fax, movil, " +
                    "email, pagweb, telefono2, telefono3, nacionalidad, cuentabanco, notas, sincronizar, " +
                    "tipoperito, estado" +
                ") " +
                "VALUES" +
                " (" +
                    "@codigo, @nombre, @domicilio, @poblacion, @provincia, @codpostal, @nif, @telefono1, @fax, @movil, " +
                    "@email, @pagweb, @telefono2, @telefono3, @nacionalidad, @cuentabanco, @notas, @sincronizar, " +
                    "@tipoperito, @estado" +
                ")";



            // The parameters are built after the code is settled, so @codigo matches what the
            // method returns.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql,
                crearParametrosPerito(perito));

            return perito.codigo;
        }


        public int actualizarPerito(string instancia, int numEmpresa, peritos perito)
        {

            // Overwrites every column except codigo. The affected count is ignored, and
            // perito.codigo is returned even when no row matched.
            string sql = "UPDATE peritos SET " +
                "nombre = @nombre, domicilio = @domicilio, poblacion = @poblacion, provincia = @provincia, codpostal = @codpostal, nif = @nif " +
                ", telefono1 = @telefono1, fax = @fax, movil = @movil, email = @email, pagweb = @pagweb, telefono2 = @telefono2" +
                ", telefono3 = @telefono3, nacionalidad = @nacionalidad, cuentabanco = @cuentabanco " +
                ", notas = @notas, sincronizar = @sincronizar, tipoperito = @tipoperito, estado = @estado " +
                "WHERE codigo = @codigo ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, crearParametrosPerito(perito));


            return perito.codigo;
        }

        /// <summary>
        /// Works like anhadirTallerAExpediente, but on expperitos and codper. The linea is
        /// MAX(linea) + 1 within the case, and the parameter list from the MAX query is reused for
        /// the insert.
        /// </summary>
        public int anhadirPeritoAExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear,
            int codigo, string num_referencia)
        {

            string sqlLinea = "select max(linea) from expperitos where " +
            "inumexp = @inumexp and iyear = @iyear";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));


            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sqlLinea, parametros);

            int maxLinea = ((valor is DBNull) ? 0 : (int)valor) + 1;

            sqlLinea = "insert into expperitos (inumexp, iyear, linea, codper, numreferencia) values (@inumexp, @iyear, @linea, @codper, @numreferencia)";

            parametros.Add(new Parametro(DbType.Int32, "linea", maxLinea));
            parametros.Add(new Parametro(DbType.Int32, "codper", codigo));
            parametros.Add(new Parametro(DbType.String, "numreferencia", num_referencia));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sqlLinea, parametros);


            return maxLinea;
        }

        public void borrarPeritoExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear, int codigo)
        {

            // Removes every link between this expert and this case, whatever its linea, without
            // checking the affected count.
            string sql = " DELETE FROM expperitos " +
                " where inumexp = @inumexp and iyear = @iyear and codper = @codigo ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));


            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sql, parametros);
        }

        public void borrarPeritoExpedientePorPerito(string instancia, int numeroEmpresa, int codPer)
        {

            // Removes the expert's links from every case at once. The code is bound as codPer for
            // the @codper placeholder.
            string sql = " DELETE FROM expperitos " +
                " where codper = @codper ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codPer", codPer));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa),
                sql, parametros);
        }



        public DataTable borrarExpedientesFicheroPersonal(string instancia, int numEmpresa,
                int numFichero, int inumexp, int iyear, int linea)
        {


            // Removes one link by case and linea from expperD{numFichero}. The number is not
            // range-checked here, so the table name is built from any value. The DELETE runs
            // through ejecutarConsultaLectura, and whatever table that returns is passed back.
            string nomTabla = "expperD" + numFichero;

            string sql =
                "DELETE FROM " + nomTabla +
                " WHERE INumExp = @INumExp and IYear = @IYear and Linea = @Linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "INumExp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "IYear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "Linea", linea));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }


        public DataTable borrarExpedientesFicheroPersonalPorCodigo(string instancia, int numEmpresa,
                int numFichero, int inumexp, int iyear, int codigo)
        {


            string nomTabla = "expperD" + numFichero;

            // Like borrarExpedientesFicheroPersonal, but removes every link between record codigo
            // and the case, whatever its linea values.
            string sql =
                "DELETE FROM " + nomTabla +
                " WHERE INumExp = @INumExp and IYear = @IYear and Codigo = @Codigo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "INumExp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "IYear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "Codigo", codigo));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }


        // Devuelve ficheros personales que estan relacionados con otros personales de un determinado expediente.
        public DataTable infoRelSegexpConFicherosPersonalesAndExpRelDeExpediente(string instancia, int numEmpresa,
            int inumexp, int iyear, DateTime fechaact, int linea)
        {

            // Starts from the segexprelexpperd1 rows of one case, date and linea. Each row is
            // joined to the related expperD1 link (matched on case, code and linea), to its perso1
            // record, to the related case, and to the clientes row named by codcliotro. The
            // clientes join is a left join, so a case without that client still appears. xp.* adds
            // every column of the related link.
            string sql =
                "Select p.codigo as codigo, p.perso1 as descripcion, p.perso5 as perso5, " +
                "expedien.expediente as expediente, " +
                "expedien.iyear as year, expedien.srefcliente as refCliente, c.snombrecli as tercero, expedien.itipoexp as tipoexpediente, expedien.inumexp as inumexprel, ex.linearel as linearel, ex.inumexp as inumexp, ex.iyear as iyear, ex.linea as linea, xp.* , p.perso18 as perso18, p.perso19 as perso19, p.perso20 as perso20, p.perso21 as perso21 " +
                "FROM segexprelexpperd1 ex JOIN expperD1 xp on ex.inumexprel=xp.INumExp AND ex.iyearrel=xp.IYear and ex.codigorel=xp.codigo and ex.linearel=xp.linea JOIN perso1 p on ex.codigorel=p.codigo " +
                "JOIN expedien on ex.inumexprel=expedien.inumExp AND ex.iyearrel=expedien.iyear LEFT JOIN clientes c on expedien.codcliotro=c.icodcli " +
                "WHERE ex.inumExp = @INumExp and ex.iyear = @IYear and ex.dfechaact=@fechaact and ex.linea=@linea ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // dfechaact is compared with =, so fechaact must match the stored value exactly, time
            // part included.
            parametros.Add(new Parametro(DbType.DateTime, "fechaact", fechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }


        // Devuelve ficheros personales (solo perso1) de los expedientes relacionados con un expediente.
        public DataTable infoFicherosPersonalesAndExpRelDeExpediente(string instancia, int numEmpresa,
            int inumexp, int iyear)
        {

            // relaciones maps the case (inumdcto, iyear) to its related cases (inumdctorel,
            // iyearrel). For each related case, every expperd1 link and its perso1 record is
            // returned. perso18 to perso21 are exposed as tomo, libro, folio and finca, and the
            // link's linea as linearel.
            string sql =
                "Select p.codigo as codigo, p.perso1 as descripcion, " +
                "expedien.expediente as expediente, " +
                "expedien.iyear as year, expedien.srefcliente as refCliente, p.perso18 as tomo, p.perso19 as libro, p.perso20 as folio, p.perso21 as finca, c.snombrecli as tercero, expedien.itipoexp as tipoexpediente, expedien.inumexp as inumexprel, ex.linea as linearel " +
                "FROM relaciones r JOIN expperd1 ex on r.inumDctorel=ex.INumexp AND r.iyearrel=ex.IYear JOIN expedien on r.inumdctorel=expedien.inumExp AND r.iyearrel=expedien.iyear " +
                "JOIN perso1 p on ex.codigo=p.codigo LEFT JOIN clientes c on expedien.codcliotro=c.icodcli " +
                "WHERE r.inumdcto = @inumExp and r.iyear = @iyear ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        public DataTable infoFicheroPersonalAndExpRel(string instancia, int numEmpresa,
            int inumexp, int iyear, int codigo)
        {

            // Returns the expperd1 link between one case and one perso1 record, joined to the
            // record, the case and its client row. Every estado and otros column of the link is
            // included.
            string sql =
                "Select p.codigo as codigo, p.perso1 as descripcion, p.perso5 as perso5,  p.perso18 as perso18, p.perso19 as perso19, p.perso20 as perso20, p.perso21 as perso21, " +
                "expedien.expediente as expediente, " +
                "expedien.iyear as year, expedien.srefcliente as refCliente, c.snombrecli as tercero, expedien.itipoexp as tipoexpediente, expedien.inumexp as inumexprel, ex.linea as linearel, ex.estado1, ex.estado2, ex.estado3, ex.estado4, ex.estado5, ex.estado6, ex.otrosnum1, ex.otrosnum2, ex.otrosnum3, ex.otrosnum4, ex.otrosnum5, ex.otrosnum6, ex.otrosnum7, ex.otrostexto1, ex.otrostexto2, ex.otrostexto3, ex.otrostexto4, ex.otrostexto5, ex.otrostexto6, ex.otrostexto7, ex.otrosfecha1, ex.otrosfecha2, ex.otrosfecha3, ex.otrosfecha4, ex.otrosfecha5, ex.otrosfecha6, ex.otrosfecha7 " +
                "FROM expperd1 ex JOIN expedien on ex.INumexp=expedien.inumExp AND ex.IYear=expedien.iyear " +
                "JOIN perso1 p on ex.codigo=p.codigo LEFT JOIN clientes c on expedien.codcliotro=c.icodcli " +
                "WHERE expedien.INumExp = @INumExp and expedien.IYear = @IYear and ex.codigo=@codigo ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        public DataTable obtenerNotariasDeExpediente(string instancia, int numEmpresa,
            int inumexp, int iyear, int codigo)
        {

            // Same shape and parameters as infoFicheroPersonalAndExpRel, but fixed to fichero 2,
            // through expperd2 and perso2.
            string sql =
                "Select p.codigo as codigo, p.perso1 as descripcion, p.perso5 as perso5,  p.perso18 as perso18, p.perso19 as perso19, p.perso20 as perso20, p.perso21 as perso21," +
                " expedien.expediente as expediente, " +
                "expedien.iyear as year, expedien.srefcliente as refCliente, c.snombrecli as tercero, expedien.itipoexp as tipoexpediente, expedien.inumexp as inumexprel, ex.linea as linearel, ex.estado1, ex.estado2, ex.estado3, ex.estado4, ex.estado5, ex.estado6, ex.otrosnum1, ex.otrosnum2, ex.otrosnum3, ex.otrosnum4, ex.otrosnum5, ex.otrosnum6, ex.otrosnum7, ex.otrostexto1, ex.otrostexto2, ex.otrostexto3, ex.otrostexto4, ex.otrostexto5, ex.otrostexto6, ex.otrostexto7, ex.otrosfecha1, ex.otrosfecha2, ex.otrosfecha3, ex.otrosfecha4, ex.otrosfecha5, ex.otrosfecha6, ex.otrosfecha7 " +
                "FROM expperd2 ex JOIN expedien on ex.INumexp=expedien.inumExp AND ex.IYear=expedien.iyear " +
                "JOIN perso2 p on ex.codigo=p.codigo LEFT JOIN clientes c on expedien.codcliotro=c.icodcli " +
                "WHERE expedien.INumExp = @INumExp and expedien.IYear = @IYear and ex.codigo=@codigo ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }


        public DataTable obtenerListaTerceros<T>(string instancia, int numEmpresa, int codigo) where T : class, new()
        {
            // As in obtenerListaContrarios, the table name is T's class name. The clientes join is
            // a left join, so a link whose client row is missing still yields a row. An empty
            // result comes back as null.
            string tabla = typeof(T).Name;
            
            // The markers --[camposperso] and --[leftjoinperso] sit after SQL comment dashes, and
            // the string contains no line breaks. What follows the first marker therefore reaches
            // SQL Server only in the form ServicioPerso.IncluirConsultaPerso gives it, when it is
            // called below with 103 and two nulls.
            string sql = "select C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.sfaxcli,C.email, C.tipofichero, per.icodcli --[camposperso] " +
                $"from {tabla} per " +
                "left join clientes C on C.icodcli = per.icodcli --[leftjoinperso] where per.codigo = @codigo";

            sql = ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 103, null, null);


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            DataTable tablaconsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

            return tablaconsulta.Rows.Count > 0 ? tablaconsulta : null;
        }
        public void anhadirTercero<T>(string instancia, int numEmpresa, T relacion) where T : IGenericEntity, new()
        {
            // Only a clipersod1 gets its linea computed, as the next free value for its codigo.
            // Other types are saved with whatever linea they already carry. The entity then goes
            // to GenericDao.Crear with false as the third argument.
            if (relacion is clipersod1)
                (relacion as clipersod1).linea = calcularLineaTercero<clipersod1>(instancia, numEmpresa, (relacion as clipersod1).codigo);
            

            GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                relacion, false);
        }
        public void eliminarTercero<T>(string instancia, int numEmpresa, int codigo, int icodcli) where T : IGenericEntity, new()
        {
            // Removes the T row selected by the pair (codigo, icodcli) through GenericDao.
            GenericDao.Eliminar<T>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), codigo, icodcli);
        }
        public T buscarTercero<T>(string instancia, int numEmpresa, int codigo, int icodcli) where T : class, IGenericEntity, new()
        {
            // Looks up the T row for the pair (codigo, icodcli) through GenericDao.
            return GenericDao.Buscar<T>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), codigo, icodcli);
        }

        private int calcularLineaTercero<T>(string instancia, int numEmpresa, int codigo) where T : IGenericEntity, new()
        {
            string nomtabla = typeof(T).Name;
            string sql = "SELECT MAX(linea) as 'maxcodigo' " +
                $"FROM {nomtabla} WHERE codigo = @codigo ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return ((tabla.Rows[0]["maxcodigo"] is DBNull) ?
                0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;
        }

    }
}
