using System.Data;
using Modelo.DAOs.CloudClienteServidorDao;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.CloudClienteServidor;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioCloudClienteServidor
{
    /// <summary>
    /// Servicio cliente-servidor en la nube.
    /// </summary>
    public class ServicioCloudClienteServidor
    {
        CloudClienteServidorDaoSqlServer CloudClienteServidorDao => FactoriaDAOs.CloudClienteServidorDAO;

        /// <summary>
        /// El usuario Cloud del login de base de datos en curso.
        /// </summary>
        public miusuario buscarMiusuario(int? timeout = null)
        {
            return CloudClienteServidorDao.buscarMiusuario(timeout);
        }

        /// <summary>
        /// The company whose virtual switchboard has that phone number, or null.
        /// </summary>
        public centralitavirtualempresas RecuperarCentralitaVirtual(string telefonoCentralita)
        {
            DataTable tabla = CloudClienteServidorDao.RecuperarCentralitaVirtual(telefonoCentralita);
            return tabla.Rows.Count == 0 ? null : GenericEntityHelper.FromDataRow<centralitavirtualempresas>(tabla.Rows[0]);
        }
    }
}
