using Modelo.Entidades;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Ejercicio contable de la factura: el de su fecha de contabilidad, o el de su fecha; sin
        /// ninguna de las dos, el ejercicio dado.
        /// </summary>
        public int ObtenerEjercicioFactura(IFactura factura, int ejercicio)
        {
            if (factura is facturas && ((facturas)factura).fechaconta.HasValue)
                return ((facturas)factura).fechaconta.Value.Year;
            if (factura != null && factura.fecha.HasValue)
                return factura.fecha.Value.Year;
            return ejercicio;
        }

        /// <summary>
        /// El descuento de la factura se aplica a las líneas que suman en la base (honorarios,
        /// artículos, servicios); no a suplidos, provisiones, cobros ni líneas de descuento.
        /// </summary>
        public bool SeAplicaDescuentoFactura(string stipo)
        {
            return stipo != GASTO && stipo != PROVISION && stipo != "COBRO" && stipo != "DESCUENTO";
        }

        public bool existeNumeroCodsubusuProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int tipoprof, int codsubusu)
        {
            System.Data.DataTable tabla = obtenerProformaDataTable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            return tabla != null && tabla.Rows.Count > 0;
        }
    }
}
