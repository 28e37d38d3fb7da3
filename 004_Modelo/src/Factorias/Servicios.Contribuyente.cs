/*
 * Holds the shared ServicioContribuyente for the static Servicios factory: the property builds the
 * instance on its first read and hands back that same object on every later read.
 */
namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        static Modelo.Servicios.ServicioContribuyente.ServicioContribuyente _servicioContribuyente;

        public static Modelo.Servicios.ServicioContribuyente.ServicioContribuyente ServicioContribuyente
        {
            get
            {
                if (_servicioContribuyente == null)
                    _servicioContribuyente = new Modelo.Servicios.ServicioContribuyente.ServicioContribuyente();
                return _servicioContribuyente;
            }
        }
    }
}
