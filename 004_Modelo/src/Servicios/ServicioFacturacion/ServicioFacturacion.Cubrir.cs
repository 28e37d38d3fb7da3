using System;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioFacturacion
{
    /// <summary>
    /// Filling in the header fields of an invoice, pro-forma or quote that the caller left empty.
    /// </summary>
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Header totals that are still null become 0, so the document can be stored before its
        /// lines are added and its totals recalculated.
        /// </summary>
        public void CubrirCamposObligatorios(IFactura factura)
        {
            factura.iva = factura.iva ?? 0;
            factura.irpf = factura.irpf ?? 0;
            factura.dcto = factura.dcto ?? 0;
            factura.totalsuplidos = factura.totalsuplidos ?? 0;
            factura.totalderechos = factura.totalderechos ?? 0;
            factura.totalprovisiones = factura.totalprovisiones ?? 0;
            factura.totalsuplidoseuro = factura.totalsuplidoseuro ?? 0;
            factura.totalderechoseuro = factura.totalderechoseuro ?? 0;
            factura.totalprovisioneseuro = factura.totalprovisioneseuro ?? 0;
            factura.TotalIva = factura.TotalIva ?? 0;
            factura.TotalIRPF = factura.TotalIRPF ?? 0;
            factura.TotalDcto = factura.TotalDcto ?? 0;
            factura.Total = factura.Total ?? 0;
            factura.TotalIvaEuro = factura.TotalIvaEuro ?? 0;
            factura.TotalIrpfeuro = factura.TotalIrpfeuro ?? 0;
            factura.TotalDctoEuro = factura.TotalDctoEuro ?? 0;
            factura.TotalEuro = factura.TotalEuro ?? 0;
            factura.totalsuplidosext = factura.totalsuplidosext ?? 0;
            factura.totalderechosext = factura.totalderechosext ?? 0;
            factura.totalivaext = factura.totalivaext ?? 0;
            factura.totalirpfext = factura.totalirpfext ?? 0;
            factura.totalprovisionesext = factura.totalprovisionesext ?? 0;
            factura.totalext = factura.totalext ?? 0;
            factura.totalhonoeuro = factura.totalhonoeuro ?? 0;
            factura.totalhonoext = factura.totalhonoext ?? 0;
            factura.totarticuloeuro = factura.totarticuloeuro ?? 0;
            factura.totarticuloext = factura.totarticuloext ?? 0;
            factura.totalgastoeuro = factura.totalgastoeuro ?? 0;
            factura.totalgastoext = factura.totalgastoext ?? 0;
            factura.totaldctoext = factura.totaldctoext ?? 0;
        }

        /// <summary>
        /// An invoice without a date is dated today; its invoice year follows the date when it was
        /// not given.
        /// </summary>
        public void CubrirFechaFactura(string instancia, int numEmpresa, facturas factura)
        {
            factura.fecha = DateTime.Today;
            if (factura.yearfact <= 0)
                factura.yearfact = factura.fecha.Value.Year;
        }

        /// <summary>
        /// Gives the invoice the next number of its series and year (obtenerContadorFactura).
        /// </summary>
        public void CubrirNumeroFactura(string instancia, int numEmpresa, facturas factura)
        {
            if (factura.yearfact <= 0)
                factura.yearfact = (factura.fecha ?? DateTime.Today).Year;
            factura.inumfactura = obtenerContadorFactura(instancia, numEmpresa, ClaseCuenta.OFICIAL, factura.serie, factura.yearfact);
        }

        /// <summary>
        /// Fills the ledger accounts of the document for client cliente: the client's own accounts
        /// first, then the company's accounting setup of the year, then a default account built from
        /// the plan prefix (705 sales, 430 client). VAT and withholding rates are read from the
        /// account's tax type. With soloVacias, accounts the document already has are kept.
        /// </summary>
        public void CubrirCtasContablesFactura(string instancia, int numEmpresa, IFactura factura, clientes cliente, bool soloVacias)
        {
            DateTime fecha = (factura as facturas)?.fechaconta ?? factura.fecha ?? DateTime.Today;
            int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, fecha.Year);
            cueconta cuentasEmpresa = obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
            config configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            if (!soloVacias || string.IsNullOrEmpty(factura.ctaiva))
            {
                string ctaiva = !string.IsNullOrEmpty(cliente?.ctaiva) ? cliente.ctaiva : cuentasEmpresa?.iva;
                if (!string.IsNullOrEmpty(ctaiva))
                {
                    factura.ctaiva = ctaiva;
                    DataRow tipoIva = obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaiva);
                    if (tipoIva != null)
                    {
                        factura.poriva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["iva"]) ?? 0);
                        if (FactoriaConexionSqlServer.getNullableBool(tipoIva["recargo"]) == true)
                            factura.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["recequ"]) ?? 0);
                    }
                }
            }

            if ((!soloVacias || string.IsNullOrEmpty(factura.ctairpf)) && !string.IsNullOrEmpty(cliente?.ctairpf))
            {
                factura.ctairpf = cliente.ctairpf;
                DataRow tipoIrpf = obtenerTipoIrpf(instancia, numEmpresa, ejercicio, cliente.ctairpf);
                if (tipoIrpf != null)
                    factura.irpf = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIrpf["irpf"]) ?? 0);
            }

            if (!soloVacias || string.IsNullOrEmpty(factura.ctahono))
            {
                if (!string.IsNullOrEmpty(cliente?.ctaventas))
                    factura.ctahono = cliente.ctaventas;
                else if (!string.IsNullOrEmpty(cuentasEmpresa?.derechos))
                    factura.ctahono = cuentasEmpresa.derechos;
                else
                    factura.ctahono = construirCuentaContable(configuracion, "705");
            }

            if (!soloVacias || string.IsNullOrEmpty(factura.cueconcli))
            {
                if (!string.IsNullOrEmpty(cliente?.cuencont))
                    factura.cueconcli = cliente.cuencont;
                else
                    factura.cueconcli = construirCuentaContable(configuracion, "430");
            }
        }

        /// <summary>
        /// A document without a payment method takes the client's.
        /// </summary>
        public void CubrirFormaCobroFactura(IFactura factura, clientes cliente)
        {
            if (string.IsNullOrEmpty(factura.formapago) && !string.IsNullOrEmpty(cliente?.formapago))
                factura.formapago = cliente.formapago;
        }
    }
}
