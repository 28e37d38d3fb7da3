using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioProductos
{
    /// <summary>
    /// Servicio de productos.
    /// </summary>
    public class ServicioProductos
    {
        /// <summary>
        /// La oportunidad predefinida (producto) con ese código; null si no existe y no se pide excepción.
        /// </summary>
        public productos buscarProducto(string instancia, int numEmpresa, int icodproducto, bool throwIfNotExists = false)
        {
            productos producto = FactoriaDAOs.ProductosDAO.buscarProducto(instancia, numEmpresa, icodproducto);
            if (producto == null && throwIfNotExists)
                throw new System.Exception("No existe la oportunidad predefinida " + icodproducto);
            return producto;
        }

        public DataTable obtenerTodosLosProductosHabilitados(string instancia, int numEmpresa, int? tipooportunidad)
        {
            return FactoriaDAOs.ProductosDAO.obtenerTodosLosProductos(instancia, numEmpresa, tipooportunidad, true);
        }
    }
}
