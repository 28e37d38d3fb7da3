using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.ConfigCentralitaVirtualDao
{
    /// <summary>
    /// Data Access Object de la configuración de la centralita virtual en SQL Server.
    /// </summary>
    public class ConfigCentralitaVirtualDaoSqlServer
    {
        /// <summary>
        /// Private on purpose: callers go through ActualizarSiExiste, which only inserts after an
        /// update touched no row, keeping one row per icodprocu.
        /// </summary>
        private void Crear(string instancia, ConfigCentralitaVirtual configCentralita)
        {
            // Parameter names here must match those built by crearParametros (icodprocu, telefono,
            // api, secret), since both insert and update share that list.
            String consulta = @"INSERT INTO configCentralitaVirtual (icodprocu, telefonoCentralita, apiKey, secretKey)
									VALUES (@icodprocu, @telefono, @api, @secret)";

            // Uses the common-table connection, not a per-company one, so all companies of the
            // instance share configCentralitaVirtual, keyed by icodprocu.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametros(configCentralita));
        }

        /// <summary>
        /// Actualiza la conifguración de la centralita virtual o si no existe la crea en caso de no existir.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="configCentralita">Objeto de ConfigCentralitaVirtual con los datos a actualizar o crear</param>
        public void ActualizarSiExiste(string instancia, ConfigCentralitaVirtual configCentralita)
        {
            // icodprocu is the only key in the WHERE clause, so it is never changed by this
            // update; a different company code means a different row.
            String consulta = @"UPDATE configCentralitaVirtual 
									SET telefonoCentralita = @telefono, apiKey = @api, secretKey=@secret
									WHERE icodprocu = @icodprocu";


            int registros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametros(configCentralita));

            // Zero affected rows means no row exists yet for this icodprocu; the update and the
            // insert are two separate statements, so two concurrent calls can both see zero and
            // both insert.
            if (registros == 0)
            {
                Crear(instancia, configCentralita);
            }
        }

        /// <summary>
        /// Borra los datos de la centralita virtual para una empresa determinada.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="idEmpresa">Código de la empresa</param>
        public void Borrar(string instancia, int idEmpresa)
        {
            // Deleting a code with no row affects nothing and raises no error.
            String consulta = @"DELETE FROM configCentralitaVirtual WHERE icodprocu = @icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", idEmpresa));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Obtiene la configuración de la centralita para la empresa específica.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="idEmpresa">Código de la empresa</param>
        /// <returns>La configuración de la centralita virtual si existe, en caso contrario null</returns>
        public ConfigCentralitaVirtual Recuperar(string instancia, int idEmpresa)
        {
            // This instance is never returned; the result is either the adapted row or null.
            ConfigCentralitaVirtual configCentralita = new ConfigCentralitaVirtual();
            String consulta = @"SELECT * FROM configCentralitaVirtual WHERE icodprocu = @icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", idEmpresa));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            // Only the first row is used; if more than one row shares an icodprocu the rest are
            // ignored.
            if (tabla.Rows.Count > 0)
            {
                return AdaptarDataRowAConfigCentralitaVirtual(tabla.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Convert.ToInt32 throws on a DBNull Icodprocu, while ToString on a DBNull text column
        /// gives an empty string, so null phone or keys come back as "" rather than null.
        /// </summary>
        private ConfigCentralitaVirtual AdaptarDataRowAConfigCentralitaVirtual(DataRow fila)
        {
            return new ConfigCentralitaVirtual
            {
                Icodprocu = Convert.ToInt32(fila["Icodprocu"]),
                TelefonoCentralita = fila["telefonoCentralita"].ToString(),
                ApiKey = fila["apiKey"].ToString(),
                SecretKey = fila["secretKey"].ToString()
            };
        }

        /// <summary>
        /// One list serves both insert and update statements; adding a parameter here means it must
        /// be present in both queries or tolerated by the provider.
        /// </summary>
        private List<Parametro> crearParametros(ConfigCentralitaVirtual configCentralita)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "icodprocu", configCentralita.Icodprocu));
            parametros.Add(new Parametro(DbType.String, "telefono", configCentralita.TelefonoCentralita));
            parametros.Add(new Parametro(DbType.String, "api", configCentralita.ApiKey));
            parametros.Add(new Parametro(DbType.String, "secret", configCentralita.SecretKey));

            return parametros;
        }
    }
}
