namespace Modelo.Servicios.ServicioMarcaSeguimiento
{
    /// <summary>
    /// Servicio de marcas de seguimiento.
    /// </summary>
    public class ServicioMarcaSeguimiento
    {
        public enum tipoMarca
        {
        }
    }
}
