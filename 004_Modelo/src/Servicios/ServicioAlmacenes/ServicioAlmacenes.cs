namespace Modelo.Servicios.ServicioAlmacenes
{
    /// <summary>
    /// Servicio de almacenes.
    /// </summary>
    public class ServicioAlmacenes
    {
    }
}
