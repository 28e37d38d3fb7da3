/*
 * Picks, among the fase rows the DAO returns for one actuación, the one with the latest fechaini,
 * breaking ties by the highest id, and converts it to a segfase.
 */
using System;
using System.Data;
using System.Linq;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        public Modelo.Entidades.segfase obtenerFaseMasRecienteDeActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            DataTable tabla = FactoriaDAOs.FasesDAO.obtenerSegfasesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            if (tabla == null)
                return null;
            // Rows with a null fechaini sort as DateTime.MinValue, so they lose to any dated row;
            // First throws if the table has no rows.
            DataRow fila = tabla.Rows.Cast<DataRow>()
                .OrderByDescending(f => f["fechaini"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(f["fechaini"]))
                .ThenByDescending(f => Convert.ToInt32(f["id"]))
                .First();
            return FactoriaDAOs.FasesDAO.getSegfaseFromDataRow(fila);
        }
    }
}
