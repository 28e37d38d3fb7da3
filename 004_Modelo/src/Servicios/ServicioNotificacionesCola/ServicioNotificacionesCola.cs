namespace Modelo.Servicios.ServicioNotificacionesCola
{
    /// <summary>
    /// Servicio de la cola de notificaciones.
    /// </summary>
    public class ServicioNotificacionesCola
    {
    }
}
