/*
 * Returns only the clients of an expediente whose principal flag is set. It loads every client of
 * every type, copies the table's columns into an empty table, and moves across just the flagged
 * rows.
 */
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Sólo los clientes del expediente con la marca de principal, de cualquier tipo.
        /// </summary>
        public DataTable obtenerClientesConMarcaPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            DataTable clientes = obtenerClientesConMarcaPrincipalExpediente(instancia, numEmpresa, inumexp, anho, ServicioClientes.ServicioClientes.tipoCliente.Todos, null);
            // Clone copies the columns but no rows, so the result keeps the source schema and
            // starts empty.
            DataTable principales = clientes.Clone();
            // A DBNull principal is excluded before the cast, because casting DBNull to bool would
            // throw.
            foreach (DataRow fila in clientes.Rows.Cast<DataRow>().Where(f => f["principal"] != System.DBNull.Value && (bool)f["principal"]))
                principales.ImportRow(fila);
            return principales;
        }
    }
}
