/*
 * Undoes the states of a collection forecast (prevcobros) and keeps the linked invoice, client
 * account, remittance and journal records in line with it. The impago removal checks its
 * preconditions first. Inside one MNTransactionScope it then undoes the invoice-side records,
 * optionally deletes the journal entry, clears the forecast's impago fields, saves the forecast
 * and refreshes the remittance line and proforma totals. The collection removal forwards to a
 * shared helper, and modificarCobroPrevisionFactura moves or deletes the fracobro row when a
 * forecast's collection changes. The cobrarPrevision overload loads a forecast by id and forwards
 * it to the entity-based overload.
 */
using System;
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.DAOs.CobrosDao;
using Modelo.Factorias;
using System.Windows.Forms;
using Modelo.Clases;
using Modelo.DAOs.DiarioDao;
using Modelo.Tuplas;
using Modelo.Servicios.ServicioContabilidad;
using System.Transactions;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioComisiones;
using Modelo.DAOs.TipoIRPFDao;
using Modelo.DAOs.Factorias;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioCobros
{
    /// <summary>
    /// Servicio que se encarga de todos los cobros tanto de concepto, como de pagos
    /// de todos los que se puede ser cliente
    /// </summary>
    public partial class ServicioCobros
    {

        /// <summary>
        /// Quita la marca de impagado a una prevision de cobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="modificarDiario"></param>
        public void quitarMarcaDeImpagadoAPrevisionDeCobro(string instancia, int numEmpresa
                , prevcobros prevision, ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario)
        {

            // A forecast with alcobro equal to 1 is rejected before anything is written. The
            // caller must clear that mark first.
            if (prevision.alcobro == 1)
                throw new Exception("No se puede quitar la marca de impagado porque el recibo ha sido marcado como vuelto a cobrar. Para quitarle la marca de impagado debe quitar primero la marca de vuelto a cobrar.");
            // Throws when previsionCobroPerteneceAReciboSinRemesar returns true for this forecast
            // id, so only forecasts for which that check is false go on.
            if (previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, prevision.id))
                throw new Exception("No se puede quitar el impago del recibo porque no pertenece a una remesa.");

            // Every write below runs inside this scope. Complete is reached only if no earlier
            // step threw, so a failure leaves the scope uncompleted when it is disposed.
            using (MNTransactionScope transaccionActualizarPrevisionCobros = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                // The invoice records are only touched when the forecast is flagged as an invoice
                // forecast and carries the full invoice key plus the impago date and line.
                // Otherwise only the forecast, journal and remittance steps run.
                if (prevision.factura == 1
                    && prevision.inumfactura.HasValue && prevision.yearfact.HasValue && prevision.lineaimpagado.HasValue
                    && prevision.subusufact.HasValue && prevision.serie != null
                    && prevision.fechaimpagado.HasValue && prevision.lineaimpagado.HasValue)
                {
                    // A missing asientoimpagado is looked up as 0, and eliminarFradevol below uses
                    // the same key built the same way.
                    fradevol fradevol = buscarFradevol(instancia, numEmpresa
                        , prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value
                        , prevision.fechaimpagado.Value, prevision.asientoimpagado.HasValue ? prevision.asientoimpagado.Value : default(int), prevision.lineaimpagado.Value
                        , prevision.serie);
                    if (fradevol != null)
                    {
                        // The client account movement tied to the fradevol row is reversed in
                        // totals before it is deleted, while cuencli still holds the values the
                        // totals were built from.
                        cuencli cuencli = Factorias.Servicios.ServicioCobros.obtenerCuentaDeImpagado(instancia, numEmpresa, fradevol);
                        if (cuencli != null)
                        {
                            Factorias.Servicios.ServicioFacturacion.actualizarTotalesCliente(instancia, numEmpresa, cuencli, esEliminacion: true, impagado: true);
                            Factorias.Servicios.ServicioFacturacion.BorrarCuentasClientes(instancia, numEmpresa, cuencli.icodcli, cuencli.dfecha, cuencli.linea);
                        }
                        // The fradevol row is deleted with the same key used to find it, even when
                        // no cuencli was found.
                        eliminarFradevol(instancia, numEmpresa
                            , prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value
                            , prevision.fechaimpagado.Value, prevision.asientoimpagado.HasValue ? prevision.asientoimpagado.Value : default(int), prevision.lineaimpagado.Value
                            , prevision.serie);
                    }

                    // When the forecast also records a collection, the matching fracobro has its
                    // impagado and asientoimpagado cleared and is saved back under its unchanged
                    // key. A missing asientocobro counts as 0.
                    if (prevision.fechacobro != null && prevision.lineacobro != null)
                    {
                        fracobro fracobro = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa
                                    , prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value
                                    , prevision.fechacobro.Value, prevision.asientocobro.HasValue ? prevision.asientocobro.GetValueOrDefault() : 0, prevision.lineacobro.Value
                                    , prevision.serie
                                    , true);
                        if (fracobro != null)
                        {
                            fracobro.impagado = null;
                            fracobro.asientoimpagado = null;
                            FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa
                                , prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, prevision.serie
                                , prevision.fechacobro.Value, prevision.asientocobro.HasValue ? prevision.asientocobro.GetValueOrDefault() : 0, prevision.lineacobro.Value
                                , fracobro
                                , true);
                        }
                    }

                    // This has to run before importeimpagado is zeroed further down, because it
                    // receives that amount converted to double.
                    Factorias.Servicios.ServicioFacturacion.actualizarTotalesDevolucionFactura(instancia, numEmpresa, prevision.inumfactura.Value,
                                            prevision.yearfact.Value, prevision.subusufact.Value, prevision.serie, (double)prevision.importeimpagado, true);
                }

                // The journal entry is only considered when the caller asked for journal changes,
                // estaImpagadoEnDiario agrees, and the date, entry number and year are still set.
                // This is also why the check comes before those fields are cleared.
                if (modificarDiario != Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario
                    && estaImpagadoEnDiario(prevision)
                    && prevision.fechaimpagado != null && prevision.asientoimpagado != null && prevision.yearcontaimpagado != null
                    )
                {
                    string mensajeError = "";

                    // A plain Diario request is upgraded to DiarioValidado only if
                    // EsDiarioModificable approves the year and date. If it does not approve, the
                    // entry is left in place and mensajeError is not used here.
                    if (modificarDiario == Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.Diario
                    && Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa
                                , prevision.yearcontaimpagado.Value, prevision.fechaimpagado.Value, out mensajeError))
                        modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado;

                    // A caller passing DiarioValidado directly skips the modifiability check, and
                    // the entry is deleted right away.
                    if (modificarDiario == Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado)
                        FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa
                                , prevision.asientoimpagado.Value, prevision.yearcontaimpagado.Value, true);
                }


                // Clears every impago field. importeimpagado and impdef are reset to zero rather
                // than null.
                prevision.impagado = null;
                prevision.fechaimpagado = null;
                prevision.lineaimpagado = null;
                prevision.asientoimpagado = null;
                prevision.diarioimpagado = null;
                prevision.yearcontaimpagado = null;
                prevision.ctaimpagado = null;
                prevision.tipoimpago = null;
                prevision.importeimpagado = (decimal)0;
                prevision.impdef = 0;
                prevision.fechaimpdef = null;
                prevision.observacionesimpdef = null;
                prevision.importeimpdef = null;

                // Saves the cleared forecast before the remittance line is refreshed, since that
                // refresh is given this forecast object.
                cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

                // Actualizamos linremess
                linereme lineremeRel = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);

                // Forecasts not linked to any linereme skip this step. A linked one gets its
                // collected or unpaid state recomputed from the forecast, and keeps its own
                // observaciones.
                if (lineremeRel != null)
                    Factorias.Servicios.ServicioRemesas.actualizarEstadoCobradoImpagadoLineremeDesdePrevision(instancia, numEmpresa, prevision, lineremeRel, lineremeRel.observaciones);

                // Updates the proforma account totals for this forecast, passing false as the
                // flag.
                ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, false);

                if (transaccionActualizarPrevisionCobros != null)
                    transaccionActualizarPrevisionCobros.Complete();
            }


        }

        /// <summary>
        /// Quita la marca de cobros de una prevision de cobros
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="modificarDiario"></param>
        public void quitarMarcaDeCobroAPrevisionDeCobro(string instancia, int numEmpresa
            , prevcobros prevision, ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario
            , DateTime? fechacobro_old=null)
        {

            // Passes true, the old collection date and null to
            // auxQuitarMarcaDeCobroAPrevisionDeCobro, together with the journal mode. That helper
            // does all the work.
            auxQuitarMarcaDeCobroAPrevisionDeCobro(instancia, numEmpresa, prevision, true, fechacobro_old,null,modificarDiario);
            
        }
        /// <summary>
        /// Modifica o elimina el cobro de la factura asociado a la prevision de cobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="prevision_old"></param>

        private void modificarCobroPrevisionFactura(string instancia, int numEmpresa, prevcobros prevision,prevcobros prevision_old)
        {
            // The first branch runs when the old forecast had a full fracobro key and the new one
            // still has a collection date, and it moves the fracobro. The else branch covers the
            // same old key with no new date, and it deletes the fracobro instead.
            if (prevision_old.inumfactura != null && prevision_old.yearfact != null
                && prevision_old.lineacobro!=null&& prevision_old.subusufact != null && prevision_old.serie != null
                && prevision_old.fechacobro != null && prevision_old.lineacobro != null
                && prevision.fechacobro != null)
            {
                fracobro fracobro = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa
                    , prevision_old.yearfact.Value, prevision_old.inumfactura.Value, prevision_old.subusufact.Value
                    , prevision_old.fechacobro.Value, prevision_old.asientocobro.HasValue ? prevision_old.asientocobro.GetValueOrDefault() : 0, prevision_old.lineacobro.Value
                    , prevision_old.serie
                    , true);
                if (fracobro != null)
                {
                    using (MNTransactionScope transaction = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                    {
                        int lineacobro = fracobro.linea;
                        if (fracobro.fecha != prevision.fechacobro.Value)
                            while (existeFracobro(instancia, numEmpresa, fracobro.yearfact, fracobro.inumfactura, fracobro.codsubusu, prevision.fechacobro.Value, fracobro.asiento, lineacobro, fracobro.serie))
                                lineacobro++;
                        // The clone keeps the account row's previous state, so
                        // actualizarCuentaCliente receives both the old and the new version.
                        cuencli cuencli = obtenerCuentaDeCobro(instancia, numEmpresa, fracobro, true);
                        if (cuencli != null)
                        {
                            cuencli cuencliOld = ObjectClone.Clone(cuencli);
                            // fentradas is the forecast total times 166.386, and fentradaseuro is
                            // the total itself. For example, a total of 100 gives 16638.6 and 100.
                            // A null total gives 0 for both.
                            cuencli.fentradas = (prevision.total ?? 0) * (decimal)(166.386);
                            cuencli.fentradaseuro = (prevision.total ?? 0);
                            cuencli.dfecha = prevision.fechacobro.Value;
                            cuencli.lineacobro = lineacobro;
                            Factorias.Servicios.ServicioFacturacion.actualizarCuentaCliente(instancia, numEmpresa, cuencli, cuencliOld);
                        }
                        // This call receives the fracobro while it still holds its old date,
                        // amount and line, with the flag true. The call at 205 receives the
                        // updated values with false.
                        Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, fracobro.inumfactura, fracobro.yearfact, fracobro.codsubusu
                            , fracobro.serie, fracobro, true);
                        fracobro.fecha = prevision.fechacobro.Value;
                        fracobro.importecobro = prevision.total;
                        fracobro.contpar1 = prevision.ctacobrado;
                        fracobro.linea = lineacobro;
                        // The row is updated under the old key from prevision_old, because the
                        // stored row still has the old date and line until this update writes the
                        // new ones.
                        FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa
                            , prevision_old.yearfact.Value, prevision_old.inumfactura.Value, prevision_old.subusufact.Value, prevision_old.serie
                            , prevision_old.fechacobro.Value, prevision_old.asientocobro.HasValue ? prevision_old.asientocobro.GetValueOrDefault() : 0, prevision_old.lineacobro.Value
                            , fracobro
                            , true);
                        Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, fracobro.inumfactura, fracobro.yearfact, fracobro.codsubusu
                            , fracobro.serie, fracobro, false);
                        if (transaction != null)
                            transaction.Complete();
                    }

                }
            }
            else if (prevision_old.inumfactura != null && prevision_old.yearfact != null
                && prevision_old.lineacobro != null && prevision_old.subusufact != null && prevision_old.serie != null
                && prevision_old.fechacobro != null && prevision_old.lineacobro != null)
            {
                // The fracobro is looked up before deletion so that its values can still be passed
                // to the totals update afterwards.
                fracobro fracobro = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa
                    , prevision_old.yearfact.Value, prevision_old.inumfactura.Value, prevision_old.subusufact.Value
                    , prevision_old.fechacobro.Value, prevision_old.asientocobro.HasValue ? prevision_old.asientocobro.GetValueOrDefault() : 0, prevision_old.lineacobro.Value
                    , prevision_old.serie
                    , true);
                if (fracobro!=null)
                { 
                    // Deletes by the old key. A missing asientocobro is 0 here too, matching the
                    // lookup.
                    FactoriaDAOs.CobrosDAO.eliminarCobro(instancia, numEmpresa
                        , prevision_old.yearfact.Value, prevision_old.inumfactura.Value, prevision_old.subusufact.Value
                        , prevision_old.fechacobro.Value, prevision_old.asientocobro.HasValue ? prevision_old.asientocobro.GetValueOrDefault() : default(int), prevision_old.lineacobro.Value
                        , prevision_old.serie);
                    Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, fracobro.inumfactura, fracobro.yearfact, fracobro.codsubusu
                        , fracobro.serie, fracobro, true);
                }
            }         
        }

        /// <summary>
        /// Pasa a cobro la prevision de cobro pasada como parámetro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idprevision"></param>
        /// <param name="fecha"></param>
        /// <param name="concepto"></param>
        /// <param name="importe"></param>
        /// <param name="contrapartida"></param>
        /// <param name="documento"></param>
        /// <param name="observaciones"></param>
        /// <param name="comprobarRemesa"></param>
        /// <param name="esasientounico"></param>
        /// <param name="generarComisiones"></param>
        /// <param name="actualizarTotaCuenta"></param>
        public void cobrarPrevision(string instancia, int numEmpresa
            , int idprevision, DateTime fecha, string concepto, decimal importe, string contrapartida,
            string documento, string observaciones, bool comprobarRemesa = true, bool esasientounico = false, bool generarComisiones = false, bool actualizarTotaCuenta = true)
        {
            // The forecast is loaded by id, with true as the final argument. It is then forwarded
            // with true inserted before comprobarRemesa, and with actualizarTotaCuenta placed
            // ahead of generarComisiones in that overload's argument order.
            prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idprevision, true);
            cobrarPrevision(instancia, numEmpresa, prevision, fecha, concepto, importe, contrapartida,
            documento, observaciones, true, comprobarRemesa, esasientounico, actualizarTotaCuenta, generarComisiones);
        }
    }
}
