using System;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Honorario por hora del usuario codsubusu en el expediente inumexp/iyear: el del resumen de
        /// honorarios del expediente para ese usuario si lo tiene; si no, el del usuario; si no, el
        /// de la configuración. Sin expediente (inumexp -1), el del usuario o la configuración.
        /// </summary>
        public decimal obtenerHonorarioHoraAplicable(string instancia, int numEmpresa, config configuracion, int codsubusu, int inumexp, int iyear)
        {
            expResumenHono resumen = ResumenHonorariosUsuario(instancia, numEmpresa, codsubusu, inumexp, iyear);
            if (resumen != null && resumen.honorarioHora > 0) return resumen.honorarioHora;
            subusu usuario = Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, codsubusu);
            return usuario?.honohora ?? configuracion.HonoHora ?? Decimal.Zero;
        }

        /// <summary>
        /// Coste por hora del usuario codsubusu en el expediente inumexp/iyear, con el mismo orden que
        /// obtenerHonorarioHoraAplicable: resumen del expediente, usuario, configuración.
        /// </summary>
        public decimal obtenerCosteHoraAplicable(string instancia, int numEmpresa, config configuracion, int codsubusu, int inumexp, int iyear)
        {
            expResumenHono resumen = ResumenHonorariosUsuario(instancia, numEmpresa, codsubusu, inumexp, iyear);
            if (resumen != null && resumen.costeHora > 0) return resumen.costeHora;
            subusu usuario = Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, codsubusu);
            return usuario?.costehora ?? configuracion.costehora ?? Decimal.Zero;
        }

        private expResumenHono ResumenHonorariosUsuario(string instancia, int numEmpresa, int codsubusu, int inumexp, int iyear)
        {
            if (inumexp <= 0 || iyear <= 0) return null;
            return Factorias.Servicios.ServicioExpedientes.buscarResumenHonorariosExpediente(instancia, numEmpresa, inumexp, iyear, codsubusu);
        }
    }
}
