namespace Modelo.Servicios.ServicioExpedientesResumen
{
    /// <summary>
    /// Servicio de resúmenes de expedientes.
    /// </summary>
    public class ServicioExpedientesResumen
    {
    }
}
