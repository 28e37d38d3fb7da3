namespace Modelo.Servicios.ServicioMandrill
{
    /// <summary>
    /// Servicio de eventos de Mandrill.
    /// </summary>
    public class ServicioMandrillEventos
    {
    }
}
