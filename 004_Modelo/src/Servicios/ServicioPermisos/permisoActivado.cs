/*
 * Pairs a permission name, nombrePer, with a TipoTabla, an ObtenerConfiguracion.version, a file
 * type and a configuration name. The first two are nullable and the strings may be null, and the
 * constructor just stores all five.
 */
using Modelo.Configuracion;

namespace Modelo.Servicios.ServicioPermisos
{
    public class permisoActivado
    {
        public string nombrePer { get; set; }
        public TipoTabla? tipoTabla { get; set; }
        public ObtenerConfiguracion.version? porversion { get; set; }
        public string porTipoFichero { get; set; }
        public string porConfig { get; set; }

        public permisoActivado(string nombrePer, TipoTabla? tipoTabla, ObtenerConfiguracion.version? porversion, string porTipoFichero, string porConfig)
        {
            this.nombrePer = nombrePer;
            this.tipoTabla = tipoTabla;
            this.porversion = porversion;
            this.porTipoFichero = porTipoFichero;
            this.porConfig = porConfig;
        }
    }
}
