/*
 * Adds ServicioIntervinientes to the partial Servicios factory, creating it only while the backing
 * field is still null so that all callers share one instance.
 */
namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        static Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes servicioIntervinientes;

        public static Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes ServicioIntervinientes
        {
            get
            {
                if (servicioIntervinientes == null)
                    servicioIntervinientes = new Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes();
                return servicioIntervinientes;
            }
        }
    }
}
