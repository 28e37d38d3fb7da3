namespace Modelo.Serivicios.ServicioDatosInformes
{
    /// <summary>
    /// Servicio de datos de informes.
    /// </summary>
    public class ServicioDatosInformes
    {
    }
}
