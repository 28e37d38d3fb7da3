namespace Modelo.Servicios.ServicioCatalogos
{
    /// <summary>
    /// Servicio de catálogos.
    /// </summary>
    public class ServicioCatalogos
    {
    }
}
