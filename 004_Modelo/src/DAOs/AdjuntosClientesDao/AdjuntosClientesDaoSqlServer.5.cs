using System.Data.SqlClient;

namespace Modelo.DAOs.AdjuntosClientesDao {
    public partial class AdjuntosClientesDaoSqlServer {

    }
}
