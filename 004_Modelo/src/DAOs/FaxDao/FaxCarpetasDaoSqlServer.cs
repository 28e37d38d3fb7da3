/*
 * Finds the FaxCarpetas row that links a fax id to its folder: FindWhere gets an id_fax equality
 * filter, and only the first match, or the default, is returned.
 */
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Fax;

namespace Modelo.DAOs.FaxDao
{
    public class FaxCarpetasDaoSqlServer : DAO<FaxCarpetas>
    {
        public FaxCarpetas FindFaxCarpeta(string instancia, int numEmpresa, int idFax)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id_fax", TipoComparacion.EQ, idFax, DbType.Int32);
            return FindWhere(instancia, numEmpresa, filtro).FirstOrDefault();
        }
    }
}
