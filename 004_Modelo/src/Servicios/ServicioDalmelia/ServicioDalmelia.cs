namespace Modelo.Servicios.ServicioDalmelia
{
    /// <summary>
    /// Servicio Dalmelia.
    /// </summary>
    public class ServicioDalmelia
    {
    }
}
