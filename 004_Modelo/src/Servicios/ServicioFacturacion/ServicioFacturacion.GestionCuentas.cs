/*
 * Handles the account entries of clients and case files in the billing service: updating, deleting
 * and querying them. Updating a client entry first rewrites the stored row under its old key. It
 * then refreshes the accounting entry when the company config asks for it, and shifts the client
 * totals from the old values to the new ones. If the entry sits on an invoice or proforma line, it
 * also rebuilds that document around the changed line and replaces its stock movement. Deleting a
 * client entry clears its tracking and journal links, removes the row and subtracts it from the
 * totals. Most other methods forward to a DAO, log any exception with the instance, and throw a
 * new exception with a fixed Spanish message, so the original error is only in the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;


namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Returns the row count from the first DAO Update only. old_cuenta supplies the stored key
        /// (icodcli, linea, dfecha), so the caller may change those fields in cuenta. Any exception
        /// is logged and replaced by a generic one.
        /// </summary>
        public int actualizarCuentaCliente(string instancia, int numEmpresa, cuencli cuenta, cuencli old_cuenta)
        {
            try
            {
                int resultado;

                // The peseta fields are always derived from the euro fields, so a null euro amount
                // clears its peseta twin instead of leaving a stale value.
                cuenta.fentradas = cuenta.fentradaseuro.HasValue ? Generales.pasarEurosAPesetas(cuenta.fentradaseuro.Value) : (decimal?)null;
                cuenta.fsalidas = cuenta.fsalidaseuro.HasValue ? Generales.pasarEurosAPesetas(cuenta.fsalidaseuro.Value) : (decimal?)null;
                // asiento, yearconta and diario are taken from the stored row, so the link to the
                // journal entry survives whatever the caller sent in those fields.
                cuenta.asiento = old_cuenta.asiento;
                cuenta.yearconta = old_cuenta.yearconta;
                cuenta.diario = old_cuenta.diario;

                // The row is found by the old key and overwritten with cuenta, which may move it
                // to a new date or line.
                resultado = FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, old_cuenta.icodcli,
                    old_cuenta.linea, old_cuenta.dfecha);
                // The company config is read on every update; its bverContPGC flag decides whether
                // the accounting entry is refreshed.
                config config = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa);

                if (config.bverContPGC == 1)
                {
                    string strError = "";
                    // The accounting service gets the merged cuenta, which already carries the
                    // asiento and yearconta copied from the stored row.
                    Modelo.Factorias.Servicios.ServicioContabilidad.ActualizarAsientoCuenta(instancia, numEmpresa, cuenta, config, out strError);
                }

                //Actualizar los totales del cliente
                actualizarTotalesCliente(instancia, numEmpresa, old_cuenta, true, false); //restar como si quitara la actuacion
                // The old values are subtracted before the new ones are added, so the totals move
                // by the difference. For example, an entry going from 100 to 120 euros changes the
                // client total by +20.
                actualizarTotalesCliente(instancia, numEmpresa, cuenta, false, false); //sumar como actuacion nueva

                // Only a null tipoprof takes the invoice branch; any proforma type goes to the
                // else branch.
                if (cuenta.tipoprof == null) //facturacion
                {
                    //Si estoy modificando una cuenta oficial, actualizo la línea asociada (si la hay), la factura y el 
                    //anticipo asociado a la factura
                    if (cuenta.facturado == "S")
                    {
                        //Si habia una linea asociada pero se le da a otra linea, necesiitamos tener el icodcli y fecha de ese linefact para obtenerlo.
                        var linea = facturasDao.obtenerLineaAsociadaACuentaFactura(instancia, numEmpresa, old_cuenta.icodcli, old_cuenta.dfecha, old_cuenta.linea);

                        // With no invoice line linked to the old key, only the row, the accounting
                        // entry and the totals change.
                        if (linea != null) //solo si hay linea
                        {
                            // The invoice is loaded from the year, number, codsubusu and serie
                            // stored on the linked line.
                            facturas factura = obtenerFactura(instancia, numEmpresa, linea.yearfact, linea.inumfactura, linea.codsubusu, linea.serie, true);

                            //recalculamos la factura con la anterior (la anterior linefact ya tiene fentradaseuro y fsalidaseuro del old_cuenta)
                            recalcularFacturaConLinefact(instancia, numEmpresa, factura, linea,
                                getTipoCuenta(old_cuenta), true, false);

                            // Las cuentas añadidas directamente a factura también pueden tener movimiento de stock.
                            Modelo.Factorias.Servicios.ServicioMovimientosStock
                                .eliminarMovimientoStockDesdeCuenta(instancia, numEmpresa, old_cuenta);
                            // The old stock movement is removed before a new one is built from
                            // cuenta. A changed quantity or article therefore replaces the
                            // movement instead of adding a second one. The invoice date and number
                            // are used, with class OFICIAL.
                            Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta,
                                factura.fecha, factura.inumfactura, factura.yearfact, factura.codsubusu,
                                factura.serie, ClaseCuenta.OFICIAL);

                            // The row is written again, now addressed by cuenta's own key, because
                            // the first Update already moved it there.
                            FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);

                            //cubrimos los datos en la factura y recalculamos la factura con la nueva linefact (la nueva linefact ya tiene fentradaseuro y fsalidaseuro de la cuenta)
                            ILinefact.cubrirLinefactConDatosDeCuenta(linea, cuenta);

                            // The line now holds the new entry's data. The old date is passed
                            // alongside it to the DAO.
                            facturasDao.actualizarLineaFactura(instancia, numEmpresa, linea, old_cuenta.dfecha);
                            // The earlier call used the old entry's type and true; this one uses
                            // the new type and false. Together they carry the invoice from the old
                            // state of the line to its new one.
                            recalcularFacturaConLinefact(instancia, numEmpresa, factura, linea, getTipoCuenta(cuenta),
                                false);

                            // Other tables that point at this entry are updated and given the old
                            // date and line, so references to the former key can follow the
                            // change.
                            FactoriaDAOs.CuentasClientes.actualizarTablasRelacionadasCuenta(instancia, numEmpresa,
                                cuenta, old_cuenta.dfecha, old_cuenta.linea);

                            //Si estoy modificando una cuenta oficial de tipo anticipo, actualizo la
                            //cuenta anticipo asociada (busco por numtercero en la descripción)
                            if (cuenta.stipo == ANTICIPO)
                            {
                                // An advance gets a counterpart entry. It is cloned from the
                                // edited one, left unbilled (facturado empty), with fsalidaseuro
                                // negated and unidades set to -1. For example, an advance of 200
                                // produces a counterpart with -200.
                                var cuentanticipo = new cuencli();
                                cuentanticipo = (cuencli)cuenta.Clone();
                                cuentanticipo.facturado = "";
                                cuentanticipo.fsalidaseuro = -cuenta.fsalidaseuro;
                                cuentanticipo.unidades = -1;

                                // inumexp.Value throws if the invoice has no inumexp; the outer
                                // catch then turns this into the generic update error.
                                var resultadoAnticipo = crearCuentaCliente(instancia, numEmpresa, factura.inumexp.Value,
                                    factura.ClaseCuenta, cuentanticipo);

                                if (resultadoAnticipo != 0)
                                    return resultado;
                            }
                        }
                    }
                }
                else //presupuesto
                {
                    //Si estoy modificando una cuenta presupuesto actualizo la
                    //linea de la proforma asociada (si la hay)
                    if (cuenta.facturado == "S" ||
                        (cuenta.inumfactpresu != null && cuenta.yearfactpresu != null && cuenta.codsubpresu != null))
                    {
                        // This branch runs when the entry is marked invoiced or holds all three
                        // proforma reference fields. The linked proforma line is looked up by the
                        // old key.
                        var linea = proformasDao.obtenerLineaAsociadaACuentaProforma(instancia, numEmpresa,
                            old_cuenta.icodcli, old_cuenta.dfecha, old_cuenta.linea);

                        if (linea != null)
                        {
                            // The proforma is loaded with the tipoprof stored on the line rather
                            // than the one on cuenta.
                            var factura = obtenerProforma(instancia, numEmpresa, linea.yearfact, linea.inumfactura,
                                linea.codsubusu, linea.tipoprof);

                            //recalculamos la proforma con la anterior (la anterior linefact ya tiene fentradaseuro y fsalidaseuro del old_cuenta)
                            recalcularFacturaConLinefact(instancia, numEmpresa, factura, linea,
                                getTipoCuenta(old_cuenta), true, false);

                            // Las cuentas añadidas directamente a factura también pueden tener movimiento de stock.
                            Modelo.Factorias.Servicios.ServicioMovimientosStock
                                .eliminarMovimientoStockDesdeCuenta(instancia, numEmpresa, old_cuenta);
                            // Proformas have no serie, so null is passed. The stock class comes
                            // from the proforma's tipoprof cast to ClaseCuenta.
                            Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta,
                                factura.fecha, factura.inumfactura, factura.yearfact, factura.codsubusu,
                                null, (ClaseCuenta)factura.tipoprof);

                            // Same re-write by the new key as in the invoice branch, after the
                            // stock movement is rebuilt.
                            FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli,
                                cuenta.linea, cuenta.dfecha);

                            //cubrimos los datos en la factura y recalculamos la factura con la nueva linefact (la nueva linefact ya tiene fentradaseuro y fsalidaseuro de la cuenta)
                            ILinefact.cubrirLinefactConDatosDeCuenta(linea, cuenta);

                            // The refreshed proforma line is saved with the entry's old date,
                            // mirroring the invoice branch.
                            proformasDao.actualizarLineaProforma(instancia, numEmpresa, linea, old_cuenta.dfecha);
                            // Second pass of the recalculation pair: the new entry's type, with
                            // false.
                            recalcularFacturaConLinefact(instancia, numEmpresa, factura, linea, getTipoCuenta(cuenta),
                                false);

                            // The advance counterpart is built as in the invoice branch, with
                            // negated fsalidaseuro and unidades -1.
                            if (cuenta.stipo == ANTICIPO)
                            {
                                var cuentanticipo = new cuencli();
                                cuentanticipo = (cuencli)cuenta.Clone();
                                cuentanticipo.facturado = "";
                                cuentanticipo.fsalidaseuro = -cuenta.fsalidaseuro;
                                cuentanticipo.unidades = -1;

                                // Here inumexp is passed as it stands, without .Value, so a
                                // proforma with no inumexp does not throw at this point.
                                var resultadoAnticipo = crearCuentaCliente(instancia, numEmpresa, factura.inumexp, factura.ClaseCuenta, cuentanticipo);

                                if (resultadoAnticipo != 0)
                                    return resultado;
                            }
                        }
                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                // The full exception, stack trace included, goes to the log tagged with the
                // instance. The caller only sees the fixed message below.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar una cuenta de cliente");
            }
        }

        /// <summary>
        /// Returns the DAO's result. Unlike the client version, there is no euro-to-peseta
        /// conversion and no copying of journal fields from old_cuenta.
        /// </summary>
        public int actualizarCuentaExpediente(string instancia, int numEmpresa, cuenexpe cuenta,
            cuenexpe old_cuenta)
        {
            // Starts at 0 so a value exists before the try. Any exception is rethrown, so this 0
            // is never returned on failure.
            var resultado = 0;

            try
            {
                // The row is found by the old key, as in the client version, so the edit may
                // change the entry's date or line. It does not touch totals, invoices
                // or the journal.
                resultado = cuentasExpedientesDao.actualizarCuentaExpediente(instancia, numEmpresa, cuenta,
                    old_cuenta.inumexp, old_cuenta.iyear, old_cuenta.linea, old_cuenta.dfecha);

                return resultado;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // The message is the same text as in the client update.
                throw new Exception("Error al actualizar una cuenta de cliente");
            }
        }

        /// <summary>
        /// The entry is read before the try so its values remain available for the tracking,
        /// journal and totals steps. A missing entry therefore throws its own message without being
        /// logged.
        /// </summary>
        public void eliminarCuentaCliente(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            // Declared outside the try so the outer catch can append whatever ComprobarEjercicio
            // reported.
            string mensajeError = "";

            cuencli cuencliEliminada = obtenerCuentaCliente(instancia, numEmpresa, icodcli, dfecha, linea);

            if (cuencliEliminada == null)
                throw new Exception("No se ha encontrado la cuenta a eliminar");

            // The steps run in this order: clear the tracking mark, fix contra-invoice data, drop
            // the locked journal entry, delete the row, subtract the totals. A failure before the
            // delete leaves the row in place.
            try
            {
                //Si está marcada como facturada 
                if (cuencliEliminada.LineaSeg.HasValue  && cuencliEliminada.FechaSeg.HasValue)
                {
                    //Pasamos a la de seguimiento la marca de facturado a N     
                    FactoriaDAOs.HistorialClientesDAO.quitarMarcaFacturado(instancia, numEmpresa, cuencliEliminada.icodcli, cuencliEliminada.FechaSeg.Value, cuencliEliminada.LineaSeg.Value, true);                   
                }

                // comprobar si elimino la cuenta de contrarefactura
                if (FactoriaDAOs.CuentasClientes.EsCuencliRelSegcli(instancia, numEmpresa, cuencliEliminada.icodcli, cuencliEliminada.dfecha, cuencliEliminada.linea))
                    //si lo es, ps actualizo la tabla de contraref, y la de segcli
                    FactoriaDAOs.CuentasClientes.SegcliCuencli_ActuDatosFactEnSegcli(instancia, numEmpresa, cuencliEliminada.icodcli, cuencliEliminada.dfecha, cuencliEliminada.linea);
                
                // Si el asiento esta bloqueado
                if (cuencliEliminada.diario == "S")
                {
                    // The inner catch logs without the instance and replaces the error with a
                    // cancellation message. The outer catch then logs it again and rethrows.
                    try
                    {
                        // Obtenemos el ejercicio para el que se ha introducido el asiento
                        var ejercicio = ComprobarEjercicio(instancia, numEmpresa, cuencliEliminada.dfecha, out mensajeError);

                        // With no fiscal year found, the journal entry is left alone and the
                        // deletion still goes ahead.
                        if (ejercicio != null)
                        {
                            // A fiscal year that comes back with an error message stops the
                            // deletion before anything is removed from the journal.
                            if (!string.IsNullOrWhiteSpace(mensajeError))
                                throw new Exception("No se puede eliminar la cuenta." + mensajeError);

                            // Eliminamos el asiento
                            if(cuencliEliminada.asiento != null && cuencliEliminada.yearconta != null)
                            FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, cuencliEliminada.asiento.Value, cuencliEliminada.yearconta.Value, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This log call passes no instance, unlike the other handlers here.
                        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                            LogManager.MessageType.ERROR);
                        throw new Exception("Error al eliminar el asiento del diario. La operación se cancelará");
                    }
                }

                // The row is deleted by the key the caller passed, which is the same key used to
                // read it.
                FactoriaDAOs.CuentasClientes.borrarCuentaCliente(instancia, numEmpresa, icodcli, dfecha, linea);

                // The totals are reduced with the values read before the delete, the same call and
                // flags the update uses to remove an old entry.
                actualizarTotalesCliente(instancia, numEmpresa, cuencliEliminada, true, false); //restar como si quitara la actuacion
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // mensajeError is appended; it is empty unless ComprobarEjercicio set it.
                throw new Exception("Error al eliminar una cuenta de cliente. " + mensajeError);
            }
        }

        /// <summary>
        /// Same shape as the client deletion, but with no contra-invoice, journal or totals step.
        /// The entry is read first only to reach its tracking link.
        /// </summary>
        public void eliminarCuentaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, DateTime dfecha)
        {
            var cuentaexp = obtenerCuentaExpediente(instancia, numEmpresa, inumexp, iyear, linea, dfecha);

            if (cuentaexp == null)
                throw new Exception("No se ha encontrado la cuenta a eliminar");

            try
            {
                // Only entries carrying both LineaSeg and FechaSeg have a tracking line whose
                // invoiced mark is cleared.
                if (cuentaexp.LineaSeg.HasValue && cuentaexp.FechaSeg.HasValue)
                {
                    FactoriaDAOs.HistorialExpedientesDAO.quitarMarcaFacturado(instancia, numEmpresa, cuentaexp.inumexp, cuentaexp.iyear, cuentaexp.FechaSeg.Value, cuentaexp.LineaSeg.Value, true);
                }

                // The DAO takes the date before the line, the reverse of this method's parameter
                // order.
                FactoriaDAOs.CuentasExpedientes.borrarCuentaExpediente(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al eliminar una cuenta de expediente");
            }
        }

        /// <summary>
        /// The owner is chosen by the invoice's origin. Both branches take the owner number from
        /// factura.inumexp, with the date and line from cuenta. There is no try/catch, so DAO
        /// errors reach the caller unwrapped, and a null inumexp or iyear throws.
        /// </summary>
        public void borrarCuentaDeFactura(string instancia, int numEmpresa, ICuenta cuenta, facturas factura)
        {
            if (getOrigenFactura(factura) == OrigenFactura.Cliente)
            {
                FactoriaDAOs.CuentasClientes.borrarCuentaCliente(instancia, numEmpresa, factura.inumexp.Value, cuenta.dfecha, cuenta.linea);
            }
            else if (getOrigenFactura(factura) == OrigenFactura.Expediente)
            {
                FactoriaDAOs.CuentasExpedientes.borrarCuentaExpediente(instancia, numEmpresa, factura.inumexp.Value, factura.iyear.Value, cuenta.dfecha, cuenta.linea);
            }
            else
                throw new Exception("La factura no tiene un origen válido.");
        }

        /// <summary>
        /// The invoice is identified by yearfact, inumfactura, codsubusu and serie, passed to the
        /// DAO unchanged.
        /// </summary>
        public DataTable ObtenerListaConceptosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura,
            int codsubusu, string serie)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.ObtenerListaConceptosFactura(instancia, numEmpresa, yearfact,
                    inumfactura, codsubusu, serie);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los conceptos de la factura");
            }
        }

        /// <summary>
        /// filtro is forwarded to the DAO as given; no filter is built here.
        /// </summary>
        public DataTable ObtenerListaConceptosVariasFacturas(string instancia, int numEmpresa, string filtro)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.ObtenerListaConceptosVariasFacturas(instancia, numEmpresa, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los conceptos de la factura");
            }
        }

        /// <summary>
        /// dcto is forwarded with the invoice key; it is not applied in this layer.
        /// </summary>
        public DataTable ObtenerListaIrpfFactura(string instancia, int numEmpresa, int yearfact, int inumfactura,
            int codsubusu, string serie, decimal dcto)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.ObtenerListaIrpfFactura(instancia, numEmpresa, yearfact, inumfactura,
                    codsubusu, serie, dcto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los conceptos agrupados de irpf de la factura");
            }
        }

        /// <summary>
        /// Same pattern as the IRPF list, returning the rows grouped by VAT.
        /// </summary>
        public DataTable ObtenerListaIvaFactura(string instancia, int numEmpresa, int yearfact, int inumfactura,
            int codsubusu, string serie, decimal dcto)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.ObtenerListaIvaFactura(instancia, numEmpresa, yearfact, inumfactura,
                    codsubusu, serie, dcto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los conceptos agrupados de iva de la factura");
            }
        }

        /// <summary>
        /// Same pattern, returning the fee lines; dcto is forwarded.
        /// </summary>
        public DataTable ObtenerListaHonorariosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura,
            int codsubusu, string serie, decimal dcto)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.ObtenerListaHonorariosFactura(instancia, numEmpresa, yearfact,
                    inumfactura, codsubusu, serie, dcto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los conceptos de honorario la factura");
            }
        }

        /// <summary>
        /// tipocuenta picks which account type's lines are returned.
        /// </summary>
        public DataTable ObtenerListaTipoCuentaFactura(string instancia, int numEmpresa, int yearfact, int inumfactura,
            int codsubusu, string serie, string tipocuenta)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.ObtenerListaTipoCuentaFactura(instancia, numEmpresa, yearfact,
                    inumfactura, codsubusu, serie, tipocuenta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los conceptos de provisión la factura");
            }
        }

        /// <summary>
        /// Shortcut with no user filter and no type filter.
        /// </summary>
        public DataTable ObtenerListaCuentasCliente(string instancia, int numEmpresa, int? icodcli,
            ClaseCuenta? claseCuenta)
        {
            return ObtenerListaCuentasCliente(instancia, numEmpresa, icodcli, claseCuenta, null, null);
        }

        /// <summary>
        /// Turns tiposCuenta into a SQL fragment for the DAO. A null or empty list leaves
        /// filtroTipo empty.
        /// </summary>
        public DataTable ObtenerListaCuentasCliente(string instancia, int numEmpresa, int? icodcli,
            ClaseCuenta? claseCuenta, int? filtroUsuario, List<TipoCuenta> tiposCuenta = null)
        {
            try
            {
                var filtroTipo = "";
                if (tiposCuenta != null && tiposCuenta.Count > 0)
                {
                    var plantilla = "stipo IN ({0})";
                    foreach (TipoCuenta tipo in tiposCuenta)
                    {
                        // Each enum value is written by name inside quotes, comma separated. For
                        // example, [A, B] becomes 'A','B', which yields stipo IN ('A','B').
                        filtroTipo += (filtroTipo.Length > 0 ? ",'" : "'") + tipo + "'";
                    }

                    filtroTipo = String.Format(plantilla, filtroTipo);
                }

                return FactoriaDAOs.CuentasClientes.ObtenerListaCuentasCliente(instancia, numEmpresa, icodcli,
                    claseCuenta, filtroUsuario, filtroTipo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas de un cliente");
            }
        }

        /// <summary>
        /// cod and anho default to -1, which is forwarded as is. The DAO receives selectAsterisco
        /// before tiposFinales, in a different order from these parameters.
        /// </summary>
        public DataTable ObtenerListaCuentas(string instancia, int numEmpresa, int cod = -1, int anho = -1,
            List<SqlFilter> filtros = null, bool tiposFinales = false, bool? facturadas = null,
            bool selectAsterisco = true)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.ObtenerListaCuentas(instancia, numEmpresa, cod, anho, filtros,
                    selectAsterisco, tiposFinales, facturadas);
            }
            catch (Exception ex)
            {
                // This log line adds a prefix that most other handlers in this file leave out.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,
                    instancia);
                throw new Exception("Error al obtener las cuentas");
            }
        }

        /// <summary>
        /// Answers for one client code whether it has journal-locked entries. The error text
        /// mentions free accounts, not locked ones.
        /// </summary>
        public bool clienteConDiarioBloqueado(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.clienteConDiarioBloqueado(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas libres de un cliente");
            }
        }

        /// <summary>
        /// Returns the client's entries as a DataTable, not as typed cuencli objects.
        /// </summary>
        public DataTable obtenerCuentaCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.obtenerCuentaCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas libres de un cliente");
            }
        }

        /// <summary>
        /// Returns one entry by its full key: client, date and line.
        /// </summary>
        public cuencli obtenerCuentaClienteConcreta(string instancia, int numEmpresa, int icodcli, DateTime dfecha,
            int linea)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.obtenerCuentaCliente(instancia, numEmpresa, icodcli, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la cuenta ");
            }
        }

        /// <summary>
        /// Same lookup keyed by case file number and year, still through the client-entries DAO.
        /// </summary>
        public cuencli obtenerCuentaClienteConcretaExp(string instancia, int numEmpresa, int inumexp, int iyear,
            DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.obtenerCuentaClienteExp(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la cuenta ");
            }
        }

        /// <summary>
        /// Client entries tied to a case file, read through the client-entries DAO with class and
        /// user filters.
        /// </summary>
        public DataTable ObtenerListaCuentasClienteAsociadasAExpediente(string instancia, int numEmpresa, int inumexp,
            int iyear, ClaseCuenta? claseCuenta, int? filtroUsuario)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.ObtenerListaCuentasExpediente(instancia, numEmpresa, inumexp, iyear,
                    claseCuenta, filtroUsuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas de un expediente");
            }
        }

        /// <summary>
        /// Entries stored in the case-file table itself, through a separate DAO.
        /// </summary>
        public DataTable ObtenerListaCuentasExpediente(string instancia, int numEmpresa, int inumexp, int iyear,
            int? filtroUsuario)
        {
            try
            {
                return FactoriaDAOs.CuentasExpedientes.obtenerListaCuentasExpediente(instancia, numEmpresa, inumexp,
                    iyear, filtroUsuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas de un expediente");
            }
        }

        /// <summary>
        /// Same check as for clients, keyed by case number and year.
        /// </summary>
        public bool ExpedienteConDiarioBloqueado(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.CuentasExpedientes.expedienteConDiarioBloqueado(instancia, numEmpresa, inumexp,
                    iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas libres de un expediente");
            }
        }

        /// <summary>
        /// All filters are forwarded; incluirvarios defaults to true.
        /// </summary>
        public DataTable ObtenerCuentasPendientesFacturar(string instancia, int numEmpresa, int? icodcli,
            ClaseCuenta? claseCuenta, string filtroAdicional = null, int? inumexp = null, int? iyear = null, bool incluirvarios = true)
        {
            try
            {
                return FactoriaDAOs.CuentasClientes.ObtenerCuentasPendientesFacturar(instancia, numEmpresa, icodcli,
                    claseCuenta, filtroAdicional, inumexp, iyear, incluirvarios);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas pendientes de facturar de un cliente");
            }
        }

        /// <summary>
        /// Parses each row into a cuencli, so an empty table gives an empty list. No case file or
        /// year is passed, so the DAO's defaults apply.
        /// </summary>
        public List<cuencli> ObtenerListaCuentasPendientesFacturar(string instancia, int numEmpresa, int? icodcli,
            ClaseCuenta? claseCuenta, string filtroAdicional = null)
        {
            try
            {
                var dt = FactoriaDAOs.CuentasClientes.ObtenerCuentasPendientesFacturar(instancia, numEmpresa, icodcli, claseCuenta, filtroAdicional);
                var lista = new List<cuencli>();
                foreach (DataRow row in dt.Rows)
                    lista.Add(ICuenta.parsearFilaCuencli(row));
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las cuentas pendientes de facturar de un cliente");
            }
        }

        /// <summary>
        /// Delegates with null in the slot between claseCuenta and filtroAdicional.
        /// </summary>
        public List<cuencli> ObtenerListaCuentasPendientesFacturarExpediente(string instancia, int numEmpresa,
            int inumexp, int iyear, ClaseCuenta? claseCuenta, string filtroAdicional = null)
        {           
            return ObtenerListaCuentasPendientesFacturarExpediente(instancia, numEmpresa, inumexp, iyear, claseCuenta, null, filtroAdicional);            
        }

        /// <summary>
        /// Acts only on billable work: facturable must be non-null and non-zero, and facturado null
        /// or -1. bverpresupuesto == 1 becomes a bool, so null or 0 means false. There is no
        /// try/catch here.
        /// </summary>
        public void EnviarActuacionACuentas(string instancia, int numEmpresa, IActuacion actuacion, short? bverpresupuesto = 0, bool bimportaractsinfecha = false, short? bverpestanacuentas = 1, short? bverconceptoscuentas = 0, bool bverpeticion = false, bool esCloud = false)
        {
            if (actuacion.facturable != null && actuacion.facturable != 0 && (actuacion.facturado == null || actuacion.facturado == -1))
            {
                // This is an exact type comparison, so only segcli itself takes this branch; every
                // other type is cast to segexp.
                if (actuacion.GetType() == typeof(segcli))
                {
                    segcli seg = (segcli)actuacion;
                    // A client action goes to the accounts only if a flag is 1 and it is not a
                    // request. It also needs no mutual, prior-payment or voucher id (null or 0 all
                    // count as absent) and no icodcli_per.
                    if (bverpestanacuentas == 1 || bverconceptoscuentas == 1)//nuevo parametro que enviamos desde el interop
                    {
                        //segun guardemos o no estas actuaciones, usaremos los componentes de forma diferente
                        if ((!bverpeticion && (seg.idcontrolmutua == null || seg.idcontrolmutua == 0) 
                        && (seg.idprevcobros == null || seg.idprevcobros == 0) 
                        && (seg.idbono == null || seg.idbono == 0)) 
                        && seg.icodcli_per == null)
                            this.enviaracuentas(instancia, numEmpresa, seg, bverpresupuesto == 1, bimportaractsinfecha);
                    }
                }
                else //seg pers
                {                    
                    // A case action is sent only if it has no inumexp_per and the history service
                    // does not report it as already in cuencli. esCloud is forwarded only on this
                    // path.
                    segexp seg = (segexp)actuacion;
                    if (seg.inumexp_per == null && !Modelo.Factorias.Servicios.ServicioHistorial.EsActuacionExpedienteEnCuencli(instancia, numEmpresa, seg))//Si tiene expediente no la enviamos 
                        this.enviaracuentas(instancia, numEmpresa, seg, bverpresupuesto == 1, bimportaractsinfecha, esCloud);

                }
                       
            }
        }
    }
}
