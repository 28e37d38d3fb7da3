namespace Modelo.Servicios.ServicioBDExternasMN
{
    /// <summary>
    /// Servicio de bases de datos externas.
    /// </summary>
    public class ServicioBDExternasMN
    {
    }
}
