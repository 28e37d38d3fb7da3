namespace Modelo.Servicios.ServicioSeguros
{
    /// <summary>
    /// Servicio de seguros.
    /// </summary>
    public class ServicioSeguros
    {
    }
}
