using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Creates the invoice as the ten-argument form does; when icodopor names an opportunity,
        /// each line created is tied to it in cobroParcialOporcli, which is what the opportunity's
        /// invoiced amount is summed from.
        /// </summary>
        public ModelResult crearFacturaCliente(string instancia, int numEmpresa, facturas factura,
           List<cuencli> cuentas, bool recalcularFactura, bool esDuplicada, int inumexp, int iyear,
           int? icodcliActuacion, bool generarComisiones, int icodopor)
        {
            Dictionary<cuencli, linefact> lineas;
            ModelResult resultado = crearFacturaCliente(instancia, numEmpresa, factura, cuentas, recalcularFactura, out lineas, true,
                esDuplicada, inumexp, iyear, icodcliActuacion, generarComisiones);
            if (resultado == ModelResult.OK && icodopor > 0)
            {
                foreach (linefact linea in lineas.Values)
                {
                    FactoriaDAOs.CobroParcialOporcliDao.crearCobroparcialoporcli(instancia, numEmpresa, new cobroParcialOporcli()
                    {
                        icodopor = icodopor,
                        yearfact = linea.yearfact,
                        inumfactura = linea.inumfactura,
                        codsubusu = linea.codsubusu,
                        serie = linea.serie,
                        fechaconcep = linea.fechaconcep,
                        linea = linea.linea
                    });
                }
            }
            return resultado;
        }
    }
}
