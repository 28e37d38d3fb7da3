/*
 * Reads FaxArbolCarpetas folder-tree nodes. The node a fax is filed in is found through the
 * FaxCarpetas link table with a hand-written join. The direct children of a node come from the
 * inherited FindWhere, filtered on id_padre.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Fax;

namespace Modelo.DAOs.FaxDao
{
    public class FaxArbolCarpetasDaoSqlServer : DAO<FaxArbolCarpetas>
    {
        public FaxArbolCarpetas ObtenerCarpetaFax(string instancia, int numEmpresa, Modelo.Entidades.Fax.Fax fax)
        {
            string consulta = "SELECT ac.* FROM FaxArbolCarpetas ac INNER JOIN FaxCarpetas fc ON fc.id_faxarbolcarpetas = ac.id WHERE fc.id_fax = @idFax";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idFax", fax.id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), consulta, parametros, null);
            // FirstOrDefault gives the first mapped row, or the default when the fax is filed
            // nowhere; if the fax is linked to several nodes, only the first returned row is kept.
            return tabla.Rows.Cast<DataRow>().Select(FromDataRow).FirstOrDefault();
        }

        public FaxArbolCarpetas[] ObtenerSubcarpetas(string instancia, int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id_padre", TipoComparacion.EQ, id, DbType.Int32);
            return FindWhere(instancia, numEmpresa, filtro, "id");
        }
    }
}
