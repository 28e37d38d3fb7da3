using System;
using System.Data;
using System.Windows.Forms;
using Modelo.DAOs.Factorias;

namespace Comun.Facturas.Paneles
{
    public partial class pnlDatosAdicionalesFactura : UserControl
    {
        /// <summary>
        /// Readers of a row of ServicioFacturacion.obtenerTiposIva / obtenerTiposIrpf, with the
        /// mapping the invoicing service uses: "totiva" is the line's iva and "iva" its poriva; the
        /// surcharge only when the account has it.
        /// </summary>
        public static string getCtaiva(DataRow fila)
        {
            return Convert.ToString(fila["numcta"]);
        }

        public static decimal getIva(DataRow fila)
        {
            return Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(fila["totiva"]) ?? 0);
        }

        public static decimal getPoriva(DataRow fila)
        {
            return Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(fila["iva"]) ?? 0);
        }

        public static decimal? getPorrecargo(DataRow fila)
        {
            if (!(FactoriaConexionSqlServer.getNullableBool(fila["recargo"]) ?? false))
                return null;
            return Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(fila["recequ"]) ?? 0);
        }

        public static string getCtairpf(DataRow fila)
        {
            return Convert.ToString(fila["numcta"]);
        }

        public static decimal getIrpf(DataRow fila)
        {
            return Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(fila["irpf"]) ?? 0);
        }
    }
}
