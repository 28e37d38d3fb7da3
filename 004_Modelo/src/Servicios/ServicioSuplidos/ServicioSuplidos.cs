namespace Modelo.Servicios.ServicioSuplidos
{
    /// <summary>
    /// Servicio de suplidos.
    /// </summary>
    public class ServicioSuplidos
    {
    }
}
