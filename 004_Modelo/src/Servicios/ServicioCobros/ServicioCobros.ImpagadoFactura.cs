/*
 * Turns a collection forecast (prevcobros) into a recorded unpaid item for an invoice.
 * CrearImpagadoFactura first works out the cash/bank account and the counter account. Inside one
 * transaction scope it then writes a fradevol row and a client ledger entry (cuencli) that points
 * back to that row. It also adjusts the client's running collected and returned totals, saves the
 * forecast with the new line, and, for a forecast already collected, flags the matching fracobro
 * row and updates the invoice's return totals. The nested types and enums describe unpaid-item
 * data and states for this partial service.
 */
using System;
using System.ComponentModel;
using System.IO;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Properties;
using Modelo.Tuplas;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFacturacion;
using System.Windows.Forms;
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.BancosDao;
using Modelo.DAOs.ComunDao;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioMovimientosStock;
using DevExpress.XtraCharts;
using Modelo.Servicios.ServicioOdontogramas;
using Modelo.DAOs.OdontogramasDao;
using Modelo.Servicios.ServicioClientes;


namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Carries the amount, account, date, concept, check flag and kind of a single unpaid item.
        /// </summary>
        public class PrevcobrosImpagado
        {
            public decimal importeimpagado { get; set; }
            public string ctacajbanimpagado { get; set; }
            public DateTime fechaimpagado { get; set; }
            public string conceptoimpagado { get; set; }
            public bool comprobarimpagado { get; set; }
            public string tipoimpago { get; set; }
        } 
        public enum TipoImporte
        {
            Proporcional,
            Porcentual,
            Fijo
        }

        public enum TipoOrigen
        {
            Cliente,
            Expediente,
            Desconocido
        }

        /// <summary>
        /// Description texts give display labels; Vacio is -1 so the remaining members number from
        /// 0.
        /// </summary>
        public enum EstadoCobro
        {
            [Description("")]
            Vacio = -1,
            [Description("Impagado")]
            Impagado,
            [Description("Perdido definitivo")]
            ImpagadoDefinitivo,
            [Description("Vuelto a cobrar")]
            VueltoACobrar
        }

        /// <summary>
        /// DAO and service instances taken from the factories when the service is constructed; the
        /// methods below also call FactoriaDAOs and Factorias directly.
        /// </summary>
        CobrosDaoSqlServer cobrosDao = FactoriaDAOs.CobrosDAO;
        OdontogramasDaoSqlServer OdontogramasDao = FactoriaDAOs.OdontogramasDAO;
        CuentasClientesDaoSqlServer cuentasClientesDao = FactoriaDAOs.CuentasClientes;
        CuentasExpedientesDaoSqlServer cuentasExpedientesDao = FactoriaDAOs.CuentasExpedientes;
        ServicioMovimientosStock.ServicioMovimientosStock ServicioMovimientosStock = Factorias.Servicios.ServicioMovimientosStock;
        ServicioOdontogramas.ServicioOdontogramas ServicioOdontogramas = new ServicioOdontogramas.ServicioOdontogramas();
        ServicioContabilidad.ServicioContabilidad ServicioContabilidad = Factorias.Servicios.Contabilidad;
        ComunDaoSqlServer ComunDao = FactoriaDAOs.ComunDAO;
        /// <summary>
        /// Metodo que crea un fradevol de un impagado pasado por parametro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="tipoimpago"></param>
        /// <returns></returns>
        public fradevol CrearImpagadoFactura(string instancia, int numEmpresa, prevcobros prevision, string tipoimpago)
        {
            // Stays null only if something throws before the transaction block assigns it.
            fradevol resultado = null;
            // The forecast's own unpaid account takes priority; the client and configuration are
            // only used when it is blank.
            string ctacajban = prevision.ctaimpagado;
            // Starts empty, so the lookup block below is always entered and the counter account
            // always comes from the client, the configuration or the 436 default.
            string ctacontra = "";

            // These lookups run before the transaction scope is opened, so they are not part of
            // it.
            config config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            // The last available fiscal year up to the current calendar year selects which
            // chart-of-accounts configuration is read.
            int ejercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            cueconta configContabilidadTMP = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
            if (string.IsNullOrWhiteSpace(ctacajban) || string.IsNullOrWhiteSpace(ctacontra))
            {
                // inumexp must have a value here, otherwise .Value throws; if no client is found,
                // ctacajban keeps the forecast value and ctacontra stays empty.
                var cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, prevision.inumexp.Value, true);
                if (cliente!=null)
                {
                    //ctacajban
                    if (string.IsNullOrWhiteSpace(ctacajban))
                    {
                        // Fallback order for the cash/bank account: forecast, then client
                        // collection account, then the configured invoicing account, then an
                        // account built from "570".
                        if (!string.IsNullOrWhiteSpace(cliente.ctacobrocli))
                            ctacajban = cliente.ctacobrocli;
                        else
                            ctacajban = configContabilidadTMP.contfact;
                    }
                    //contra cuenta
                    if (string.IsNullOrWhiteSpace(ctacontra))
                    {
                        // Fallback order for the counter account: client unpaid account, then the
                        // configured Impagados account, then an account built from "436".
                        if (!string.IsNullOrWhiteSpace(cliente.ctaimpagado))
                            ctacontra = cliente.ctaimpagado;
                        else
                            ctacontra = configContabilidadTMP.Impagados;
                    }

                    if (string.IsNullOrWhiteSpace(ctacajban))
                        ctacajban = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(config, "570");
                    if (string.IsNullOrWhiteSpace(ctacontra))
                        ctacontra = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(config, "436");
                }
            }

            // Every write below shares this scope; if an exception leaves the block before
            // Complete, the scope is disposed without being completed.
            using (MNTransactionScope scope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                resultado = new fradevol();
                // yearfact, inumfactura, subusufact, fechaimpagado and importeimpagado must all
                // have values or .Value throws.
                resultado.yearfact = prevision.yearfact.Value;
                resultado.inumfactura = prevision.inumfactura.Value;
                resultado.codsubusu = prevision.subusufact.Value;
                resultado.serie = prevision.serie;
                resultado.fecha = prevision.fechaimpagado.Value;
                resultado.importe = (double)prevision.importeimpagado.Value;
                resultado.ctacajban = ctacajban;
                resultado.ctacontra = ctacontra;
                // The new row starts with both alcobro and impagado set to 0.
                resultado.alcobro = 0;
                resultado.impagado = 0;
                resultado.concepto = prevision.concepto;
                //añadimos lineacobro a fradevol
                if (prevision.cobrado == 1)
                {
                    // A collected forecast with no stored lineacobro gets one looked up by id, and
                    // the value is also written back to the forecast so it is saved with it below.
                    if (prevision.lineacobro!=null)
                        resultado.lineacobro = prevision.lineacobro;
                    else
                    {
                        int? lineacobro = BuscarLineaCobroDePrevision(instancia, numEmpresa, prevision.id);
                        resultado.lineacobro = lineacobro;
                        prevision.lineacobro = lineacobro;
                    }
                    resultado.fechacobro = prevision.fechacobro;
                }

                //Esta parte depende de que utilice la contabilidad o no
                if (prevision.diarioimpagado == "S" && prevision.asientoimpagado != null)
                {
                    resultado.diario = "S";
                    resultado.asientodev = prevision.asientoimpagado.Value;
                }
                resultado.tipoimpago = tipoimpago;
                // The line number returned here links the ledger entry and the forecast to this
                // fradevol row.
                int linea = crearFradevol(instancia, numEmpresa, resultado);

                cuencli registroContabilidad = new cuencli();
                registroContabilidad.icodcli = prevision.inumexp.HasValue ? prevision.inumexp.Value : 0;
                registroContabilidad.dfecha = prevision.fechaimpagado.Value;
                registroContabilidad.stipo = "COBRO";
                registroContabilidad.sdescripcion = prevision.concepto;
                // A negative amount (a forecast that was itself a refund) is booked as an outflow;
                // otherwise the sign is flipped and it is booked as an inflow.
                if (prevision.importeimpagado < 0)//En caso que la prevision fuera una devolucion....
                {
                    // The euro amount is multiplied by the constant 166.386 and rounded for the
                    // non-euro column.
                    registroContabilidad.fsalidas = Conversores.Contabilidad.redondear(prevision.importeimpagado * 166.386M);
                    registroContabilidad.fsalidaseuro = prevision.importeimpagado;
                    registroContabilidad.fentradas = null;
                    registroContabilidad.fentradaseuro = null;
                }
                else
                {
                    registroContabilidad.fsalidas = null;
                    registroContabilidad.fsalidaseuro = null;
                    // Example: importeimpagado 100 gives fentradaseuro -100 and fentradas the
                    // rounded value of -16638.6.
                    registroContabilidad.fentradas = Conversores.Contabilidad.redondear(-prevision.importeimpagado * 166.386M); ;
                    registroContabilidad.fentradaseuro = -prevision.importeimpagado;
                }
                registroContabilidad.fpreciounitario = prevision.importeimpagado;
                registroContabilidad.unidades = 1;
                // fcambio is 0, so the two ext totals computed from it further down come out as
                // the rounded product of a total and 0.
                registroContabilidad.fcambio = 0;
                registroContabilidad.subusu = prevision.subusufact.HasValue ? prevision.subusufact.Value : 0;
                registroContabilidad.inumfactura = prevision.inumfactura;
                registroContabilidad.yearfact = prevision.yearfact;
                registroContabilidad.codsubusu = prevision.subusufact.HasValue ? prevision.subusufact.Value : 0;
                registroContabilidad.serie = prevision.serie;
                registroContabilidad.lineaimpagado = linea;
                //Estos campos provienen del original para su relación entre expedientes
                registroContabilidad.inumexprelacionado = prevision.inumexprelacionado;
                registroContabilidad.iyearrelacionado = prevision.iyearrelacionado;
                registroContabilidad.facturar = 1;
                // Unlike the fradevol check, this one also requires yearcontaimpagado before
                // copying the accounting reference.
                if (prevision.diarioimpagado == "S" && prevision.yearcontaimpagado != null && prevision.asientoimpagado != null)
                {
                    registroContabilidad.diario = "S";
                    registroContabilidad.yearconta = prevision.yearcontaimpagado;
                    registroContabilidad.asiento = prevision.asientoimpagado;
                }

                int linea_cuencli = FactoriaDAOs.CuentasClientes.Create(instancia, numEmpresa, registroContabilidad);

                // The client is read again inside the scope so that the totals are applied to its
                // current values.
                var cliente_up = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, prevision.inumexp.Value, true);
                if (cliente_up!=null)
                {
                    // Collected total goes down and returned total goes up by the unpaid amount; a
                    // null total is treated as starting from zero. Example: ftotalcobro 500 and
                    // ftotaldevolucion null with 100 unpaid give 400 and 100.
                    cliente_up.ftotalcobro = (cliente_up.ftotalcobro != null) ? cliente_up.ftotalcobro - prevision.importeimpagado : (prevision.importeimpagado != null) ? -prevision.importeimpagado : prevision.importeimpagado;
                    cliente_up.ftotalcobroext = Conversores.Contabilidad.redondearEuros(cliente_up.ftotalcobro * (registroContabilidad.fcambio.HasValue ? registroContabilidad.fcambio.Value : 0));
                    cliente_up.ftotaldevolucion = (cliente_up.ftotaldevolucion != null) ? cliente_up.ftotaldevolucion + prevision.importeimpagado : prevision.importeimpagado;
                    cliente_up.ftotaldevolucionext = Conversores.Contabilidad.redondearEuros(cliente_up.ftotaldevolucion * (registroContabilidad.fcambio.HasValue ? registroContabilidad.fcambio.Value : 0));
                    Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente_up);
                }

                // Saving the resolved account and line marks the forecast as tied to this unpaid
                // row.
                prevision.ctaimpagado = ctacajban;
                prevision.lineaimpagado = linea;
                cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

                // Only a collected forecast with a collection date and collection line has a
                // fracobro row to flag; lineacobro may have been filled by the lookup above.
                if (prevision.cobrado == 1 && prevision.fechacobro != null && prevision.lineacobro != null)
                {
                    // ACTUALIZAR FRACOBRO
                    fracobro registroFracobro = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value,
                                                prevision.subusufact.Value, prevision.fechacobro.Value, (prevision.asientocobro.HasValue) ? prevision.asientocobro.Value : 0, prevision.lineacobro.Value, prevision.serie, true);

                    // If no fracobro row matches, neither the flag nor the invoice return totals
                    // are updated, but the rest of the work is still completed.
                    if (registroFracobro != null)
                    {
                        registroFracobro.impagado = 1;
                        registroFracobro.asientoimpagado = prevision.asientoimpagado;

                        FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value,
                            prevision.subusufact.Value, prevision.serie, prevision.fechacobro.Value, (prevision.asientocobro.HasValue) ? prevision.asientocobro.Value : 0, prevision.lineacobro.Value, registroFracobro, true);

                        ServicioFacturacion.ServicioFacturacion serviciofac = Factorias.Servicios.ServicioFacturacion;
                        // The invoice's return totals receive the unpaid amount converted to
                        // double.
                        serviciofac.actualizarTotalesDevolucionFactura(instancia, numEmpresa, prevision.inumfactura.Value,
                                prevision.yearfact.Value, prevision.subusufact.Value, prevision.serie, (double)prevision.importeimpagado.Value, false);
                    }
                }
                scope?.Complete();
            }

            return resultado;
        }

        /// <summary>
        /// Busca la linea de cobro para un previsioncobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idprevcobro"></param>
        /// <returns></returns>
        public int? BuscarLineaCobroDePrevision(string instancia, int numEmpresa, int idprevcobro)
        {
            try
            {
                // Returns the collection line stored for the forecast id, or null when the DAO
                // finds none.
                return FactoriaDAOs.CobrosDAO.BuscarLineaCobroDePrevision(instancia, numEmpresa, idprevcobro);
            }
            catch (Exception exc)
            {
                // The full exception text is logged, but the rethrown exception carries only this
                // message and does not include the original as its inner exception.
                string mensaje = "Error al buscar linea cobro de prevcobros.";
                Modelo.Logs.LogManager.RecordError(string.Format("{0} {1}", mensaje, exc.ToString()));
                throw new Exception(mensaje);
            }
        }

        #region
        /// <summary>
        /// Pairs a date with an optional amount for a forecast.
        /// </summary>
        private struct infoPrevisiones
        {
            public DateTime fecha { get; set; }
            public decimal? importe { get; set; }
        }
        #endregion

    }
}
