using System.Collections.Generic;
using System.Data;
using Modelo.Contexto;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioSegresumen
{
    /// <summary>
    /// Campos de resumen de una actuación.
    /// </summary>
    public class ServicioSegresumen
    {
        /// <summary>
        /// Los campos pedidos (asistencias, ausencias) de la actuación idActuacion, contados en su
        /// control de asistencia. tipo 0: actuación de expediente (segexp), la única con control de
        /// asistencia; para otro tipo, null.
        /// </summary>
        public DataTable buscarCamposSegresumen(ContextoUsu contexto, int idActuacion, int tipo, List<string> campos)
        {
            if (tipo != 0) return null;
            return FactoriaDAOs.HistorialExpedientesDAO.obtenerResumenAsistenciaActuacion(((ContextoCom)contexto).instancia, contexto.numEmpresa, idActuacion, campos);
        }
    }
}
