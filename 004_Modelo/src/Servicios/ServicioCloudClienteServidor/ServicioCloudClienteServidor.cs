namespace Modelo.Servicios.ServicioCloudClienteServidor
{
    /// <summary>
    /// Servicio cliente-servidor en la nube.
    /// </summary>
    public class ServicioCloudClienteServidor
    {
    }
}
