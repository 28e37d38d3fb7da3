/*
 * Deletes invoice and proforma lines and undoes what each line caused on the customer account it
 * billed: collections, stock movements, links to related proforma lines, journal entries and
 * client history marks. After that it removes the line and recalculates the document totals. It
 * also keeps at most one discount account per invoice or proforma, either among client accounts
 * (cuencli) or expedient accounts (cuenexpe), creating, updating or removing it to match the
 * discount total. Further helpers list an invoice's accounts, copy them as new (optionally
 * negated) accounts, and map the invoice origen string to OrigenFactura.
 */
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.ProformasDao;
using Modelo.Entidades;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Logs;
namespace Modelo.Servicios.ServicioFacturacion {
   
	public partial class ServicioFacturacion {

        /// <summary>
        /// Deletes one invoice line and, when it is tied to an account, cleans up that account
        /// first. The steps run in order: find the account, undo collections and stock, recreate
        /// the related proforma line's movements and drop that relation, then delete or unmark the
        /// account, its journal entry and its history mark. Only then is the line removed and the
        /// invoice recalculated. Every exception is logged and replaced by a new Exception with a
        /// Spanish message, so callers never see the original type.
        /// </summary>
        public void eliminarLineaFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, DateTime fechaconcep, int linea, bool eliminarConcepto) 
        {
            try {
                // The line is read before deletion because its fields drive all the cleanup and
                // the later recalculation.
                linefact lineaEliminada = facturasDao.buscarLineaFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fechaconcep, linea, serie);
                // Both stay null when the line has no account link, and the recalculation at the
                // end is then skipped.
                cuencli cuentaEliminada = null;
                facturas factura = null;
                // Only lines carrying both the expedient number and the account line number have
                // an account to clean up. Lines without them just get deleted.
                if (lineaEliminada.inumexpexho != null && lineaEliminada.lineacuentas != null) {
                    factura = obtenerFactura(instancia, numEmpresa, yearfact,inumfactura, codsubusu, serie, true);
                    cuentaEliminada = obtenerCuentaCliente(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.lineacuentas.Value);
                    // If the direct lookup by expedient, date and account line finds nothing, the
                    // account is searched again by the invoice key plus the line description.
                    if (cuentaEliminada == null)
                        cuentaEliminada = obtenerCuentaCliente(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.inumfactura, lineaEliminada.yearfact, lineaEliminada.codsubusu, lineaEliminada.serie, lineaEliminada.descripcion);
                    // The collection is removed before the stock changes. Both calls take the
                    // line's own invoice key, not the method arguments.
                    Modelo.Factorias.Servicios.ServicioCobros.eliminarCobroMutua(instancia, numEmpresa, lineaEliminada.inumfactura, lineaEliminada.yearfact, lineaEliminada.codsubusu, lineaEliminada.serie, lineaEliminada.linea);
                    Modelo.Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientoStockDesdeCuenta(instancia, numEmpresa, cuentaEliminada);
                    // The stock movement of the invoice line itself is restored. False and the
                    // method's serie argument are passed through unchanged.
                    Modelo.Factorias.Servicios.ServicioMovimientosStock.RecuperarUnMovimientoLineaFactura(instancia, numEmpresa, lineaEliminada, false, serie);
                    // Movements for the related proforma line are recreated only when all five
                    // relation key fields are set, and this happens before the relation is
                    // removed.
                    if (lineaEliminada.inumproformarel != null && lineaEliminada.yearproformarel != null && lineaEliminada.codsubusuproformarel != null && lineaEliminada.lineaproformarel != null&& lineaEliminada.fechaconcepproformarel!=null) 
                        CrearMovimientosDesdeBajaFactura(instancia, numEmpresa, lineaEliminada.inumproformarel.Value, lineaEliminada.yearproformarel.Value, lineaEliminada.codsubusuproformarel.Value, lineaEliminada.tipoproformarel.Value, lineaEliminada.lineaproformarel.Value, lineaEliminada.fechaconcepproformarel.Value);
                    // The same five-field check guards removal of the link between this line and
                    // the related proforma line.
                    if (lineaEliminada.inumproformarel != null && lineaEliminada.yearproformarel != null && lineaEliminada.codsubusuproformarel != null && lineaEliminada.lineaproformarel != null && lineaEliminada.fechaconcepproformarel !=null)
                        proformasDao.EliminarRelacionConLineProf(instancia, numEmpresa, lineaEliminada.inumproformarel.Value, lineaEliminada.yearproformarel.Value, lineaEliminada.codsubusuproformarel.Value, lineaEliminada.tipoproformarel.Value, lineaEliminada.lineaproformarel.Value, lineaEliminada.fechaconcepproformarel.Value);
                    // With eliminarConcepto true the account row is deleted. With false the
                    // account is kept and quitarMarcaFacturadoCuenta is called on it instead.
                    if (eliminarConcepto) {
                        // Delete returns the number of affected rows. Zero means nothing matched
                        // the account key, so a second delete is tried using the line object
                        // itself.
                        if(cuentasClientesDao.Delete(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.lineacuentas.Value) == 0)
                            cuentasClientesDao.Delete(instancia, numEmpresa, lineaEliminada);
                        /* Si la cuenta está en el diario hay que eliminar el asiento */
                        if (cuentaEliminada != null && cuentaEliminada.diario == "S" && cuentaEliminada.asiento != null && cuentaEliminada.yearconta != null) {
                            // Any failure in here, including the message-based throw below, is
                            // logged and turned into a generic journal error. The outer catch then
                            // replaces that again, so the caller only sees "Error al eliminar una
                            // línea de factura".
                            try {
                                string mensajeNoBorrable = "";
                                // ComprobarEjercicio finds the accounting year for the account
                                // date. If it returns null, the journal entry is left in place
                                // without any error.
                                ejercici ejercicioSeleccionado = ComprobarEjercicio(instancia, numEmpresa, cuentaEliminada.dfecha, out mensajeNoBorrable);
                                if (ejercicioSeleccionado != null) {
                                    // A non-empty mensajeNoBorrable means the year exists but the
                                    // entry may not be removed, so the deletion is aborted.
                                    if (!String.IsNullOrWhiteSpace(mensajeNoBorrable))
                                        throw new Exception("No se puede eliminar la cuenta." + mensajeNoBorrable);
                                    Modelo.Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, cuentaEliminada.asiento.Value, cuentaEliminada.yearconta.Value, true);
                                }
                            } catch (Exception ex) {
                                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                                throw new Exception("Error al eliminar el asiento del diario. La operación se cancelará");
                            }
                        }
                    } else
                        cuentasClientesDao.quitarMarcaFacturadoCuenta(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.lineacuentas.Value);
                    // The client history mark is cleared only when the account records both the
                    // tracking line and date. eliminarConcepto is passed on unchanged.
                    if (cuentaEliminada != null && cuentaEliminada.LineaSeg != null && cuentaEliminada.FechaSeg != null)
                        Modelo.Factorias.FactoriaDAOs.HistorialClientesDAO.quitarMarcaFacturado(instancia, numEmpresa, cuentaEliminada.icodcli, cuentaEliminada.FechaSeg.Value, cuentaEliminada.LineaSeg.Value, eliminarConcepto);
                }
                // The invoice line is deleted whether or not it had an account link.
                facturasDao.eliminarLineaFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, fechaconcep, linea);
                if(factura != null && cuentaEliminada != null)
                {
                    // The recalculation uses the already deleted line object and the account's
                    // type. It needs both the invoice and the account, so it is skipped when
                    // either lookup returned null.
                    TipoCuenta tipoCuenta = getTipoCuenta(cuentaEliminada, false);
                    recalcularFacturaConLinefact(instancia, numEmpresa, factura, lineaEliminada, tipoCuenta, true, true, false);
                }
            } catch (InstanceNotFoundException ex) {                
                // An InstanceNotFoundException raised anywhere in the block is reported as a
                // missing invoice line.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("No se ha encontrado la línea de factura");
            } catch(Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar una línea de factura");
            }
        }
        /// <summary>
        /// Deletes the invoice line that billed a given account. It returns silently if the account
        /// has no invoice year, number or subuser, or if no matching line is found. Otherwise it
        /// delegates to the overload above, using the account's serie and dfecha and borrarCuenta
        /// as eliminarConcepto.
        /// </summary>
        public void eliminarLineaFactura(string instancia, int numEmpresa, cuencli cuenta, bool borrarCuenta) {
            if (cuenta.yearfact == null || cuenta.inumfactura == null || cuenta.codsubusu == null) return;
            int? idLineaFactura = facturasDao.buscarLineaFacturaDesdeCuenta(instancia, numEmpresa, cuenta.yearfact.Value, cuenta.inumfactura.Value, cuenta.codsubusu.Value, cuenta.serie, cuenta.dfecha, cuenta.linea);
            if (idLineaFactura == null)
                return;
            eliminarLineaFactura(instancia, numEmpresa, cuenta.inumfactura.Value, cuenta.yearfact.Value, cuenta.codsubusu.Value, cuenta.serie, cuenta.dfecha, idLineaFactura.Value, borrarCuenta);
        }
        /// <summary>
        /// Proforma counterpart of the invoice line deletion, with the same lookup, unlink,
        /// delete-or-unmark and recalculate order. Unlike the invoice version, it removes no
        /// collection, does not restore a movement for the line itself, and never removes journal
        /// entries. Exceptions are logged and rewrapped the same way.
        /// </summary>
        public void eliminarLineaProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, DateTime fechaconcep, int linea, bool eliminarConcepto) {
            try {
                lineprof lineaEliminada = proformasDao.buscarLineaProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fechaconcep, linea, tipoprof);
                cuencli cuentaEliminada = null;
                proforma factura = null;
                if (lineaEliminada.inumexpexho != null && lineaEliminada.lineacuentas != null) {
                    // The proforma is loaded before the line is deleted, because recalculation
                    // later needs it.
                    factura = obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
                    cuentaEliminada = obtenerCuentaCliente(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.lineacuentas.Value);
                    if (cuentaEliminada == null)
                        cuentaEliminada = obtenerCuentaCliente(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.inumfactura, lineaEliminada.yearfact, lineaEliminada.codsubusu, lineaEliminada.tipoprof, lineaEliminada.descripcion);
                    Modelo.Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientoStockDesdeCuenta(instancia, numEmpresa, cuentaEliminada);
                    // Movements for the related line are recreated only when tipoproformarel is 3
                    // or 5. A null tipoproformarel fails both comparisons and skips this step, but
                    // the relation below is still removed.
                    if (lineaEliminada.tipoproformarel == 3 || lineaEliminada.tipoproformarel == 5) 
                        if (lineaEliminada.inumproformarel != null && lineaEliminada.yearproformarel != null && lineaEliminada.codsubusuproformarel != null && lineaEliminada.lineaproformarel != null&& lineaEliminada.fechaconcepproformarel!=null) 
                            CrearMovimientosDesdeBajaFactura(instancia, numEmpresa, lineaEliminada.inumproformarel.Value, lineaEliminada.yearproformarel.Value, lineaEliminada.codsubusuproformarel.Value, lineaEliminada.tipoproformarel.Value, lineaEliminada.lineaproformarel.Value, lineaEliminada.fechaconcepproformarel.Value);                        
                    if (lineaEliminada.inumproformarel != null && lineaEliminada.yearproformarel != null && lineaEliminada.codsubusuproformarel != null && lineaEliminada.lineaproformarel != null && lineaEliminada.fechaconcepproformarel!=null) 
                        proformasDao.EliminarRelacionConLineProf(instancia, numEmpresa, lineaEliminada.inumproformarel.Value, lineaEliminada.yearproformarel.Value, lineaEliminada.codsubusuproformarel.Value, lineaEliminada.tipoproformarel.Value, lineaEliminada.lineaproformarel.Value, lineaEliminada.fechaconcepproformarel.Value);
                    if (eliminarConcepto) {
                        // As with invoices, a zero row count from the delete by account key
                        // triggers a second delete keyed on the line.
                        if(cuentasClientesDao.Delete(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.lineacuentas.Value) == 0)
                            cuentasClientesDao.Delete(instancia, numEmpresa, lineaEliminada);
                    } else
                        cuentasClientesDao.quitarMarcaFacturadoCuenta(instancia, numEmpresa, lineaEliminada.inumexpexho.Value, lineaEliminada.fechaconcep, lineaEliminada.lineacuentas.Value);
                    if (cuentaEliminada != null && cuentaEliminada.LineaSeg != null && cuentaEliminada.FechaSeg != null)
                        Modelo.Factorias.FactoriaDAOs.HistorialClientesDAO.quitarMarcaFacturado(instancia, numEmpresa, cuentaEliminada.icodcli, cuentaEliminada.FechaSeg.Value, cuentaEliminada.LineaSeg.Value, eliminarConcepto);
                }
                // The line is removed after the account cleanup, and the proforma is recalculated
                // only if both the proforma and the account were found.
                proformasDao.eliminarLineaProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, fechaconcep, linea);
                if (factura != null && cuentaEliminada!=null) {
                    TipoCuenta tipoCuenta = getTipoCuenta(cuentaEliminada, false);
                    recalcularFacturaConLinefact(instancia, numEmpresa, factura, lineaEliminada, tipoCuenta, true, true, false);
                }
            } catch (InstanceNotFoundException ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("No se ha encontrado la línea de proforma");
            }catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar una línea de proforma");
            }
        }

		 /// <summary>
		 /// Keeps the client discount account of an invoice or proforma in line with fTotDctoEuro.
		 /// Zero deletes any existing one. A non-zero total updates fsalidaseuro on the existing
		 /// account, or creates a new account. For example, 12.50 with an existing account sets
		 /// fsalidaseuro to 12.50 and updates the row keyed by icodcli, linea and dfecha. A factura
		 /// of neither type gets no delete on zero, and on non-zero a new account with only the
		 /// shared fields filled in.
		 /// </summary>
		 private void crearCuentaDescuentoAsociadaFactura(string instancia, int numEmpresa, IFactura factura, decimal fTotDctoEuro) {
            if (fTotDctoEuro == 0)
            {
                if (factura is facturas) cuentasClientesDao.eliminarCuentaDescuentoAsociadaAFactura(instancia, numEmpresa, factura.inumfactura,
            factura.yearfact, factura.codsubusu, ((facturas)factura).serie); else if (factura is proforma) cuentasClientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, factura.inumfactura,
            factura.yearfact, factura.codsubusu, ((proforma)factura).tipoprof);
            }
            else
            {
                // Stays null when no discount account exists yet or the document is of another
                // type, which leads to creating one.
                cuencli cuentaDescuento = null;
                if (factura is facturas) cuentaDescuento = cuentasClientesDao.obtenerCuentaDescuentoAsociadaAFactura(instancia, numEmpresa,
                    factura.inumfactura, factura.yearfact, factura.codsubusu, ((facturas)factura).serie); else if (factura is proforma) cuentaDescuento = cuentasClientesDao.obtenerCuentaDescuentoAsociadaAProforma(instancia,
                    numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((proforma)factura).tipoprof);
                if (cuentaDescuento != null)
                {
                    cuentaDescuento.fsalidaseuro = fTotDctoEuro;
                    cuentasClientesDao.Update(instancia, numEmpresa, cuentaDescuento, cuentaDescuento.icodcli, cuentaDescuento.linea, cuentaDescuento.dfecha);
                }
                else
                {
                    cuentaDescuento = new cuencli();
                    // The new account is marked as DESCUENTO, the type that CopiarListaCuentas
                    // later skips.
                    setTipoCuenta(TipoCuenta.DESCUENTO, cuentaDescuento);
                    if (factura is facturas)
                    {
                        facturas facturaTemp = (facturas)factura;
                        // A null inumexp on the invoice becomes client code 0.
                        cuentaDescuento.icodcli = facturaTemp.inumexp ?? 0;
                        cuentaDescuento.serie = facturaTemp.serie;
                        // For example, serie "A" and number 15 give "Descuento Factura: A/15". An
                        // empty or null serie gives "Descuento Factura: 15".
                        cuentaDescuento.sdescripcion = "Descuento Factura: " + (string.IsNullOrEmpty(facturaTemp.serie) ? "" : facturaTemp.serie + "/") + facturaTemp.inumfactura;
                        cuentaDescuento.inumfactura = factura.inumfactura;
                        cuentaDescuento.yearfact = factura.yearfact;
                        cuentaDescuento.codsubusu = factura.codsubusu;
                    }
                    else if (factura is proforma)
                    {
                        proforma proformaTemp = (proforma)factura;
                        cuentaDescuento.icodcli = proformaTemp.inumexp;
                        cuentaDescuento.serie = null;
                        cuentaDescuento.tipoprof = proformaTemp.tipoprof;
                        cuentaDescuento.sdescripcion = "Descuento Factura: " + proformaTemp.inumfactura;
                        // For tipoprof 2 the proforma key goes into inumfactpresu, yearfactpresu
                        // and codsubpresu, and the invoice key fields stay unset.
                        if (proformaTemp.tipoprof != 2)
                        {
                            cuentaDescuento.inumfactura = factura.inumfactura;
                            cuentaDescuento.yearfact = factura.yearfact;
                            cuentaDescuento.codsubusu = factura.codsubusu;
                        }
                        else
                        {
                            cuentaDescuento.inumfactpresu = factura.inumfactura;
                            cuentaDescuento.yearfactpresu = factura.yearfact;
                            cuentaDescuento.codsubpresu = factura.codsubusu;
                        }
                    }
                    // Without a document date the account is dated today, with no time part.
                    cuentaDescuento.dfecha = factura.fecha ?? DateTime.Now.Date;
                    cuentaDescuento.fsalidaseuro = fTotDctoEuro;
                    cuentaDescuento.subusu = factura.codsubusu;
                    // One unit with the discount as fsalidaseuro, and facturar set to 1.
                    cuentaDescuento.unidades = 1;
                    cuentaDescuento.facturar = 1;
                    // The related expedient is copied only here; the expedient variant below
                    // leaves these fields unset.
                    cuentaDescuento.inumexprelacionado = factura.inumexprelacionado;
                    cuentaDescuento.iyearrelacionado = factura.iyearrelacionado;
                    cuentasClientesDao.Create(instancia, numEmpresa, cuentaDescuento);
                }
            }
		 }
		 
		/// <summary>
		/// Same rule as the client version, applied to expedient accounts keyed by inumexp, iyear,
		/// linea and dfecha. Differences: updates go through actualizarCuentaExpediente, proforma
		/// discounts are described as "Descuento Proforma: n", the invoice key fields are filled
		/// for every tipoprof, and no related expedient is copied.
		/// </summary>
		private void crearCuentaDescuentoAsociadaFacturaExpediente(string instancia, int numEmpresa, IFactura factura, decimal fTotDctoEuro) {
            if (fTotDctoEuro == 0)
            {
                if (factura is facturas) cuentasExpedientesDao.eliminarCuentaDescuentoAsociadaAFactura(instancia, numEmpresa, factura.inumfactura,
            factura.yearfact, factura.codsubusu, ((facturas)factura).serie); else if (factura is proforma) cuentasExpedientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, factura.inumfactura,
            factura.yearfact, factura.codsubusu, ((proforma)factura).tipoprof);
            }
            else
            {
                cuenexpe cuentaDescuento = null;
                if (factura is facturas) cuentaDescuento = cuentasExpedientesDao.obtenerCuentaDescuentoAsociadaAFactura(instancia, numEmpresa,
                factura.inumfactura, factura.yearfact, factura.codsubusu, ((facturas)factura).serie); else if (factura is proforma) cuentaDescuento = cuentasExpedientesDao.obtenerCuentaDescuentoAsociadaAProforma(instancia,
                numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((proforma)factura).tipoprof);
                if (cuentaDescuento != null)
                {
                    cuentaDescuento.fsalidaseuro = fTotDctoEuro;
                    cuentasExpedientesDao.actualizarCuentaExpediente(instancia, numEmpresa, cuentaDescuento, cuentaDescuento.inumexp, cuentaDescuento.iyear, cuentaDescuento.linea, cuentaDescuento.dfecha);
                }
                else
                {
                    cuentaDescuento = new cuenexpe();
                    setTipoCuenta(TipoCuenta.DESCUENTO, cuentaDescuento);
                    if (factura is facturas)
                    {
                        facturas facturaTemp = (facturas)factura;
                        // Missing expedient number or year on the invoice becomes 0.
                        cuentaDescuento.inumexp = facturaTemp.inumexp ?? 0;
                        cuentaDescuento.iyear = facturaTemp.iyear ?? 0;
                        cuentaDescuento.serie = facturaTemp.serie;
                        cuentaDescuento.sdescripcion = "Descuento Factura: " + (string.IsNullOrEmpty(facturaTemp.serie) ? "" : facturaTemp.serie + "/") + facturaTemp.inumfactura;
                        cuentaDescuento.inumfactura = factura.inumfactura;
                        cuentaDescuento.yearfact = factura.yearfact;
                        cuentaDescuento.codsubusu = factura.codsubusu;
                    }
                    else if (factura is proforma)
                    {
                        proforma proformaTemp = (proforma)factura;
                        cuentaDescuento.inumexp = proformaTemp.inumexp;
                        cuentaDescuento.iyear = proformaTemp.iyear;
                        cuentaDescuento.serie = null;
                        cuentaDescuento.tipoprof = proformaTemp.tipoprof;
                        cuentaDescuento.sdescripcion = "Descuento Proforma: " + proformaTemp.inumfactura;
                        cuentaDescuento.inumfactura = factura.inumfactura;
                        cuentaDescuento.yearfact = factura.yearfact;
                        cuentaDescuento.codsubusu = factura.codsubusu;
                    }
                    cuentaDescuento.dfecha = factura.fecha ?? DateTime.Now.Date;
                    cuentaDescuento.fsalidaseuro = fTotDctoEuro;
                    cuentaDescuento.subusu = factura.codsubusu;
                    cuentaDescuento.unidades = 1;
                    cuentaDescuento.facturar = 1;
                    cuentasExpedientesDao.Create(instancia, numEmpresa, cuentaDescuento);
                }
            }
        }

        /// <summary>
        /// True only for PROVISION or GASTO accounts whose diario flag is exactly "S".
        /// </summary>
        public bool estaEnDiario(ICuenta cuenta) => (cuenta.stipo == PROVISION || cuenta.stipo == GASTO) && cuenta.diario == "S";

        /// <summary>
        /// Any IFactura that is not facturas is cast to proforma, so any other implementation
        /// throws InvalidCastException. For invoices false is passed as the third flag, and
        /// ordenarPorNumero is passed on for both kinds.
        /// </summary>
        public List<ICuenta> obtenerListaCuentas(string instancia, int numEmpresa, IFactura factura,bool ordenarPorNumero=false) {
            if (factura is facturas) {
                facturas factura2 = (facturas)factura;
                return facturasDao.ObtenerListaCuentasFactura(instancia, numEmpresa, factura2.yearfact, factura2.inumfactura, factura2.codsubusu, factura2.serie, factura.origen, false,ordenarPorNumero);
            } else {
                proforma factura3 = (proforma)factura;
                return proformasDao.ObtenerListaCuentasProforma(instancia, numEmpresa, factura3.yearfact, factura3.inumfactura, factura3.codsubusu, factura3.tipoprof, factura.origen,ordenarPorNumero);
            }
        }
		/// <summary>
		/// Returns the document's accounts, minus COBRO and DESCUENTO ones, prepared to be saved
		/// again as new accounts. These are the objects the DAO returned, changed in place, not
		/// copies. Each is cast to cuencli, so accounts of another type cause an
		/// InvalidCastException. With EsAbono the amounts are negated and the invoice key is
		/// cleared. For example, fsalidaseuro 100 and unidades 2 become -100 and -2.
		/// </summary>
		public List<ICuenta> CopiarListaCuentas(string instancia, int numEmpresa, IFactura factura, bool EsAbono=false) {
			int factor = -1;
			List<ICuenta> listaCuentasFactura;
			List<ICuenta> listaCuentas = new List<ICuenta>();
			if (factura is facturas) {
				facturas factura2 = (facturas)factura;
				// For invoices, the flag for calculation by total is passed as true only when
				// bcalculoportotal is 1.
				listaCuentasFactura = facturasDao.ObtenerListaCuentasFactura(instancia, numEmpresa, factura2.yearfact, factura2.inumfactura, factura2.codsubusu, factura2.serie, factura.origen, factura.bcalculoportotal==1, false).Cast<ICuenta>().ToList();
			} else {
				proforma factura3 = (proforma)factura;
                listaCuentasFactura = proformasDao.ObtenerListaCuentasProforma(instancia, numEmpresa, factura3.yearfact, factura3.inumfactura, factura3.codsubusu, factura3.tipoprof, factura.origen).Cast<ICuenta>().ToList();
            }
			// A null or empty source list gives an empty list, never null.
			if (listaCuentasFactura != null && listaCuentasFactura.Count > 0) {
				foreach (ICuenta cuentaFactura in listaCuentasFactura) {
					if (cuentaFactura.stipo != COBRO && cuentaFactura.stipo != DESCUENTO)
                    {
                        cuencli cuenta = (cuencli)cuentaFactura;
                        // Client code and line -1, plus the cleared journal, tracking, collection,
                        // request and stock links, mean the copy carries no ties to the records of
                        // the source account.
                        cuenta.icodcli = -1;
                        cuenta.linea = -1;
                        cuenta.diario = null;
                        cuenta.asiento = null;
                        cuenta.yearconta = null;
                        cuenta.FechaSeg = null;
                        cuenta.LineaSeg = null;
                        cuenta.lineacobro = null;
                        cuenta.lineaimpagado = null;
                        cuenta.idpeticion = null;
                        cuenta.lineastock = null;
                        cuenta.fechastock = null;
                        if (EsAbono)
                        {
                            cuenta.fentradas = cuenta.fentradas * factor;
                            cuenta.fsalidas = cuenta.fsalidas * factor;
                            cuenta.fentradaseuro = cuenta.fentradaseuro * factor;
                            cuenta.fsalidaseuro = cuenta.fsalidaseuro * factor;
                            cuenta.unidades = cuenta.unidades * -1;
                            cuenta.totalportotales = cuenta.totalportotales * factor;
                            // Only credit copies lose the invoice key; plain copies keep
                            // inumfactura, yearfact, codsubusu and serie.
                            cuenta.inumfactura = null;
                            cuenta.yearfact = null;
                            cuenta.codsubusu = null;
                            cuenta.serie = null;
                        }
                        listaCuentas.Add(cuenta);
                    }
				}//end of foreach
			}
			return listaCuentas;
        }

        /// <summary>
        /// Passes the PROVISION, VARIOS and IDX_PROV_SOLICITADA constants to the DAO, which builds
        /// the filter string.
        /// </summary>
        public static string ObtenerFiltroNoProvisionesNiVarios() => CuentasClientesDaoSqlServer.ObtenerFiltroNoProvisionesNiVarios(
            ServicioFacturacion.PROVISION, ServicioFacturacion.VARIOS, ServicioFacturacion.IDX_PROV_SOLICITADA);

        /// <summary>
        /// Exact, case-sensitive match: "cli" gives Cliente and "exp" gives Expediente. Anything
        /// else, including null or "CLI", gives Invalido.
        /// </summary>
        public OrigenFactura getOrigenFactura(facturas factura) {
            if (string.Compare(factura.origen, "cli") == 0)
                return OrigenFactura.Cliente;
            else if (string.Compare(factura.origen, "exp") == 0)
                return OrigenFactura.Expediente;
            else
                return OrigenFactura.Invalido;

        }
    }
}
