/*
 * Keeps one configDM row per codope, holding usuariodm and pwddm, in the common database that
 * ObtenerConfiguracion.getConexionTablaComun gives for instancia; no company number takes part.
 * crearParametrosConfigdm builds the same three parameters for both insert and update, and
 * buscarConfigdm maps a row back to a configDM.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ConfigDMDao
{
    public class configDMDaoSqlServer
    {
        private List<Parametro> crearParametrosConfigdm(configDM configDM)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", configDM.codope));
            // A null string becomes DBNull.Value so the database receives NULL. The object cast
            // lets ?? choose between a string and DBNull, which share no other type.
            parametros.Add(new Parametro(DbType.String, "usuariodm", (object)configDM.usuariodm ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "pwddm", (object)configDM.pwddm ?? DBNull.Value));
            return parametros;
        }

        public void crearConfigdm(string instancia, configDM configDM)
        {
            string strSQL = "INSERT INTO configDM (codope, usuariodm, pwddm) VALUES (@codope, @usuariodm, @pwddm)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, crearParametrosConfigdm(configDM));
        }

        public void actualizarConfigdm(string instancia, configDM configDM)
        {
            // codope appears only in the WHERE, so it must name an existing row. It is never
            // changed here, and a codope with no row updates nothing.
            string strSQL = "UPDATE configDM SET usuariodm = @usuariodm, pwddm = @pwddm WHERE codope = @codope";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, crearParametrosConfigdm(configDM));
        }

        public void eliminarConfigdm(string instancia, int codope)
        {
            string strSQL = "DELETE FROM configDM WHERE codope = @codope";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, parametros);
        }

        public configDM buscarConfigdm(string instancia, int codope)
        {
            string strSQL = "SELECT * FROM configDM WHERE codope = @codope";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), strSQL, parametros, null);

            // A codope with no row returns null rather than an empty configDM. codope must be
            // non-null in the row, because Convert.ToInt32 throws on DBNull.
            if (datos.Rows.Count == 0)
                return null;

            DataRow fila = datos.Rows[0];
            configDM configDM = new configDM();
            configDM.codope = Convert.ToInt32(fila["codope"]);
            configDM.usuariodm = FactoriaConexionSqlServer.getNullableString(fila["usuariodm"]);
            configDM.pwddm = FactoriaConexionSqlServer.getNullableString(fila["pwddm"]);
            return configDM;
        }
    }
}
