// Stand-in for the cloud server library's ServicioCreacionusu (requests to create company databases on the maker's cloud server).
// It contacts no server: the lists are empty and a request is not sent.
using Modelo.Conversores;
using ModeloCloudClienteServidor.Entidades;
using System.Collections.Generic;
using System.Data;

namespace ModeloCloudClienteServidor.Servicios
{
    public static class ServicioCreacionusu
    {
        public static DataTable ObtenerListadoCreacionUsu(int idEmpresa)
        {
            return new List<creacionusu>().ToDataTable();
        }

        public static DataTable ObtenerListadoDirector(int idEmpresa)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("icodprocu", typeof(int));
            return dt;
        }

        public static void crearCreacionusu(creacionusu o)
        {
        }
    }
}
