namespace Modelo.Servicios.ServicioReglasAutomaticas
{
    /// <summary>
    /// Servicio de reglas automáticas.
    /// </summary>
    public class ServicioReglasAutomaticas
    {
        public enum EGrupo
        {
        }

        public enum EAcciones
        {
        }
    }
}
