/*
 * Builds the totals summary for the invoice concepts tab as a dictionary that maps a sign-prefixed
 * label to a formatted amount, and looks up Excel labels from a cached table. Amounts are summed
 * from Conceptos by concept type (stipo). The configuration flags decide which groups are counted
 * and which rows appear. CalcularDescuento and DctoLinea supply the discount row. The final
 * "Saldo" row adds or subtracts each group by the sign shown in its label.
 */
using Controles.IxraLix;
using DevExpress.UserSkins;
using Microsoft.Office.Interop.Word;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Comun.Facturas.Clases;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using Comun.AppContext;
using DevExpress.XtraGrid.Columns;
using Document = Microsoft.Office.Interop.Word.Document;


namespace Comun.Facturas.Pestañas
{
    public partial class pnlConceptos : MNUserControl
    {

        /// <summary>
        /// Matches the "campo" column case-insensitively under the current culture. It falls back
        /// to the default both when no row matches and when the matched row's "etiqueta" is null.
        /// </summary>
        private string BuscarEtiqueta(string campo, string valorPorDefecto)
        {
            var etiqueta = CacheEtiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), campo, StringComparison.CurrentCultureIgnoreCase));

            return etiqueta?.Field<string>("etiqueta") ?? valorPorDefecto;
        }

        #region Cálculos

        /// <summary>
        /// Sums the column only over the rows that pass the DefaultView's current RowFilter, and
        /// uses 0 when the helper yields null.
        /// </summary>
        private decimal Compute(string campo) {
            return FactoriaConexionSqlServer.getNullableDecimal(
                _tabla.Compute($"SUM({campo})", _tabla.DefaultView.RowFilter)) ?? 0m;
        }

        /// <summary>
        /// These three build the sign prefix put on indicator labels by formatting MASCARA_SIGNO
        /// with "+", "-" or "=".
        /// </summary>
        private string mas  { get => string.Format(MASCARA_SIGNO, "+"); }
        private string menos{ get => string.Format(MASCARA_SIGNO, "-"); }
        private string igual{ get => string.Format(MASCARA_SIGNO, "="); }

        /// <summary>
        /// Cálculo del descuento en líneas
        ///  True:   solo aplica el descuento a las que estén sin facturar
        ///  False:  aplica el descuento a todas las líneas, incluso las facturadas        
        /// </summary>
        /// <returns></returns>
        private decimal DctoLinea(List<Concepto> conceptos, bool aplicarSoloNoFacturados = false) {
            // A line counts as not invoiced when both inumfactura and yearfact are null or not
            // positive.
            List<Concepto> linParaDcto = aplicarSoloNoFacturados ? conceptos.Where(c => (c.inumfactura ?? 0) <= 0 && (c.yearfact ?? 0) <= 0).ToList() : conceptos;

            decimal acum = 0;
            foreach (var item in linParaDcto) {
                // The header discount is rounded to cents on its own, for example amount 100 with
                // descuento 10 gives 10.00.
                decimal descuentoCabecera = Math.Round(item.ImporteCalculado * (item.descuento / 100), 2);

                // The line discount applies to every selected line, after the header discount.
                // Example: amount 100, descuento 10, dcto 5 gives 10 + round(90 × 0.05) = 14.50.
                decimal? descuentoLinea = Math.Round((item.ImporteCalculado - descuentoCabecera) * ((item.dcto ?? 0) / 100), 2);

                acum += descuentoCabecera +  (descuentoLinea ?? 0);
            }
            return acum;
        }

        /// <summary>
        /// With any DESCUENTO concept present, the discount is their summed amount plus the line
        /// discounts of honorarios, gastos and anticipos that are not yet invoiced. For example, a
        /// DESCUENTO of 20 and one open honorario discounted 14.50 give 34.50. With no DESCUENTO,
        /// the line discounts of all those lines count, invoiced ones included.
        /// </summary>
        private decimal CalcularDescuento() {
            
            List<Concepto> conceptosDescuento = Conceptos.Where(x => (x.stipo == "DESCUENTO")).ToList();
            List<Concepto> conceptosGastosSuplidos = Conceptos.Where(x => x.stipo == "HONORARIO" || x.stipo == "GASTO" || x.stipo == "ANTICIPO").ToList();

            // Descuento General
                // Solo aplica descuento a las líneas sin facturar
            var _dcto =
                (conceptosDescuento.Count > 0 ? conceptosDescuento.Sum(x => x.ImporteCalculado) + DctoLinea(conceptosGastosSuplidos, true) : DctoLinea(conceptosGastosSuplidos, false));

            return _dcto;
        }
        
        
        /// <summary>
        /// Método que creará un diccionario con los indicadores con la mascara indicada
        /// </summary>
        /// <param name="conCobros">Determina si mostrará los cobros existentes</param>
        /// <param name="provSolicitadas">Determina si mostrará las provisiones solicitadas</param>
        /// <param name="conVarios">Si el indicador saldo varios estará disponible</param>
        /// <param name="conGasto">Determina si mostrará los gastos</param>
        /// <returns></returns>
        private Dictionary<string, string> ObtenerIndicadoresTotales(bool conCobros = false, bool provSolicitadas = false, bool conVarios = false, bool conGasto = true)
        {
            // When this flag is off, provisions, suplidos (GASTO) and requested-provider amounts
            // stay at 0, so their rows are not added and they drop out of the saldo.
            bool proveedoresSupl = configuracion.bverprovsup == 1;
            bool anticipos = configuracion.bveranticipo;

            // These are the tax base lines for IVA and IRPF, without provisions, gastos, varios or
            // requested-provision lines.
            var noProvAsup = Conceptos.Where(x =>
                x.stipo != "PROVISION" &&
                x.stipo != "GASTO" &&
                x.stipo != "VARIOS" && 
                (x.subtipo == null || x.subtipo != (int)Modelo.Servicios.ServicioFacturacion.SubtipoProvision.Solicitada));

            decimal indVarios = 0;
            // The varios balance is computed when either condition holds, but its row is shown
            // only when both hold, and the saldo adds it whenever bversaldovarios is set.
            if (conVarios || configuracion.bversaldovarios) {


                decimal _activo = Convert.ToDecimal(Conceptos.Where(x => x.stipo == "VARIOS" && ((x.subtipo == null || (x.subtipo != (int)Modelo.Servicios.ServicioFacturacion.SubtipoProvision.Solicitada)) && x.importeEntrada > 0)).Sum(x => x.importeEntrada));
                decimal _pasivo = Convert.ToDecimal(Conceptos.Where(x => x.stipo == "VARIOS" && ((x.subtipo == null || (x.subtipo != (int)Modelo.Servicios.ServicioFacturacion.SubtipoProvision.Solicitada)) && (x.importeEntrada ?? 0) == 0)).Sum(x => x.importeventa));


                // For example, pasivo 50 (importeventa of varios with no entrada) minus activo 30
                // (positive entradas) gives 20.
                indVarios = _pasivo - _activo;
            }
            decimal indPte = 0;
            decimal acuCobros = Convert.ToDecimal(Conceptos.Where(x => x.stipo == "COBRO" &&
                (x.importeEntrada ?? 0) != 0).Sum(x => x.ImporteCalculado));

            decimal acuCobrosSinFactura = Convert.ToDecimal(Conceptos.Where(x =>
                x.stipo == "COBRO" && (x.importeEntrada ?? 0) == 0).Sum(x => x.ImporteCalculado));

            // Cobros that have an importeEntrada count positive, and cobros without one are
            // subtracted.
            indPte = acuCobros - acuCobrosSinFactura;

            // Honorarios flagged honogasto == 1 are left out here and counted as gastos2 instead.
            decimal honos = Conceptos.
                Where(x => x.stipo == "HONORARIO" && x.honogasto != 1).
                Sum(x => x.ImporteCalculado);

            decimal provisiones = proveedoresSupl ? Conceptos.Where(x => x.stipo == "PROVISION").Sum(x => x.ImporteCalculado) : 0;
            decimal gastosProveedor = proveedoresSupl ? Conceptos.Where(x => x.stipo == "VARIOS" && ( x.subtipo == (int)Modelo.Servicios.ServicioFacturacion.SubtipoProvision.Solicitada)).Sum(x => x.ImporteCalculado) : 0;
            decimal gastos = proveedoresSupl ? Conceptos.Where(x => x.stipo == "GASTO").Sum(x => x.ImporteCalculado) : 0;
            decimal anticip = anticipos ? Conceptos.Where(x => x.stipo == "ANTICIPO").Sum(x => x.ImporteCalculado) : 0;
            decimal gastos2 = Conceptos.
                Where(x => x.stipo == "HONORARIO" && x.honogasto == 1).
                Sum(x => x.ImporteCalculado);

            // Tax is taken from precio after both discounts and is not rounded. For example,
            // precio 100, dcto 5, descuento 10 and iva 21 give 100 × 0.95 × 0.90 × 0.21 = 17.955.
            // A null iva adds 0.
            var ivas = noProvAsup.Sum(x =>
            {
                return ((x.precio * (1m - ((x.dcto ?? 0) / 100)) * (1m - (x.descuento / 100))) * ((decimal?)x.iva / 100) ) ?? 0m;
            });
            var irpf = noProvAsup.Sum(x =>
            {
                return ((x.precio * (1m - ((x.dcto ?? 0) / 100)) * (1m - (x.descuento / 100))) * ((decimal?)x.irpf / 100)) ?? 0m;
            });

            decimal dcto = CalcularDescuento();

            Dictionary<string, string> indicadores = new Dictionary<string, string>();

            // Articles use the raw precio, not ImporteCalculado.
            decimal importeArticulos = Conceptos.Where(x => x.stipo == "ARTICULO").Sum(x => x.precio);

            // The requested-provisions row needs the provider flag, vertiposprov and
            // provSolicitadas together.
            if (proveedoresSupl && configuracion.vertiposprov & provSolicitadas) indicadores.Add("Prov. solicitadas", gastosProveedor.ToString(MASK));
            indicadores.Add($"{AppContext.AppContext.EtiquetasIni.EtiqHonorarios(configuracion, true)}", honos.ToString(MASK));
            if(conGasto)indicadores.Add($"{mas}Gastos", gastos2.ToString(MASK));
            if (configuracion.bverArticulos == 1) indicadores.Add(mas + $"{AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion, true)}", importeArticulos.ToString(MASK));
            if (proveedoresSupl) indicadores.Add($"{mas}Suplidos", gastos.ToString(MASK));
            if (anticipos) indicadores.Add($"{mas}Anticipos", anticip.ToString(MASK));
            indicadores.Add($"{menos}Descuento", dcto.ToString(MASK));
            indicadores.Add($"{mas}IVA", ivas.ToString(MASK));
            indicadores.Add($"{menos}IRPF", irpf.ToString(MASK));
            // When vertiposprov and provSolicitadas are both true, the provisions row is labelled
            // as received, to pair with the requested row above.
            if (proveedoresSupl) indicadores.Add($"{menos}" + (configuracion.vertiposprov & provSolicitadas? "Prov. Recibidas": "Provisiones"), provisiones.ToString(MASK));
            if (conCobros)  indicadores.Add($"{menos}Cobros", indPte.ToString(MASK));
            if (conVarios && configuracion.bversaldovarios)
                indicadores.Add($"{mas}Varios", indVarios.ToString(MASK));
            
            // Articles and the cobros balance always enter the saldo, even when their rows were
            // not added. For example, honos 200, dcto 20, IVA 37.80 and IRPF 30, with the rest 0,
            // give 187.80.
            var saldo = (honos + importeArticulos + gastos2 - dcto + anticip + gastos - provisiones + ivas - irpf  - indPte);
            if(configuracion.bversaldovarios) saldo += indVarios;
            indicadores.Add(igual + "Saldo", saldo.ToString(MASK));
           
            return indicadores;
        }

         
        #endregion

    }
}
