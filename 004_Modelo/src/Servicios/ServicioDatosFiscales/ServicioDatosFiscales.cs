namespace Modelo.Servicios.ServicioDatosFiscales
{
    /// <summary>
    /// Servicio de datos fiscales.
    /// </summary>
    public class ServicioDatosFiscales
    {
    }
}
