/*
 * Deletes a pro-forma-type document (pro-forma, quote, delivery note, order or work report) and
 * builds pro-formas from case or client accounts. Deletion runs all its refusal checks before
 * changing anything. Inside one try block it then undoes, line by line, what the document left on
 * the accounts: invoiced and quote marks, stock movements and the supplies/provisions totals. It
 * then removes relations, attachments, payment forecasts, lines, accounts or their marks, the
 * signature file and finally the header. Creation writes the header first, then turns each account
 * into a line, links the account back to the header, and re-saves the header's running totals
 * after every line.
 */
using Modelo.Clases;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        #region Métodos

        #region Profoma Expediente

        //método añadido para eliminar proformas de expedientes, usar los demás métodos del 
        //servicio de proforma de cliente (eliminarProforma()) puede suponer efectos no esperados
        //al estar pensados para trabajar solamente con el comportamiento para clientes, sin tener
        //en cuenta por ejemplo que también se puede generar una proforma con cuentas de un expediente
        public void eliminarProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool eliminarConceptos, bool eliminarPrevisionesCobro)
        {
            // Refusal checks run before any change, and outside the try block, so their messages
            // reach the caller unchanged instead of being replaced by the generic error below.
            // Remitted receipts are checked before receipts in general, so the more specific
            // message wins.
            if (this.facturasDao.tieneRecibosRemesados(instancia, numEmpresa, yearfact, inumfactura, codsubusu, null))
                throw new Exception("No se puede eliminar porque tiene recibos remesados.");

            if (this.facturasDao.tieneRecibos(instancia, numEmpresa, yearfact, inumfactura, codsubusu, null))
                throw new Exception("No se puede eliminar porque tiene recibos.");
            
            // Forecasts carrying a paid or unpaid mark block deletion outright; plain forecasts
            // only set tienePrevCobros, which later decides between deleting them and restoring
            // them.
            if (this.proformasDao.EsProformaConPrevCobrosCobImp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof))
                throw new Exception("No se puede eliminar porque tiene previsiones de cobro con marca de cobro y/o impagado. Elimine las previsiones de cobro.");

            // Captured now, before anything is deleted, because the choice at the end depends on
            // whether forecasts existed at the start.
            bool tienePrevCobros = this.proformasDao.EsProformaConPrevCobros(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            
            // The header loaded here drives every later branch: its origen, facturada,
            // tipofactfacturada, iyear and rutaFirma fields.
            proforma proforma = obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            //Si es factura/Ticket y ya se ha facturado no permitimos eliminar
            if (tipoprof != Convert.ToInt32(ClaseCuenta.PROFORMA) && proforma.facturada == 1)
            {
                // tipofactfacturada 0 means the document went into an invoice; any other value
                // means it was transferred to another document. The messages differ accordingly.
                if (proforma.tipofactfacturada == 0)
                    throw new Exception("No se puede eliminar porque alguno de sus conceptos ha sido facturado");
                else
                    throw new Exception("No se puede eliminar porque alguno de sus conceptos ha sido traspasado");
            }

            // Only the two origins handled below are accepted, "cli" (client accounts) and "exp"
            // (case accounts).
            if (proforma.origen != "cli" && proforma.origen != "exp")
                throw new Exception("No se pueden eliminar proformas que no sean de cliente");

            DataTable lineasProforma = obtenerListaLineasProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);

            // Any line of type 'KIT' blocks deletion of the whole document.
            DataRow[] filasKit = lineasProforma.Select("tipo = 'KIT'");

            if (filasKit.Length != 0)
                throw new Exception("No se pueden eliminar facturas de Kits.");

            // NO vale la pena después de eliminar, el estado de la maquina en el cliente volvemos
            // a establecerlo como si iniciaramos Numeración () => SQCL = 1  , DQCL  =CPRJ   
            // Solo en caso de crearse facturas por Concurrencia, puede producirse perdida de Numero de Factura
            // no previsible, es mejor no bloquear. No obstante en el front se advierte que se eliminará 
            // el numero de facturar a Dar, en proformas, Albaranes y Pedidos, en Facturas, se verifica que
            // si DQCL > 0 no se permita eliminar (anteriormente no permitia eliminar si era consecutiva).   //

            if (proforma.origen == "cli")
                this.cuentasClientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            else if (proforma.origen == "exp")
                this.cuentasExpedientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);

            // Any failure from here on is logged and rethrown as one generic error. Steps already
            // done are not undone by this method.
            try
            {
                // Running sums over all lines: supplies come from the outgoing euro amount of
                // GASTO lines, provisions from the incoming euro amount of PROVISION lines.
                decimal totalsuplidos = 0;
                decimal totalPrevisiones = 0;
                
                //Inumexp e IYear del exp o cliente según sea el tipo de proforma 
                int inumexp_cli = -1;
                // For case origin the same row column holds the case number, and the year comes
                // from the header.
                int iyear_exp = -1;
                int inumexp_exp = -1;

                foreach (DataRow row in lineasProforma.Rows)
                {
                    // A null amount becomes 0 and a null account line becomes -1, so rows with
                    // missing values still pass through the loop.
                    decimal salidaeuro = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDecimal(row["salidaeuro"]));
                    decimal entradaeuro = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDecimal(row["entradaeuro"]));
                    DateTime dfecha = Convert.ToDateTime(row["fechaconcep"]);
                    int lineaStock = FactoriaConexionSqlServer.getNullableInt(row["lineacuentas"]) ?? -1;
                    int linea = Convert.ToInt32(row["linea"]);

                    //Obtenemos y guardamos para los stocks
                    if (proforma.origen == "cli")
                    {
                        // Overwritten on each row, so after the loop it holds the client of the
                        // last row. It stays -1 when there are no rows or that column is null.
                        inumexp_cli = FactoriaConexionSqlServer.getNullableInt(row["inumexpexho"]) ?? -1;

                        // For quotes with concept removal, an account that belongs to an official
                        // quote invoice loses only its quote mark; otherwise its invoiced mark is
                        // reset. Without concept removal the quote mark is removed and the account
                        // stays.
                        if (tipoprof == (int)ClaseCuenta.PRESUPUESTO)
                        {
                            if (eliminarConceptos)
                            {
                                // en caso de pertenecer a factura Oficial de Presupuesto , en principio combinación debe estar permitida
                                if (proformasDao.CuentaPresupuestoPerteneceFacturaOficial(instancia, numEmpresa, inumexp_cli, linea, dfecha))
                                {
                                    //Eliminar marca presupuesto en cuentas PERTENECIENTES a Presupuesto
                                    cuentasClientesDao.quitarMarcaPresupuestoCuenta(instancia, numEmpresa, inumexp_cli, dfecha, lineaStock);
                                }
                                else
                                {
                                    //Eliminar marca facturado en cuentas
                                    facturasDao.reiniciarSegCliFacturado(instancia, numEmpresa, inumexp_cli, dfecha, lineaStock);
                                }
                            }
                            else
                            {
                                // si no eliminamos conceptos de presupuesto
                                // Eliminar Marca de Presupuesto en Cuenta de Cliente
                                cuentasClientesDao.quitarMarcaPresupuestoCuenta(instancia, numEmpresa, inumexp_cli, dfecha, lineaStock);
                            }
                        }
                        else
                        {
                            //Eliminar marca facturado en cuentas
                            if (eliminarConceptos)
                                facturasDao.reiniciarSegCliFacturado(instancia, numEmpresa, inumexp_cli, dfecha, lineaStock);      
                        }

                        // One-letter code per document type, passed to the client invoiced-mark
                        // removal. A type not listed leaves it empty.
                        string abrTipoProforma = "";
                        switch ((ClaseCuenta)tipoprof)
                        {
                            case ClaseCuenta.PROFORMA:
                                abrTipoProforma = "P";
                                break;
                            case ClaseCuenta.PRESUPUESTO:
                                abrTipoProforma = "R";
                                break;
                            case ClaseCuenta.ALBARAN:
                                abrTipoProforma = "A";
                                break;
                            case ClaseCuenta.PEDIDO:
                                abrTipoProforma = "E";
                                break;
                            case ClaseCuenta.PARTE_TRABAJO:
                                abrTipoProforma = "T";
                                break;
                        }

                        proformasDao.quitarMarcaFacturadoSegcliIgucalen(instancia, numEmpresa, inumfactura,
                            yearfact, codsubusu, abrTipoProforma, inumexp_cli);

                        // Stock marks are removed only when the client account exists and has both
                        // a stock date and a stock line.
                        cuencli cuentaCliente = null;

                        if (
                                (cuentaCliente = this.obtenerCuentaCliente(instancia, numEmpresa, inumexp_cli, dfecha, lineaStock)) != null
                                    && cuentaCliente.fechastock != null && cuentaCliente.lineastock != null
                           )
                        {
                            //Eliminar marca en Movimientos Stocks
                            Factorias.Servicios.ServicioMovimientosStock.quitarMarcaMovStockEnCuentas(instancia, numEmpresa, inumexp_cli, dfecha, lineaStock);
                        }
                    }
                    if (proforma.origen == "exp")
                    {
                        inumexp_exp = FactoriaConexionSqlServer.getNullableInt(row["inumexpexho"]) ?? -1;
                        // The year is taken from the pro-forma header, which stores the case year.
                        iyear_exp = Convert.ToInt32(proforma.iyear);

                        // On case accounts, marks are reset only for pro-formas with concept
                        // removal; other types and the keep-concepts path leave the case accounts'
                        // marks to the bulk calls after the loop.
                        if (tipoprof == (int)ClaseCuenta.PROFORMA && eliminarConceptos)
                        {
                            facturasDao.reiniciarSegExpFacturado(instancia, numEmpresa, inumexp_exp, iyear_exp, dfecha, lineaStock);
                            proformasDao.quitarMarcaFacturadoSegexp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, "P", inumexp_exp, iyear_exp);
                        }
                    }

                    int tipoproforma_rel = FactoriaConexionSqlServer.getNullableInt(row["tipoproformarel"]) ?? 0;
                    // For types that move stock, the stock movement of this line is restored. A
                    // delivery note whose line came from a work report then has movements
                    // recreated from that report, but only when the company configuration has
                    // articles enabled.
                    if (Factorias.Servicios.ServicioMovimientosStock.EsTipoProfConMovimientos(proforma.tipoprof))
                    {
                        lineprof lproforma = Factorias.Servicios.ServicioFacturacion.buscarLineaProforma(
                            instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, dfecha, linea, proforma.tipoprof);
                        Factorias.Servicios.ServicioMovimientosStock.RecuperarUnMovimientoLineaFactura(instancia, numEmpresa, lproforma, true, "");

                        config configuracionEmpresa = Factorias.FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa);

                        if (proforma.tipoprof == Convert.ToInt32(ClaseCuenta.ALBARAN) && configuracionEmpresa.bverArticulos != 0 && lproforma.tipoproformarel == (int)ClaseCuenta.PARTE_TRABAJO)
                            this.CrearMovimientosDesdeBajaFactura(instancia, numEmpresa, lproforma.inumproformarel.Value, lproforma.yearproformarel.Value, lproforma.codsubusuproformarel.Value, lproforma.tipoproformarel.Value, lproforma.lineaproformarel.Value, lproforma.fechaconcepproformarel.Value);
                    }

                    //actualizar los totales de suplidos y provisiones
                    string rowTipo = row["tipo"].ToString();

                    // Example: GASTO lines of 10 and 5 and one PROVISION of 20 give totalsuplidos
                    // 15 and totalPrevisiones 20.
                    if (rowTipo == GASTO)
                        totalsuplidos += salidaeuro;
                    else if (rowTipo == PROVISION)
                        totalPrevisiones += entradaeuro;
                }

                // The client number is checked first; for case origin it stays -1, so the case
                // branch is used. When neither was set, for example with no lines, no totals are
                // updated.
                if (inumexp_cli != -1)
                {
                    this.facturasDao.actualizarTotprovisionesTotSuplidosEnClientes(instancia, numEmpresa, inumexp_cli, totalPrevisiones, totalsuplidos);
                }
                else if (inumexp_exp != -1)
                {
                    this.facturasDao.actualizarTotprovisionesTotSuplidosEnExpediente(instancia, numEmpresa, inumexp_exp, iyear_exp, totalPrevisiones, totalsuplidos);
                }

                //marcar anexos como disponibles
                if (proforma.origen == "cli")
                    this.proformasDao.desasociarAdjuntosProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);                        
                else if (proforma.origen == "exp")
                    this.proformasDao.desasociarAdjuntosExpedienteProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);

                // Proceso de inicio para eliminar desde fichero.prf
                if (tienePrevCobros && eliminarPrevisionesCobro)
                    this.proformasDao.BajaPrevCobroProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
                else
                    this.facturasDao.RecuperarPrevCobroFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, null, tipoprof);

                // Groupings exist only for the plain pro-forma type.
                if (tipoprof == Convert.ToInt32(ClaseCuenta.PROFORMA))
                    this.proformasDao.eliminarAgrupacionesProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu);

                Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);

                // Si la factura se ha facturado FCTF = 1, hay que Desasociar las proformas  VCOB..
                // solo coge factura porque eliminamos albaran
                if (proforma.facturada == 1)
                {
                    if ((proforma.tipofactfacturada ?? 0) == 0)
                    {
                        proformasDao.EliminarRelacionProformaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
                        proformasDao.EliminarRelacionPrevCobrosProformaFactura(instancia, numEmpresa, inumfactura, yearfact,
                                                                               codsubusu, tipoprof);
                    }
                    else
                        proformasDao.EliminarRelacionProformaProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
                }
                    
                // General relations are cleared after the invoice-specific ones above.
                proformasDao.EliminarRelacionConProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, null, true);
                
                // Lines go before the accounts or their marks, and the header is deleted last.
                this.proformasDao.eliminarLineasProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
                // With concept removal the accounts made for the document are deleted, with a flag
                // set for quotes. Otherwise they are kept, detached from the document: discount
                // accounts are removed, case discount accounts too except for quotes, and the
                // invoiced mark is cleared on client and case accounts.
                if (eliminarConceptos)
                {
                    this.proformasDao.eliminarCuentasProforma(
                        instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, (tipoprof == (int)ClaseCuenta.PRESUPUESTO));

                    this.proformasDao.eliminarCuentasProformaExpediente(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
                }
                else
                {
                    this.cuentasClientesDao.eliminarCuentaDescuentoAsociadaAProforma(
                        instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);

                    if (tipoprof != (int)ClaseCuenta.PRESUPUESTO)
                        cuentasExpedientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);

                    this.cuentasClientesDao.quitarMarcaFacturadoCuentasProforma(
                        instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);

                    this.cuentasExpedientesDao.quitarMarcaFacturadoCuentasProforma(
                        instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
                }

                // The signature path is relative to the company's attachments directory, using the
                // classic route type.
                if (!string.IsNullOrEmpty(proforma.rutaFirma))
                {
                    propiedadesAdjun.ETipoRuta eTipoRuta = propiedadesAdjun.ETipoRuta.Clásica;
                    // borrar archivo
                    string url = Path.Combine(ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, eTipoRuta), proforma.rutaFirma);
                    // A failure to delete the file is ignored, so a missing or locked file does
                    // not stop the header from being deleted.
                    try
                    {
                        File.Delete(url);
                    }
                    catch
                    {
                    }

                }

                this.proformasDao.eliminarProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            }
            catch (Exception ex)
            {
                // The full exception goes only to the log; the caller gets a fixed message with no
                // inner exception.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar la proforma, cuentas y líneas");
            }
        }

        #endregion

        #region Profoma Cliente 

        /// <summary>
        /// Returns false only when the header cannot be created, and then no account is touched.
        /// With an empty account list it returns true and the header keeps its initial totals.
        /// </summary>
        public bool crearProformaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, proforma proforma, List<cuenexpe> listaCuentas)
        {
            //añadimos las lineas de la proforma
            proforma.inumexp = inumexp;
            proforma.iyear = iyear;
            proforma.origen = "exp";
            // A document created here is always a plain, not yet invoiced pro-forma with case
            // origin.
            proforma.tipoprof = (int)ClaseCuenta.PROFORMA;
            proforma.facturada = 0;
            bool create = this.proformasDao.crearProforma(instancia, numEmpresa, proforma);

            if (!create)
                return false;

            // The loop copies the header's key fields onto each account, so it runs only after the
            // header has been created.
            CubrirCamposObligatorios(proforma);

            foreach (cuenexpe cuenta in listaCuentas)
            {
                lineprof linea = this.proformasDao.crearLineaProformaDesdeCuentaExpediente(instancia, numEmpresa, cuenta, proforma);
                // The account is marked invoiced ("S") and gets the document keys, linking it to
                // this pro-forma until deletion clears it.
                cuenta.facturado = "S";
                cuenta.inumfactura = proforma.inumfactura;
                cuenta.yearfact = proforma.yearfact;
                cuenta.codsubusu = proforma.codsubusu;
                cuenta.tipoprof = proforma.tipoprof;

                cuentasExpedientesDao.actualizarCuentaExpediente(instancia, numEmpresa, cuenta, cuenta.inumexp, cuenta.iyear, cuenta.linea, cuenta.dfecha);

                // Supplies add their outgoing amounts and also increase the euro total.
                if (GASTO.Equals(linea.tipo))
                {
                    proforma.totalsuplidos = proforma.totalsuplidos + linea.salida;
                    proforma.totalsuplidoseuro = proforma.totalsuplidoseuro + linea.salidaeuro;
                    proforma.TotalEuro = proforma.TotalEuro + linea.TotalEuro;
                    proforma.totalsuplidosext = proforma.totalsuplidosext + linea.salidaext;

                }
                if (HONORARIO.Equals(linea.tipo))
                {
                    proforma.totalderechos = proforma.totalderechos + linea.salida;
                    proforma.totalderechoseuro = proforma.totalderechoseuro + linea.salidaeuro;
                    // VAT, withholding and discount in the base currency are rounded to whole
                    // units per line. Math.Round rounds half to even, so 2.5 becomes 2 and 3.5
                    // becomes 4. The euro and foreign-currency totals are added unrounded.
                    proforma.TotalIva = proforma.TotalIva + Math.Round(linea.TotalIva ?? 0);
                    proforma.TotalIRPF = proforma.TotalIRPF + Math.Round(linea.TotalIrpf ?? 0);
                    proforma.TotalDcto = proforma.TotalDcto + Math.Round(linea.TotalDcto ?? 0);
                    proforma.TotalIvaEuro = proforma.TotalIvaEuro + linea.TotalIvaEuro;
                    proforma.TotalIrpfeuro = proforma.TotalIrpfeuro + linea.TotalIrpfEuro;
                    proforma.TotalDctoEuro = proforma.TotalDctoEuro + linea.TotalDctoEuro;
                    proforma.TotalEuro = proforma.TotalEuro + linea.TotalEuro;

                    proforma.totalderechosext = proforma.totalderechosext + linea.salidaext;
                    proforma.totalivaext = proforma.totalivaext + linea.totalivaext;
                    proforma.totalirpfext = proforma.totalirpfext + linea.totalirpfext;

                    // A fee account with honogasto null or 0 counts as fee and with 1 as expense;
                    // any other value goes into neither subtotal.
                    if (cuenta.honogasto == null || cuenta.honogasto == 0)
                    {
                        proforma.totalhonoeuro = proforma.totalhonoeuro + linea.salidaeuro;
                        proforma.totalhonoext = proforma.totalhonoext + linea.salidaext;
                    }
                    if (cuenta.honogasto == 1)
                    {
                        proforma.totalgastoeuro = proforma.totalgastoeuro + linea.salidaeuro;
                        proforma.totalgastoext = proforma.totalgastoext + linea.salidaext;
                    }

                }
                // Provisions add to their own totals but are subtracted from the euro total, since
                // they are money received.
                if (PROVISION.Equals(linea.tipo))
                {
                    proforma.totalprovisiones = proforma.totalprovisiones + linea.entrada;
                    proforma.totalprovisioneseuro = proforma.totalprovisioneseuro + linea.entradaeuro;
                    proforma.TotalEuro = proforma.TotalEuro - linea.TotalEuro; //Las entradas las restamos.
                    proforma.totalprovisionesext = proforma.totalprovisionesext + linea.entradaext;
                }
                // Example: supplies 100, fees 200, provisions 50, VAT 42, withholding 30, discount
                // 0 give a Total of 262. The header is saved after every account, so the stored
                // totals follow each line added.
                proforma.Total = (proforma.totalsuplidos + proforma.totalderechos - proforma.totalprovisiones + proforma.TotalIva - proforma.TotalIRPF - proforma.TotalDcto);
                this.proformasDao.actualizarProforma(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof, proforma);
            }

            return true;
        }

        /// <summary>
        /// Fills the client fields of the header from the client record, then delegates to the
        /// overload that creates the document from the accounts.
        /// </summary>
        public ModelResult crearProformaCliente(string instancia, int numEmpresa, int icodcli, proforma proforma, List<cuencli> listaCuentas, ClaseCuenta tipoprof, bool recalcularProforma)
        {
            proforma.inumexp = icodcli;
            // A client document stores the client code in inumexp and year 0.
            proforma.iyear = 0;
            //cargamos los datos del cliente.
            clientes cliente = Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, icodcli);
            proforma.nombrecli = cliente.snombrecli;
            proforma.domiciliocli = cliente.sdomiciliocli;
            proforma.poblacioncli = cliente.spoblacioncli;
            proforma.provinciacli = cliente.sprovinciacli;
            proforma.codpostalcli = cliente.scodpostalcli;
            proforma.nifcli = cliente.snifcli;
            proforma.cueconcli = cliente.cuencont;


            // The caller's own value goes in as recalcularProforma, while the argument before it
            // is always false here.
            return crearProformaCliente(instancia, numEmpresa, proforma, listaCuentas, tipoprof, false, recalcularProforma);
        }



        #endregion

        #endregion
    }
}
