// Stand-in for the cloud server library's AuxProductosContratados (modules contracted by a client, kept on the maker's server).
// It contacts no server: no module is contracted.
using ModeloCloudClienteServidor.Entidades;
using System.Collections.Generic;

namespace ModeloCloudClienteServidor.ProductosContratados
{
    public static class AuxProductosContratados
    {
        public static List<ProductoContratable> ObtenerProductosContratadosCloud(empresas empresa)
        {
            return new List<ProductoContratable>();
        }

        public static List<ProductoContratable> ObtenerProductosContratadosEscritorio(int icodcli)
        {
            return new List<ProductoContratable>();
        }
    }
}
