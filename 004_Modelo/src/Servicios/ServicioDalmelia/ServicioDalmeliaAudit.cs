namespace Modelo.Servicios.ServicioDalmelia
{
    /// <summary>
    /// Servicio de auditoría Dalmelia.
    /// </summary>
    public class ServicioDalmeliaAudit
    {
    }
}
