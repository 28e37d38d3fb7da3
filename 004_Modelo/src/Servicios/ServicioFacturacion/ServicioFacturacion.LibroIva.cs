/*
 * Delegates the IVA book by operation type to facturasDao. The company, ejercicio, date range and
 * user codes are passed on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        public DataTable obtenerLibroIvaTiposOperacion(string instancia, int numEmpresa, int ejercicio, DateTime desde, DateTime hasta, List<int> codUsuarios)
        {
            return facturasDao.obtenerLibroIvaTiposOperacion(instancia, numEmpresa, ejercicio, desde, hasta, codUsuarios);
        }
    }
}
