namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        /// <summary>
        /// A client created by BuscarClienteFalsoDeContrario to invoice an opposing party: its
        /// tipobd is TIPO_CLIENTE_CONTRARIO.
        /// </summary>
        public bool EsClienteFalsoDeContrario(string instancia, int numEmpresa, int icodcli)
        {
            Entidades.clientes cliente = buscarCliente(instancia, numEmpresa, icodcli, false);
            return cliente != null && cliente.tipobd == TIPO_CLIENTE_CONTRARIO;
        }
    }
}
