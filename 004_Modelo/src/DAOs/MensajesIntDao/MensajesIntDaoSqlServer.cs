/*
 * Each method resolves the company database from instancia and numEmpresa through
 * getConexionEmpresa on every call, then hands that connection, with the mensajesInt entity or its
 * id, to the matching GenericDao operation; no state is kept between calls.
 */
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Modelo.DAOs.MensajesIntDao
{
    /// <summary>
    /// Internal messages (table mensajesInt) of a company database, mapped by GenericDao.
    /// </summary>
    public class MensajesIntDaoSqlServer
    {
        public int crearMensajesint(string instancia, int numEmpresa, mensajesInt mensaje)
        {
            GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), mensaje);
            // The id is read from the entity after GenericDao.Crear has run, so it is whatever
            // value Crear left in mensaje.
            return mensaje.id;
        }

        public void actualizarMensajesint(string instancia, int numEmpresa, mensajesInt mensaje)
        {
            GenericDao.Actualizar(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), mensaje);
        }

        public void eliminarMensajesint(string instancia, int numEmpresa, int id)
        {
            // Only the id is passed, and the mensajesInt type argument tells GenericDao which
            // table to delete from.
            GenericDao.Eliminar<mensajesInt>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        public mensajesInt buscarMensajesint(string instancia, int numEmpresa, int id)
        {
            return GenericDao.Buscar<mensajesInt>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// The first message of the table, or null when it is empty.
        /// </summary>
        public mensajesInt getFirstMensajesint(string instancia, int numEmpresa)
        {
            return GenericDao.GetFirst<mensajesInt>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa));
        }
    }
}
