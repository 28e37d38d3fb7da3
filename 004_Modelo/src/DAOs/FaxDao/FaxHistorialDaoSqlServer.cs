/*
 * Exposes FaxHistorial rows only through the members inherited from DAO.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Fax;

namespace Modelo.DAOs.FaxDao
{
    public class FaxHistorialDaoSqlServer : DAO<FaxHistorial>
    {
    }
}
