namespace Modelo.Servicios.ServicioRamos
{
    /// <summary>
    /// Servicio de ramos.
    /// </summary>
    public class ServicioRamos
    {
    }
}
