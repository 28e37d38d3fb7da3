using Modelo.Entidades.Utils;
using Modelo.Entidades.Views;
using System.Data.SqlClient;
using static Modelo.Caches;
using static Modelo.DAOs.ExtensionesDao;

namespace Modelo.DAOs.AdjuntosClientesDao {
    public partial class AdjuntosClientesDaoSqlServer {

    }
}
