/*
 * Adds a query for one user's opportunities. It is passed straight, with every filter unchanged,
 * to the OportunidadesDao field declared in the other part of this class.
 */
using System.Data;

namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        public DataTable obtenerOportunidadesUsuario(string instancia, int numEmpresa, int icodusu, bool soloAbiertas, TipoOportunidad tipoOportunidad)
        {
            return OportunidadesDao.obtenerOportunidadesUsuario(instancia, numEmpresa, icodusu, soloAbiertas, tipoOportunidad);
        }
    }
}
