/*
 * Shows invoice totals as a single row of boxes, each pairing a title label with an amount label.
 * The constructor builds the boxes and indexes the amount labels by title. Inicializar stores the
 * configuration and decides whether the IRPF box is visible. CargarDatos with a list sorts each
 * account into a bucket and sums the buckets. It then calls the numeric CargarDatos, which
 * computes Total and writes every label.
 */
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
    /// <summary>
    /// Totales de la factura: suplidos, base, anticipos, descuento, IVA, IRPF, provisiones y total,
    /// con el mismo cálculo del total que la cabecera de la factura.
    /// </summary>
    public class pnlTotalesFactura : Controles.IxraLix.MNUserControl
    {
        private config configuracion;
        private ClaseCuenta tipoFactura;
        private readonly FlowLayoutPanel pnlValores;
        /// <summary>
        /// Maps each title constant to its amount label. The constants are also the on-screen
        /// titles, so changing the text of one changes both the display and the lookup key.
        /// </summary>
        private readonly Dictionary<string, Label> valores = new Dictionary<string, Label>();

        private const string SUPLIDOS = "Suplidos";
        private const string DERECHOS = "Base Imponible";
        private const string ANTICIPOS = "Anticipos";
        private const string DESCUENTO = "Descuento";
        private const string IVA = "I.V.A.";
        private const string IRPF = "I.R.P.F.";
        private const string PROVISIONES = "Provisiones";
        private const string TOTAL = "Total";

        /// <summary>
        /// Only the numeric CargarDatos sets this, and it is always rounded.
        /// </summary>
        public decimal Total { get; private set; }

        public pnlTotalesFactura()
        {
            // Turning off WrapContents keeps all eight boxes in one row rather than wrapping them.
            pnlValores = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Name = "pnlValores" };
            foreach (string nombre in new[] { SUPLIDOS, DERECHOS, ANTICIPOS, DESCUENTO, IVA, IRPF, PROVISIONES, TOTAL })
            {
                Panel pnl = new Panel { Size = new Size(110, 50), Name = "pnl" + nombre };
                Label lblTitulo = new Label { Text = nombre, AutoSize = false, Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleRight };
                Label lblValor = new Label { Text = "0,00", AutoSize = false, Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleRight };
                pnl.Controls.Add(lblValor);
                // With Dock Top, the control added last is docked first, so the title ends up
                // above the amount.
                pnl.Controls.Add(lblTitulo);
                pnlValores.Controls.Add(pnl);
                valores.Add(nombre, lblValor);
            }
            Controls.Add(pnlValores);
        }

        public void Inicializar(config configuracion, ClaseCuenta tipoFactura)
        {
            this.configuracion = configuracion;
            this.tipoFactura = tipoFactura;
            // Parent is the box around the IRPF amount. A null configuration leaves it visible;
            // otherwise bverfactirpf must be 1.
            valores[IRPF].Parent.Visible = configuracion == null || configuracion.bverfactirpf == 1;
        }

        /// <summary>
        /// Totales a partir de las líneas: los gastos son suplidos, las provisiones restan por su
        /// entrada, y los descuentos y anticipos se acumulan aparte como en la factura. Los importes
        /// de IVA, IRPF y descuento de cada línea son los que guarda su línea de factura
        /// (cubrirLinefactConDatosDeCuenta); IVA e IRPF se redondean por cuenta, como en la cabecera.
        /// </summary>
        public void CargarDatos(List<ICuenta> conceptos)
        {
            // With a null or empty list, every bucket stays at zero and Total becomes 0.
            decimal suplidos = 0, derechos = 0, anticipos = 0, dcto = 0, iva = 0, irpf = 0, provisiones = 0;
            // IVA and IRPF are grouped by account so each account's sum is rounded once.
            Dictionary<string, decimal> ivas = new Dictionary<string, decimal>(), irpfs = new Dictionary<string, decimal>();
            if (conceptos != null)
            {
                foreach (ICuenta cuenta in conceptos)
                {
                    TipoCuenta tipo = Modelo.Factorias.Servicios.ServicioFacturacion.getTipoCuenta(cuenta);
                    if (tipo == TipoCuenta.PROVISION)
                    {
                        provisiones += cuenta.fentradaseuro ?? 0;
                        continue;
                    }
                    // && binds tighter than ||. A SUPLIDO always counts here; a GASTO counts only
                    // when stipo is "GASTO". Suplidos add no IVA, IRPF or discount.
                    if (tipo == TipoCuenta.SUPLIDO || tipo == TipoCuenta.GASTO && cuenta.stipo == "GASTO")
                        suplidos += cuenta.fsalidaseuro ?? 0;
                    else
                    {
                        linefact linea = new linefact();
                        // The temporary line takes its IVA, IRPF and discount figures from the
                        // same routine that fills the invoice's lines.
                        ILinefact.cubrirLinefactConDatosDeCuenta(linea, cuenta);
                        // Advance (anticipo) and discount accounts also reach this branch, so
                        // their outgoing amount is part of the base as well.
                        derechos += cuenta.fsalidaseuro ?? 0;
                        Acumular(ivas, linea.ctaiva, linea.TotalIvaEuro);
                        Acumular(irpfs, linea.ctairpf, linea.TotalIrpfEuro);
                        // This adds the line's own discount. Discount-type accounts also add their
                        // outgoing amount on the next lines.
                        dcto += linea.TotalDctoEuro ?? 0;
                        if (tipo == TipoCuenta.ANTICIPO) anticipos += cuenta.fsalidaseuro ?? 0;
                        else if (tipo == TipoCuenta.DESCUENTO) dcto += cuenta.fsalidaseuro ?? 0;
                    }
                }
            }
            // Rounding per account, not per line, can change cents. With cent rounding, 0.333 +
            // 0.333 on one account gives 0.67, while rounding each line gives 0.66.
            foreach (decimal importe in ivas.Values) iva += Contabilidad.redondearEuros(importe);
            foreach (decimal importe in irpfs.Values) irpf += Contabilidad.redondearEuros(importe);
            // The discount is rounded once over its whole sum. Advances are passed along for
            // display only.
            CargarDatos(suplidos, derechos, anticipos, Contabilidad.redondearEuros(dcto), iva, irpf, provisiones);
        }

        private static void Acumular(Dictionary<string, decimal> porCuenta, string cuenta, decimal? importe)
        {
            // Lines with no account share the empty-string group, and a null amount adds 0.
            string clave = cuenta ?? string.Empty;
            porCuenta[clave] = (porCuenta.TryGetValue(clave, out decimal suma) ? suma : 0) + (importe ?? 0);
        }

        public void CargarDatos(decimal suplidos, decimal derechos, decimal anticipos, decimal dcto, decimal iva, decimal irpf, decimal provisiones)
        {
            // Advances are not part of this sum. Example: suplidos 10, base 100, IVA 21, IRPF 15,
            // discount 5, provisions 20 give 91.00.
            Total = Contabilidad.redondearEuros(suplidos + derechos + iva - irpf - dcto - provisiones);
            // N2 formats with the current culture's separators, with two decimals.
            valores[SUPLIDOS].Text = suplidos.ToString("N2");
            valores[DERECHOS].Text = derechos.ToString("N2");
            valores[ANTICIPOS].Text = anticipos.ToString("N2");
            valores[DESCUENTO].Text = dcto.ToString("N2");
            valores[IVA].Text = iva.ToString("N2");
            valores[IRPF].Text = irpf.ToString("N2");
            valores[PROVISIONES].Text = provisiones.ToString("N2");
            valores[TOTAL].Text = Total.ToString("N2");
        }
    }
}
