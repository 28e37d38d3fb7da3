/*
 * Two pass-throughs to facturasDao, for issued and received invoices. Both take the same date
 * range, optional subusu and importe, and pass them on unchanged, returning the DAO's table.
 */
using System;
using System.Data;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        public DataTable obtenerLibroModelo347Emitida(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, decimal importe)
        {
            return facturasDao.obtenerLibroModelo347Emitida(instancia, numEmpresa, desde, hasta, subusu, importe);
        }

        public DataTable obtenerLibroModelo347Recibida(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, decimal importe)
        {
            return facturasDao.obtenerLibroModelo347Recibida(instancia, numEmpresa, desde, hasta, subusu, importe);
        }
    }
}
