/*
 * Recalculates the stored totals of an invoice or proforma after one of its lines is added,
 * changed or removed, then saves the document and creates its associated discount account. Running
 * totals start from the document's current values, or from zero for a new document. The line's
 * amounts are added, or subtracted for a removal, according to its concept type and the account
 * type, and the results are written back onto the same object. Euro VAT and withholding, and with
 * bcalculoportotal 1 the grand totals too, can instead come from helper methods. The object is
 * then persisted through the matching DAO, and the discount account is created only after the save
 * succeeds.
 */
using System;
using System.Web;
using Modelo.Entidades;
using Modelo;
using Modelo.Conversores;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Returns OK on success. It returns NOT_AFFECTED when the update touches no row and
        /// DAO_UPDATE_FACTURAS when the update throws; in both of those cases the in-memory totals
        /// are already overwritten and no discount account is created. An IFactura that is neither
        /// facturas nor proforma is never saved, yet still reaches the discount step and returns
        /// OK, unless bcalculoportotal is 1.
        /// </summary>
        private ModelResult recalcularFacturaConLinefact(string instancia, int numEmpresa, IFactura factura, ILinefact lineaFactura, TipoCuenta tipo, bool esEliminacion = false, bool recalcularTotalmenteIva = true, bool esNueva = false)
        {
            /*Si en la tabla factexp el parámetro calculoportotal = valor 0, sólo se tiene en cuenta los parámetros finales
             * Si el valor es 1, sí se tienen en cuenta cada uno de los parámetros para calcularnos el propio final
                19/07/2021 pasa al servicio
            */
            int multiplicador = esEliminacion ? -1 : 1; //si la línea se está eliminando, los cálculos los haremos en negativo
            // Plain names accumulate the base amounts (salida and entrada fields), the H suffix
            // the euro fields, and the C suffix the ext fields. Only the C totals and the category
            // totals are written back exactly as accumulated.
            decimal totalSuplidos = 0;
            decimal totalDerechos = 0;
            decimal totalProvisiones = 0;
            decimal totalIva = 0;
            decimal totalIrpf = 0;
            decimal totalSuplidosH = 0;
            decimal totalDerechosH = 0;
            decimal totalProvisionesH = 0;
            decimal totalIvaH = 0;
            decimal totalIrpfH = 0;
            decimal totalSuplidosC = 0;
            decimal totalDerechosC = 0;
            decimal totalIvaC = 0;
            decimal totalIrpfC = 0;
            decimal totalProvisionesC = 0;
            decimal totalHonoEuro = 0;
            decimal totalHonoExt = 0;
            decimal totalArtEuro = 0;
            decimal totalArtExt = 0;
            decimal totalDtoEuro = 0;
            decimal totalDtoExt = 0;
            decimal totalGastoEuro = 0;
            decimal totalGastoExt = 0;
            decimal totalAnticipo = 0;

            // With esNueva true every total starts at zero, so the document's previous totals are
            // discarded and the result reflects this single line alone.
            if (!esNueva)
            {
                //iniciamos los totales de la factura a piñón antes de recalcular los totales
                totalSuplidos = factura.totalsuplidos ?? decimal.Zero;
                totalDerechos = factura.totalderechos ?? decimal.Zero;
                totalProvisiones = factura.totalprovisiones ?? decimal.Zero;
                totalIva = factura.TotalIva ?? decimal.Zero;
                totalIrpf = factura.TotalIRPF ?? decimal.Zero;
                totalSuplidosH = factura.totalsuplidoseuro ?? decimal.Zero;
                totalDerechosH = factura.totalderechoseuro ?? decimal.Zero;
                totalProvisionesH = factura.totalprovisioneseuro ?? decimal.Zero;
                totalIvaH = factura.TotalIvaEuro ?? decimal.Zero;
                totalIrpfH = factura.TotalIrpfeuro ?? decimal.Zero;
                totalSuplidosC = factura.totalsuplidosext ?? decimal.Zero;
                totalDerechosC = factura.totalderechosext ?? decimal.Zero;
                totalIvaC = factura.totalivaext ?? decimal.Zero;
                totalIrpfC = factura.totalirpfext ?? decimal.Zero;
                totalProvisionesC = factura.totalprovisionesext ?? decimal.Zero;
                totalHonoEuro = factura.totalhonoeuro ?? decimal.Zero;
                totalHonoExt = factura.totalhonoext ?? decimal.Zero;
                totalArtEuro = factura.totarticuloeuro ?? decimal.Zero;
                totalArtExt = factura.totarticuloext ?? decimal.Zero;
                totalDtoEuro = factura.TotalDctoEuro ?? decimal.Zero;
                totalDtoExt = factura.totaldctoext ?? decimal.Zero;
                totalGastoEuro = factura.totalgastoeuro ?? decimal.Zero;
                totalGastoExt = factura.totalgastoext ?? decimal.Zero;
                totalAnticipo = factura.totanticipos ?? decimal.Zero;
            }
            
            //ojo que ya lo sumamos o lo restamos a como viene de inicio
            //gastos
            if (lineaFactura.tipo == TipoConcepto.GASTO)
            {
                // A null line amount counts as zero, so the running total is left unchanged. The
                // same holds in every accumulation written this way below.
                totalSuplidos = totalSuplidos + multiplicador * (lineaFactura.salida ?? decimal.Zero);
                totalSuplidosH = totalSuplidosH + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                totalSuplidosC = totalSuplidosC + multiplicador * (lineaFactura.salidaext ?? decimal.Zero);
            }
            //honorarios,anticipos,suplidos,derechos
            else if (lineaFactura.tipo == TipoConcepto.HONORARIO || lineaFactura.tipo == TipoConcepto.ANTICIPO)
            {
                // Honorarios and anticipos count as derechos, together with their VAT, withholding
                // and euro discount. For example, removing a line with salidaeuro 100 and
                // TotalIvaEuro 21 lowers totalDerechosH by 100 and totalIvaH by 21.
                totalDerechos = totalDerechos + multiplicador * (lineaFactura.salida ?? decimal.Zero);
                totalDerechosH = totalDerechosH + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                totalDerechosC = totalDerechosC + multiplicador * (lineaFactura.salidaext ?? decimal.Zero);
                totalIva = totalIva + multiplicador * (lineaFactura.TotalIva ?? decimal.Zero);
                totalIrpf = totalIrpf + multiplicador * (lineaFactura.TotalIrpf ?? decimal.Zero);
                totalIvaH = totalIvaH + multiplicador * (lineaFactura.TotalIvaEuro ?? decimal.Zero);
                totalIrpfH = totalIrpfH + multiplicador * (lineaFactura.TotalIrpfEuro ?? decimal.Zero);
                totalDtoEuro = totalDtoEuro + multiplicador * (lineaFactura.TotalDctoEuro ?? decimal.Zero);
                // The ext VAT and withholding are not read from the line. Each is the line's
                // rounded ext amount multiplied by its Iva or Irpf value.
                totalIvaC = totalIvaC + multiplicador * Contabilidad.redondearEuros(lineaFactura.salidaext ?? decimal.Zero) * (lineaFactura.Iva ?? decimal.Zero);
                totalIrpfC = totalIrpfC + multiplicador * Contabilidad.redondearEuros(lineaFactura.salidaext ?? decimal.Zero) * (lineaFactura.Irpf ?? decimal.Zero);

                // The account type adds the amount to one extra category on top of derechos. With
                // DESCUENTO, salidaeuro is added to totalDtoEuro in addition to the line's
                // TotalDctoEuro already added above.
                if (tipo == TipoCuenta.ANTICIPO)
                {
                    totalAnticipo = totalAnticipo + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                }
                else if (tipo == TipoCuenta.DESCUENTO)
                {
                    totalDtoEuro = totalDtoEuro + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                    totalDtoExt = totalDtoExt + multiplicador * (lineaFactura.salidaext ?? decimal.Zero);
                }
                else if (tipo == TipoCuenta.GASTO)
                {
                    totalGastoEuro = totalGastoEuro + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                    totalGastoExt = totalGastoExt + multiplicador * (lineaFactura.salidaext ?? decimal.Zero);
                }
                else if (tipo == TipoCuenta.ARTICULOS)
                {
                    totalArtEuro = totalArtEuro + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                    totalArtExt = totalArtExt + multiplicador * (lineaFactura.salidaext ?? decimal.Zero);
                }
                else if (tipo == TipoCuenta.HONORARIO)//honorario y provisión de honorarios
                {
                    totalHonoEuro = totalHonoEuro + multiplicador * (lineaFactura.salidaeuro ?? decimal.Zero);
                    totalHonoExt = totalHonoExt + multiplicador * (lineaFactura.salidaext ?? decimal.Zero);
                }
            }
            else if (lineaFactura.tipo == TipoConcepto.PROVISION)
            {
                // Provisions read the entrada fields instead of salida, and are later subtracted
                // in every grand total.
                totalProvisiones = totalProvisiones + multiplicador * (lineaFactura.entrada ?? decimal.Zero);
                totalProvisionesH = totalProvisionesH + multiplicador * (lineaFactura.entradaeuro ?? decimal.Zero);
                totalProvisionesC = totalProvisionesC + multiplicador * (lineaFactura.entradaext ?? decimal.Zero);
            }

            // The base discount is not accumulated separately. It is derived from the euro
            // discount through the same fixed factor later applied to VAT, withholding and, with
            // bcalculoportotal 1, to derechos.
            factura.totalsuplidos = totalSuplidos;
            factura.totalderechos = totalDerechos;
            factura.totalprovisiones = totalProvisiones;
            factura.TotalDcto = Contabilidad.redondear(totalDtoEuro * 166.386M);
            factura.totalsuplidoseuro = totalSuplidosH;
            factura.totalderechoseuro = totalDerechosH;
            factura.totalprovisioneseuro = totalProvisionesH;
            factura.TotalDctoEuro = Contabilidad.redondearEuros(totalDtoEuro);
            // Either flag forces euro VAT and withholding to be computed again by the helpers. The
            // running totals totalIvaH and totalIrpfH are used only when recalcularTotalmenteIva
            // is false and bcalculoportotal is not 1.
            if (recalcularTotalmenteIva || factura.bcalculoportotal == 1)
            {
                // For facturas the key includes serie, and for proforma it includes tipoprof. The
                // boolean argument selects withholding (true) or VAT (false). Any other IFactura
                // keeps its previous euro VAT and withholding here.
                if (factura is facturas)
                {
                    var fact = (facturas)factura;

                    factura.TotalIvaEuro = CalcularFacturaIvaIrpfEuro(instancia, numEmpresa, fact.inumfactura, fact.yearfact, fact.codsubusu, fact.serie, false, fact.bcalculoportotal == 1);
                    factura.TotalIrpfeuro = CalcularFacturaIvaIrpfEuro(instancia, numEmpresa, fact.inumfactura, fact.yearfact, fact.codsubusu, fact.serie, true, fact.bcalculoportotal == 1);  
                }
                else if (factura is proforma)
                {
                    var profm = (proforma)factura;

                    factura.TotalIvaEuro = CalcularProformaIvaIrpfEuro(instancia, numEmpresa, profm.inumfactura, profm.yearfact, profm.codsubusu, profm.tipoprof, false, profm.bcalculoportotal == 1);
                    factura.TotalIrpfeuro = CalcularProformaIvaIrpfEuro(instancia, numEmpresa, profm.inumfactura, profm.yearfact, profm.codsubusu, profm.tipoprof, true, profm.bcalculoportotal == 1);
                }
                
            }
            else
            {

                factura.TotalIvaEuro = Contabilidad.redondearEuros(totalIvaH);
                factura.TotalIrpfeuro = Contabilidad.redondearEuros(totalIrpfH);
            }
            
            // The base VAT and withholding always come from the euro values set just above. As a
            // result, the running totalIva and totalIrpf never reach the document.
            factura.TotalIva = Contabilidad.redondear((factura.TotalIvaEuro ?? decimal.Zero) * 166.386M);
            factura.TotalIRPF = Contabilidad.redondear((factura.TotalIrpfeuro ?? decimal.Zero) * 166.386M);

            // In this mode the helpers provide the base and euro totals, the false and true
            // arguments choosing which is which. Derechos in euros are then derived from the euro
            // total and the other euro components instead of the running sum, and the base
            // derechos follow from them through the fixed factor.
            if (factura.bcalculoportotal == 1)
            {
                //total factura
                IFactura facturaTotales = null;
                
                if (factura is facturas)
                {
                    facturaTotales = (facturas)factura;
                                                            
                    factura.Total = obtenerTotalFacturaPorTotales(instancia, numEmpresa, facturaTotales.inumfactura, facturaTotales.yearfact, facturaTotales.codsubusu, ((facturas)facturaTotales).serie, false);
                    factura.TotalEuro = obtenerTotalFacturaPorTotales(instancia, numEmpresa, facturaTotales.inumfactura, facturaTotales.yearfact, facturaTotales.codsubusu, ((facturas)facturaTotales).serie, true);
                }
                else
                {
                    // Anything that is not facturas is cast to proforma here, so any other
                    // IFactura with bcalculoportotal 1 throws InvalidCastException, which the try
                    // block below does not cover.
                    facturaTotales = (proforma)factura;
                                        
                    factura.Total = obtenerTotalProformaPorTotales(instancia, numEmpresa, facturaTotales.inumfactura, facturaTotales.yearfact, facturaTotales.codsubusu, ((proforma)facturaTotales).tipoprof, false);
                    factura.TotalEuro = obtenerTotalProformaPorTotales(instancia, numEmpresa, facturaTotales.inumfactura, facturaTotales.yearfact, facturaTotales.codsubusu, ((proforma)facturaTotales).tipoprof, true);
                }
                
                factura.totalderechoseuro =AjustarTotalDerechosPorTotales(factura.TotalEuro ?? decimal.Zero,factura.totalsuplidoseuro ?? decimal.Zero, factura.TotalIvaEuro ?? decimal.Zero, factura.TotalIrpfeuro ?? decimal.Zero, factura.TotalDctoEuro ?? decimal.Zero, factura.totalprovisioneseuro ?? decimal.Zero);
                //Por problemas de redondeo respecto al metodo actual de calcular
                
                factura.totalderechos = Contabilidad.redondear((factura.totalderechoseuro ?? decimal.Zero) * 166.386M);
                
            }
            else
            {
                // Example: suplidos 100, derechos 200, VAT 42, withholding 30, discount 10 and
                // provisions 50 give 100 + 200 + 42 − 30 − 10 − 50 = 252. The euro total uses the
                // same formula over the euro fields.
                factura.Total = Contabilidad.redondear(factura.totalsuplidos + factura.totalderechos + factura.TotalIva - factura.TotalIRPF - factura.TotalDcto - factura.totalprovisiones);
                factura.TotalEuro = Contabilidad.redondearEuros(factura.totalsuplidoseuro + factura.totalderechoseuro + factura.TotalIvaEuro - factura.TotalIrpfeuro - factura.TotalDctoEuro - factura.totalprovisioneseuro);
            }
            
            // The ext totals come from the running sums in both modes. None of the helper methods
            // replaces them.
            factura.totalsuplidosext = totalSuplidosC;
            factura.totalderechosext = totalDerechosC;
            factura.totalivaext = totalIvaC;
            factura.totalirpfext = totalIrpfC;
            factura.totalprovisionesext = totalProvisionesC;
            // The foreign-currency total subtracts the discount as the euro total does.
            factura.totalext = Contabilidad.redondearEuros((factura.totalsuplidosext ?? decimal.Zero) + (factura.totalderechosext ?? decimal.Zero) + (factura.totalivaext ?? decimal.Zero) - (factura.totalirpfext ?? decimal.Zero) - totalDtoExt - (factura.totalprovisionesext ?? decimal.Zero));
            factura.totalhonoeuro = totalHonoEuro;
            factura.totalhonoext = totalHonoExt;
            factura.totarticuloeuro = totalArtEuro;
            factura.totarticuloext = totalArtExt;
            factura.totaldctoext = totalDtoExt;
            factura.totalgastoeuro = totalGastoEuro;
            factura.totalgastoext = totalGastoExt;
            factura.totanticipos = totalAnticipo;

            // The object is saved only after every total above has been assigned, so the DAO
            // receives the complete recalculated state in one update.
            try
            {
                if (factura is facturas)
                {
                    var fct = (facturas)factura;
                    int registrosActualizados = facturasDao.actualizarFactura(instancia, numEmpresa, fct.yearfact, fct.inumfactura, fct.codsubusu, fct.serie, fct);

                    // An update that touches no row ends the method early, so no discount account
                    // is created for a document that was not saved.
                    if (registrosActualizados == 0)
                    {
                        return ModelResult.NOT_AFFECTED; //no se ha actualizado la factura
                    }
                }
                else if (factura is proforma)
                {
                    var profm = (proforma)factura;
                    int registrosActualizados = proformasDao.actualizarProforma(instancia, numEmpresa, profm.yearfact, profm.inumfactura, profm.codsubusu, profm.tipoprof, profm);

                    if (registrosActualizados == 0)
                    {
                        return ModelResult.NOT_AFFECTED; //no se ha actualizado la proforma
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged under the instance before returning, and the
                // discount account is skipped.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.DAO_UPDATE_FACTURAS;
            }


            //Creamos la cuenta de descuento asociada
                        
            if (string.Compare(factura.origen, "exp") == 0) crearCuentaDescuentoAsociadaFacturaExpediente(instancia, numEmpresa, factura, totalDtoEuro);
            else crearCuentaDescuentoAsociadaFactura(instancia, numEmpresa, factura, totalDtoEuro);

            // This point follows the discount-account step, which receives totalDtoEuro, the
            // unrounded running discount. When origen equals "exp" the expediente variant is used;
            // every other origen uses the general one.
            return ModelResult.OK;
        }

         
    }
}
