/*
 * Stores and removes custom-field rows of the clipers1 table in one company's SQL Server database,
 * which each call picks by instance name and company number. An insert first reads the highest
 * Linea for the client and gives the entity the next number. It then builds the full parameter
 * list from that entity and runs the INSERT, so the number from the read is the one written. A
 * delete removes a client's rows whose first custom date falls inside a closed range. Every query
 * goes through FactoriaConexionSqlServer with named parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.DAOs.CliPersXDao;

namespace Modelo.DAOs.CliPers1Dao
{
    /// <summary>
    /// Adds the clipers1-specific SQL and the entity-to-parameter mapping on top of CliPersXDao.
    /// </summary>
    public class CliPers1Dao : CliPersXDao.CliPersXDao
    {


        private List<Parametro> crearParametros(clipers1 clipers)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codcli", clipers.CodCli));
            parametros.Add(new Parametro(DbType.Int32, "Linea", clipers.Linea));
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

            // Dates go as DateTime, the numeric custom fields as Double, the logical ones as Int16
            // and the campoNint fields as Int32. The DbType chosen decides how each value is sent,
            // so it has to agree with the column it fills.
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha1", clipers.PersoFecha1));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha2", clipers.PersoFecha2));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha3", clipers.PersoFecha3));

            parametros.Add(new Parametro(DbType.Double, "PersoNum1", clipers.PersoNum1));
            parametros.Add(new Parametro(DbType.Double, "PersoNum2", clipers.PersoNum2));
            parametros.Add(new Parametro(DbType.Double, "PersoNum3", clipers.PersoNum3));
            parametros.Add(new Parametro(DbType.Double, "PersoNum4", clipers.PersoNum4));
            parametros.Add(new Parametro(DbType.Double, "PersoNum5", clipers.PersoNum5));
            parametros.Add(new Parametro(DbType.Double, "PersoNum6", clipers.PersoNum6));

            parametros.Add(new Parametro(DbType.Int16, "PersoLogic1", clipers.PersoLogic1));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic2", clipers.PersoLogic2));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic3", clipers.PersoLogic3));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic4", clipers.PersoLogic4));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic5", clipers.PersoLogic5));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic6", clipers.PersoLogic6));
            parametros.Add(new Parametro(DbType.Double, "PersoNum7", clipers.PersoNum7));
            parametros.Add(new Parametro(DbType.String, "Perso21", clipers.Perso21));

            parametros.Add(new Parametro(DbType.Int32, "campo1int", clipers.campo1int));

            parametros.Add(new Parametro(DbType.Int32, "campo2int", clipers.campo2int));
            parametros.Add(new Parametro(DbType.Int32, "campo3int", clipers.campo3int));
            parametros.Add(new Parametro(DbType.Int32, "campo4int", clipers.campo4int));
            parametros.Add(new Parametro(DbType.Int32, "campo5int", clipers.campo5int));
            parametros.Add(new Parametro(DbType.Int32, "campo6int", clipers.campo6int));
            parametros.Add(new Parametro(DbType.Int32, "campo7int", clipers.campo7int));
            parametros.Add(new Parametro(DbType.Int32, "campo8int", clipers.campo8int));
            parametros.Add(new Parametro(DbType.Int32, "campo9int", clipers.campo9int));
            parametros.Add(new Parametro(DbType.Int32, "campo10int", clipers.campo10int));
            parametros.Add(new Parametro(DbType.Int32, "campo11int", clipers.campo11int));
            parametros.Add(new Parametro(DbType.Int32, "campo12int", clipers.campo12int));
            parametros.Add(new Parametro(DbType.Int32, "campo13int", clipers.campo13int));
            parametros.Add(new Parametro(DbType.Int32, "campo14int", clipers.campo14int));
            parametros.Add(new Parametro(DbType.Int32, "campo15int", clipers.campo15int));
            parametros.Add(new Parametro(DbType.Int32, "campo16int", clipers.campo16int));
            parametros.Add(new Parametro(DbType.Int32, "campo17int", clipers.campo17int));
            parametros.Add(new Parametro(DbType.Int32, "campo18int", clipers.campo18int));
            parametros.Add(new Parametro(DbType.Int32, "campo19int", clipers.campo19int));
            parametros.Add(new Parametro(DbType.Int32, "campo20int", clipers.campo20int));
            parametros.Add(new Parametro(DbType.Int32, "campo21int", clipers.campo21int));
            parametros.Add(new Parametro(DbType.Int32, "campo22int", clipers.campo22int));
            parametros.Add(new Parametro(DbType.Int32, "campo23int", clipers.campo23int));
            parametros.Add(new Parametro(DbType.Int32, "campo24int", clipers.campo24int));
            parametros.Add(new Parametro(DbType.Int32, "campo25int", clipers.campo25int));
            parametros.Add(new Parametro(DbType.Int32, "campo26int", clipers.campo26int));
            parametros.Add(new Parametro(DbType.Int32, "campo27int", clipers.campo27int));
            parametros.Add(new Parametro(DbType.Int32, "campo28int", clipers.campo28int));
            parametros.Add(new Parametro(DbType.Int32, "campo29int", clipers.campo29int));
            parametros.Add(new Parametro(DbType.Int32, "campo30int", clipers.campo30int));
            parametros.Add(new Parametro(DbType.Int32, "campo31int", clipers.campo31int));
            parametros.Add(new Parametro(DbType.Int32, "campo32int", clipers.campo32int));
            parametros.Add(new Parametro(DbType.Int32, "campo33int", clipers.campo33int));

            return parametros;
        }

        /// <summary>
        /// Adds a new line for clipers1.CodCli and returns that client code, not the new line
        /// number. The assigned number is left in clipers1.Linea for the caller to read.
        /// </summary>
        public int crearCliPers(string instancia, int numEmpresa, Entidades.clipers1 clipers1)
        {
            // MAX without GROUP BY always yields exactly one row, holding NULL when the client has
            // no lines yet, so Rows[0] below is always present.
            string query = "SELECT MAX(Linea) as 'maxcodigo' FROM clipers1 WHERE CodCli = @CodCli ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodCli", clipers1.CodCli));

            DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            clipers1.Linea = (result.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)result.Rows[0]["maxcodigo"]) + 1;

            // Columns and VALUES placeholders pair by position. Each placeholder is filled from
            // the parameter of the same name that crearParametros builds.
            query = "INSERT INTO clipers1 (CodCli, Linea, PersoFecha1, PersoFecha2, PersoFecha3, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, Perso11, Perso12, Perso13, Perso14, Perso15, Perso16, Perso17, Perso18, Perso19, Perso20, PersoNum1, PersoNum2, PersoNum3, PersoNum4, PersoNum5, PersoLogic1, PersoLogic2, PersoLogic3, PersoLogic4, PersoLogic5, PersoLogic6, personum6, PersoNum7, perso21, campo1int, campo2int, campo3int, campo4int, campo5int, campo6int, campo7int, campo8int, campo9int, campo10int, campo11int, campo12int, campo13int, campo14int, campo15int, campo16int, campo17int, campo18int, campo19int, campo20int, campo21int, campo22int, campo23int, campo24int, campo25int, campo26int, campo27int, campo28int, campo29int, campo30int, campo31int, campo32int, campo33int)"       
            + " VALUES (@CodCli, @Linea, @PersoFecha1, @PersoFecha2, @PersoFecha3, @Perso1, @Perso2, @Perso3, @Perso4, @Perso5, @Perso6, @Perso7, @Perso8, @Perso9, @Perso10, @Perso11, @Perso12, @Perso13, @Perso14, @Perso15, @Perso16, @Perso17, @Perso18, @Perso19, @Perso20, @PersoNum1, @PersoNum2, @PersoNum3, @PersoNum4, @PersoNum5, @PersoLogic1, @PersoLogic2, @PersoLogic3, @PersoLogic4, @PersoLogic5, @PersoLogic6, @personum6, @PersoNum7, @perso21, @campo1int, @campo2int, @campo3int, @campo4int, @campo5int, @campo6int, @campo7int, @campo8int, @campo9int, @campo10int, @campo11int, @campo12int, @campo13int, @campo14int, @campo15int, @campo16int, @campo17int, @campo18int, @campo19int, @campo20int, @campo21int, @campo22int, @campo23int, @campo24int, @campo25int, @campo26int, @campo27int, @campo28int, @campo29int, @campo30int, @campo31int, @campo32int, @campo33int)";

            // Uses the same connection lookup as the read, so the computed line number and the
            // insert target the same company database.
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametros(clipers1));

            return clipers1.CodCli;
        }

        /// <summary>
        /// Removes every clipers1 row of client icodcli whose PersoFecha1 lies between fechaDesde
        /// and fechaHasta, with both ends included.
        /// </summary>
        public void eliminar(string instancia, int numEmpresa, int icodcli, DateTime fechaDesde, DateTime fechaHasta)
        {
            // Rows with a NULL PersoFecha1 fail both comparisons and are kept. The bounds compare
            // full DateTime values, so a fechaHasta of midnight on a day keeps rows stamped later
            // that same day, such as 10:30.
            String query = "delete from clipers1 where codcli=@codcli and PersoFecha1>=@fechadesde and PersoFecha1<=@fechahasta";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechadesde", fechaDesde));
            parametros.Add(new Parametro(DbType.DateTime, "fechahasta", fechaHasta));

            // Nothing is returned, so a range that matches no rows passes without any signal.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

        }
    }
}
