namespace Modelo.Servicios.ServicioTicketDescarga
{
    /// <summary>
    /// Servicio de tickets de descarga.
    /// </summary>
    public class ServicioTicketDescarga
    {
    }
}
