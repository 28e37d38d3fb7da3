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
    }
}
