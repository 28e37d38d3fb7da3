/*
 * Turns timed activities (segexp for case files, segcli for clients) into billable fee entries,
 * attaches entries to invoices and proformas, and decides whether an entry may still be changed or
 * deleted. enviaracuentas drives the first path: it loads the VAT and IRPF tables for the latest
 * available year, has crearCuentaHonorario build the entry and resolve its tax accounts through
 * cubrirIva and cubrirIrpf, stores the entry, then writes the entry's date and line back onto the
 * activity. anhadirConceptoAFactura and anhadirConceptoAProforma insert a document line from an
 * entry, stamp the entry with the document's identity, update the entry row and then recalculate
 * the document. esCuentaModificable and esCuentaModificableExpediente return false, sometimes with
 * a message, when an entry must not be changed.
 */
using Modelo.DAOs.FacturasDao;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Logs;
using Modelo.Factorias;
using Modelo.DAOs;
using Modelo.DAOs.CuentasDao;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        #region metodos1y2 unificados
        /// <summary>
        /// Builds the fee entry for one activity and files it as a client account or a case file
        /// account. The casts below rely on crearCuentaHonorario returning a cuencli for a segcli,
        /// or for a segexp when esCloud is true, and a cuenexpe otherwise. Both methods receive the
        /// same esCloud value, so they agree; changing the type choice in only one of them leads to
        /// an InvalidCastException here.
        /// </summary>
        private void enviaracuentas(
            string instancia
            , int numEmpresa
            , IActuacion actuacion
            , bool bverpresupuesto
            , bool bimportaractsinfecha
            , bool esCloud = false)
        {
            // The exercise is derived from the current calendar year. The VAT and IRPF tables are
            // loaded once here and handed to crearCuentaHonorario, which only reads them through
            // cubrirIva and cubrirIrpf. Only the Normal VAT type is requested, so cubrirIva can
            // match only accounts present in that table.
            int ejercicioARealizar = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            DataTable tablaIvaPorTipoCuenta = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicioARealizar, TiposIVA.Normal);
            DataTable tablaIrpfPorTipoCuenta = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicioARealizar, "");

            ICuenta concepto = crearCuentaHonorario(instancia, numEmpresa, actuacion, tablaIvaPorTipoCuenta, tablaIrpfPorTipoCuenta, bimportaractsinfecha, esCloud);

            // Budget mode changes only the class passed to crearCuentaCliente; the non-cloud case
            // file branch does not use it.
            ClaseCuenta clase = ClaseCuenta.OFICIAL;
            if (bverpresupuesto)
                clase = ClaseCuenta.PRESUPUESTO;

            // This is an exact type comparison: any activity whose runtime type is not exactly
            // segcli is cast to segexp in the else branch.
            if (actuacion.GetType() == typeof(segcli))
            {
                segcli act_cli = (segcli)actuacion;
                Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(instancia, numEmpresa, act_cli.icodcli, clase, (cuencli)concepto);

                // These values are read after the account has been created, so the activity stores
                // the date and line the entry holds once that call has returned.
                act_cli.fechacuentas = concepto.dfecha;
                act_cli.facturado = concepto.linea;
                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, act_cli,
                    act_cli.dfechaact,
                    false, false, null);
            }
            else
            {
                segexp act_exp = (segexp)actuacion;
                if (esCloud == true)
                {
                    // In cloud mode the client is resolved first from the activity itself, then
                    // from the client recorded on the activity's case file.
                    int? codigoCliente = act_exp.icodcli;


                    if (!codigoCliente.HasValue)
                    {
                        codigoCliente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                            instancia, numEmpresa, act_exp.inumexp, act_exp.iyear, true)
                            .codcliente;

                    }

                    // When neither source gives a client, no account is created, yet the activity
                    // is still updated below with the entry's date and line.
                    if (codigoCliente.HasValue)
                    {
                        ((cuencli)concepto).codigoActu = act_exp.inumexp;
                        ((cuencli)concepto).iyearActu = act_exp.iyear;
                        ((cuencli)concepto).dfechaactActu = act_exp.dfechaact;
                        ((cuencli)concepto).lineaActu = act_exp.linea;

                        // The client code comes from codigoCliente, not from the entry's icodcli,
                        // which crearCuentaHonorario sets to -1 when the activity had no client of
                        // its own.
                        Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(instancia, numEmpresa, codigoCliente.Value, clase, (cuencli)concepto);

                    }

                }
                else
                    Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaExpediente(instancia, numEmpresa, act_exp.inumexp, act_exp.iyear, (cuenexpe)concepto);

                act_exp.fechacuentas = concepto.dfecha;
                act_exp.facturado = concepto.linea;
                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, act_exp,
                    act_exp.dfechaact,
                    false, false, null);
            }
        }
        /// <summary>
        /// Builds a fee entry from an activity and returns it to the caller for filing. It picks
        /// the entry type, copies date, description, units and prices, tags it as HONORARIO, then
        /// fills VAT and IRPF by trying account sources in order until cubrirIva or cubrirIrpf
        /// finds a match in the given tables. The tables are passed in, so repeated calls can share
        /// one load.
        /// </summary>
        public ICuenta crearCuentaHonorario(string instancia,
            int numEmpresa,
            IActuacion actuacion,
            DataTable tablaIva,
            DataTable tablaIrpf,
            bool bimportaractsinfecha,
            bool esCloud = false)
        {

            // Recomputed here instead of passed in; it is only used for the cueconta lookup when
            // no other VAT source matches.
            int ejercicioARealizar = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);

            // datos comunes
            ICuenta concepto;
            // A case file activity becomes a case file entry, or in cloud mode a client entry that
            // keeps the case number and year as its related case; a missing client code becomes -1
            // there.
            if (actuacion.GetType() == typeof(segexp))
            {
                segexp actu = (segexp)actuacion;

                if (esCloud == true)
                {
                    concepto = new cuencli();
                    ((cuencli)concepto).icodcli = actu.icodcli ?? -1;
                    ((cuencli)concepto).inumexprelacionado = actu.inumexp;
                    ((cuencli)concepto).iyearrelacionado = actu.iyear;
                }
                else
                {
                    concepto = new cuenexpe();
                    ((cuenexpe)concepto).inumexp = actu.inumexp;
                    ((cuenexpe)concepto).iyear = actu.iyear;
                }
            }
            else
            {
                // Anything that is not exactly segexp is treated as a client activity and cast to
                // segcli.
                concepto = new cuencli();
                ((cuencli)concepto).icodcli = ((segcli)actuacion).icodcli;
            }

            concepto.dfecha = actuacion.dfechaact;

            // A missing start or end time defaults to midnight on 1 January 1900. With both
            // missing the duration is zero and prints as 00:00:00.
            DateTime horaInicio = actuacion.horainiact ?? new DateTime(1900, 1, 1, 0, 0, 0);
            DateTime horaFin = actuacion.horafinact ?? new DateTime(1900, 1, 1, 0, 0, 0);
            TimeSpan resultado = horaFin - horaInicio;

            // A negative span means the end time falls after midnight. The end time is moved onto
            // the day after the start: start 22:30 and end 01:15 become 22:30 to 01:15 on the next
            // day, giving 2:45:00. The adjusted span is always positive, which the DateTime built
            // from its ticks below requires.
            if (resultado.Ticks < 0)
            {
                DateTime fechaPosterior = horaInicio.AddDays(1);
                fechaPosterior = new DateTime(fechaPosterior.Year, fechaPosterior.Month, fechaPosterior.Day, horaFin.Hour, horaFin.Minute, horaFin.Second);
                resultado = fechaPosterior - horaInicio;
            }

            // With the flag set the description is the bare activity text; otherwise it becomes
            // "(date) text duration", for example "(05/03/2021) Visit 02:45:00". The duration is
            // printed as the time of day of a DateTime built from its ticks, so only the hours
            // within one day appear: a 25-hour span prints as 01:00:00.
            if (bimportaractsinfecha)
                concepto.sdescripcion = actuacion.sactuacion;
            else
                concepto.sdescripcion = "(" + actuacion.dfechaact.ToString("dd/MM/yyyy") + ") " + actuacion.sactuacion + " " + new DateTime(resultado.Ticks).ToString("HH:mm:ss");

            // More than one unit bills unidad units at importe each; one unit or fewer bills a
            // single unit at precio. For example unidad 3 and importe 40 give 3 × 40, while unidad
            // 0 gives 1 × precio.
            if (actuacion.unidad > 1)
            {
                concepto.unidades = actuacion.unidad;
                concepto.fpreciounitario = actuacion.importe;
            }
            else
            {
                concepto.unidades = 1;
                concepto.fpreciounitario = actuacion.precio;
            }

            // fsalidaseuro takes precio whichever branch set the unit price above.
            concepto.fsalidaseuro = actuacion.precio;
            concepto.facturar = 1;
            // FechaSeg and LineaSeg are the keys anhadirConceptoAFactura later uses to find and
            // stamp the source activity.
            concepto.FechaSeg = actuacion.dfechaact;
            concepto.LineaSeg = actuacion.linea;

            Modelo.Factorias.Servicios.ServicioFacturacion.setTipoCuenta(TipoCuenta.HONORARIO, concepto);
            cueconta tablaConfiguracionContable = null;
            int inumcli = -1;
            string ctaiva = "";
            string ctairpf = "";
            // Only case file activities supply their own VAT and IRPF accounts, read from the case
            // file; the case file's client is used when the activity itself has no client code.
            if (actuacion.GetType() == typeof(segexp))
            {
                segexp actu = (segexp)actuacion;
                inumcli = actu.icodcli ?? -1;
                expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, actu.inumexp, actu.iyear, true);
                ctaiva = expediente.ctaiva;
                ctairpf = expediente.ctairpf;
                if (inumcli == -1)
                    inumcli = expediente.codcliente ?? -1;

            }
            else
                inumcli = ((segcli)actuacion).icodcli;

            // si la información en la actuación no válida... se obtiene de cliente y si no del cueconta
            bool cubreiva = string.IsNullOrEmpty(ctaiva) == false && cubrirIva(tablaIva, ctaiva, concepto);
            // Resolution order, worked for a client activity: ctaiva and ctairpf stay empty, so
            // both flags are false and the client's accounts are tried; if the client's VAT
            // account is empty or missing from tablaIva, cueconta's iva account is used. IRPF has
            // no cueconta step, so an unmatched IRPF leaves the entry's IRPF fields untouched. The
            // && short-circuits, so an empty account never reaches cubrirIva or cubrirIrpf.
            bool cubreirpf = string.IsNullOrEmpty(ctairpf) == false && cubrirIrpf(tablaIrpf, ctairpf, concepto);
            if (cubreiva == false || cubreirpf == false)
            {
                // A client code of -1 means none is known, neither on the activity nor on its case
                // file. In that case only cueconta is tried, and only for VAT.
                if (inumcli != -1)
                {
                    // The client is loaded only when at least one tax is still unresolved and a
                    // client code is known.
                    clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, inumcli, true);

                    if (cubreiva == false)
                    {
                        // The empty block means the client's account matched and cubrirIva has
                        // already filled the entry; only a miss falls through to cueconta.
                        if (string.IsNullOrEmpty(cliente.ctaiva) == false && cubrirIva(tablaIva, cliente.ctaiva, concepto))
                            { }
                        else
                        {
                            // obtener del cueconta.
                            if (tablaConfiguracionContable == null)
                                tablaConfiguracionContable = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicioARealizar);

                            // The result of this last attempt is not checked; if cueconta's
                            // account is not in the table, the VAT fields keep whatever values the
                            // entry already had.
                            cubrirIva(tablaIva, tablaConfiguracionContable.iva, concepto);
                        }
                    }

                    if (cubreirpf == false)
                    {
                        if (string.IsNullOrEmpty(cliente.ctairpf) == false && cubrirIrpf(tablaIrpf, cliente.ctairpf, concepto))
                            { }
                    }
                }
                else if (cubreiva == false)
                {
                    if (tablaConfiguracionContable == null)
                        tablaConfiguracionContable = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicioARealizar);
                    cubrirIva(tablaIva, tablaConfiguracionContable.iva, concepto);
                }
            }


            return concepto;

        }
        /// <summary>
        /// Looks up ctaiva in the numcta column of the VAT table, doubling single quotes so the
        /// value stays inside the filter literal; a null account searches for the empty string. On
        /// a match the first row supplies the total VAT, the VAT rate and the surcharge rate, the
        /// surcharge being 0 when the row's recargo flag is false. On no match the entry is left
        /// unchanged and false is returned.
        /// </summary>
        private bool cubrirIva(DataTable tabla, string ctaiva, ICuenta cuenta)
        {
            DataRow[] filas = tabla.Select("numcta = '" + (ctaiva ?? "").Replace("'", "''") + "'");
            if (filas.Length == 0) return false;
            else
            {
                cuenta.ctaiva = ctaiva;
                cuenta.iva = Convert.ToDecimal(filas[0]["totiva"]);
                if (Convert.ToBoolean(filas[0]["recargo"]) == true) cuenta.porrecargo = Convert.ToDecimal(filas[0]["recequ"]);
                else cuenta.porrecargo = 0;
                cuenta.poriva = Convert.ToDecimal(filas[0]["iva"]);
                return true;
            }

        }
        /// <summary>
        /// Same lookup as cubrirIva against the IRPF table: a match copies the account and the
        /// first row's irpf value, a miss changes nothing and returns false.
        /// </summary>
        private bool cubrirIrpf(DataTable tabla, string ctairpf, ICuenta cuenta)
        {
            DataRow[] filas = tabla.Select("numcta = '" + (ctairpf ?? "").Replace("'", "''") + "'");
            if (filas.Length == 0) return false;
            else
            {
                cuenta.ctairpf = ctairpf;
                cuenta.irpf = Convert.ToDecimal(filas[0]["irpf"]);
                return true;
            }
        }

        /// <summary>
        /// Obtiene la lista de todas las cuentas pendientes de facturar de un expediente
        /// </summary>
        public List<cuencli> ObtenerListaCuentasPendientesFacturarExpediente(string instancia, int numEmpresa, int inumexp, int iyear, ClaseCuenta? claseCuenta, int? icodcli, string filtroAdicional = null)
        {

            // Any failure, whether in the DAO call or while parsing a row, is logged in full and
            // replaced by a generic exception without the original as inner exception, so the
            // cause is found only in the log.
            try
            {
                // The optional client, class and extra filter are handed to the DAO unchanged;
                // each returned row becomes one cuencli, in the order the table holds them.
                DataTable lista = FactoriaDAOs.CuentasClientes.ObtenerCuentasPendientesFacturar(instancia, numEmpresa, icodcli, claseCuenta, filtroAdicional, inumexp, iyear, true);
                List<cuencli> toReturn = new List<cuencli>();
                foreach (DataRow fila in lista.Rows)
                {
                    toReturn.Add(ICuenta.parsearFilaCuencli(fila));
                }

                return toReturn;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las cuentas pendientes de facturar de un expediente");
            }
        }
        #endregion metodos1y2 unificacion


        #region metodos3y4 "añadir concepto" a facturas / proformas / presupuestos
        /// <summary>
        /// Attaches an entry to an invoice in a fixed order: check the entry type against the
        /// invoice origin, copy keys from the invoice, stamp the source activity, insert the
        /// invoice line, mark the entry as invoiced and update its row, then recalculate the
        /// invoice with the new line. Failures return a ModelResult code instead of throwing, and
        /// earlier steps are not reversed, so the activity stays stamped when the line insert
        /// fails.
        /// </summary>
        public ModelResult anhadirConceptoAFactura(string instancia, int numEmpresa, facturas factura, ICuenta concepto)
        {

            Type tipoCuentaEspecifica;
            linefact lineaFactura = null;
            cuenexpe cuentaExp;
            cuencli cuentaCli;
            int affectedRows = 0;


            // The origin must be exactly "exp" for a cuenexpe or "cli" for a cuencli, compared
            // case-sensitively; any other pairing is logged and rejected before anything is
            // changed.
            if (String.Compare(factura.origen, "exp") == 0 && concepto.GetType() == typeof(cuenexpe))
            {
                tipoCuentaEspecifica = typeof(cuenexpe);
            }
            else if (String.Compare(factura.origen, "cli") == 0 && concepto.GetType() == typeof(cuencli))
            {
                tipoCuentaEspecifica = typeof(cuencli);
            }
            else
            {
                LogManager.RecordMessage(ModelError.GetErrorInfo(ModelResult.CONCEPTO_FACTURA_TYPE_MISMATCH), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.CONCEPTO_FACTURA_TYPE_MISMATCH;
            }
            // The invoice discount replaces the entry's, with a missing discount counted as 0.
            concepto.dcto = (factura.dcto ?? 0);

            if (tipoCuentaEspecifica == typeof(cuenexpe))
            {
                cuentaExp = (cuenexpe)concepto;

                // A case file invoice lacking either number or year is rejected before any write.
                if (factura.inumexp.HasValue && factura.iyear.HasValue)
                {
                    cuentaExp.inumexp = factura.inumexp.Value;
                    cuentaExp.iyear = factura.iyear.Value;
                }
                else
                {
                    LogManager.RecordMessage(ModelError.GetErrorInfo(ModelResult.EXPEDIENTE_FACTURA_MAL_DEFINIDO), LogManager.MessageType.ERROR, instancia, "");
                    return ModelResult.EXPEDIENTE_FACTURA_MAL_DEFINIDO;
                }

                // Runs only for entries with both FechaSeg and LineaSeg, as crearCuentaHonorario
                // sets them. The matching activity is stamped with the invoice number, year,
                // sub-user and series and with origin "O"; when no activity is found the step is
                // skipped silently.
                if (concepto.FechaSeg.HasValue && concepto.LineaSeg.HasValue)
                {
                    segexp actuacion = Modelo.Factorias.Servicios.ServicioHistorial.
                        buscarActuacionExpediente(instancia, numEmpresa, cuentaExp.inumexp, cuentaExp.iyear, cuentaExp.FechaSeg.Value, concepto.LineaSeg.Value, false, false);
                    if (actuacion != null)
                    {
                        actuacion.facturado = concepto.linea;
                        actuacion.fechacuentas = concepto.dfecha;
                        actuacion.numfactura = factura.inumfactura;
                        actuacion.yearfact = factura.yearfact;
                        actuacion.subusufact = factura.codsubusu;
                        actuacion.serie = factura.serie;
                        actuacion.origenfact = "O";
                        Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia,
                            numEmpresa,
                            actuacion,
                            actuacion.dfechaact,
                            false,
                            false,
                            null);
                    }
                }

                try
                {
                    // lineaFactura is kept for the recalculation at the end of the method.
                    lineaFactura = facturasDao.crearLineaFacturaDesdeCuenta(instancia, numEmpresa, cuentaExp, factura);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                    return ModelResult.DAO_INSERT_LINEFACT_FROM_CUENEXPE;
                }
            }
            else if (tipoCuentaEspecifica == typeof(cuencli))
            {
                cuentaCli = (cuencli)concepto;
                // For a client invoice the client code is read from the invoice's inumexp, and the
                // related case number and year are copied as well; an invoice without inumexp is
                // rejected.
                if (factura.inumexp.HasValue)
                {
                    cuentaCli.icodcli = factura.inumexp.Value;
                    cuentaCli.inumexprelacionado = factura.inumexprelacionado;
                    cuentaCli.iyearrelacionado = factura.iyearrelacionado;
                }
                else
                {
                    LogManager.RecordMessage(ModelError.GetErrorInfo(ModelResult.EXPEDIENTE_FACTURA_MAL_DEFINIDO), LogManager.MessageType.ERROR, instancia, "");
                    return ModelResult.EXPEDIENTE_FACTURA_MAL_DEFINIDO;
                }

                if (concepto.FechaSeg.HasValue && concepto.LineaSeg.HasValue)
                {
                    segcli actuacion = Modelo.Factorias.Servicios.ServicioHistorial.
                        buscarActuacionCliente(instancia, numEmpresa, cuentaCli.icodcli, cuentaCli.FechaSeg.Value, cuentaCli.LineaSeg.Value, false, false);
                    if (actuacion != null)
                    {
                        actuacion.facturado = concepto.linea;
                        actuacion.fechacuentas = concepto.dfecha;
                        actuacion.numfactura = factura.inumfactura;
                        actuacion.yearfact = factura.yearfact;
                        actuacion.subusufact = factura.codsubusu;
                        actuacion.serie = factura.serie;
                        actuacion.origenfact = "O";

                        // Unlike the case file branch, null is passed as the activity date
                        // argument.
                        Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia,
                                                                                              numEmpresa,
                                                                                              actuacion,
                                                                                              null,
                                                                                              false,
                                                                                              false,
                                                                                              null);

                    }
                }


                try
                {
                    lineaFactura = facturasDao.crearLineaFacturaDesdeCuenta(instancia, numEmpresa, cuentaCli, factura);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                    return ModelResult.DAO_INSERT_LINEFACT_FROM_CUENCLI;
                }
            }
            else
            {
                LogManager.RecordMessage(ModelError.GetErrorInfo(ModelResult.NOT_IMPLEMENTED), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.NOT_IMPLEMENTED;
            }

            // These marks are set in memory first; the update below writes them, keyed by the
            // entry's own date and line.
            concepto.facturado = "S";
            concepto.yearfact = factura.yearfact;
            concepto.inumfactura = factura.inumfactura;
            concepto.codsubusu = factura.codsubusu;
            concepto.serie = factura.serie;

            if (tipoCuentaEspecifica == typeof(cuenexpe))
            {
                cuentaExp = (cuenexpe)concepto;
                try
                {
                    affectedRows = cuentasExpedientesDao.actualizarCuentaExpediente(instancia, numEmpresa, cuentaExp, cuentaExp.inumexp, cuentaExp.iyear, cuentaExp.linea, cuentaExp.dfecha);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                    return ModelResult.DAO_UPDATE_CUENEXPE;
                }
            }
            else if (tipoCuentaEspecifica == typeof(cuencli))
            {
                cuentaCli = (cuencli)concepto;
                // Client entries also produce a stock movement of class OFICIAL dated with the
                // invoice date, created before the entry row is updated, so it remains even if
                // that update fails.
                Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuentaCli, factura.fecha, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, ClaseCuenta.OFICIAL);

                try
                {
                    affectedRows = cuentasClientesDao.Update(instancia, numEmpresa, cuentaCli, cuentaCli.icodcli, cuentaCli.linea, cuentaCli.dfecha);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                    return ModelResult.DAO_UPDATE_CUENCLI;
                }
            }
            else
            {
                LogManager.RecordMessage(ModelError.GetErrorInfo(ModelResult.NOT_IMPLEMENTED), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.NOT_IMPLEMENTED;
            }

            // Zero updated rows returns NOT_AFFECTED without recalculating, and the line inserted
            // above stays in place. Otherwise the invoice is recalculated with the new line and
            // the entry's account type.
            if (affectedRows == 0)
                return ModelResult.NOT_AFFECTED;
            else
                return recalcularFacturaConLinefact(instancia, numEmpresa, factura, lineaFactura, getTipoCuenta(concepto, false), false, true, false);

        }
        /// <summary>
        /// Follows the same sequence as anhadirConceptoAFactura for proformas, but only for client
        /// entries, with no origin check and without stamping any source activity.
        /// </summary>
        public ModelResult anhadirConceptoAProforma(string instancia, int numEmpresa, proforma proforma, cuencli concepto)
        {

            lineprof lineaProforma = null;
            int affectedRows = 0;
            // The proforma's discount replaces the entry's (missing counts as 0), and the client
            // code and related case are taken from the proforma.
            concepto.dcto = (proforma.dcto ?? 0);
            concepto.icodcli = proforma.inumexp;
            concepto.inumexprelacionado = proforma.inumexprelacionado;
            concepto.iyearrelacionado = proforma.iyearrelacionado;

            try
            {
                // A failed line insert returns before the entry is touched in the store.
                lineaProforma = proformasDao.crearLineaProformaDesdeCuentaCliente(instancia, numEmpresa, concepto, proforma, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.DAO_INSERT_LINEFACT_FROM_CUENCLI;
            }

            // A tipoprof of 2 fills the budget link fields and leaves the entry's invoiced flag as
            // it was; any other value stores the proforma as the entry's invoice and marks it "S".
            if (proforma.tipoprof != 2)
            {
                concepto.yearfact = proforma.yearfact;
                concepto.inumfactura = proforma.inumfactura;
                concepto.codsubusu = proforma.codsubusu;
                concepto.facturado = "S";
            }
            else
            {
                concepto.yearfactpresu = proforma.yearfact;
                concepto.inumfactpresu = proforma.inumfactura;
                concepto.codsubpresu = proforma.codsubusu;
            }
            // The series is always cleared. tipoprof is cast directly to ClaseCuenta for the stock
            // movement, so the proforma type and the movement class share numeric values.
            concepto.serie = null;
            concepto.tipoprof = proforma.tipoprof;
            Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, concepto, proforma.fecha, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, null, (ClaseCuenta)proforma.tipoprof);

            try
            {
                affectedRows = cuentasClientesDao.Update(instancia, numEmpresa, concepto, concepto.icodcli, concepto.linea, concepto.dfecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.DAO_UPDATE_CUENCLI;
            }


            // As for invoices, zero updated rows returns NOT_AFFECTED and the proforma is not
            // recalculated.
            if (affectedRows == 0)
                return ModelResult.NOT_AFFECTED;
            else
                return recalcularFacturaConLinefact(instancia, numEmpresa, proforma, lineaProforma, getTipoCuenta(concepto, false), false, true, false);
        }

        #endregion metodos3y4 unificados


        #region metodos5y6
        /// <summary>
        /// Case file entries are judged only by their facturado flag: any value other than "S",
        /// null included, may be changed. The message verb follows modificar.
        /// </summary>
        public bool esCuentaModificableExpediente(string instancia, int numEmpresa, cuenexpe cuenta, bool modificar, out string mensaje)
        {
            bool puedoModificarEliminarCuenta = false;

            mensaje = null;
            string accion = modificar ? "modificar" : "eliminar";
            if (cuenta.facturado != "S")
                puedoModificarEliminarCuenta = true;
            else
                mensaje = "No se puede " + accion + " conceptos facturados";

            return puedoModificarEliminarCuenta;
        }
        /// <summary>
        /// Checks run in order and the first decisive one wins: entries sent to the journal, then
        /// kit entries, are refused with a message; with comprobarCuentaPerteneceFactura false the
        /// answer is true; otherwise collections and discounts are checked against their invoice,
        /// then invoiced entries with a linked line and budget entries are refused. The message
        /// verb follows comprobarCobroDescuentoPerteneceFactura, and refusals after the kit check
        /// leave mensaje null.
        /// </summary>
        public bool esCuentaModificable(
            string instancia,
            int numEmpresa,
            ICuenta cuenta,
            bool comprobarCobroDescuentoPerteneceFactura,
            bool comprobarCuentaPerteneceFactura,
            out string mensaje)
        {
            string accion = comprobarCobroDescuentoPerteneceFactura ? "eliminar" : "modificar";
            TipoCuenta tipoCuenta = getTipoCuenta(cuenta, false);

            mensaje = null;

            if (estaEnDiario(cuenta))
            {
                mensaje = "No se pueden " + accion + " conceptos enviados al diario.";
                return false;
            }
            else if (tipoCuenta == TipoCuenta.KIT || (cuenta.bhonoKit) == 1)
            {
                // A kit is recognised either by account type KIT or by bhonoKit equal to 1.
                mensaje = "No se pueden " + accion + " conceptos pertenecientes a Kits.";
                return false;
            }
            else if (comprobarCuentaPerteneceFactura == false)
                return true;
            else
            {
                // A collection is refused outright when comprobarCobroDescuentoPerteneceFactura is
                // false; when true it is refused only if it belongs to its invoice, and otherwise
                // it goes on to the general checks below. Missing numeric keys are sent as 0.
                if (tipoCuenta == TipoCuenta.COBRO)
                {
                    if (comprobarCobroDescuentoPerteneceFactura)
                    {
                        if (cuenta.GetType() == typeof(cuencli))
                        {
                            if (FactoriaDAOs.CobrosDAO.perteneceCobroAFact(
                                  instancia,
                                  numEmpresa,
                                  cuenta.inumfactura ?? 0,
                                  cuenta.yearfact ?? 0,
                                  cuenta.subusu,
                                  cuenta.asiento ?? 0,
                                  cuenta.yearconta ?? 0,
                                  cuenta.lineacobro ?? 0,
                                  cuenta.lineaimpagado ?? 0,
                                  ((cuencli)cuenta).icodcli,
                                  cuenta.serie,
                                  cuenta.diario,
                                  "cli",
                                  cuenta.dfecha
                                ))
                                return false;
                        }
                        else
                        {
                            // Case file collections pass -1 as the client code and "exp" as the
                            // origin.
                            if (FactoriaDAOs.CobrosDAO.perteneceCobroAFact(
                                  instancia,
                                  numEmpresa,
                                  cuenta.inumfactura ?? 0,
                                  cuenta.yearfact ?? 0,
                                  cuenta.subusu,
                                  cuenta.asiento ?? 0,
                                  cuenta.yearconta ?? 0,
                                  cuenta.lineacobro ?? 0,
                                  cuenta.lineaimpagado ?? 0,
                                  -1,
                                  cuenta.serie,
                                  cuenta.diario,
                                  "exp",
                                  cuenta.dfecha
                                ))
                                return false;
                        }

                    }
                    else
                        return false;
                }
                else if (tipoCuenta == TipoCuenta.DESCUENTO)
                {
                    // Discounts follow the same rule as collections, checked by invoice number,
                    // year, sub-user, proforma type and series, with missing numbers sent as 0.
                    if (comprobarCobroDescuentoPerteneceFactura)
                    {
                        if (FactoriaDAOs.FacturasDAO.perteneceDctoAFact(
                                  instancia,
                                  numEmpresa,
                                  cuenta.inumfactura ?? 0,
                                  cuenta.yearfact ?? 0,
                                  cuenta.codsubusu ?? 0,
                                  cuenta.tipoprof ?? 0,
                                  cuenta.serie
                                ))
                            return false;
                    }
                    else
                        return false;
                }


                // An invoiced entry is refused while an invoice line still points at its client
                // (or case file) plus date and line; an invoiced entry with no such line may be
                // changed.
                if (cuenta.GetType() == typeof(cuencli))
                {
                    if (cuenta.facturado == "S" && facturasDao.existeLineaAsociadaACuenta(instancia,
                                              numEmpresa,
                                              ((cuencli)cuenta).icodcli,
                                              null,
                                              null,
                                              cuenta.dfecha,
                                              cuenta.linea))
                        return false;

                    // A cuencli with clasecuenta 2 and presupuestado "S" is refused. Otherwise,
                    // when all three budget keys are set, it is refused if perteneceAPresupuesto
                    // confirms it still belongs to that budget; tipoprof must then have a value,
                    // since it is read with .Value.
                    if (((cuencli)cuenta).clasecuenta == 2 && ((cuencli)cuenta).presupuestado == "S")
                        return false;
                    // Si la cuenta es un presupuesto si no pertenece a un presupuesto puedo modificarla/borrarla
                    else if (((cuencli)cuenta).inumfactpresu != null && ((cuencli)cuenta).yearfactpresu != null && ((cuencli)cuenta).codsubpresu != null)
                    {
                        if (FactoriaDAOs.ProformasDAO.perteneceAPresupuesto(
                               instancia,
                               numEmpresa,
                               ((cuencli)cuenta).inumfactpresu.Value,
                               ((cuencli)cuenta).yearfactpresu.Value,
                               ((cuencli)cuenta).codsubpresu.Value,
                               cuenta.linea,
                               cuenta.tipoprof.Value,
                               ((cuencli)cuenta).icodcli,
                               cuenta.dfecha
                             ))
                            return false;
                    }
                }
                else
                {
                    if (cuenta.facturado == "S" && facturasDao.existeLineaAsociadaACuenta(instancia,
                                                                                      numEmpresa,
                                                                                      null,
                                                                                      ((cuenexpe)cuenta).inumexp,
                                                                                      ((cuenexpe)cuenta).iyear,
                                                                                      cuenta.dfecha,
                                                                                      cuenta.linea))
                        return false;
                }
                // Reached only when no check above refused the entry.
                return true;
            }

        }
        #endregion metodos5y6

    }
}
