/*
 * Reads and writes rows of a per-client custom-field table whose name is "clipers" followed by the
 * number passed as numCliPers, in the database that ObtenerConfiguracion returns for an instance
 * and company number. Every public method takes that instance, company number and table number,
 * builds SQL text and a list of Parametro, and passes both to FactoriaConexionSqlServer, which
 * either reads rows into a DataTable or writes them and returns an affected-row count. Rows are
 * keyed by CodCli plus Linea. crearCliPers works out the new Linea itself by reading the client's
 * current maximum first. Insert and update share the parameter list built by crearParametros, and
 * the class keeps no state between calls.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using System.Text.RegularExpressions;

namespace Modelo.DAOs.CliPersXDao
{
    /// <summary>
    /// Stateless data access class, so one instance can serve any company or table number because
    /// everything comes in through the method arguments.
    /// </summary>
    public class CliPersXDao
    {
        /// <summary>
        /// Builds the full set of 36 parameters from the entity: the two key values, 20 strings, 3
        /// dates, 5 doubles and 6 Int16 values. Both the INSERT and the UPDATE text refer to these
        /// names, so adding or renaming a column means changing this list and both SQL strings
        /// together.
        /// </summary>
        private List<Parametro> crearParametros(clipersX clipers)
        {
            //Creamos la lista de parámetros
            List<Parametro> parametros = new List<Parametro>();
            //Añadimos todos los parámetros
            parametros.Add(new Parametro(DbType.Int32, "codcli", clipers.CodCli));
            // Linea is taken from the object as it stands, so for an insert it must already be
            // filled in, which crearCliPers does before it calls this method.
            parametros.Add(new Parametro(DbType.Int32, "Linea", clipers.Linea));
            // The twenty text columns are all sent as DbType.String, in the same order as the
            // column list in the SQL statements.
            parametros.Add(new Parametro(DbType.String, "Perso1", clipers.Perso1));
            parametros.Add(new Parametro(DbType.String, "Perso2", clipers.Perso2));
            parametros.Add(new Parametro(DbType.String, "Perso3", clipers.Perso3));
            parametros.Add(new Parametro(DbType.String, "Perso4", clipers.Perso4));
            parametros.Add(new Parametro(DbType.String, "Perso5", clipers.Perso5));
            parametros.Add(new Parametro(DbType.String, "Perso6", clipers.Perso6));
            parametros.Add(new Parametro(DbType.String, "Perso7", clipers.Perso7));
            parametros.Add(new Parametro(DbType.String, "Perso8", clipers.Perso8));
            parametros.Add(new Parametro(DbType.String, "Perso9", clipers.Perso9));
            parametros.Add(new Parametro(DbType.String, "Perso10", clipers.Perso10));
            parametros.Add(new Parametro(DbType.String, "Perso11", clipers.Perso11));
            parametros.Add(new Parametro(DbType.String, "Perso12", clipers.Perso12));
            parametros.Add(new Parametro(DbType.String, "Perso13", clipers.Perso13));
            parametros.Add(new Parametro(DbType.String, "Perso14", clipers.Perso14));
            parametros.Add(new Parametro(DbType.String, "Perso15", clipers.Perso15));
            parametros.Add(new Parametro(DbType.String, "Perso16", clipers.Perso16));
            parametros.Add(new Parametro(DbType.String, "Perso17", clipers.Perso17));
            parametros.Add(new Parametro(DbType.String, "Perso18", clipers.Perso18));
            parametros.Add(new Parametro(DbType.String, "Perso19", clipers.Perso19));
            parametros.Add(new Parametro(DbType.String, "Perso20", clipers.Perso20));
            // The three date columns are sent as DateTime, matching getNullableDateTime on the
            // read path in buscarCliPers.
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha1", clipers.PersoFecha1));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha2", clipers.PersoFecha2));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha3", clipers.PersoFecha3));
            // The five numeric columns are sent as Double, matching getNullableDouble when they
            // are read back.
            parametros.Add(new Parametro(DbType.Double, "PersoNum1", clipers.PersoNum1));
            parametros.Add(new Parametro(DbType.Double, "PersoNum2", clipers.PersoNum2));
            parametros.Add(new Parametro(DbType.Double, "PersoNum3", clipers.PersoNum3));
            parametros.Add(new Parametro(DbType.Double, "PersoNum4", clipers.PersoNum4));
            parametros.Add(new Parametro(DbType.Double, "PersoNum5", clipers.PersoNum5));
            // The six logic columns travel as Int16 rather than bool, matching getNullableShort
            // when they are read back.
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic1", clipers.PersoLogic1));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic2", clipers.PersoLogic2));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic3", clipers.PersoLogic3));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic4", clipers.PersoLogic4));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic5", clipers.PersoLogic5));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic6", clipers.PersoLogic6));
            
            //Devolvemos la lista de parámetros al llamador de este método
            return parametros;
        }

        /// <summary>
        /// Inserts a new row for clipers.CodCli in two round trips. It first reads the highest
        /// Linea for that client, then inserts the row with that value plus one. It writes the new
        /// Linea back into the passed object, so the caller can read it there. The method returns
        /// CodCli, not the new Linea.
        /// </summary>
        public int crearCliPers(string instancia, int numEmpresa, clipersX clipers, int numCliPers)
        {
            //Preparamos el texto de la consulta del proximo numero disponible para la linea
            string textoConsulta = "SELECT MAX(Linea) as 'maxcodigo' FROM clipers" + numCliPers + " WHERE CodCli = @CodCli ";

            // This query only needs the client code, so it uses a one-item parameter list of its
            // own instead of crearParametros.
            List<Parametro> parametros = new List<Parametro>();
            //Añadimos todos los parámetros
            parametros.Add(new Parametro(DbType.Int32, "CodCli", clipers.CodCli));
            
            // An aggregate MAX with no GROUP BY always yields exactly one row, even when the
            // client has no lines yet, so Rows[0] can be read without a count check.
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, parametros, null);
            clipers.Linea = ((resultado.Rows[0]["maxcodigo"] is System.DBNull) ? 0 : (int)resultado.Rows[0]["maxcodigo"]) + 1;


                //Preparamos el texto de la consulta de inserción
                textoConsulta = "INSERT INTO clipers" + numCliPers + " (CodCli, Linea, PersoFecha1, PersoFecha2, PersoFecha3, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, Perso11, Perso12, Perso13, Perso14, Perso15, Perso16, Perso17, Perso18, Perso19, Perso20, PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6) VALUES (@CodCli, @Linea, @PersoFecha1, @PersoFecha2, @PersoFecha3, @Perso1, @Perso2, @Perso3, @Perso4, @Perso5, @Perso6, @Perso7, @Perso8, @Perso9, @Perso10, @Perso11, @Perso12, @Perso13, @Perso14, @Perso15, @Perso16, @Perso17, @Perso18, @Perso19, @Perso20, @PersoNum1, @PersoNum2, @PersoNum3, @PersoNum4, @PersoNum5, @PersoLogic1, @PersoLogic2, @PersoLogic3, @PersoLogic4, @PersoLogic5, @PersoLogic6)";
            //Y lo ejecutamos
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, this.crearParametros(clipers));
            //Devolvemos el código del cliente
            return clipers.CodCli;
        }

        /// <summary>
        /// Deletes the single row identified by client code and line number. The affected-row count
        /// is stored but never checked, so deleting a row that does not exist ends without any
        /// error.
        /// </summary>
        public void borrarCliPers(string instancia, int numEmpresa, int CodCli, int Linea, int numCliPers)
        {
            //Preparamos el texto de la consulta de borrado
            string textoConsulta = "DELETE clipers" + numCliPers + " WHERE CodCli = @CodCli AND Linea = @Linea";
            // Both key parts are bound as parameters. Only the table suffix is concatenated, and
            // it is an int, so it can only add digits to the table name.
            List<Parametro> parametros = new List<Parametro>();
            //Añadimos todos los parámetros
            parametros.Add(new Parametro(DbType.Int32, "CodCli", CodCli));
            // Linea is part of the key, so leaving it out would delete every line of the client.
            parametros.Add(new Parametro(DbType.Int32, "Linea", Linea));
            //Y lo ejecutamos
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, parametros);
        }

        /// <summary>
        /// Loads one row by client code and line number into a new clipersX. When no row matches,
        /// it throws InstanceNotFoundException, from System.Management.Instrumentation, instead of
        /// returning null. The exception message joins the two key values and the literal
        /// "diremailcli".
        /// </summary>
        public clipersX buscarCliPers(string instancia, int numEmpresa, int CodCli, int Linea, int numCliPers)
        {
            //Preparamos el texto de la consulta de consulta de la tabla actualizado
            string textoConsulta = "SELECT PersoFecha1, PersoFecha2, PersoFecha3, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, Perso11, Perso12, Perso13, Perso14, Perso15, Perso16, Perso17, Perso18, Perso19, Perso20, PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6 FROM clipers" + numCliPers + " WHERE CodCli = @CodCli AND Linea = @Linea";
            //Creamos la lista de parámetros
            List<Parametro> parametros = new List<Parametro>();
            //Añadimos todos los parámetros
            parametros.Add(new Parametro(DbType.Int32, "CodCli", CodCli));
            // The same two key parameters as in borrarCliPers, and they must match the @CodCli and
            // @Linea placeholders in the WHERE clause.
            parametros.Add(new Parametro(DbType.Int32, "Linea", Linea));
            //Y lo ejecutamos
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, parametros, null);
            //Comprobamos si la consulta nos devuelve algo, en caso afirmativo, devolvemos el objeto buscado, en caso negativo lanzamos una excepción
            if (resultado.Rows.Count > 0)
            {
                // The SELECT does not return CodCli or Linea, so these two values are taken from
                // the method arguments rather than from the row.
                clipersX clipers = new clipersX();
                clipers.CodCli = CodCli;
                clipers.Linea = Linea;
                // Each column goes through the FactoriaConexionSqlServer helper that matches its
                // type, so the helper chosen here must agree with the DbType used for that column
                // in crearParametros.
                clipers.PersoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(resultado.Rows[0]["PersoFecha1"]);
                clipers.PersoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(resultado.Rows[0]["PersoFecha2"]);
                clipers.PersoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(resultado.Rows[0]["PersoFecha3"]);
                // The string columns Perso1 to Perso20 are all read through getNullableString.
                clipers.Perso1 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso1"]);
                clipers.Perso2 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso2"]);
                clipers.Perso3 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso3"]);
                clipers.Perso4 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso4"]);
                clipers.Perso5 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso5"]);
                clipers.Perso6 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso6"]);
                clipers.Perso7 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso7"]);
                clipers.Perso8 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso8"]);
                clipers.Perso9 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso9"]);
                clipers.Perso10 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso10"]);
                clipers.Perso11 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso11"]);
                clipers.Perso12 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso12"]);
                clipers.Perso13 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso13"]);
                clipers.Perso14 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso14"]);
                clipers.Perso15 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso15"]);
                clipers.Perso16 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso16"]);
                clipers.Perso17 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso17"]);
                clipers.Perso18 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso18"]);
                clipers.Perso19 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso19"]);
                clipers.Perso20 = FactoriaConexionSqlServer.getNullableString(resultado.Rows[0]["Perso20"]);
                // The five numeric columns are read through getNullableDouble, matching the Double
                // parameters used when writing.
                clipers.PersoNum1 = FactoriaConexionSqlServer.getNullableDouble(resultado.Rows[0]["PersoNum1"]);
                clipers.PersoNum2 = FactoriaConexionSqlServer.getNullableDouble(resultado.Rows[0]["PersoNum2"]);
                clipers.PersoNum3 = FactoriaConexionSqlServer.getNullableDouble(resultado.Rows[0]["PersoNum3"]);
                clipers.PersoNum4 = FactoriaConexionSqlServer.getNullableDouble(resultado.Rows[0]["PersoNum4"]);
                clipers.PersoNum5 = FactoriaConexionSqlServer.getNullableDouble(resultado.Rows[0]["PersoNum5"]);
                // The logic columns are read as shorts, the same Int16 type that crearParametros
                // writes.
                clipers.PersoLogic1 = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["PersoLogic1"]);
                clipers.PersoLogic2 = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["PersoLogic2"]);
                clipers.PersoLogic3 = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["PersoLogic3"]);
                clipers.PersoLogic4 = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["PersoLogic4"]);
                clipers.PersoLogic5 = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["PersoLogic5"]);
                clipers.PersoLogic6 = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["PersoLogic6"]);

                // Only the first row is used. Since the key is CodCli plus Linea, a match is
                // expected to be a single row.
                return clipers;
            }
            else
                throw new InstanceNotFoundException(CodCli.ToString() + " " + Linea.ToString() + " " +
                        "diremailcli");
        }

        /// <summary>
        /// Overwrites every custom column of the row whose CodCli and Linea match the passed
        /// object. The key values come from the object through crearParametros, so changing Linea
        /// on the object targets a different row rather than renumbering one. As with deletion, the
        /// affected-row count is not checked, so a missing row goes unnoticed.
        /// </summary>
        public void actualizarCliPers(string instancia, int numEmpresa, clipersX clipers, int numCliPers)
        {
            //Preparamos el texto de la consulta de actualización
            string textoConsulta = "UPDATE clipers" + numCliPers + " SET PersoFecha1 = @PersoFecha1, PersoFecha2 = @PersoFecha2, PersoFecha3 = @PersoFecha3, Perso1 = @Perso1, Perso2 = @Perso2, Perso3 = @Perso3, Perso4 = @Perso4, Perso5 = @Perso5, Perso6 = @Perso6, Perso7 = @Perso7, Perso8 = @Perso8, Perso9 = @Perso9, Perso10 = @Perso10, Perso11 = @Perso11, Perso12 = @Perso12, Perso13 = @Perso13, Perso14 = @Perso14, Perso15 = @Perso15, Perso16 = @Perso16, Perso17 = @Perso17, Perso18 = @Perso18, Perso19 = @Perso19, Perso20 = @Perso20, PersoNum1 = @PersoNum1, PersoNum2 = @PersoNum2, PersoNum3 = @PersoNum3, PersoNum4 = @PersoNum4, PersoNum5 = @PersoNum5, PersoLogic1 = @PersoLogic1, PersoLogic2 = @PersoLogic2, PersoLogic3 = @PersoLogic3, PersoLogic4 = @PersoLogic4, PersoLogic5 = @PersoLogic5, PersoLogic6 = @PersoLogic6 WHERE CodCli = @CodCli AND Linea = @Linea";
            //Y lo ejecutamos
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, this.crearParametros(clipers));
        }

        /// <summary>
        /// Returns all lines of one client, key columns included, as a raw DataTable, with no ORDER
        /// BY, so the row order is whatever the database returns.
        /// </summary>
        public DataTable obtenerCliPers(string instancia, int numEmpresa, int CodCli, int numCliPers)
        {
            //Preparamos el texto de la consulta de consulta de la tabla
            string textoConsulta = "SELECT CodCli, Linea, PersoFecha1, PersoFecha2, PersoFecha3, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, Perso11, Perso12, Perso13, Perso14, Perso15, Perso16, Perso17, Perso18, Perso19, Perso20, PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6 FROM clipers" + numCliPers + " WHERE CodCli = @CodCli"; 
            //Creamos la lista de parámetros
            List<Parametro> parametros = new List<Parametro>();
            //Añadimos todos los parámetros
            parametros.Add(new Parametro(DbType.Int32, "CodCli", CodCli));
            //Y lo ejecutamos
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, parametros, null);
          
        }
        /// <summary>
        /// Same query as the overload above, but optionally sorted in descending order by a
        /// caller-chosen column. Column names cannot be bound as parameters, so the name is
        /// concatenated only after it passes the pattern check. For example, "Linea" gives "order
        /// by Linea desc", while "Linea desc" fails the pattern because of the space and the result
        /// comes back unsorted, with no error.
        /// </summary>
        public DataTable obtenerCliPers(string instancia, int numEmpresa, int CodCli, int numCliPers,string campoorden)
        {
            //Preparamos el texto de la consulta de consulta de la tabla
            string textoConsulta = "SELECT CodCli, Linea, PersoFecha1, PersoFecha2, PersoFecha3, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, Perso11, Perso12, Perso13, Perso14, Perso15, Perso16, Perso17, Perso18, Perso19, Perso20, PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6 FROM clipers" + numCliPers + " WHERE CodCli = @CodCli";
            //Sólo se admite como campo de ordenación un nombre de columna simple
            if (!string.IsNullOrEmpty(campoorden) && Regex.IsMatch(campoorden, "^[A-Za-z0-9_]+$")) textoConsulta = textoConsulta + " order by " + campoorden + " desc ";
            //Creamos la lista de parámetros
            List<Parametro> parametros = new List<Parametro>();
            //Añadimos todos los parámetros
            parametros.Add(new Parametro(DbType.Int32, "CodCli", CodCli));
            //Y lo ejecutamos
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), textoConsulta, parametros, null);

        }
    }
}
