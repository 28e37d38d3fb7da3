namespace Modelo.Servicios.ServicioSofas
{
    /// <summary>
    /// Servicio de sofás.
    /// </summary>
    public class ServicioSofas
    {
    }
}
