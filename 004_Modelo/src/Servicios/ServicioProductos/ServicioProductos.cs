namespace Modelo.Servicios.ServicioProductos
{
    /// <summary>
    /// Servicio de productos.
    /// </summary>
    public class ServicioProductos
    {
    }
}
