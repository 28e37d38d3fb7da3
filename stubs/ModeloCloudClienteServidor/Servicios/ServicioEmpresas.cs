// Stand-in for the cloud server library's ServicioEmpresas (companies registered on the maker's cloud server and the program versions it publishes).
// It contacts no server: searches find nothing, lists are empty and writes do nothing.
using Modelo.CloudClienteServidor;
using Modelo.Conversores;
using ModeloCloudClienteServidor.ActualizacionEscritorio;
using ModeloCloudClienteServidor.Entidades;
using System.Collections.Generic;
using System.Data;

namespace ModeloCloudClienteServidor.Servicios
{
    public static class ServicioEmpresas
    {
        public static DataTable ObtenerEmpresas(int? icodcli, DominiosCloud dominios = null)
        {
            return new List<empresas>().ToDataTable();
        }

        public static empresas buscarEmpresas(int id, DominiosCloud dominios = null)
        {
            return null;
        }

        public static empresas buscarPorIcodcli(int icodcli)
        {
            return null;
        }

        public static void actualizarEmpresas(empresas empresa, DominiosCloud dominios = null)
        {
        }

        public static void SincronizarTodosPermisos(empresas empresa)
        {
        }

        public static void ConfigurarPaginaInicioFreemium(int icodcli, string url)
        {
        }

        public static List<datosVersion> ObtenerTodasLasVersiones()
        {
            return new List<datosVersion>();
        }

        public static List<datosVersion> ObtenerVersiones()
        {
            return new List<datosVersion>();
        }
    }
}
