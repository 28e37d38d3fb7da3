namespace Modelo.Servicios.ServicioMandrill
{
    /// <summary>
    /// Servicio de envíos de Mandrill.
    /// </summary>
    public class ServicioMandrillEnvios
    {
    }
}
