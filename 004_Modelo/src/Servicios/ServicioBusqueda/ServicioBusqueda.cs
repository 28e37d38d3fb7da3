namespace Modelo.Servicios.ServicioBusqueda
{
    /// <summary>
    /// Servicio de búsqueda.
    /// </summary>
    public class ServicioBusqueda
    {
    }
}
