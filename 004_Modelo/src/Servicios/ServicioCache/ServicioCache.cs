namespace Modelo.Servicios.ServicioCache
{
    /// <summary>
    /// Servicio de caché.
    /// </summary>
    public class ServicioCache
    {
    }
}
