/*
 * Supplies the shared ServicioSegresumen from the Servicios factory, built lazily on the first
 * property read and returned unchanged on each later one.
 */
namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        static Modelo.Servicios.ServicioSegresumen.ServicioSegresumen _servicioSegresumen;

        public static Modelo.Servicios.ServicioSegresumen.ServicioSegresumen ServicioSegresumen
        {
            get
            {
                if (_servicioSegresumen == null)
                    _servicioSegresumen = new Modelo.Servicios.ServicioSegresumen.ServicioSegresumen();
                return _servicioSegresumen;
            }
        }
    }
}
