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

        /// <summary>
        /// Copia de la cabecera para dar de alta un duplicado: fecha de hoy y sin cobros, número
        /// ni diario (el número lo da el alta).
        /// </summary>
        public facturas DuplicarCabeceraFactura(string instancia, int numEmpresa, facturas factura)
        {
            if (factura == null) return null;
            facturas nueva = (facturas)factura.Clone();
            nueva.inumfactura = -1;
            nueva.fecha = System.DateTime.Today;
            nueva.fechaconta = null;
            nueva.diario = null;
            nueva.totalcobros = 0;
            nueva.totaldevolucion = 0;
            nueva.fracobrada = 0;
            nueva.fechacobro = null;
            return nueva;
        }

        /// <summary>
        /// Copia de la cabecera de la proforma como documento del tipo dado, sin número, cobros ni
        /// facturación.
        /// </summary>
        public proforma DuplicarCabeceraProforma(string instancia, int numEmpresa, proforma proforma, ClaseCuenta tipocuenta)
        {
            if (proforma == null) return null;
            proforma nueva = (proforma)proforma.Clone();
            nueva.inumfactura = -1;
            nueva.tipoprof = (int)tipocuenta;
            nueva.fecha = System.DateTime.Today;
            nueva.totacuenta = 0;
            nueva.fracobrada = 0;
            nueva.fechacobro = null;
            nueva.facturada = 0;
            nueva.inumfacturada = null;
            nueva.yearfacturada = null;
            nueva.codsubusufacturada = null;
            nueva.seriefacturada = null;
            return nueva;
        }
    }
}
