namespace Modelo.Servicios.ServicioBienesInmuebles
{
    /// <summary>
    /// Servicio de bienes inmuebles.
    /// </summary>
    public class ServicioBienesInmuebles
    {
    }
}
