namespace Modelo.Servicios.ServicioSQLite
{
    /// <summary>
    /// Servicio SQLite.
    /// </summary>
    public class ServicioSQLite
    {
    }
}
