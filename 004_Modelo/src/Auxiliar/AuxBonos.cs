using Modelo.Entidades;
using Modelo.Servicios.ServicioBonos;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Tratamiento de los bonos al vincularles una actuación.
    /// </summary>
    public static class AuxBonos
    {
        /// <summary>
        /// Cuando la actuación consume todo el bono, devuelve el aviso (si está configurado) y cierra
        /// el bono (si está configurado el cierre automático). Sin bono o sin consumir, el mensaje es null.
        /// </summary>
        public static void GestionarBonoCompletado(string instancia, int numEmpresa, config configuracion, IActuacion actuacion, int? idBono, out string sMensaje)
        {
            sMensaje = null;
            if (!idBono.HasValue) return;

            if (Factorias.Servicios.ServicioBonos.bonoConsumido(instancia, numEmpresa, idBono.Value))
            {
                if (configuracion.bavisobonocompleto)
                    sMensaje = "Con esta actuación se consume todo el bono.";

                if (configuracion.bCerrarBonoAutomatico)
                    Factorias.Servicios.ServicioBonos.ActualizarEstadoBono(instancia, numEmpresa, idBono.Value, ServicioBonos.EstadoBono.Cerrado);
            }
        }
    }
}
