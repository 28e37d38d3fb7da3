namespace Modelo.Servicios.ServicioDatosSociales
{
    /// <summary>
    /// Servicio de datos sociales.
    /// </summary>
    public class ServicioDatosSociales
    {
    }
}
