/*
 * Gives the cliecontcli entity a data-access class whose behaviour all comes from DAO.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;


namespace Modelo.DAOs.ContrariosDao
{
    public class CliecontCliDao : DAO<Modelo.Entidades.cliecontcli>
    {
    }
}
