using System.Collections.Generic;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Estados posibles de los documentos de la clase indicada (lista de valores "estado" de su
        /// tabla). Las facturas oficiales no tienen estados: lista vacía.
        /// </summary>
        public List<combovalores> obtenerEstadosProformas(string instancia, int numEmpresa, ClaseCuenta tipo)
        {
            string tabla;
            switch (tipo)
            {
                case ClaseCuenta.PROFORMA: tabla = "proforma"; break;
                case ClaseCuenta.PRESUPUESTO: tabla = "presupuesto"; break;
                case ClaseCuenta.ALBARAN: tabla = "albaran"; break;
                case ClaseCuenta.PEDIDO: tabla = "pedido"; break;
                case ClaseCuenta.PARTE_TRABAJO: tabla = "parte"; break;
                default: return new List<combovalores>();
            }
            return Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, tabla, "estado", true, "");
        }
    }
}
