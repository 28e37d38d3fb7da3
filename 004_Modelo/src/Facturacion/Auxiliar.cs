/*
 * Static helpers for invoicing that look up the current fiscal year, the accounting account
 * configuration and the VAT and IRPF percentages for an account number. Both percentage lookups
 * first get the year through obtenerEjercicio. They then filter a DataTable of rates on its numcta
 * column, doubling single quotes so the account stays a valid filter literal.
 */
using System;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Factorias;
using Modelo.Servicios;
using static Modelo.Factorias.Servicios;

namespace Modelo.Facturacion
{
    public class Auxiliar  
    {
        #region Métodos

        //Métodos FACTURAS
        public static int obtenerEjercicio(string instancia, int numEmpresa)
        {
            // Passes the current calendar year as the reference year; which year comes back is
            // decided by ServicioComun.
            return ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
        }

        public static cueconta obtenerConfiguracionContable(string instancia, int numEmpresa, int ejercicio)
        {
            return Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
        }

        public static decimal[] obtenerPorcientoIva(string instancia, int numEmpresa, string ctaiva)
        {
            // Slot 0 takes iva, slot 1 takes recequ only when recargo is true, and slot 2 takes
            // totiva; all stay 0 when no row matches.
            decimal[] porcIva = new decimal[]{ 0, 0, 0 };

            try
            {
                int ejercicio = Auxiliar.obtenerEjercicio(instancia, numEmpresa);
                DataTable dt = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio, Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.TiposIVA.Normal);
                // A null account becomes an empty string, and an account such as 12'3 yields the
                // filter numcta = '12''3'.
                DataRow[] filas = dt.Select("numcta = '" + (ctaiva ?? "").Replace("'", "''") + "'");
                if (filas.Length > 0)
                {
                    porcIva[0] = Convert.ToDecimal(filas[0]["iva"]);
                    // A DBNull or null recargo counts as false, so the surcharge slot is 0.
                    if (!(filas[0]["recargo"] is DBNull) && filas[0]["recargo"]!=null && Convert.ToBoolean(filas[0]["recargo"]))
                        porcIva[1] = Convert.ToDecimal(filas[0]["recequ"]);
                    else porcIva[1] = 0;
                    porcIva[2] = Convert.ToDecimal(filas[0]["totiva"]);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so slots filled before the failure keep their
                // values.
                LogManager.RecordError(ex.ToString());
            }

            return porcIva;
        }

        public static decimal obtenerPorcientoIrpf(string instancia, int numEmpresa, string ctairpf)
        {
            // Unlike the VAT lookup there is no try/catch, so errors reach the caller; an
            // unmatched account returns 0.
            int ejercicio = Auxiliar.obtenerEjercicio(instancia, numEmpresa);
            DataTable dt = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio, "");
            DataRow[] filas = dt.Select("numcta = '" + (ctairpf ?? "").Replace("'", "''") + "'");
            if (filas.Length == 0) return 0;
            return Convert.ToDecimal(filas[0]["irpf"]);
        }
        #endregion
    }
}
