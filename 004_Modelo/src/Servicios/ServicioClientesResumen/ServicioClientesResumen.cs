namespace Modelo.Servicios.ServicioClientesResumen
{
    /// <summary>
    /// Servicio de resúmenes de clientes.
    /// </summary>
    public class ServicioClientesResumen
    {
    }
}
