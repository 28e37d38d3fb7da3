namespace Modelo.Servicios.ServicioBienesInmuebles
{
    /// <summary>
    /// Servicio de bienes inmuebles.
    /// </summary>
    public partial class ServicioBienesInmuebles
    {
    }
}
