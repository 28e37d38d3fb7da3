namespace Modelo.Servicios.ServicioRepartoUsuarios
{
    /// <summary>
    /// Servicio de reparto de usuarios.
    /// </summary>
    public class ServicioRepartoUsuarios
    {
    }
}
