namespace Modelo.Servicios.ServicioCarpetasDoc
{
    /// <summary>
    /// Servicio de carpetas de documentos.
    /// </summary>
    public class servicioCarpetasDoc
    {
    }
}
