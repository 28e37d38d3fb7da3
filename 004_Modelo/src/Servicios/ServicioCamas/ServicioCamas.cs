namespace Modelo.Servicios.ServicioCamas
{
    /// <summary>
    /// Servicio de camas.
    /// </summary>
    public class ServicioCamas
    {
    }
}
