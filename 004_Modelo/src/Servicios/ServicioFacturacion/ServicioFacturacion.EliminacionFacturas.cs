/*
 * Deletes an issued invoice and undoes what it touched: budgets, client and case activity records,
 * stock movements, accounts, collection forecasts, attachments and journal entries. Guard checks
 * run first and throw before anything changes. The journal entry and loose collections are removed
 * next, outside the transaction. All remaining changes then run inside one transaction that
 * commits only at its end. The rest of the file holds helpers for collection state, the journal
 * flag and invoice typology lists, plus ledger queries that either delegate to the invoice data
 * layer or regroup its rows with agruparLineFact.
 */
using System;
using System.Collections.Generic;
using Modelo.Tuplas;
using System.Data;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.IO;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// eliminarDiario sets how a journaled invoice is handled: null refuses deletion, true
        /// deletes its journal entry, and false continues without touching the journal.
        /// eliminarConceptos decides later whether the invoice's accounts are deleted or only
        /// unmarked. eliminarPrevisionesCobro decides whether forecasts are dropped or recovered.
        /// Every error from the transactional part reaches the caller only as a generic message;
        /// details go to the log.
        /// </summary>
        public void eliminarFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool eliminarConceptos, bool eliminarPrevisionesCobro, bool? eliminarDiario = null)
        {
            // Checks that throw here run before any data is changed, so a refusal leaves
            // everything as it was.
            if (facturasDao.tieneRecibosRemesados(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie)) throw new Exception("No se puede eliminar porque tiene recibos remesados.");

            if (facturasDao.EsFacturaConPrevCobrosCobImp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie)) throw new Exception("No se puede dar de baja la factura porque tiene previsiones de cobro con marca de cobro y/o impagado. Elimine las previsiones de cobro para dar de baja la factura.");

            // Captured before anything is deleted, because the choice between dropping and
            // recovering forecasts near the end of the transaction depends on the original state.
            bool hayPrevCobros = esFacturaConPrevCobros(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);

            Modelo.Entidades.facturas factura = obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, true);

            if (facturasDao.tieneImpagadosSueltos(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie)) throw new Exception("No se pueden eliminar facturas que tengan devoluciones asociadas.");
            // Only the origins "cli" and "exp" pass; the row loop and the post-loop updates branch
            // on exactly these two values.
            if (factura.origen != "cli" && factura.origen != "exp") throw new Exception("No se pueden eliminar facturas que no sean de cliente o expediente.");

            // Loaded once and used for both the kit check and the per-row loop, so it reflects the
            // lines as they were before deletion.
            DataTable lista = ObtenerListaConceptosFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            // DataTable.Select filters in memory; a single row typed KIT blocks the whole
            // deletion.
            DataRow[] drArray = lista.Select("tipo = 'KIT'");
            if (drArray.Length != 0) throw new Exception("No se pueden eliminar facturas de Kits.");

            if (estaEnDiario(factura)) {
                if (eliminarDiario == null) throw new Exception("No se pueden eliminar facturas que estén en el diario.");
                else if (eliminarDiario == true) {
                    try
			        {
                        string mensajeErr = "";
				        // The fiscal year is resolved from fechaconta when present, otherwise from
				        // January 1 of yearfact.
				        ejercici ejerc = ComprobarEjercicio(instancia, numEmpresa, factura.fechaconta.HasValue ? factura.fechaconta.GetValueOrDefault() : new DateTime(yearfact, 1, 1), out mensajeErr);
				        // When no fiscal year comes back, nothing is deleted and no error is
				        // raised, so execution goes on to the next step.
				        if (ejerc != null){
							if (!string.IsNullOrWhiteSpace(mensajeErr)) throw new Exception("No se puede eliminar la factura." + mensajeErr);
							// The journal entry is deleted only when both asiefact and
							// yearcontafac have values; if either is missing, the step is silently
							// skipped.
							if (factura.asiefact != null && factura.yearcontafac != null) Modelo.Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, factura.asiefact.Value, factura.yearcontafac.Value, true);
				        }
			        }
			        catch (Exception ex)
			        {
                        // Every exception in this block, including the fiscal-year message thrown
                        // above, is logged in full and replaced by a generic message, so the
                        // caller never sees the original text.
                        Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), global::Modelo.Logs.LogManager.MessageType.ERROR);
				        throw new Exception("Error al eliminar el asiento del diario. La operación se cancelará");
			        }
                }
            }

            if (facturasDao.tieneCobrosSueltos(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie)) {
                // Loose collections are removed before the transaction opens. A null
                // eliminarDiario is passed as false here, and a false return aborts the deletion.
                if (!EliminarCobrosSueltosDeFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, eliminarDiario ?? false)) throw new Exception("No se pueden eliminar facturas que tengan cobros asociados.");
            }

            try
            {

                // totalDebe sums salidaeuro over GASTO rows and totalHaber sums entradaeuro over
                // PROVISION rows. For example, one GASTO row of 30 and one PROVISION row of 50
                // give totalDebe 30 and totalHaber 50.
                decimal totalDebe = 0, totalHaber = 0;
                decimal debeEuros = 0, haberEuros = 0;
                DateTime fecha;
                // -1 marks "no value". codigoCFV, inumexphon and inumexpdescr keep the last row's
                // value after the loop, and the code after the loop uses that value.
                int lineaCuenta, linea, codigoCFV = -1, inumexphon = -1, inumexpdescr = -1;
                // Nothing commits unless Complete is reached at the end; any exception before that
                // leaves the scope uncompleted when the using block disposes it.
                using (MNTransactionScope transaccion = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                {

                    foreach (DataRow dr in lista.Rows)
                    {
                        // DBNull amounts count as 0, so a row with only one side filled
                        // contributes nothing on the other.
                        debeEuros = dr["salidaeuro"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["salidaeuro"]);
                        haberEuros = dr["entradaeuro"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["entradaeuro"]);
                        fecha = Convert.ToDateTime(dr["fechaconcep"]);

                        // DBNull.ToString() returns an empty string, so a DBNull lineacuentas also
                        // becomes -1.
                        lineaCuenta = dr["lineacuentas"] == null || dr["lineacuentas"].ToString() == "" ? -1 : Convert.ToInt32(dr["lineacuentas"]);
                        linea = Convert.ToInt32(dr["linea"]);

                        if (factura.origen == "cli")
                        {
                            // For client invoices, the inumexpexho column holds the client code.
                            codigoCFV = dr["inumexpexho"] == DBNull.Value || dr["inumexpexho"].ToString() == "" ? -1 : Convert.ToInt32(dr["inumexpexho"]);
                            //Se actualizan los presupuestos

                            if (factura.berapresupuesto == (int)ClasesEras.SI)
                            {
                                //COJE EL TOTALFAC (EFECTOS FISCALES) DE PREFACT Y LO RESTA A PORFACTURADO EN PRESUPUESTOS

                                if (codigoCFV != -1 && lineaCuenta != -1)
                                {
                                    decimal porfacturado, porfacturadoEfec;
                                    decimal totalFactEurosAReducir = 0;
                                    int contadorpres = 0;

                                    DataTable datos = facturasDao.obtenerValoresPorfacturadoContadorPres(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie,
                                       codigoCFV, lineaCuenta, fecha);
                                    if (datos.Rows.Count > 0)
                                    {
                                        // If no row comes back, both values stay 0. If a row comes
                                        // back with null columns, they become -1.
                                        totalFactEurosAReducir = (decimal)(FactoriaConexionSqlServer.getNullableDouble(datos.Rows[0]["porfacturado"]) ?? (-1.0));
                                        contadorpres = FactoriaConexionSqlServer.getNullableInt(datos.Rows[0]["contadorpres"]) ?? -1;
                                    }

                                    // The amount to reduce is the debit when it is non-zero,
                                    // otherwise the credit. For example, debit 0 and credit 120
                                    // give porfacturado 120.
                                    if (debeEuros != 0)
                                    {
                                        porfacturado = debeEuros;
                                        porfacturadoEfec = debeEuros;
                                    }
                                    else
                                    {
                                        porfacturado = haberEuros;
                                        porfacturadoEfec = haberEuros;
                                    }
                                    facturasDao.actualizarCuentaPresupuesto(instancia, numEmpresa, codigoCFV, contadorpres, totalFactEurosAReducir, porfacturado, porfacturadoEfec);
                                }
                            }
                            else
                            {
                                // The account is deleted together with its treatment record only
                                // when concepts are kept, since eliminarcuenta receives
                                // !eliminarConceptos.
                                eliminarSegcliyCuentaDeTratamiento(instancia, numEmpresa, codigoCFV, lineaCuenta, fecha, !eliminarConceptos);

                                if (eliminarConceptos)
                                {
                                    if (codigoCFV != -1 && lineaCuenta != -1)
                                    {
                                        facturasDao.reiniciarSegCliFacturado(instancia, numEmpresa, codigoCFV, fecha, lineaCuenta);
                                    }
                                }
                                else
                                {
                                    // When concepts are kept, the periodic collection account is
                                    // removed only if a matching entry exists for this row's line
                                    // and date.
                                    if (this.facturasDao.ExisteIgucalen(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, codigoCFV, linea, fecha))
                                    {
                                        this.facturasDao.eliminarCuentaCobroPeriódico(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, codigoCFV, lineaCuenta, fecha);
                                    }
                                }

                            }

                            // The account is looked up first by its account line; if none is
                            // found, the lookup falls back to the invoice key and the row's
                            // description. linea2 may still be null afterwards.
                            cuencli linea2 = obtenerCuentaCliente(instancia, numEmpresa, codigoCFV, fecha, lineaCuenta);
                            if (linea2 == null) linea2 = obtenerCuentaCliente(instancia, numEmpresa, codigoCFV, fecha, inumfactura,
                                yearfact, codsubusu, serie, FactoriaConexionSqlServer.getNullableString(dr["descripcion"]));

                            // The invoice line is located with the invoice key from factura and
                            // the date and line number of the current row.
                            Modelo.Entidades.linefact lineaFactura = this.facturasDao.buscarLineaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura,
                                factura.codsubusu, fecha, linea, factura.serie);
                            if (lineaFactura != null)
                            {
                                Modelo.Factorias.Servicios.ServicioMovimientosStock.RecuperarUnMovimientoLineaFactura(instancia, numEmpresa, lineaFactura, false, factura.serie);
                                if (lineaFactura.inumproformarel != null && lineaFactura.yearproformarel != null && lineaFactura.codsubusuproformarel != null
                                    && lineaFactura.lineaproformarel != null && lineaFactura.fechaconcepproformarel != null)
                                {
                                    // Movements are recreated on the related proforma only when
                                    // all of its key fields are present on the line.
                                    CrearMovimientosDesdeBajaFactura(instancia, numEmpresa, lineaFactura.inumproformarel.Value, lineaFactura.yearproformarel.Value,
                                        lineaFactura.codsubusuproformarel.Value, lineaFactura.tipoproformarel.Value, lineaFactura.lineaproformarel.Value, lineaFactura.fechaconcepproformarel.Value);
                                }

                                //Actualizamos la cuenta (si para su linea de la factura había movimiento de stock se quita
                                if (linea2 != null && linea2.fechastock != null && linea2.lineastock != null)
                                {
                                    // The stock mark is cleared only when the account found above
                                    // records both a stock date and a stock line.
                                    Modelo.Factorias.Servicios.ServicioMovimientosStock.quitarMarcaMovStockEnCuentas(instancia, numEmpresa, codigoCFV, fecha, lineaCuenta);
                                }
                            }
							
							
							// actualizar los datos de la conexion desde donde se ha añadido el honorario
                            int? inumproformarel = FactoriaConexionSqlServer.getNullableInt(dr["inumproformarel"]);
                            int? linSeg = FactoriaConexionSqlServer.getNullableInt(dr["lineaseg"]);
                            System.DateTime? fechaSeg = FactoriaConexionSqlServer.getNullableDateTime(dr["fechaseg"]);

                            // When the row came from a proforma and carries an activity reference,
                            // that activity, the proforma line and its account are linked back to
                            // each other.
                            if (inumproformarel.HasValue && linSeg.HasValue && fechaSeg.HasValue)
                            {
                                Modelo.Entidades.segcli segCli = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, codigoCFV, fechaSeg.Value, linSeg.Value, false, false);
                                if (segCli != null) {
                                    lineprof lp = buscarLineaProforma(instancia, numEmpresa, Convert.ToInt32(dr["yearproformarel"]), Convert.ToInt32(dr["inumproformarel"]), Convert.ToInt32(dr["codsubusuproformarel"]),
                                                Convert.ToDateTime(dr["fechaconcepproformarel"]), Convert.ToInt32(dr["lineaproformarel"]), Convert.ToInt32(dr["tipoproformarel"]));

                                    // The activity's invoice fields are pointed at the proforma,
                                    // with an empty series, instead of at the invoice being
                                    // deleted.
                                    segCli.numfactura = inumproformarel;
                                    segCli.yearfact = FactoriaConexionSqlServer.getNullableInt(dr["yearproformarel"]);
                                    segCli.subusufact = FactoriaConexionSqlServer.getNullableInt(dr["codsubusuproformarel"]);
                                    segCli.origenfact = obtenerOrigenFact((ClaseCuenta)FactoriaConexionSqlServer.getNullableInt(dr["tipoproformarel"]).Value);
                                    segCli.serie = string.Empty;

                                    // The activity's account date and line are taken from the
                                    // proforma line, so they match the account updated below.
                                    segCli.fechacuentas = lp.fechaconcep;
                                    segCli.facturado = lp.lineacuentas;

                                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, segCli,
                                        null, false, false, null);

                                    // The proforma line gets the same activity reference before it
                                    // is saved under its own concept date.
                                    lp.lineaseg = linSeg;
                                    lp.fechaseg = fechaSeg;
                                    proformasDao.actualizarLineaProforma(instancia, numEmpresa, lp, lp.fechaconcep);

                                    // The client account of the proforma line is loaded by that
                                    // line's date and account line, then saved with the activity
                                    // link.
                                    Modelo.Entidades.cuencli cuentaCli = obtenerCuentaCliente(instancia, numEmpresa, codigoCFV, lp.fechaconcep, lp.lineacuentas.Value);
                                    cuentaCli.LineaSeg = linSeg;
                                    cuentaCli.FechaSeg = fechaSeg;
                                    Modelo.Factorias.FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuentaCli, codigoCFV, lp.lineacuentas.Value, lp.fechaconcep);
                                }
                            }
                            // The case activity tied to the account found above has all its
                            // invoice fields cleared, so it no longer shows as invoiced.
                            segexp segExp = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerActuacionExpedienteAsociado(instancia, numEmpresa, linea2);
                            if (segExp != null) {
                                segExp.facturado = null;
                                segExp.fechacuentas = null;
                                segExp.origenfact = null;
                                segExp.numfactura = null;
                                segExp.yearfact = null;
                                segExp.serie = null;
                                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, segExp, null, false, false, null);
                            }                            

                        }

                        //De expediente
                        if (factura.origen == "exp")
                        {
                            // For case invoices, inumexpexho holds the case number and iyear its
                            // companion key; both default to -1 when empty.
                            inumexphon = dr["inumexpexho"] == DBNull.Value || dr["inumexpexho"].ToString() == "" ? -1 : Convert.ToInt32(dr["inumexpexho"]);
                            inumexpdescr = dr["iyear"] == DBNull.Value || dr["iyear"].ToString() == "" ? -1 : Convert.ToInt32(dr["iyear"]);
                            this.RecuperarMovimientosDesdeBajaLineaFacturaExpediente(instancia, numEmpresa, FactoriaConexionSqlServer.getNullableInt(dr["inumproformarel"]),
                                        FactoriaConexionSqlServer.getNullableInt(dr["yearproformarel"]), FactoriaConexionSqlServer.getNullableInt(dr["codsubusuproformarel"]),
                                        FactoriaConexionSqlServer.getNullableInt(dr["tipoproformarel"]), FactoriaConexionSqlServer.getNullableInt(dr["lineaproformarel"]),
                                        FactoriaConexionSqlServer.getNullableDateTime(dr["fechaconcepproformarel"]));
                        }
                        // Only GASTO and PROVISION change the totals; HONORARIO and any other type
                        // add nothing.
                        string tipo = dr["tipo"].ToString();
                        switch (tipo)
                        {
                            case GASTO: totalDebe += debeEuros;
                                break;
                            case PROVISION: totalHaber += haberEuros;
                                break;
                            case HONORARIO:
                                break;
                        }
                    }

                    if (factura.origen == "cli")
                    {
                        // The facturado mark is removed using the client code kept from the last
                        // row of the loop.
                        facturasDao.quitarMarcaFacturadoIgucalen(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, codigoCFV);
                    }
                    else {
                        this.facturasDao.quitarMarcaFacturadoSegExp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, inumexphon, inumexpdescr);
                    }
                    // Client totals are updated when a client code was found; otherwise case
                    // totals are updated when a case number was found. The arguments go in the
                    // order totalHaber, totalDebe.
                    if (codigoCFV != -1)
                        this.facturasDao.actualizarTotprovisionesTotSuplidosEnClientes(instancia, numEmpresa, codigoCFV, totalHaber, totalDebe);
                    else if (inumexphon != -1)
                        facturasDao.actualizarTotprovisionesTotSuplidosEnExpediente(instancia, numEmpresa, inumexphon, inumexpdescr, totalHaber, totalDebe);


                    //Desasociar de adjuntos
                    this.facturasDao.desasociarAdjuntosFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                    // Attachment links are cleared for both client and case tables, whatever the
                    // invoice's origin.
                    this.facturasDao.desasociarAdjuntosFacturaExpediente(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);

                    //De previsiones de cobro
                    if (hayPrevCobros && eliminarPrevisionesCobro) facturasDao.BajaPrevCobroFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                    else facturasDao.RecuperarPrevCobroFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, null);
                    facturasDao.eliminarAgrupacionesFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);

                    // Stock movements, the proforma relation and the invoice lines are removed
                    // before the accounts and the invoice itself.
                    Modelo.Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                    this.proformasDao.EliminarRelacionConProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, 0, serie, false);
                    this.facturasDao.eliminarLineasFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                  
                  
                    // Budget invoices always have their accounts deleted, even when
                    // eliminarConceptos is false.
                    if (eliminarConceptos || factura.berapresupuesto == (int)ClasesEras.SI)
                    {
                        string menserrAsiento = "";
                        // borrarAsientoCuenta runs once with true before the client accounts are
                        // deleted and once with false before the case accounts. A non-empty
                        // message aborts, and the outer catch rolls back the deletion.
                        borrarAsientoCuenta(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, true, out menserrAsiento);
                        if (menserrAsiento != "") throw new Exception(menserrAsiento);
                        this.facturasDao.eliminarCuentasFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, factura.berapresupuesto == (int)ClasesEras.SI);
                        if (factura.berapresupuesto == (int)ClasesEras.SI)
                            this.proformasDao.EliminarRelacionPresupuestoConFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                        // The message is reset so a value from the first call cannot be mistaken
                        // for a failure of the second.
                        menserrAsiento = "";
                        borrarAsientoCuenta(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, false, out menserrAsiento);
                        if (menserrAsiento != "") throw new Exception(menserrAsiento);
                        this.facturasDao.eliminarCuentasFacturaExpediente(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                    }
                    else
                    {
                        //Eliminar las cuentas de dto
                        this.cuentasClientesDao.eliminarCuentaDescuentoAsociadaAFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                        // When concepts are kept, only the discount accounts are removed for
                        // clients and cases; the other accounts stay.
                        this.cuentasExpedientesDao.eliminarCuentaDescuentoAsociadaAFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
   
                        //Quitar marca facturado a las cuentas no eliminadas;
                        this.cuentasClientesDao.quitarMarcaFacturadoCuentasFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
                        // The accounts that are kept lose their facturado mark, so they can be
                        // invoiced again.
                        this.cuentasExpedientesDao.quitarMarcaFacturadoCuentasFacturaExpedientes(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);

                    }

                    if (factura.inumexp != null) {
                        // Mutual-insurer collections exist only for invoices linked to a case, so
                        // they are removed only when inumexp is set.
                        Modelo.Factorias.Servicios.ServicioCobros.eliminarCobrosMutuaFactura(instancia, numEmpresa, factura.inumexp.Value, inumfactura,
                            yearfact, codsubusu, serie);
                    }

                    if (!string.IsNullOrEmpty(factura.rutaFirma))
                    {
                        propiedadesAdjun.ETipoRuta tipoRuta = propiedadesAdjun.ETipoRuta.Clásica;
                        // The signature path is resolved under the Adjuntos directory using the
                        // classic path type.
                        string rutaCompleta = Path.Combine(ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta), factura.rutaFirma);
                        try
                        {
                            // Any error deleting the signature file is ignored, so a missing file
                            // does not stop the invoice deletion.
                            File.Delete(rutaCompleta);
                        }
                        catch
                        { }
                    }

                    //Eliminación de la factura en si
                    this.facturasDao.eliminarFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);

                    // Completing the scope commits every change made since the transaction opened.
                    if (transaccion != null) transaccion.Complete();
                }

            }
            catch (Exception e)
            {
                // Any failure, including the account-entry messages above, is logged in full and
                // replaced by a generic message.
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), global::Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar la factura, cuentas y líneas");
            }
        }

        /// <summary>
        /// Acts only on activities flagged bcobrotratamiento. The account is deleted when
        /// eliminarcuenta is true, and the activity itself is deleted only when it has no
        /// collection forecast id.
        /// </summary>
        private void eliminarSegcliyCuentaDeTratamiento(string instancia, int numEmpresa, int icodcli, int lineacuenta, DateTime fechacuenta, bool eliminarcuenta)
        {
            segcli segcli = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionClienteCuentaCliente(instancia, numEmpresa, icodcli,
                lineacuenta, fechacuenta);           
            if (segcli != null && segcli.bcobrotratamiento)
            {
			
                if (eliminarcuenta) eliminarCuentaCliente(instancia, numEmpresa, icodcli, lineacuenta, fechacuenta);
                if (!segcli.idprevcobros.HasValue) Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionCliente(instancia, numEmpresa, segcli.icodcli, segcli.dfechaact, segcli.linea, false);
            }
        }

        /// <summary>
        /// An invoice is modifiable when three conditions hold. First, its net collected amount is
        /// below its total, or the total is 0 or less. Second, it is not marked fully collected; a
        /// null mark counts as -1. Third, it has no remitted receipts. For example, a total of 100
        /// with 60 collected and 0 returned passes the first condition.
        /// </summary>
        public bool esFacturaModificable(string instancia, int numEmpresa, Modelo.Entidades.facturas factura)
        {
            return (!Modelo.Conversores.Contabilidad.esMayorOIgualEuros(
                Modelo.Conversores.Contabilidad.redondearEuros(factura.totalcobros) - Modelo.Conversores.Contabilidad.redondearEuros(factura.totaldevolucion),
                Modelo.Conversores.Contabilidad.redondearEuros(factura.TotalEuro))
                || Modelo.Conversores.Contabilidad.redondearEuros(factura.TotalEuro) <= 0) &&
                (factura.fracobrada ?? -1) != (int)Modelo.Entidades.ClasesEras.SI &&
                !facturasDao.tieneRecibosRemesados(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie);
        }

        /// <summary>
        /// The amount collected net of returns is compared in the direction of the total's sign. A
        /// positive total of 100 counts as collected from 100 upwards. A negative total of -50
        /// counts as collected at -50 or below. A null invoice returns false.
        /// </summary>
        public bool EsFacturaCobrada(Modelo.Entidades.facturas factura)
        {
            if (factura == null) return false;
            decimal totalCobrado = Modelo.Conversores.Contabilidad.redondearEuros(Modelo.Conversores.Contabilidad.redondearEuros(factura.totalcobros) - Modelo.Conversores.Contabilidad.redondearEuros(factura.totaldevolucion));
            decimal totalFactura = Modelo.Conversores.Contabilidad.redondearEuros(factura.TotalEuro);
            return totalFactura >= 0 ? (totalCobrado >= totalFactura) : (totalCobrado <= totalFactura);

        }

        public bool estaEnDiario(Modelo.Entidades.facturas factura)
        {
            // Only the exact value "S" counts as being in the journal.
            return factura.diario == "S";
        }

        public int obtenerContadorpres(string instancia, int numEmpresa, int icodcli, ClaseCuenta clase) {
            return cuentasClientesDao.obtenerContadorpres(instancia, numEmpresa, icodcli, clase);
        }
        /// <summary>
        /// Only tipo 1 to 3 are served; any other value returns an empty list. The stored values
        /// for field "tipologia{tipo}" are read first. If there are none, they are loaded from the
        /// file "cboTipologiaFac{tipo}.dat" and each item is stored, so later calls read the table.
        /// For example, tipo 2 uses "tipologia2".
        /// </summary>
        public List<string> obtenerTipologiasFact(string instancia, int tipo)
        {
            string nombre = string.Format("tipologia{0}", tipo);
            string tabla = "facturacionEmitida";
            List<string> resultado = new List<string>();
            if (tipo > 0 && tipo < 4)
            {
                resultado = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, tabla, nombre, true);
                if (resultado.Count == 0)
                {
                    resultado = Parametr.obtenerContenidoFichero(instancia, string.Format("cboTipologiaFac{0}.dat", tipo), true, true);
                    foreach (string item in resultado)
                    {
                        Modelo.Entidades.combovalores cv = new Modelo.Entidades.combovalores();
                        cv.campo = nombre;
                        cv.tabla = tabla;
                        cv.valor = item;
                        Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, cv);
                    }
                }
            }
            return resultado;
        }

        public DataTable obtenerLibroFacturas(string instancia, int numEmpresa, int ejercicio, bool bant303, int tipoCuenta, DateTime desde, DateTime hasta,
            string serie, int? numDesde, int? numHasta, int? subusu, int orderby)
        {
            // agruparLineFact post-processes the returned rows in place before the table is handed
            // back.
            DataTable resultado = facturasDao.obtenerLibroFacturas(instancia, numEmpresa, ejercicio, bant303, tipoCuenta, desde, hasta, serie, numDesde, numHasta, subusu,
                orderby);
            this.agruparLineFact(resultado);
            return resultado;
        }

        public DataTable obtenerLibroIngresos(string instancia, int numEmpresa, int ejercicio, bool bant303, DateTime desde, DateTime hasta, int? subusu, int orderby)
        {
            // Uses the same in-place regrouping as the invoice ledger.
            DataTable resultado = facturasDao.obtenerLibroIngresos(instancia, numEmpresa, ejercicio, bant303, desde, hasta, subusu, orderby);
            this.agruparLineFact(resultado);
            return resultado;
        }

        public List<Modelo.Entidades.linefact> obtenerLineasAsociadasAFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            try
            {
                // Errors are logged in full and replaced by a generic message.
                return Factorias.FactoriaDAOs.FacturasDAO.obtenerLineasAsociadaACuentaFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("No se han podido recuperar los datos de la factura.");
            }
        }

        public DataTable obtenerLibroIrpfVentas(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu,
            int orderby)
        {
            // Passed straight through to the data layer, without the regrouping applied to the
            // invoice and income ledgers.
            return facturasDao.obtenerLibroIrpfVentas(instancia, numEmpresa, desde, hasta, subusu, orderby);
        }

        public DataTable obtenerLibroSuplidos(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, int orderby)
        {
            // Passed straight through to the data layer with no post-processing.
            return facturasDao.obtenerLibroSuplidos(instancia, numEmpresa, desde, hasta, subusu, orderby);
        }
    }
}
