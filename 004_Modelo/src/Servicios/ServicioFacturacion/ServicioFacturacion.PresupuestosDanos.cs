/*
 * Creates client proformas and quotes (presupuestos) from client account entries (cuencli), lists
 * proformas, and wraps create, update and lookup of damage (daños) and injured-party
 * (perjudicados) records with logging. A proforma or quote header is inserted first. Each account
 * is then created or updated, turned into a proforma line, and folded into the header totals by
 * recalcularFacturaConLinefact. crearPresupuestoCliente copies the client's fiscal, bank and
 * payment data into the quote. It then delegates to crearPresupuestoClienteModificado, which
 * assigns the quote number, inserts the header, advances the stored counter and creates the lines.
 * All methods use the instance DAOs (proformasDao, facturasDao, cuentasClientesDao, dañosDao,
 * perjudicadosDao) or the static factories.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using Modelo.Clases;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Inserts the header, then handles each account in turn: creates it if needed, builds its
        /// line, mirrors advances, marks it against the proforma, records stock and saves it. The
        /// first non-OK result is returned at once. Rows written before that point are not undone
        /// by this method, so callers can see a header with only some of its lines.
        /// </summary>
        public ModelResult crearProformaCliente(string instancia, int numEmpresa, proforma proforma,
           List<cuencli> listaCuentas, ClaseCuenta tipoprof, bool esDuplicada, bool recalcularProforma,
           int inumexp = -1, int iyear = -1)
        {
            if (tipoprof == ClaseCuenta.OFICIAL || tipoprof == ClaseCuenta.COBRO_DESCUENTO)
                throw new Exception("Tipo de proforma incorrecto");

            // proforma.inumexp is also passed as the client code to crearCuentaCliente below, so
            // it must be positive before anything is written.
            if (proforma.inumexp <= 0)
                throw new Exception("La proforma no tiene un cliente asignado");
            // Set before the insert so the stored header already carries its origin, type and
            // not-invoiced state.
            proforma.origen = "cli";
            proforma.tipoprof = (int)tipoprof;
            proforma.facturada = 0;

            //Para relacionar Proforma con un expediente
            if (inumexp >= 0 && iyear >= 0)
            {
                proforma.inumexprelacionado = inumexp;
                proforma.iyearrelacionado = iyear;
            }

            CubrirCamposObligatorios(proforma);

            try
            {
                // A false return from the DAO is reported as a key clash. An exception is logged
                // and reported as an insert failure instead.
                if (!proformasDao.crearProforma(instancia, numEmpresa, proforma))
                    return ModelResult.PRIMARY_KEY_VIOLATION;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return ModelResult.DAO_INSERT_FACTURAS;
            }

            // Creación de líneas de Proforma
            if (listaCuentas != null)
            {
                lineprof nuevaLinea;
                foreach (cuencli cuenta in listaCuentas)
                {
                    // Accounts without their own discount inherit the header's. For example, a
                    // header dcto of 10 gives 10, and a null header gives 0.
                    if (cuenta.dcto == null)
                        cuenta.dcto = proforma.dcto ?? 0;

                    // Es una nueva cuenta
                    if (cuenta.linea <= 0 || esDuplicada)
                    {
                        ModelResult crearCuentaResult = crearCuentaCliente(instancia, numEmpresa, proforma.inumexp, proforma.ClaseCuenta, cuenta);
                        if (crearCuentaResult != ModelResult.OK)
                            return crearCuentaResult;
                    }

                    try
                    {
                        // The line is built only after the account exists. The flag is true only
                        // when bcalculoportotal is exactly 1.
                        nuevaLinea = proformasDao.crearLineaProformaDesdeCuentaCliente(instancia, numEmpresa, cuenta, proforma, proforma.bcalculoportotal == 1);
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                        return ModelResult.DAO_INSERT_LINEFACT_FROM_CUENCLI;
                    }

                    // Crear cuenta contraria en caso de que sea anticipo
                    if (cuenta.stipo == ANTICIPO)
                    {
                        cuencli cuentaContraria = new cuencli();
                        cuentaContraria = (cuencli)cuenta.Clone();
                        cuentaContraria.fsalidaseuro = 0 - cuenta.fsalidaseuro;
                        cuentaContraria.unidades = -1;

                        ModelResult crearCuentaResult = crearCuentaCliente(instancia, numEmpresa, proforma.inumexp, proforma.ClaseCuenta, cuentaContraria);
                        if (crearCuentaResult != ModelResult.OK)
                            return crearCuentaResult;
                    }

                    // Cleared before the type-specific marking below.
                    cuenta.porfacturado = 0;
                    cuenta.serie = null;

                    // For non-quotes the account is marked invoiced, and its pending amount takes
                    // the euro amount, for example 200 becomes 200.0. It is linked through the
                    // invoice fields. Quotes leave the account unmarked with 0 pending and link it
                    // through the separate quote fields.
                    if (tipoprof != ClaseCuenta.PRESUPUESTO)
                    {
                        cuenta.facturado = "S";
                        cuenta.pdtfacturar = Convert.ToDouble(cuenta.fsalidaseuro ?? 0);
                        cuenta.inumfactura = proforma.inumfactura;
                        cuenta.yearfact = proforma.yearfact;
                        cuenta.codsubusu = proforma.codsubusu;
                    }
                    else
                    {
                        cuenta.facturado = "";
                        cuenta.pdtfacturar = 0;
                        cuenta.inumfactpresu = proforma.inumfactura;
                        cuenta.yearfactpresu = proforma.yearfact;
                        cuenta.codsubpresu = proforma.codsubusu;
                    }

                    // Both fields receive the header's type value.
                    cuenta.tipoprof = proforma.tipoprof;
                    cuenta.clasecuenta = proforma.tipoprof;

                    // Copies the relation even when it was never set, so the account mirrors the
                    // header exactly.
                    cuenta.inumexprelacionado = proforma.inumexprelacionado;
                    cuenta.iyearrelacionado = proforma.iyearrelacionado;

                    // For a fee linked to an article, any existing stock movement for the same
                    // client, line and date (-1 means none) is removed first. This keeps the
                    // movement created just below from duplicating it.
                    if (cuenta.bhonoarticulo == 1 && cuenta.stipo == HONORARIO)
                    {
                        int idMovimiento = Factorias.Servicios.ServicioMovimientosStock.ExisteUnMovimientoArtSegcliDer(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                        if (idMovimiento != -1)
                            Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockSegclider(instancia, numEmpresa, idMovimiento);
                    }

                    // Every processed account reaches this call, with the header's date, number
                    // and type.
                    Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta, proforma.fecha, proforma.inumfactura, proforma.yearfact, proforma.codsubusu, null, (ClaseCuenta)proforma.tipoprof);

                    // The update is keyed by client, line and date, so these three must not have
                    // been changed on the account above.
                    try
                    {
                        // Se modifica la cuenta
                        FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                        return ModelResult.DAO_UPDATE_CUENCLI;
                    }

                    // When requested, totals are recalculated after each line, so they grow line
                    // by line rather than once at the end.
                    if (recalcularProforma)
                    {
                        recalcularFacturaConLinefact(instancia, numEmpresa, proforma, nuevaLinea, getTipoCuenta(cuenta, false));
                    }
                }
            }

            // Also returned when listaCuentas is null, leaving a header with no lines.
            return ModelResult.OK;
        }

        /// <summary>
        /// Fills the quote header from the client record and the VAT table, then delegates
        /// creation. It returns null if that fails; otherwise it returns the same object, now
        /// modified with its assigned number.
        /// </summary>
        public proforma crearPresupuestoCliente(string instancia, int numEmpresa, int ejercicio, proforma presupuesto, clientes paciente,
                        List<cuencli> listadoCuentas, bool recalcularInumfactura = false)
        {
            // Normal VAT types for the given year. Rows are matched by numcta and read for their
            // recargo, recequ and iva columns.
            DataTable tablaIvas = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio, ServicioFacturacion.TiposIVA.Normal);

            // The group and subgroup digit counts size the fallback client account number below.
            config infNumEmpresa = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            int digigrupo = infNumEmpresa.digigrupo;
            int digisubgrupo = infNumEmpresa.digisubgrupo;

            #region Copia datos del cliente a los de la factura

            // An empty or null NIF is stored as ".".
            presupuesto.nifcli = string.IsNullOrEmpty(paciente.snifcli) ? "." : paciente.snifcli;
            presupuesto.nombrecli = paciente.snombrecli;
            presupuesto.domiciliocli = paciente.sdomiciliocli;
            presupuesto.poblacioncli = paciente.spoblacioncli;
            presupuesto.provinciacli = paciente.sprovinciacli;
            presupuesto.codpostalcli = paciente.scodpostalcli;
            // The + binds tighter than ??, so the whole padded string is the fallback. For
            // example, digigrupo 4 and digisubgrupo 4 give "43" plus 6 zeros, which is "43000000".
            presupuesto.cueconcli = paciente.cuencont ?? "43" + new string('0', (digigrupo - 2) + digisubgrupo);
            presupuesto.cuentabanco = paciente.cuentabanco;
            presupuesto.ctahono = paciente.ctaventas;
            presupuesto.ctaiva = paciente.ctaiva;
            presupuesto.iva = paciente.iva;
            presupuesto.ctairpf = paciente.ctairpf;
            presupuesto.irpf = paciente.irpf;
            presupuesto.tipoBs = "C";
            presupuesto.cuentabanco = paciente.cuentabanco;

            // Banco
            presupuesto.IBAN = paciente.IBAN;
            presupuesto.BicSwift = paciente.BicSwift;
            presupuesto.nmandato = paciente.nmandato;
            // The client's mandate date wins; the quote keeps its own only when the client has
            // none.
            presupuesto.fmandato = paciente.fmandato ?? presupuesto.fmandato;

            // Single quotes are doubled so the value is a valid DataTable.Select literal, for
            // example 47'2 becomes 47''2. A null VAT account is searched as an empty string.
            DataRow[] dataRows = tablaIvas.Select("numcta = '" + (presupuesto.ctaiva ?? "").Replace("'", "''") + "'");
            // When no row matches, porrecargo and poriva keep whatever the quote already had.
            if (dataRows.Length > 0)
            {
                // The surcharge percentage is taken only when the row's recargo flag is set;
                // otherwise it is forced to 0.
                if (Convert.ToBoolean(dataRows[0]["recargo"]))
                    presupuesto.porrecargo = Convert.ToDecimal(dataRows[0]["recequ"]);
                else
                    presupuesto.porrecargo = 0;

                presupuesto.poriva = Convert.ToDecimal(dataRows[0]["iva"]);
            }
            // Takes the first non-null of: the value set a few lines above, the client's sales
            // account, and the configured derechos account for the year.
            presupuesto.ctahono = presupuesto.ctahono ??
                                  paciente.ctaventas ??
                                  obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio).derechos;
            // Forma de pago
            if (String.IsNullOrEmpty(presupuesto.formapago)) presupuesto.formapago = paciente.formapago;
            // From here on the quote's own payment values win, and the client only fills gaps.
            // Empty strings count as missing.
            presupuesto.numrecibos = presupuesto.numrecibos ?? paciente.numrecibos;
            presupuesto.fechainirecibo = presupuesto.fechainirecibo ?? paciente.fechainirecibo;
            presupuesto.fecharestorecibo = presupuesto.fecharestorecibo ?? paciente.fecharestorecibo;
            if (String.IsNullOrEmpty(presupuesto.conceptorecibo)) presupuesto.conceptorecibo = paciente.conceptorecibo;
            presupuesto.usarplazosfechafija = presupuesto.usarplazosfechafija ?? paciente.usarplazosfechafija;
            presupuesto.idplazos = presupuesto.idplazos ?? paciente.idplazos;

            #endregion

            // Goes through the factory instance, not this one, so numbering and insertion run in
            // that service.
            bool crearFacturaResult = Modelo.Factorias.Servicios.ServicioFacturacion.crearPresupuestoClienteModificado(instancia, numEmpresa, paciente.icodcli, presupuesto, listadoCuentas, recalcularInumfactura);

            // A false result from quote creation is reported to the caller as null.
            if (!crearFacturaResult)
                return null; // Ha cancelado el servidor

            return presupuesto;
        }

        /// <summary>
        /// Assigns the quote number, forces the quote fields, inserts the header, and advances the
        /// stored counter when that counter was the source. It then fills payment defaults, updates
        /// the header and creates one line per existing account.
        /// </summary>
        public bool crearPresupuestoClienteModificado(string instancia, int numEmpresa, int icodcli, proforma presupuesto, List<cuencli> listaCuentas, bool recalcularInumfactura = false)
        {
            int numPresupuesto = 0;
            // Stays true only on the automatic-counter path. False means the stored quote counter
            // must be moved past this number after the insert.
            bool esperarPorNumeroPresupuestoAuto = true;
            config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            #region Numero de presupuesto
            // Zero means no number yet. Any other value is kept as given.
            if (presupuesto.inumfactura == 0)
            {
                try
                {
                    // Obtiene el numero de factura de forma automatica
                    if (configuracion.ContadoresAuto == 1)
                    {
                        // With automatic counters the number comes directly from maxCodigo for
                        // quotes.
                        numPresupuesto = facturasDao.maxCodigo(instancia, numEmpresa, ClaseCuenta.PRESUPUESTO);
                    }
                    else // Bloquea el numero para el guardador del servidor
                    {
                        // A null stored counter starts at 0.
                        numPresupuesto = configuracion.INumPresupuesto ?? 0;
                        // Puede ocurrir si hay un error en la semilla de los números de presupuestos/proformas 
                        if (recalcularInumfactura && proformasDao.existeNúmeroProforma(instancia, numEmpresa, presupuesto.yearfact, numPresupuesto, 2))
                        {
                            numPresupuesto = facturasDao.maxCodigo(instancia, numEmpresa, ClaseCuenta.PRESUPUESTO);
                        }
                        esperarPorNumeroPresupuestoAuto = false;
                    }
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    // Numbering errors are logged and the quote is not stored.
                    LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                    // Both SQL and other errors return false before any row is written.
                    return false;
                }
                catch (Exception e)
                {
                    LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                    return false;
                }
                presupuesto.inumfactura = numPresupuesto;
            }
            else
            {
                // A caller-supplied number still advances the counter. For example, a number of 57
                // sets the stored counter to 58.
                esperarPorNumeroPresupuestoAuto = false;
            }
            #endregion

            // The quote is tied to the client code with year 0 rather than to a case file.
            presupuesto.inumexp = icodcli;
            presupuesto.iyear = 0;
            presupuesto.origen = "cli";
            presupuesto.tipoprof = (int)ClaseCuenta.PRESUPUESTO;
            presupuesto.facturada = 0;

            //Creación del Presupuesto
            bool crearOk = proformasDao.crearProforma(instancia, numEmpresa, presupuesto);

            // Returning here skips the counter update, so a failed insert does not consume a
            // number.
            if (!crearOk)
                return false; // Ha fallado el servidor

            #region Actualizamos bloqueo servidor (si no entró antes)

            if (!esperarPorNumeroPresupuestoAuto)
            {
                // For example, a counter of 41 gives quote 41 and stores 42 for the next one.
                configuracion.INumPresupuesto = presupuesto.inumfactura + 1;
                Factorias.Servicios.ServicioComun.actualizarContadores(instancia, configuracion, numEmpresa);
            }

            #endregion


            #region Creamos las líneas del Presupuesto
            // Header completion and payment defaults are applied after the insert. The
            // actualizarProforma call below is what stores them.
            CubrirCamposObligatorios(presupuesto);

            // Cubrimos forma de pago
            if (String.IsNullOrEmpty(presupuesto.formapago)) presupuesto.formapago = "Cheque";
            presupuesto.numrecibos = presupuesto.numrecibos ?? 1;
            presupuesto.fechainirecibo = presupuesto.fechainirecibo ?? DateTime.Now.Date;
            presupuesto.fecharestorecibo = presupuesto.fecharestorecibo ?? DateTime.Now.Date;
            if (String.IsNullOrEmpty(presupuesto.conceptorecibo)) presupuesto.conceptorecibo = "Pago Factura";
            // Defaults apply only where missing: "Cheque", 1 receipt, today's date for both
            // receipt dates, "Pago Factura" as the concept, and 1 for fixed-date terms.
            presupuesto.usarplazosfechafija = presupuesto.usarplazosfechafija ?? 1;

            //Actualizar oferta
            proformasDao.actualizarProforma(instancia, numEmpresa, presupuesto.yearfact, presupuesto.inumfactura, presupuesto.codsubusu,
                                            presupuesto.tipoprof, presupuesto);

            // The list must not be null, since foreach on null throws. The accounts are not
            // created here: they are updated by client, line and date, so they must already exist.
            foreach (cuencli cuenta in listaCuentas)
            {
                // Lines are built with the flag false, regardless of bcalculoportotal.
                lineprof lineaProf = proformasDao.crearLineaProformaDesdeCuentaCliente(instancia, numEmpresa, cuenta, presupuesto, false);

                cuenta.facturado = "";
                cuenta.inumfactpresu = presupuesto.inumfactura;
                cuenta.yearfactpresu = presupuesto.yearfact;
                cuenta.codsubpresu = presupuesto.codsubusu;
                cuenta.tipoprof = presupuesto.tipoprof;

                //Actualizamos la cuenta cliente
                cuentasClientesDao.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);

                // Totals are recalculated after each line.
                recalcularFacturaConLinefact(instancia, numEmpresa, presupuesto, lineaProf, getTipoCuenta(cuenta, false));
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Crea la cuenta del cliente en el presupuesto y su línea, y recalcula los totales del presupuesto.
        /// </summary>
        public lineprof crearLineaPresupuestoDesdeCuenta(string instancia, int numEmpresa, proforma presupuesto, cuencli cuenta)
        {
            // Creates the account as a quote account for its own client before the line is built
            // from it.
            crearCuentaCliente(instancia, numEmpresa, cuenta.icodcli, ClaseCuenta.PRESUPUESTO, cuenta);
            lineprof linea = proformasDao.crearLineaProformaDesdeCuentaCliente(instancia, numEmpresa, cuenta, presupuesto, false);
            recalcularFacturaConLinefact(instancia, numEmpresa, presupuesto, linea, getTipoCuenta(cuenta, false));
            return linea;
        }

        /// <summary>
        /// Turns each opportunity into a new fee account on the quote, then creates its line and
        /// recalculates totals. Opportunities whose account cannot be created are skipped, and the
        /// rest still go through.
        /// </summary>
        public void crearLineasPresupuestoOportunidad(string instancia, int numEmpresa, proforma proforma, clientes cliente,
            List<IOpor> listaOporCliUoporcuentas)
        {
            // Obtenemos la cuenta de servicios
            int ultimoEjercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            // The fallback service account comes from the latest available fiscal year up to the
            // current one.
            string ctaServicios = obtenerConfiguracionCuentasContables(instancia, numEmpresa, ultimoEjercicio).derechos;

            #region Creamos las líneas del Presupuesto
            // Amounts come from prevision, with null treated as 0. The pesetas field is converted
            // from the euro amount, and the pending amount repeats it as a double. VAT and IRPF
            // data come from the quote header, and the sales account uses the client's unless it
            // is empty.
            foreach (IOpor oporcuenta in listaOporCliUoporcuentas)
            {
                // Creamos cuencli
                cuencli cuenta = new cuencli()
                {
                    linea = 0,
                    facturar = 1,
                    facturado = "",
                    dfecha = oporcuenta.dfecha,
                    stipo = HONORARIO,
                    sdescripcion = oporcuenta.oportunidad,
                    subusu = oporcuenta.icodusu ?? 0,
                    icodcli = oporcuenta.icodcli,
                    cuenrealizada = 0,
                    honogasto = 0,
                    fsalidas = Generales.pasarEurosAPesetas((decimal)(oporcuenta.prevision ?? 0)),
                    fsalidaseuro = (decimal)(oporcuenta.prevision ?? 0),
                    fentradas = 0,
                    fentradaseuro = 0,
                    unidades = (double)(oporcuenta.unidades ?? 0),
                    fpreciounitario = oporcuenta.precio ?? 0,
                    iva = proforma.iva ?? 0,
                    ctaiva = proforma.ctaiva,
                    poriva = proforma.poriva ?? 0,
                    irpf = proforma.irpf ?? 0,
                    ctairpf = proforma.ctairpf,
                    dcto = 0,
                    clasecuenta = 2,
                    pdtfacturar = (double)(decimal)(oporcuenta.prevision ?? 0),
                    porfacturado = 0,
                    inumfactpresu = proforma.inumfactura,
                    yearfactpresu = proforma.yearfact,
                    codsubpresu = proforma.codsubusu,
                    tipoprof = 2,
                    CtaServArt = string.IsNullOrEmpty(cliente.ctaventas) ? ctaServicios : cliente.ctaventas
                };

                // The surcharge is copied only when the header has a non-zero one.
                if ((proforma.porrecargo ?? 0) != 0)
                    cuenta.porrecargo = proforma.porrecargo;

                // Llamada al método para crear la cuenta cliente
                if (crearCuentaCliente(instancia, numEmpresa, cliente.icodcli, ClaseCuenta.PRESUPUESTO, cuenta) != ModelResult.OK)
                    continue;

                // Creamos linfact
                var nuevaLinea = proformasDao.crearLineaProformaDesdeCuentaCliente(instancia, numEmpresa, cuenta, proforma, false);
                // Totals are updated after each created line.
                recalcularFacturaConLinefact(instancia, numEmpresa, proforma, nuevaLinea, getTipoCuenta(cuenta, false));
            }
            #endregion
        }

        /// <summary>
        /// This overload passes no user or centre filter and defaults camposPrevCobros to false.
        /// The full overload defaults it to true, so the two give different columns unless the flag
        /// is passed.
        /// </summary>
        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int? icodcli, int? filtroAño, ClaseCuenta clase, bool camposPrevCobros = false)
        {
            return ObtenerListaProformasCliente(instancia, numEmpresa, icodcli, filtroAño, clase, null, null, camposPrevCobros);
        }

        /// <summary>
        /// Reaches the full overload with camposPrevCobros left at true.
        /// </summary>
        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int? icodcli, int? filtroAño, ClaseCuenta clase, List<int> filtroCentros)
        {
            return ObtenerListaProformasCliente(instancia, numEmpresa, icodcli, filtroAño, clase, null, filtroCentros);
        }

        /// <summary>
        /// No centre filter is applied, and camposPrevCobros is left at true.
        /// </summary>
        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int? icodcli, int? filtroAño, ClaseCuenta clase,
            int? filtroUsuario)
        {
            return ObtenerListaProformasCliente(instancia, numEmpresa, icodcli, filtroAño, clase, filtroUsuario, null);
        }

        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int? icodcli, int? filtroAño, ClaseCuenta clase,
            int? filtroUsuario, List<int> filtroCentros, bool camposPrevCobros = true)
        {
            // Only proformas, quotes, delivery notes, orders and work orders can be listed. Any
            // other class throws before the DAO is called.
            if (clase != ClaseCuenta.PROFORMA && clase != ClaseCuenta.PRESUPUESTO && clase != ClaseCuenta.ALBARAN && clase != ClaseCuenta.PEDIDO && clase != ClaseCuenta.PARTE_TRABAJO)
                throw new Exception("Clase de proforma incorrecta");

            return FactoriaDAOs.ProformasDAO.ObtenerListaProformasCliente(instancia, numEmpresa, icodcli, filtroAño, clase, filtroUsuario, filtroCentros, camposPrevCobros);
        }

        /// <summary>
        /// Lists by client code alone, with no year, class, user or centre filter.
        /// </summary>
        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int icodcli)
        {
            return FactoriaDAOs.ProformasDAO.ObtenerListaProformasCliente(instancia, numEmpresa, icodcli);
        }

        public DataTable ObtenerListaProformasClienteAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear,
            int? filtrarAno, ClaseCuenta clase, int? filtroUsuario)
        {
            // No centre filter is applied.
            return ObtenerListaProformasClienteAsociadasAExpediente(instancia, numEmpresa, inumexp, iyear, filtrarAno, clase, filtroUsuario, null);
        }
        public DataTable ObtenerListaProformasClienteAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear,
            int? filtrarAno, ClaseCuenta clase, int? filtroUsuario, List<int> filtroCentros)
        {
            // Proformas of the class related to the given case file, with optional year, user and
            // centre filters.
            return FactoriaDAOs.ProformasDAO.ObtenerListaProformasClienteAsociadasAExpediente(instancia, numEmpresa, inumexp, iyear, filtrarAno, clase, filtroUsuario, filtroCentros);
        }

        public DataTable ObtenerListaProformasExpedienteOrigenExp(string instancia, int numEmpresa, int inumexp, int iyear,
            int? filtrarAno, int? filtroUsuario)
        {
            // No centre filter is applied.
            return ObtenerListaProformasExpedienteOrigenExp(instancia, numEmpresa, inumexp, iyear, filtrarAno, filtroUsuario, null);
        }
        public DataTable ObtenerListaProformasExpedienteOrigenExp(string instancia, int numEmpresa, int inumexp, int iyear,
            int? filtrarAno, int? filtroUsuario, List<int> filtroCentros)
        {
            return FactoriaDAOs.ProformasDAO.ObtenerListaProformasExpedienteOrigenExp(instancia, numEmpresa, inumexp, iyear, filtrarAno, filtroUsuario, filtroCentros);
        }

        /// <summary>
        /// The DAO takes the number before the year, so the two are swapped here on purpose of the
        /// call signature.
        /// </summary>
        public DataTable obtenerListaLineasProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            return proformasDao.obtenerListaLineasProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
        }

        /// <summary>
        /// The same line list as obtenerListaLineasProforma, returned as entities, with the same
        /// argument reordering.
        /// </summary>
        public List<lineprof> obtenerListaLineasProformaList(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            return proformasDao.obtenerListaLineasProformaList(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
        }

        /// <summary>
        /// As with the line lists, number and year are passed to the DAO in reverse order.
        /// </summary>
        public DataTable obtenerListaDaños(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            return dañosDao.obtenerListaDaños(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
        }

        /// <summary>
        /// As with the line lists, number and year are passed to the DAO in reverse order.
        /// </summary>
        public DataTable obtenerListaPerjudicados(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            return perjudicadosDao.obtenerListaPerjudicados(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
        }

        /// <summary>
        /// Returns the DAO's integer result. Any error is logged and rethrown with throw, which
        /// keeps the original exception and stack.
        /// </summary>
        public int crearDaño(string instancia, int numEmpresa, daños daño)
        {
            try
            {
                return dañosDao.crearDaño(instancia, numEmpresa, daño);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same pattern as crearDaño: the DAO result is returned, and errors are logged and
        /// rethrown unchanged.
        /// </summary>
        public int crearPerjudicado(string instancia, int numEmpresa, perjudicados perjudicados)
        {
            try
            {
                return perjudicadosDao.crearPerjudicado(instancia, numEmpresa, perjudicados);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A missing record is logged without the prefix, and every other error with it. Both are
        /// rethrown unchanged.
        /// </summary>
        public void actualizarDaño(string instancia, int numEmpresa, daños daño)
        {
            try
            {
                dañosDao.actualizarDaño(instancia, numEmpresa, daño);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same handling as actualizarDaño, for injured-party records.
        /// </summary>
        public void actualizarPerjudicado(string instancia, int numEmpresa, perjudicados perjudicado)
        {
            try
            {
                perjudicadosDao.actualizarPerjudicado(instancia, numEmpresa, perjudicado);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Errors are replaced by a plain Exception carrying a short message, with the original not
        /// attached. Callers only see "no encontrado" or the generic message with the id.
        /// </summary>
        public daños buscarDaño(string instancia, int numEmpresa, int id)
        {
            try
            {
                return dañosDao.buscarDaño(instancia, numEmpresa, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Daño no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Ha ocurrido un error al buscar el daño " + id);
            }
        }

        /// <summary>
        /// Same handling as buscarDaño, for injured-party records.
        /// </summary>
        public perjudicados buscarPerjudicado(string instancia, int numEmpresa, int id)
        {
            try
            {
                return perjudicadosDao.buscarPerjudicado(instancia, numEmpresa, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Perjudicado no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Ha ocurrido un error al buscar el perjudicado " + id);
            }
        }

        /// <summary>
        /// Checks in order, first for invoiced or collected parts and then for remitted receipts.
        /// The first check that fails supplies mensaje and returns false.
        /// </summary>
        public bool esProformaModificable(string instancia, int numEmpresa, proforma proforma, out string mensaje)
        {
            // Comprobamos que la proforma no tenga partes (cobrados o facturados)
            if (esProformaConPartesFacturadas(instancia, numEmpresa, proforma, out mensaje))
                return false;
            // Comprobamos que la proforma no tenga recibos remesados
            if (esProformaConRecibosRemesados(instancia, numEmpresa, proforma, out mensaje))
                return false;

            // Reached only when both checks pass, so mensaje is null whenever the result is true.
            mensaje = null;
            return true;
        }

    }
}
