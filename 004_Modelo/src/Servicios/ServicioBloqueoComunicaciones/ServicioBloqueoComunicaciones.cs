namespace Modelo.Servicios.ServicioBloqueoComunicaciones
{
    /// <summary>
    /// Servicio de bloqueo de comunicaciones.
    /// </summary>
    public class ServicioBloqueoComunicaciones
    {
    }
}
