using System;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioArticulos
{
    public partial class ServicioArticulos
    {
        /// <summary>
        /// Como buscarArticuloporCodBarras; sin artículo con ese código devuelve null, o lanza
        /// InstanceNotFoundException si se pide.
        /// </summary>
        public Modelo.Entidades.articulos buscarArticuloporCodBarras(string instancia, int numEmpresa, string codbarras, bool lanzarExcepcion)
        {
            Modelo.Entidades.articulos articulo = buscarArticuloporCodBarras(instancia, numEmpresa, codbarras);
            if (articulo == null && lanzarExcepcion)
                throw new InstanceNotFoundException(codbarras + " articulos");
            return articulo;
        }

        /// <summary>
        /// Artículos de la pestaña; con soloCatalogados quedan fuera los descatalogados (descatalogado
        /// distinto de NULL y de 0), como en obtenerArticulosCatalogados.
        /// </summary>
        public DataTable obtenerArticulosPorPestaña(string instancia, int numEmpresa, int idPestana, bool soloCatalogados)
        {
            DataTable tabla = obtenerArticulosPorPestaña(instancia, numEmpresa, idPestana);
            if (!soloCatalogados || !tabla.Columns.Contains("descatalogado")) return tabla;
            foreach (DataRow fila in tabla.Select())
            {
                if (fila["descatalogado"] != DBNull.Value && Convert.ToInt32(fila["descatalogado"]) != 0)
                    fila.Delete();
            }
            tabla.AcceptChanges();
            return tabla;
        }
    }
}
