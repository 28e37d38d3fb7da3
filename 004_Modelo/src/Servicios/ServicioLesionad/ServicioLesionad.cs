namespace Modelo.Servicios.ServicioLesionad
{
    /// <summary>
    /// Servicio de lesionados.
    /// </summary>
    public class ServicioLesionad
    {
    }
}
