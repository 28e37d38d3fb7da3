// Stand-in for the cloud server library's ClientesEscritorioDAO (the maker's table of desktop installations, on its cloud server).
// It contacts no server: reads find nothing and writes do nothing.
using ModeloCloudClienteServidor.Entidades;
using System.Collections.Generic;

namespace ModeloCloudClienteServidor.ActualizacionEscritorio
{
    public static class ClientesEscritorioDAO
    {
        public static List<clienteescritorio> ObtenerDatosClientesEscritorio(List<int> icodclis)
        {
            return new List<clienteescritorio>();
        }

        public static clienteescritorio BuscarClienteEscritorio(int icodcli)
        {
            return null;
        }

        public static void CrearClienteEscritorio(clienteescritorio cliente)
        {
        }

        public static void ActualizarCliente(clienteescritorio cliente)
        {
        }

        public static void ActualizarEstado(int icodcli, string estado)
        {
        }

        public static void ActualizarEstadoBloqueo(clienteescritorio cliente)
        {
        }
    }
}
