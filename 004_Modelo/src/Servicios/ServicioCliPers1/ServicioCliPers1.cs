namespace Modelo.Servicios.ServicioCliPers1
{
    /// <summary>
    /// Servicio de datos personalizados de clientes.
    /// </summary>
    public class ServicioCliPers1
    {
    }
}
