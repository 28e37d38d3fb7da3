// Stand-in for the cloud server library's ServicioFreemium: no licence is known here, so none is a freemium licence.
using Modelo.Configuracion;

namespace ModeloCloudClienteServidor.Servicios
{
    public static class ServicioFreemium
    {
        public static bool esLicenciaFreemium(ObtenerConfiguracion.modalidad modalidad)
        {
            return false;
        }
    }
}
