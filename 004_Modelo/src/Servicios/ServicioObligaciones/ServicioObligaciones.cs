namespace Modelo.Servicios.ServicioObligaciones
{
    /// <summary>
    /// Servicio de obligaciones.
    /// </summary>
    public class ServicioObligaciones
    {
    }
}
