namespace Modelo.Servicios.ServicioEstados
{
    /// <summary>
    /// Servicio de estados.
    /// </summary>
    public class ServicioEstados
    {
    }
}
