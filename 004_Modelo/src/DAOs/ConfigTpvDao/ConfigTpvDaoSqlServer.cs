/*
 * Reads and writes configtpv rows keyed by codope, each holding the integers gridarticulos and
 * altacodbarras, in the common database for instancia. Every method takes the table name in tabla
 * and puts it into the SQL text, so one class serves any table with these three columns. The
 * values themselves go as parameters built by crearParametrosConfigtpv, which both insert and
 * update use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ConfigTpvDao
{
    public class ConfigTpvDaoSqlServer
    {
        private List<Parametro> crearParametrosConfigtpv(configtpv configtpv)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", configtpv.codope));
            parametros.Add(new Parametro(DbType.Int32, "gridarticulos", configtpv.gridarticulos));
            parametros.Add(new Parametro(DbType.Int32, "altacodbarras", configtpv.altacodbarras));
            return parametros;
        }

        public void crearConfigtpv(string instancia, string tabla, configtpv configtpv)
        {
            // A table name cannot be a SQL parameter, which is why tabla is joined into the
            // string. The table it names must have codope, gridarticulos and altacodbarras
            // columns.
            string strSQL = "INSERT INTO " + tabla + " (codope, gridarticulos, altacodbarras) VALUES (@codope, @gridarticulos, @altacodbarras)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, crearParametrosConfigtpv(configtpv));
        }

        public void actualizarConfigtpv(string instancia, string tabla, configtpv configtpv)
        {
            // Both integer settings are overwritten from the entity for the row matching codope;
            // codope itself is never changed.
            string strSQL = "UPDATE " + tabla + " SET gridarticulos = @gridarticulos, altacodbarras = @altacodbarras WHERE codope = @codope";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, crearParametrosConfigtpv(configtpv));
        }

        public void eliminarConfigtpv(string instancia, string tabla, int codope)
        {
            string strSQL = "DELETE FROM " + tabla + " WHERE codope = @codope";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, parametros);
        }

        public configtpv buscarConfigtpv(string instancia, string tabla, int codope)
        {
            string strSQL = "SELECT * FROM " + tabla + " WHERE codope = @codope";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, parametros, null);

            if (datos.Rows.Count == 0)
                return null;

            DataRow fila = datos.Rows[0];
            configtpv configtpv = new configtpv();
            configtpv.codope = Convert.ToInt32(fila["codope"]);
            // NULL settings read back as 0, so a row with empty settings looks the same as one set
            // to 0. codope is read with Convert.ToInt32 and must not be NULL.
            configtpv.gridarticulos = FactoriaConexionSqlServer.getNullableInt(fila["gridarticulos"]) ?? 0;
            configtpv.altacodbarras = FactoriaConexionSqlServer.getNullableInt(fila["altacodbarras"]) ?? 0;
            return configtpv;
        }
    }
}
