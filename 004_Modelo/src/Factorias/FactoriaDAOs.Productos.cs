/*
 * Gives the model one shared ProductosDaoSqlServer, created the first time ProductosDAO is read
 * and returned on every later read.
 */
using Modelo.DAOs.ProductosDao;

namespace Modelo.Factorias
{
    public static partial class FactoriaDAOs
    {
        static ProductosDaoSqlServer productosDAO;

        public static ProductosDaoSqlServer ProductosDAO
        {
            get
            {
                if (productosDAO == null)
                    productosDAO = new ProductosDaoSqlServer();
                return productosDAO;
            }
        }
    }
}
