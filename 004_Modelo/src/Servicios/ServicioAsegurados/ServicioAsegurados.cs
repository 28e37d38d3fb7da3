namespace Modelo.Servicios.ServicioAsegurados
{
    /// <summary>
    /// Servicio de asegurados.
    /// </summary>
    public class ServicioAsegurados
    {
    }
}
