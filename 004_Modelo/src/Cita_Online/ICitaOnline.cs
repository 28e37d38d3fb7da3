namespace Modelo.Cita_Online
{
    /// <summary>
    /// Acceso a la Cita Online de la instancia: su configuración.
    /// </summary>
    public interface ICitaOnline
    {
        ConfigCitaOnline GetConfig();
    }
}
