/*
 * Exposes a single ServicioOporcli_lineprof through the Servicios factory; the getter fills the
 * static field on first access and returns the stored object from then on.
 */
namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        static Modelo.Servicios.ServicioOporcli_lineprof.ServicioOporcli_lineprof servicioOporcli_lineprof;

        public static Modelo.Servicios.ServicioOporcli_lineprof.ServicioOporcli_lineprof ServicioOporcli_lineprof
        {
            get
            {
                if (servicioOporcli_lineprof == null)
                    servicioOporcli_lineprof = new Modelo.Servicios.ServicioOporcli_lineprof.ServicioOporcli_lineprof();
                return servicioOporcli_lineprof;
            }
        }
    }
}
