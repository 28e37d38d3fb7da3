/*
 * Decides whether proformas may be transferred and carries out the transfer into an official
 * invoice (facturas) or another proforma, alongside a few DAO wrappers that log failures and
 * rethrow generic exceptions. traspasarProformaAIFactura is the entry point: for one proforma it
 * runs the checks and calls traspasarUnaProforma, and in bulk mode it goes through
 * traspasarTodasProforma, which lists a client's or expediente's unbilled proformas, screens each
 * with esProformaTraspasable and calls back into the entry point one at a time.
 * traspasarUnaProforma builds the header with crearCabeceraIFacturaDeProforma, creates the
 * document and its lines, and marks the source as invoiced. It then moves forecasts, groupings,
 * follow-up and discount accounts and, when deleting, the source's dependants. The target IFactura
 * object is filled in place and shared by all these steps, so bulk mode restores it from a copy
 * before each proforma.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Management.Instrumentation;
    using System.Transactions;
    using Modelo;
    using Modelo.Conversores;
    using Modelo.DAOs.CuentasDao;
    using Modelo.DAOs.DañosDao;
    using Modelo.DAOs.FacturasDao;
    using Modelo.DAOs.PerjudicadosDao;
    using Modelo.DAOs.ProformasDao;
    using Modelo.Entidades;
    using static Modelo.Factorias.FactoriaDAOs;
    using static Modelo.Factorias.Servicios;
    using Modelo.Logs;

    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Runs four checks in order and stops at the first one that fails, leaving its reason in
        /// mensaje: a recibo payment form or remitted receipts (the latter only for tipoprof 1),
        /// unpaid collection forecasts, kit lines, and already-invoiced parts. It returns true only
        /// when all four pass, and mensaje is then null, as set by the last check.
        /// </summary>
        public bool esProformaTraspasable(string instancia, int numEmpresa, proforma proforma, out string mensaje)
        {
            // When tipoprof is 1 and receipts are remitted, the message written by
            // esProformaConRecibosRemesados is replaced by the general one below. When
            // EsFormaCobroRecibo is already true, the remitted-receipts query is not run at all.
            if (EsFormaCobroRecibo(proforma.formapago) || (proforma.tipoprof == 1 && esProformaConRecibosRemesados(instancia, numEmpresa, proforma, out mensaje)))
            {
                mensaje = "No se pueden traspasar proformas con recibos";
                return false;
            }

            if (ServicioCobros.EsProformaConPrevCobrosCobSoloImpagados(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof))
            {
                mensaje = "No se pueden traspasar proformas con previsiones de pago impagadas";
                return false;
            }

            // Any kit line blocks the transfer here, whereas traspasarProformaAIFactura on its own
            // only checks whether there is enough kit stock.
            if (hayLineasKitEnProforma(instancia, numEmpresa, proforma))
            {
                mensaje = "No se pueden traspasar proformas con lineas de kits";
                return false;
            }

            // The operation word is put into the message, giving "No se puede traspasar porque
            // algún concepto ya ha sido facturado."
            return !esProformaConPartesFacturadas(instancia, numEmpresa, proforma, out mensaje, "traspasar");
        }

        /// <summary>
        /// Same check, with the message worded for editing: "No se puede modificar porque ...".
        /// </summary>
        public bool esProformaConPartesFacturadas(string instancia, int numEmpresa, proforma proforma, out string mensaje)
        {
            return this.esProformaConPartesFacturadas(instancia, numEmpresa, proforma, out mensaje, "modificar");
        }

        public bool esProformaConPartesFacturadas(string instancia, int numEmpresa, proforma proforma, out string mensaje, string operacion)
        {
            // A proforma counts as invoiced in three cases: its own facturada flag is 1, the
            // proformas DAO reports invoiced lines, or, only for tipoprof 2, the client accounts
            // DAO reports invoiced concepts. Each DAO query is skipped once an earlier condition
            // is true.
            if (proforma.facturada == 1 || this.proformasDao.EsProformaConLineasFacturadas(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof) || (proforma.tipoprof == 2 && this.cuentasClientesDao.presupuestoTieneConceptosFacturados(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof)))
            {
                mensaje = "No se puede " + operacion + " porque algún concepto ya ha sido facturado.";
                return true;
            }

            mensaje = null;
            return false;
        }

        public bool esProformaConRecibosRemesados(string instancia, int numEmpresa, proforma proforma, out string mensaje)
        {
            // The series argument is null for proformas, whereas esIFacturaModificable passes the
            // invoice series when it checks a facturas.
            if (this.facturasDao.tieneRecibosRemesados(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, null))
            {
                mensaje = "No se puede modificar porque tiene recibos remesados.";
                return true;
            }

            mensaje = null;
            return false;
        }

        /// <summary>
        /// A document is modifiable only if it has no remitted receipts and its fracobrada is not
        /// 1. Any IFactura that is not a proforma is cast to facturas, so any other implementation
        /// would throw InvalidCastException here.
        /// </summary>
        public bool esIFacturaModificable(string instancia, int numEmpresa, IFactura factura)
        {
            bool remesada = false;
            bool fracobrada = factura.fracobrada == 1;
            if (factura is proforma)
            {
                proforma prof = (proforma)factura;
                remesada = this.facturasDao.tieneRecibosRemesados(instancia, numEmpresa, prof.yearfact, prof.inumfactura, prof.codsubusu, null);
            }
            else
            {
                facturas fac = (facturas)factura;
                remesada = this.facturasDao.tieneRecibosRemesados(instancia, numEmpresa, fac.yearfact, fac.inumfactura, fac.codsubusu, fac.serie);
            }

            return !remesada && !fracobrada;
        }

        /// <summary>
        /// Turns DAO failures into user messages: InstanceNotFoundException becomes "Daño no
        /// encontrado" and any other exception becomes a general error. The original exception is
        /// only logged and is not attached as an inner exception. The specific catch has to stay
        /// before the general one.
        /// </summary>
        public void eliminarDaño(string instancia, int numEmpresa, int id)
        {
            try
            {
                this.dañosDao.eliminarDaño(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException eInstanceNotFoundException)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + eInstanceNotFoundException, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Daño no encontrado");
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exception, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error eliminando un daño");
            }
        }

        /// <summary>
        /// Follows the same pattern as eliminarDaño, mapping a missing record to "Perjudicado no
        /// encontrado" and any other failure to a general error.
        /// </summary>
        public void eliminarPerjudicado(string instancia, int numEmpresa, int id)
        {
            try
            {
                this.perjudicadosDao.eliminarPerjudicado(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException eInstanceNotFoundException)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + eInstanceNotFoundException, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Perjudicado no encontrado");
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exception, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error eliminando un perjudicado");
            }
        }

        /// <summary>
        /// Finds a proforma line by its account line number (lineacuenta), whereas
        /// buscarLineaProforma looks it up by line number. Any DAO error is logged and replaced by
        /// a plain Exception, so callers never see the original type.
        /// </summary>
        public lineprof buscarLineaProformaPorCuenta(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcept, int lineacuenta, int tipoprof)
        {
            try
            {
                return this.proformasDao.buscarLineaProformaPorCuenta(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fechaconcept, lineacuenta, tipoprof);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exception, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error buscando lineaprof por cuenta");
            }
        }

        /// <summary>
        /// Looks up a line by the proforma key plus fechaconcept, line number and tipoprof.
        /// Failures are logged and rethrown generically, as in buscarLineaProformaPorCuenta.
        /// </summary>
        public lineprof buscarLineaProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcept, int linea, int tipoprof)
        {
            try
            {
                return this.proformasDao.buscarLineaProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fechaconcept, linea, tipoprof);
            }
            catch (Exception exception)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exception, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error buscando lineaprof");
            }
        }

        /// <summary>
        /// With traspasarTodas false, validates one proforma and hands it to traspasarUnaProforma.
        /// With it true, the method only dispatches to the bulk routines, which call back here for
        /// each proforma with traspasarTodas false. It returns an empty string on success or a user
        /// message saying why nothing was done, and numeroTraspasadas grows by one for each
        /// proforma transferred. Any exception, including the specific ones thrown further down, is
        /// logged and replaced by a single generic message.
        /// </summary>
        public string traspasarProformaAIFactura(string instancia, int numEmpresa, proforma proforma, IFactura factura, bool bTraspasarFormaDePago, bool traspasarTodas, bool beliminar, config configuracion, int ejercicio, ref int numeroTraspasadas, bool expediente = false, datoscontables datosIva = null)
        {
            try
            {
                string result = string.Empty;
                bool brecibosRemesados = false;
                bool proformaConPrevisionCobrosImpagadosY_OCobrados = false;
                
                if (!traspasarTodas)
                {
                    // A proforma that is already invoiced stops here with the "traspasar" message,
                    // before any other check runs.
                    if (this.esProformaConPartesFacturadas(instancia, numEmpresa, proforma, out result, "traspasar"))
                    {
                        return result;
                    }

                    // Collection forecasts (paid or unpaid) are only looked up when tipoprof is
                    // not 2, 4 or 5; for those three types the flag stays false.
                    proformaConPrevisionCobrosImpagadosY_OCobrados = proforma.tipoprof != 4 && proforma.tipoprof != 5 && proforma.tipoprof != 2 && this.proformasDao.EsProformaConPrevCobrosCobImp(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                    // For tipoprof 2 to 5, the source proforma is kept whatever beliminar says,
                    // and remitted receipts are not even queried.
                    if (proforma.tipoprof == 2 || proforma.tipoprof == 3 || proforma.tipoprof == 4 || proforma.tipoprof == 5)
                    {
                        beliminar = false;
                        brecibosRemesados = false;
                    }
                    else
                    {
                        // result is cleared straight after, because esProformaConRecibosRemesados
                        // writes its own message into it. Here, remitted receipts only cancel the
                        // deletion; they do not block the transfer.
                        brecibosRemesados = proforma.tipoprof == 1 && this.esProformaConRecibosRemesados(instancia, numEmpresa, proforma, out result);
                        result = string.Empty;
                        // Deletion survives only if it was requested and there are neither
                        // remitted receipts nor forecasts with collections.
                        beliminar = beliminar && !brecibosRemesados && !proformaConPrevisionCobrosImpagadosY_OCobrados;
                    }
                    
                    // Kit stock is checked only when kits are enabled in the configuration and
                    // tipoprof is neither 3 nor 5. A shortage ends the transfer with this message.
                    if (configuracion.bverkits == 1 && (proforma.tipoprof != 3 && proforma.tipoprof != 5) && !this.comprobarDisponibilidadKits(instancia, numEmpresa, proforma))
                    {
                        result = "No se puede traspasar porque no hay KITS disponibles.";
                    }
                    else
                    {
                        #region Comprobaciones anhoContable

                        bool bAnhoContableCorrecto = true;
                        bool bEjercicioContableCerrado = false;

                        result = bAnhoContableCorrecto ? "" : "No se puede traspasar proforma porque la fecha de contabilidad no pertenece al ejercicio.";

                        result = bEjercicioContableCerrado ? "No se puede traspasar proforma porque no se pueden hacer modificaciones en la contabilidad porque el ejercicio actual está cerrado." : "";

                        if (bAnhoContableCorrecto && !bEjercicioContableCerrado)
                        {
                            // The type of the target decides the path: a facturas becomes an
                            // official invoice with a series, and anything else is treated as a
                            // proforma.
                            facturas newFac = null;
                            proforma newProf = null;
                            var bIsFactura = false;

                            if (factura is facturas)
                            {
                                newFac = (facturas)factura;
                                bIsFactura = true;
                            }
                            else
                                newProf = (proforma)factura;

                            // True when the target is a facturas and existeNúmeroFactura returns
                            // false for its year, number, codsubusu and series (with
                            // bAltaFactUsu). It is always false for proforma targets.
                            bool bExisteFactuOficial = (bIsFactura && !this.existeNúmeroFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, newFac.serie, configuracion.bAltaFactUsu));
                            // The counterpart for proforma targets, checked by year, number and
                            // the target's tipoprof. At most one of the two flags can be true, and
                            // the transfer goes on only if one is.
                            bool bExisteProforma = (factura is proforma && !this.existeNúmeroProforma(instancia, numEmpresa, factura.yearfact, factura.inumfactura, newProf.tipoprof));

                        #endregion

                            if (bExisteProforma || bExisteFactuOficial)
                            {
                                // An official invoice gets a second check against the accounting
                                // journal for the given ejercicio. Proformas skip it through the
                                // !bIsFactura short-circuit, so newFac is only used when it has
                                // been set.
                                if (!bIsFactura || !Modelo.Factorias.Servicios.Contabilidad.existeNumeroFacturaEnDiario(instancia, numEmpresa, ejercicio, newFac.inumfactura, newFac.codsubusu, newFac.serie, configuracion.bAltaFactUsu))
                                {
                                    if (!traspasarTodas)
                                    {
                                        this.traspasarUnaProforma(instancia, numEmpresa, proforma, factura, beliminar, proformaConPrevisionCobrosImpagadosY_OCobrados, brecibosRemesados, bTraspasarFormaDePago, configuracion, ejercicio);
                                        // The counter passed by ref is incremented right after the
                                        // single transfer, before the VAT data step.
                                        numeroTraspasadas++;
                                        // datosIva is applied only to official invoices, and only
                                        // after the invoice and its lines exist.
                                        if (bIsFactura && datosIva != null)
                                            this.aplicarDatosIvaFactura(instancia, numEmpresa, newFac, datosIva);
                                    }
                                }
                                else
                                {
                                    // The message shows the number as series/number/year when the
                                    // invoice has a series; otherwise it shows number/year
                                    // followed by "en contabilidad".
                                    result = bIsFactura && !string.IsNullOrEmpty(newFac.serie) ? "Ya existe una factura con el número " + newFac.serie + "/" + factura.inumfactura + "/" + factura.yearfact + ". Para dar de alta la factura actualice el contador de facturas." : "Ya existe una factura con el número " + factura.inumfactura + "/" + factura.yearfact + " en contabilidad. Para dar de alta la factura actualice el contador de facturas.";
                                }
                            }
                            else
                            {
                                // The same wording is used when the first number check failed, so
                                // the caller cannot tell from the text which of the two checks
                                // refused the number.
                                result = bIsFactura && !string.IsNullOrEmpty(newFac.serie) ? "Ya existe una factura con el número " + newFac.serie + "/" + factura.inumfactura + "/" + factura.yearfact + ". Para dar de alta la factura actualice el contador de facturas." : "Ya existe una factura con el número " + factura.inumfactura + "/" + factura.yearfact + " en contabilidad. Para dar de alta la factura actualice el contador de facturas.";
                            }
                        }
                    }
                }
                else
                {
                    // Bulk transfer only accepts an official invoice as the template. expediente
                    // chooses whether proformas are grouped by the source's related expediente or
                    // by its client.
                    if (factura is facturas)
                    {
                        if (!expediente)
                            this.traspasarTodasProformaClienteAOficial(instancia, numEmpresa, proforma, (facturas)factura, beliminar, bTraspasarFormaDePago, configuracion, ejercicio, out result, ref numeroTraspasadas);
                        else
                            this.traspasarTodasProforma(instancia, numEmpresa, proforma, (facturas)factura, beliminar, bTraspasarFormaDePago, configuracion, ejercicio, out result, ref numeroTraspasadas, false);
                    }
                    else
                        result = "Solamente se pueden traspasar facturas proforma en bloque a facturas oficiales";
                }

                return result;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("No se ha podido realizar el proceso completamente.");
            }
        }

        /// <summary>
        /// Bulk transfer grouped by client: it forwards the call with cliente left at its default
        /// of true.
        /// </summary>
        private void traspasarTodasProformaClienteAOficial(string instancia, int numEmpresa, proforma proforma, facturas factura, bool beliminar, bool bTraspasarFormaDePago, config configuracion, int anhoContable, out string mensaje, ref int numeroTraspasadas)
        {
            this.traspasarTodasProforma(instancia, numEmpresa, proforma, factura, beliminar, bTraspasarFormaDePago, configuracion, anhoContable, out mensaje, ref numeroTraspasadas);
        }

        /// <summary>
        /// With kits enabled, first checks stock for every kit used by the group. It then lists the
        /// group's unbilled proformas and sends each one through traspasarProformaAIFactura. For
        /// every proforma, transferred or rejected, it appends "Profoma Num&lt;n&gt;:
        /// &lt;result&gt;- " to mensaje. The group is the client named in nombrecli, or the related
        /// expediente when cliente is false.
        /// </summary>
        private void traspasarTodasProforma(string instancia, int numEmpresa, proforma proforma, facturas factura, bool beliminar, bool bTraspasarFormaDePago, config configuracion, int anhoContable, out string mensaje, ref int numeroTraspasadas, bool cliente = true)
        {
            mensaje = "";
            bool bTraspasable = true;

            if (configuracion.bverkits == 1)
            {
                // With kits enabled, a client-wide transfer needs a client name; without one it
                // stops before any proforma is touched.
                if (cliente && string.IsNullOrEmpty(proforma.nombrecli))
                {
                    mensaje = "No se permite traspasar en bloque todas las facturascuando están los KITS activados.";
                    return;
                }
                // facturas que tiene el cliente o iexpediente
                DataTable dt;
                
                // Expediente mode reads inumexprelacionado and iyearrelacionado through .Value, so
                // the source proforma must have both set.
                if (!cliente)
                    dt = obtenerKitsUsadosEnTodasProformasExpediente(instancia, numEmpresa, proforma.inumexprelacionado.Value, proforma.iyearrelacionado.Value);
                else
                    dt = this.obtenerKitsUsadosEnTodasProformasDeCliente(instancia, numEmpresa, proforma.nombrecli);

                // comprobar si hay kits disponibles en todas las proformas del mismo cliente
                foreach (DataRow row in dt.Rows)
                {
                    // Each row supplies a kit id, a warehouse and a unit count. The first kit
                    // without enough stock sets the message and ends the loop, and bTraspasable
                    // being false then skips the whole transfer.
                    bTraspasable = bTraspasable && this.hayKitsDisponibles(instancia, numEmpresa, Convert.ToInt32(row["idkit"]), Convert.ToInt32(row["idalmacen"]), 0, 0, Convert.ToInt32(row["numunidades"]), 0);

                    if (!bTraspasable)
                    {
                        mensaje = "No se puede traspasar porque no hay KITS disponibles.";
                        break;
                    }
                }
            }

            // No se pueden volver a traspasar las proformas traspasadas anteriormente
            facturas fac = ObjectClone.Clone<facturas>(factura);

            if (bTraspasable)
            {
                List<proforma> prof;

                // no pertenece a expediente
                if (cliente && string.IsNullOrEmpty(proforma.nombrecli))
                  prof = this.proformasDao.ObtenerProformasNoFacturadas(instancia, numEmpresa, null);
                else
                {
                    if (!cliente)
                        prof = this.proformasDao.ObtenerListaProformasExpedienteNoFacturadas(instancia, numEmpresa, proforma.inumexprelacionado.Value, proforma.iyearrelacionado.Value);
                    else
                        prof = this.proformasDao.ObtenerListaProformasClienteNoFacturadas(instancia, numEmpresa, proforma.nombrecli);
                }

                foreach (proforma pr in prof)
                {
                    // Comprobar si se puede traspasar o no a factura
                    if (this.esProformaTraspasable(instancia, numEmpresa, pr, out string motivo))
                    {
                        // Calling back with traspasarTodas false repeats the full single-transfer
                        // checks. factura is passed in and its fields are overwritten in place by
                        // the transfer.
                        mensaje += "Profoma Num" + pr.inumfactura + ": " + this.traspasarProformaAIFactura(instancia, numEmpresa, pr, factura, bTraspasarFormaDePago, false, beliminar, configuracion, anhoContable, ref numeroTraspasadas) + "- ";
                    }
                    else
                        mensaje += "Profoma Num" + pr.inumfactura + ": " + motivo + "- ";

                    // The template is rebuilt from fac before the next proforma, because the
                    // previous transfer wrote its own header into factura. The copy's number is
                    // fac's plus one, so a fac numbered 100 gives 101.
                    factura = ObjectClone.Clone<facturas>(fac);
                    factura.inumfactura = factura.inumfactura + 1;
                }
            }
        }

        /// <summary>
        /// Performs one transfer in a fixed order: header, payment terms, document row, lines,
        /// marking of the source, collection forecasts, counter, groupings, follow-up and discount
        /// account. When beliminar is set, it finishes by removing the source and its dependants.
        /// Most steps log the real exception and rethrow with a message naming the step.
        /// </summary>
        private void traspasarUnaProforma(string instancia, int numEmpresa, proforma proforma, IFactura factura, bool beliminar, bool proformaConPrevisionCobrosImpagadosY_OCobrados, bool brecibosRemesados, bool bTraspasarFormaDePago, config configuracion, int anhoContable)
        {
            // Fixed values here: a single delivery address, no multiple assignment, and empty
            // account codes, all passed on to the header and line builders.
            var bUnaDireccionEntrega = true;
            var bMultipleAsignacion = false;
            string ctaIRPF = string.Empty;
            string ctaIVA = string.Empty;
            string ctaHONO = string.Empty;
            string ctaCUECONCLI = string.Empty;

            facturas newFac = null;
            proforma newProf = null;
            // anterior holds the target number before any step runs, and the counter below is set
            // to anterior + 1; for example, 57 becomes 58.
            int anterior = factura.inumfactura;

            if (factura is facturas)
                newFac = (facturas)factura;
            else
                newProf = (proforma)factura;

            // The header is written into factura itself, and newFac or newProf point to that same
            // object, so the later steps see the copied fields.
            crearCabeceraIFacturaDeProforma(instancia, numEmpresa, proforma, factura, beliminar, brecibosRemesados, bMultipleAsignacion, configuracion, anhoContable, ctaIRPF, ctaIVA, ctaHONO, ctaCUECONCLI, bUnaDireccionEntrega);

            // Payment terms are copied only when requested. An empty start date or rest date on
            // the proforma leaves the target's own date unchanged.
            if (bTraspasarFormaDePago)
            {
                factura.conceptorecibo = proforma.conceptorecibo;
                factura.numrecibos = proforma.numrecibos;

                if (!Fechas.esFechaVacia(proforma.fechainirecibo))
                    factura.fechainirecibo = proforma.fechainirecibo;

                if (!Fechas.esFechaVacia(proforma.fecharestorecibo))
                    factura.fecharestorecibo = proforma.fecharestorecibo;

                factura.usarplazosfechafija = proforma.usarplazosfechafija;
                factura.idplazos = proforma.idplazos;
                factura.idiafechaprevcobro = proforma.idiafechaprevcobro;
                factura.conceptorecibo = proforma.conceptorecibo;
                factura.formapago = proforma.formapago;
            }
            
            try
            {
                // The document row is created before its lines, with a null account list.
                if(newFac != null)
                {
                    this.crearFacturaCliente(instancia, numEmpresa, proforma.inumexp, newFac, (List<cuencli>)null, false);
                }
                else
                {
                    // The target proforma's tipoprof is passed as its ClaseCuenta.
                    this.crearProformaCliente(instancia, numEmpresa, proforma.inumexp, newProf, (List<cuencli>)null, (ClaseCuenta)newProf.tipoprof, false);
                }
                
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear la factura o proforma tras crear la cabecera");
            }

            try
            {
                this.crearILineasIFacturaDeProforma(instancia, numEmpresa, proforma, factura, configuracion, bMultipleAsignacion, beliminar);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear las lineas de factura o proforma tras crear la la factura o proforma");
            }

            // tipoprof stays 0 for an official invoice, so tipofactfacturada 0 marks a facturas
            // target, whose series goes into seriefacturada.
            int tipoprof = 0;
            if (newFac != null)
                proforma.seriefacturada = newFac.serie;
            else
                tipoprof = newProf.tipoprof;

            proforma.inumfacturada = factura.inumfactura;
            proforma.yearfacturada = factura.yearfact;
            proforma.codsubusufacturada = factura.codsubusu;
            proforma.tipofactfacturada = tipoprof;
            // The source records where it went and gets facturada = 1, which
            // esProformaConPartesFacturadas later treats as invoiced.
            proforma.facturada = 1;

            try
            {
                // The source is saved only when it is kept; when beliminar is set, it is deleted
                // at the end of this method instead.
                if (!beliminar)
                    this.proformasDao.actualizarProforma(instancia, numEmpresa, proforma);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la proforma y marcarla como facturada");
            }

            if (newFac != null)
            {
                // Official invoices get forecasts through crearFormaPago. A proforma target gets
                // them only when its tipoprof is 3 and its payment form is one of the company's
                // forecast forms.
                this.crearFormaPago(instancia, numEmpresa, proforma, newFac, beliminar, proformaConPrevisionCobrosImpagadosY_OCobrados, brecibosRemesados, bMultipleAsignacion, bTraspasarFormaDePago);
            }
            else
            {
                if (newProf != null && newProf.tipoprof == 3)
                {
                    if (EsFormaCobroPrevision(instancia, factura.formapago))
                    {
                        ServicioCobros.generarPrevisionesCobroNuevaFactura(instancia, numEmpresa, factura);
                    }   
                }
            }

            // Si no existe la factura o proforma, la damos de alta en el contador
            var letra = (string)null;
            // Counter key: OFICIAL with the invoice series for a facturas, or the target's
            // tipoprof as ClaseCuenta with no letter for a proforma.
            ClaseCuenta tipo;
            if (newFac != null)
            {
                tipo = ClaseCuenta.OFICIAL;
                letra = newFac.serie;
            }
            else
                tipo = (ClaseCuenta)newProf.tipoprof;

            this.actualizarContadorFactura(instancia, numEmpresa, tipo, letra, anterior + 1, EContadorSeleccionado.ContadorFacturas1);
            // Groupings are copied only into official invoices, and only from proformas whose
            // tipoprof is not 2, 3, 4 or 5.
            if (newFac != null && proforma.tipoprof != 2 && proforma.tipoprof != 4 && proforma.tipoprof != 5 && !(proforma.tipoprof == 3))
            {
                this.traspasarAgrupacionesDeProformaAFactura(instancia, numEmpresa, proforma, newFac, beliminar);
            } 

            // actualizo el seguimiento de la proforma
            try
            {
                HistorialClientesDAO.actualizarSeguimientoDeProformaAOtro(instancia, numEmpresa, proforma, factura);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar seguimiento de proforma");
            }
            
            // Actualizamos las cuentasDescuento
            actualizarCuentasDescuentoDeProformaAOtro(instancia, numEmpresa, proforma, factura, beliminar);
            
            // Source removal order: attachments are first repointed to the new document, then the
            // on-account entry, the collection forecasts and finally the proforma itself are
            // removed.
            if (beliminar)
            {
                try
                {
                    AdjuntosClientesDAO.actualizarAdjuntoDeProformaAOtro(instancia, numEmpresa, proforma, factura);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                    throw new Exception("Error al actualizar los adjuntos de proforma a factura o proforma");
                }

                try
                {
                    this.proformasDao.eliminarEntregaCuentaProforma(instancia, numEmpresa, proforma);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                    throw new Exception("Error al eliminar la entrega a cuenta de la proforma");
                }

                try
                {
                    this.proformasDao.BajaPrevCobroProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                    throw new Exception("Error al dar de baja el cobro de la proforma");
                }

                try
                {
                    this.proformasDao.eliminarProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                    throw new Exception("Error al eliminar la proforma traspasada");
                }
            }
        }

        /// <summary>
        /// Fills the target in place from the proforma. A facturas gets the expediente number and
        /// year, cash, collected and refund fields reset to 0, berapresupuesto 1 for a tipoprof 2
        /// source, and back-references only when the source is kept. A proforma target always gets
        /// the relation to its source. Customer, bank, mandate, delivery-address and
        /// related-expediente fields are copied for both.
        /// </summary>
        private void crearCabeceraIFacturaDeProforma(string instancia, int numEmpresa, proforma proforma, IFactura factura, bool beliminar, bool brecibosRemesados, bool btraspasaravarios, config configuracion, int anhoContable, string ctaIRPF, string ctaIVA, string ctaHONO, string ctaCUECONCLI, bool bUnaDireccionEntrega)
        {
            facturas newFac = null;
            proforma newProf = null;

            if (factura is facturas)
            {
                newFac = (facturas)factura;
                newFac.inumexp = proforma.inumexp;
                newFac.iyear = proforma.iyear;
                newFac.ccaja = 0;
                newFac.fracobrada = 0;
                newFac.totaldevolucion = 0;

                if (proforma.tipoprof == 2)
                    newFac.berapresupuesto = 1;

                // The back-reference is skipped when beliminar is set, because
                // traspasarUnaProforma deletes the source proforma at its end.
                if (!beliminar)
                {
                    newFac.inumprof = proforma.inumfactura;
                    newFac.yearprof = proforma.yearfact;
                    newFac.codsubprof = proforma.codsubusu;
                    newFac.tipproforma = proforma.tipoprof;        
                }
            }
            else
            {
                newProf = (proforma)factura;
                newProf.inumexp = proforma.inumexp;
                newProf.iyear = proforma.iyear;
                // Only a tipoprof 5 source going to a tipoprof 2 proforma carries over
                // numsiniestro, numpoliza and comaseguradora.
                if (proforma.tipoprof == 5 && newProf.tipoprof == 2)
                {
                    newProf.numsiniestro = proforma.numsiniestro;
                    newProf.numpoliza = proforma.numpoliza;
                    newProf.comaseguradora = proforma.comaseguradora;
                }

                newProf.inumproformarel = proforma.inumfactura;
                newProf.yearproformarel = proforma.yearfact;
                newProf.codsubusuproformarel = proforma.codsubusu;
                newProf.tipoproformarel = proforma.tipoprof;

            }

            factura.origen = proforma.origen;
            factura.tipoBs = proforma.tipoBs;

            factura.bcalculoportotal = proforma.bcalculoportotal;

            // origen, tipoBs and bcalculoportotal are already on the target when accounts and
            // totals are dumped.
            this.volcarCuentasYTotales(instancia, numEmpresa, proforma, factura, btraspasaravarios, configuracion, anhoContable, ctaIRPF, ctaIVA, ctaHONO, ctaCUECONCLI);

            factura.nombrecli = proforma.nombrecli;
            factura.nifcli = proforma.nifcli;
            factura.domiciliocli = proforma.domiciliocli;
            factura.poblacioncli = proforma.poblacioncli;
            factura.provinciacli = proforma.provinciacli;
            factura.codpostalcli = proforma.codpostalcli;
            factura.codsubusu = proforma.codsubusu;
            factura.cuentabanco = proforma.cuentabanco;
            // Null strings become empty, so the target never receives null for IBAN, BicSwift, the
            // mandate number or the delivery fields.
            factura.IBAN = proforma.IBAN ?? "";
            factura.BicSwift = proforma.BicSwift ?? "";

            // Mandato
            factura.nmandato = proforma.nmandato ?? "";
            
            // An empty mandate date leaves the target's own fmandato in place.
            if (!Fechas.esFechaVacia(proforma.fmandato))
                factura.fmandato = proforma.fmandato;

            if (bUnaDireccionEntrega)
            {
                factura.sDirEntrega = proforma.sDirEntrega ?? "";
                factura.sPobDirEn = proforma.sPobDirEn ?? "";
                factura.sCPDirEn = proforma.sCPDirEn ?? "";
                factura.sProvDirEn = proforma.sProvDirEn ?? "";
                factura.sConDirEn = proforma.sConDirEn ?? "";
                factura.sTelConDirEn = proforma.sTelConDirEn ?? "";
                factura.sEmailConDirEn = proforma.sEmailConDirEn ?? "";
            }

            factura.inumexprelacionado = proforma.inumexprelacionado;
            factura.iyearrelacionado = proforma.iyearrelacionado;
        }

        /// <summary>
        /// Indica si la forma de cobro es una de las formas de cobro de la empresa, que generan previsiones de cobro
        /// </summary>
        public bool EsFormaCobroPrevision(string instancia, string formapago)
        {
            // A null or empty payment form returns false without loading the list. Otherwise the
            // form is compared with current-culture, case-insensitive matching against each
            // company form, so "transferencia" matches "TRANSFERENCIA".
            if (string.IsNullOrEmpty(formapago))
                return false;
            foreach (string forma in ServicioCobros.obtenerFormasPago(instancia))
            {
                if (formapago.Equals(forma, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Genera las previsiones de cobro de la factura creada desde la proforma. Si la proforma tiene cobros
        /// (cobrados o impagados) o recibos remesados, sus previsiones se quedan en la proforma y la factura no genera otras.
        /// </summary>
        private void crearFormaPago(string instancia, int numEmpresa, proforma proforma, facturas factura, bool beliminar, bool proformaConPrevisionCobrosImpagadosY_OCobrados,
            bool brecibosRemesados, bool bMultipleAsignacion, bool bTraspasarFormaDePago)
        {
            // traspasarProformaAIFactura sets both flags false for tipoprof 2, 4 and 5, so those
            // sources always reach the payment-form check.
            if (proformaConPrevisionCobrosImpagadosY_OCobrados || brecibosRemesados)
                return;
            try
            {
                if (EsFormaCobroPrevision(instancia, factura.formapago))
                    ServicioCobros.generarPrevisionesCobroNuevaFactura(instancia, numEmpresa, factura);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear las previsiones de cobro de la factura");
            }
        }

        /// <summary>
        /// Copia las agrupaciones de la proforma a la factura; si la proforma se elimina, se borran las suyas.
        /// </summary>
        private void traspasarAgrupacionesDeProformaAFactura(string instancia, int numEmpresa, proforma proforma, facturas factura, bool beliminar)
        {
            try
            {
                // Each profagru row is mapped into a factagru keyed by the invoice's year, number,
                // codsubusu and series, and then created. With beliminar, each proforma row is
                // deleted right after its copy, so a failure partway leaves the earlier rows
                // already moved.
                DataTable agrupaciones = proformasDao.obtenerProfagruDeProforma(instancia, numEmpresa, proforma);
                foreach (DataRow fila in agrupaciones.Rows)
                {
                    profagru agrupacion = proformasDao.getProfagruFromDataRow(fila);
                    factagru agrupacionFactura = new factagru();
                    agrupacionFactura.yearfact = factura.yearfact;
                    agrupacionFactura.inumfactura = factura.inumfactura;
                    agrupacionFactura.codsubusu = factura.codsubusu;
                    agrupacionFactura.serie = factura.serie;
                    agrupacionFactura.agrupacion = agrupacion.agrupacion;
                    agrupacionFactura.tipo = agrupacion.tipo;
                    agrupacionFactura.descripcion = agrupacion.descripcion;
                    agrupacionFactura.entrada = agrupacion.entrada;
                    agrupacionFactura.salida = agrupacion.salida;
                    agrupacionFactura.entradaeuro = agrupacion.entradaeuro;
                    agrupacionFactura.salidaeuro = agrupacion.salidaeuro;
                    agrupacionFactura.Iva = agrupacion.Iva;
                    agrupacionFactura.Irpf = agrupacion.Irpf;
                    agrupacionFactura.Dcto = agrupacion.Dcto;
                    agrupacionFactura.TotalIva = agrupacion.TotalIva;
                    agrupacionFactura.TotalIvaEuro = agrupacion.TotalIvaEuro;
                    agrupacionFactura.TotalIrpf = agrupacion.TotalIrpf;
                    agrupacionFactura.TotalIrpfEuro = agrupacion.TotalIrpfEuro;
                    agrupacionFactura.TotalDcto = agrupacion.TotalDcto;
                    agrupacionFactura.TotalDctoEuro = agrupacion.TotalDctoEuro;
                    agrupacionFactura.TotalEuro = agrupacion.TotalEuro;
                    agrupacionFactura.Total = agrupacion.Total;
                    agrupacionFactura.Origen = agrupacion.Origen;
                    agrupacionFactura.dctolinea = agrupacion.dctolinea;
                    facturasDao.crearFactagru(instancia, numEmpresa, agrupacionFactura);

                    if (beliminar)
                        proformasDao.eliminarProfagru(instancia, numEmpresa, agrupacion.yearfact, agrupacion.inumfactura, agrupacion.codsubusu, agrupacion.agrupacion);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al traspasar las agrupaciones de la proforma a la factura");
            }
        }

        /// <summary>
        /// La cuenta de descuento de la proforma pasa al documento generado; si la proforma se elimina, se borra la suya.
        /// </summary>
        private void actualizarCuentasDescuentoDeProformaAOtro(string instancia, int numEmpresa, proforma proforma, IFactura factura, bool beliminar)
        {
            try
            {
                // The default string.Compare is case-sensitive, so only exactly "exp" selects the
                // expediente accounts; any other origen, including null, uses the client accounts.
                if (string.Compare(proforma.origen, "exp") == 0)
                {
                    cuenexpe cuentaDescuento = cuentasExpedientesDao.obtenerCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                    // With no discount account, nothing is created and nothing is deleted.
                    if (cuentaDescuento == null)
                        return;
                    // Only the fsalidaseuro amount is carried over, and 0 is used when it is null.
                    crearCuentaDescuentoAsociadaFacturaExpediente(instancia, numEmpresa, factura, cuentaDescuento.fsalidaseuro ?? 0);
                    if (beliminar)
                        cuentasExpedientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                }
                else
                {
                    cuencli cuentaDescuento = cuentasClientesDao.obtenerCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                    if (cuentaDescuento == null)
                        return;
                    // The client branch mirrors the expediente one: it creates the invoice's
                    // discount account with the same amount, then deletes the proforma's account
                    // when beliminar is set.
                    crearCuentaDescuentoAsociadaFactura(instancia, numEmpresa, factura, cuentaDescuento.fsalidaseuro ?? 0);
                    if (beliminar)
                        cuentasClientesDao.eliminarCuentaDescuentoAsociadaAProforma(instancia, numEmpresa, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, proforma.tipoprof);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar las cuentas de descuento de la proforma");
            }
        }
    }
}
