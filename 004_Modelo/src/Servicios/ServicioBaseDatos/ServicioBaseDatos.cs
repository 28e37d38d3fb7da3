namespace Modelo.Servicios.ServicioBaseDatos
{
    /// <summary>
    /// Servicio de objetos de la base de datos.
    /// </summary>
    public class ServicioBaseDatos
    {
        public enum TipoObjetoBD
        {
            Tabla_usuario,
            Trigger
        }
    }
}
