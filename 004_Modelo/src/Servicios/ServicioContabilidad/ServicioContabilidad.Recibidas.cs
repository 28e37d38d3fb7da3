using System;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioContabilidad
{
    public partial class ServicioContabilidad
    {
        /// <summary>
        /// La factura recibida ya tiene asiento en el diario.
        /// </summary>
        public bool ExisteAsientoFacturaRecibida(string instancia, int numEmpresa, contagastos recibida)
        {
            return recibida != null && (recibida.asiento ?? 0) > 0;
        }

        /// <summary>
        /// Los asientos de cobro y de impagado de las previsiones de la factura que están en el
        /// diario se pueden modificar (su ejercicio y fecha lo permiten).
        /// </summary>
        public bool EsDiarioFacturaCobrosImpModificable(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, out string mensaje)
        {
            mensaje = string.Empty;
            System.Data.DataTable previsiones = Modelo.Factorias.Servicios.ServicioCobros.obtenerPrevisionesCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, 0);
            foreach (System.Data.DataRow fila in previsiones.Rows)
            {
                prevcobros prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, Convert.ToInt32(fila["id"]), false);
                if (prevision == null) continue;
                if (prevision.cobrado == 1 && prevision.diariocobro == "S" && prevision.fechacobro.HasValue &&
                    !EsDiarioModificable(instancia, numEmpresa, prevision.yearcontacobro ?? prevision.fechacobro.Value.Year, prevision.fechacobro.Value, out mensaje))
                    return false;
                if (prevision.impagado == 1 && prevision.diarioimpagado == "S" && prevision.fechaimpagado.HasValue &&
                    !EsDiarioModificable(instancia, numEmpresa, prevision.yearcontaimpagado ?? prevision.fechaimpagado.Value.Year, prevision.fechaimpagado.Value, out mensaje))
                    return false;
            }
            return true;
        }
    }
}
