namespace Modelo.Servicios.ServicioCliListaValores
{
    /// <summary>
    /// Servicio de valores de listas de clientes.
    /// </summary>
    public class ServicioCliListaValores
    {
    }
}
