/*
 * Keeps one ServicioRepartoAutomaticoTareas for the Servicios factory: the property checks the
 * static field, constructs the service only when it is null, and returns that same instance to
 * every caller.
 */
namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        static Modelo.Servicios.ServicioRepartoAutomaticoTareas.ServicioRepartoAutomaticoTareas _servicioRepartoAutomaticoTareas;

        public static Modelo.Servicios.ServicioRepartoAutomaticoTareas.ServicioRepartoAutomaticoTareas ServicioRepartoAutomaticoTareas
        {
            get
            {
                if (_servicioRepartoAutomaticoTareas == null)
                    _servicioRepartoAutomaticoTareas = new Modelo.Servicios.ServicioRepartoAutomaticoTareas.ServicioRepartoAutomaticoTareas();
                return _servicioRepartoAutomaticoTareas;
            }
        }
    }
}
