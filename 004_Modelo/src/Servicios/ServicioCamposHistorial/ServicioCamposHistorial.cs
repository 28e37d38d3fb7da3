namespace Modelo.Servicios.ServicioCamposHistorial
{
    /// <summary>
    /// Servicio de campos del historial de cambios.
    /// </summary>
    public class ServicioCamposHistorial
    {
    }
}
