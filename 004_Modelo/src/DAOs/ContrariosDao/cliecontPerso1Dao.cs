/*
 * Gives the cliecontPerso1 entity a data-access class whose behaviour all comes from DAO.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;


namespace Modelo.DAOs.ContrariosDao
{
    public class cliecontPerso1Dao : DAO<Modelo.Entidades.cliecontPerso1>
    {
    }
}
