/*
 * Returns every FaxAdjuntos row whose id_fax equals the given fax's id, using the FindWhere
 * inherited from DAO with a single equality filter.
 */
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Fax;

namespace Modelo.DAOs.FaxDao
{
    public class FaxAdjuntosDaoSqlServer : DAO<FaxAdjuntos>
    {
        public FaxAdjuntos[] ObtenerAdjuntosFax(string instancia, int numEmpresa, Modelo.Entidades.Fax.Fax fax)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id_fax", TipoComparacion.EQ, fax.id, DbType.Int32);
            return FindWhere(instancia, numEmpresa, filtro);
        }
    }
}
