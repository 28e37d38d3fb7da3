/*
 * Computes and records the next number for invoices and the other document kinds (proforma, quote,
 * delivery note, order, work report). It also wraps data-access calls for per-series counters,
 * invoice updates and payment checks. obtenerContadorFactura reads the company configuration and
 * picks a start value from a series counter, the highest existing code or a stored configuration
 * field; it may then step past numbers already taken in the given year. actualizarContadorFactura
 * is the write side: it raises the matching stored counter only when the new number is not below
 * it, then saves the configuration back through ComunDAO. Most other methods call FacturasDAO, log
 * the full exception and throw a generic one with a fixed Spanish message, which is all callers
 * see.
 */
using Modelo.DAOs;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.ProformasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Tuplas;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        // Obtiene el número siguiente de la factura o proforma o presupuesto o albaran o pedido o parte de trabajo
        public int obtenerContadorFactura(string instancia, int numEmpresa, ClaseCuenta tipo, string serie, int? yearFact = null)
        {
            // The configuration is read once and used by every branch. Its nullable flags get
            // defaults here: a null ContadoresAuto counts as automatic, and a null ContFactSerie
            // counts as no per-series counting.
            config configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            bool contadorPorSerie = (configuracion.ContFactSerie ?? 0) == 1;
            bool contadoresAuto = (configuracion.ContadoresAuto ?? (short)1) == 1;
            int contador = 0;
            // -1 is the value obtenerContadorSegunSerie returns when the series has no counter
            // row, and that value sends the series path to the fallback below.
            int contadorBuscado = -1;
            switch (tipo)
            {
                case ClaseCuenta.OFICIAL:
                    if (contadorPorSerie)
                    {
                        // With per-series counting, an existing series counter wins outright. Only
                        // a missing one falls back to the highest code or to INumFactura, the same
                        // choice made when series counting is off.
                        contadorBuscado = FactoriaDAOs.FacturasDAO.obtenerContadorSegunSerie(instancia, numEmpresa, serie);
                        if (contadorBuscado == -1)
                        {
                            if (contadoresAuto)
                                contador = FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                            else
                                contador = configuracion.INumFactura ?? 1;
                        }
                        else
                            contador = contadorBuscado;
                    }
                    else
                    {
                        if (contadoresAuto)
                            contador = FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                        else
                            contador = configuracion.INumFactura ?? 1;
                    }
                    break;
                case ClaseCuenta.PROFORMA:
                    // For every non-invoice kind, automatic mode returns the highest code at once,
                    // so the year-based collision loop below never runs for them. Only the manual
                    // value from the configuration (1 when null) goes through it.
                    if (contadoresAuto)
                        return FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                    else
                        contador = configuracion.INumProforma ?? 1;
                    break;
                case ClaseCuenta.PRESUPUESTO:
                    if (contadoresAuto)
                        return FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                    else
                        contador = configuracion.INumPresupuesto ?? 1;
                    break;
                case ClaseCuenta.ALBARAN:
                    if (contadoresAuto)
                        return FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                    else
                        contador = configuracion.INumAlbaran ?? 1;
                    break;
                case ClaseCuenta.PEDIDO:
                    if (contadoresAuto)
                        return FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                    else
                        contador = configuracion.INumPedido ?? 1;
                    break;
                case ClaseCuenta.PARTE_TRABAJO:
                    if (contadoresAuto)
                        return FactoriaDAOs.FacturasDAO.maxCodigo(instancia, numEmpresa, tipo, yearFact);
                    else
                        contador = configuracion.INumParteTrab ?? 1;
                    break;
                // Any ClaseCuenta not listed here fails with a generic exception before any number
                // is produced.
                default:
                    throw new Exception("Clase incorrecta");
            }

            // The collision loop runs only when a year is given; without one the chosen value is
            // returned unchecked.
            int iteraciones = 0;
            if (yearFact != null)
            {
                // Invoices are checked with existeNúmeroFactura against the series, and other
                // kinds with existeNúmeroProforma using the enum value as the proforma type. After
                // MAX_ITERACIONES_BUSCAR_NUMERO steps the loop stops and returns the current
                // value, even if it is still taken.
                while (iteraciones < MAX_ITERACIONES_BUSCAR_NUMERO
                    && (tipo == ClaseCuenta.OFICIAL && existeNúmeroFactura(instancia, numEmpresa, yearFact.Value, contador, -1, serie, true)
                    || tipo != ClaseCuenta.OFICIAL && existeNúmeroProforma(instancia, numEmpresa, yearFact.Value, contador, (int)tipo)))
                {
                    iteraciones++;
                    // Example: the start value is 15, and numbers 15 and 16 already exist in
                    // yearFact but 17 does not. Two iterations run and 17 is returned.
                    contador++;
                }
            }
            return contador;
        }

        /// <summary>
        /// Stores a number that was just used, so later calls start past it. contadorSelecionado
        /// picks which of the five invoice counter fields is raised, or PorSerie forces the series
        /// counter whatever the configuration says.
        /// </summary>
        public void actualizarContadorFactura(string instancia, int numEmpresa, ClaseCuenta tipo, string serie, int contador, EContadorSeleccionado contadorSelecionado = EContadorSeleccionado.ContadorFacturas1)
        {
            config configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            bool contadoresAuto = (configuracion.ContadoresAuto ?? (short)1) == 1;

            // In automatic mode non-invoice numbers come from the highest existing code, so there
            // is nothing to store for them.
            if (contadoresAuto && tipo != ClaseCuenta.OFICIAL)
                return;

            switch (tipo)
            {
                case ClaseCuenta.OFICIAL:

                    bool contadorPorSerie;
                    // PorSerie forces the series path; any other selection follows the
                    // ContFactSerie flag, treating null as off.
                    if (contadorSelecionado == EContadorSeleccionado.PorSerie)
                        contadorPorSerie = true;
                    else
                        contadorPorSerie = (configuracion.ContFactSerie ?? 0) == 1;
                    if (contadorPorSerie)
                    {
                        // If a counter row exists and the new number is not below it, the row is
                        // updated. A missing row (-1) raises the selected configuration counter
                        // instead. A lower number returns without saving anything.
                        int contadorSerieActual = FactoriaDAOs.FacturasDAO.obtenerContadorSegunSerie(instancia, numEmpresa, serie);
                        if (contadorSerieActual != -1 && !(contador < contadorSerieActual))
                        {
                            int rowsAffected = FactoriaDAOs.FacturasDAO.actualizarContadorSegunSerie(instancia, numEmpresa, serie, contador);
                            // The configuration is changed only when the series update affected no
                            // row and the number is not below INumFactura. After a successful
                            // series update the method returns without saving the configuration. A
                            // null INumFactura makes the lifted comparison false, so that case
                            // returns too.
                            if (rowsAffected < 1 && contador >= configuracion.INumFactura)
                                configuracion.INumFactura = contador;
                            else
                                return;
                        }
                        else if (contadorSerieActual == -1)
                            establecerContadorSeleccionado(contador, contadorSelecionado, configuracion);
                        else
                            return;
                    }
                    else
                    {
                        if (contadoresAuto) // Se actualiza en la inserción de la factura, el DataContext lo deja actualizado
                            return;
                        // Manual mode without series counting raises the chosen INumFactura field
                        // through the helper, then saves below.
                        establecerContadorSeleccionado(contador, contadorSelecionado, configuracion);
                    }
                    break;
                case ClaseCuenta.PROFORMA:
                    // Every document kind follows the same rule: the stored counter only moves
                    // forward. Example: with INumAlbaran at 40, storing 41 sets it to 41 and
                    // saves, while storing 39 returns with nothing saved. A null stored value
                    // compares false, so nothing is saved then either.
                    if (contador >= configuracion.INumProforma)
                        configuracion.INumProforma = contador;
                    else
                        return;
                    break;
                case ClaseCuenta.PRESUPUESTO:
                    if (contador >= configuracion.INumPresupuesto)
                        configuracion.INumPresupuesto = contador;
                    else
                        return;
                    break;
                case ClaseCuenta.ALBARAN:
                    if (contador >= configuracion.INumAlbaran)
                        configuracion.INumAlbaran = contador;
                    else
                        return;
                    break;
                case ClaseCuenta.PEDIDO:
                    if (contador >= configuracion.INumPedido)
                        configuracion.INumPedido = contador;
                    else
                        return;
                    break;
                case ClaseCuenta.PARTE_TRABAJO:
                    if (contador >= configuracion.INumParteTrab)
                        configuracion.INumParteTrab = contador;
                    else
                        return;
                    break;
                default:
                    throw new Exception("Clase incorrecta");
            }

            // Reached only when no branch returned early. It writes back the whole configuration
            // object, including any counter changed above.
            FactoriaDAOs.ComunDAO.actualizarContadoresConfiguracionEmpresa(instancia, numEmpresa, configuracion);
        }

        /// <summary>
        /// Raises one of the five invoice counters on the passed configuration, in memory only;
        /// saving is left to the caller. Normal and ContadorFacturas1 share INumFactura.
        /// </summary>
        private static void establecerContadorSeleccionado(int contador, EContadorSeleccionado contadorSelecionado, config configuracion)
        {
            // Values not listed, such as PorSerie, change nothing. A counter also stays as it is
            // when the number is lower or the stored value is null.
            switch (contadorSelecionado)
            {
                case EContadorSeleccionado.Normal:
                case EContadorSeleccionado.ContadorFacturas1:
                    if (contador >= configuracion.INumFactura)
                        configuracion.INumFactura = contador;
                    break;
                case EContadorSeleccionado.ContadorFacturas2:
                    if (contador >= configuracion.INumFactura2)
                        configuracion.INumFactura2 = contador;
                    break;
                case EContadorSeleccionado.ContadorFacturas3:
                    if (contador >= configuracion.INumFactura3)
                        configuracion.INumFactura3 = contador;
                    break;
                case EContadorSeleccionado.ContadorFacturas4:
                    if (contador >= configuracion.INumFactura4)
                        configuracion.INumFactura4 = contador;
                    break;
                case EContadorSeleccionado.ContadorFacturas5:
                    if (contador >= configuracion.INumFactura5)
                        configuracion.INumFactura5 = contador;
                    break;
            }
        }


        /// <summary>
        /// Every wrapper from here on works the same way. The DAO call is passed through; on
        /// failure the full exception text is logged and a new exception is thrown with only a
        /// fixed message, without the original as inner exception.
        /// </summary>
        public DataTable obtenerSeries(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.obtenerSeries(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los contadores de las series");
            }
        }

        /// <summary>
        /// Looks up a single series counter record by its id. This wrapper logs without the
        /// instance name.
        /// </summary>
        public contFactSerie buscarContfactserie(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.buscarContfactserie(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContFactSerie");
            }
        }

        public int obtenerContadorSegunSerie(string instancia, int numEmpresa, string serie)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.obtenerContadorSegunSerie(instancia, numEmpresa, serie);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el contador de la serie");
            }
        }

        /// <summary>
        /// An id of -1 stands for a record not yet saved, so any existing counter for the series
        /// counts as a match. Otherwise the DAO check also receives the id.
        /// </summary>
        public bool ExisteContadorSegunSerie(string instancia, int numEmpresa, string serie, int id)
        {
            try
            {
                if (id == -1)
                    return FactoriaDAOs.FacturasDAO.obtenerContadorSegunSerie(instancia, numEmpresa, serie) != -1;

                return FactoriaDAOs.FacturasDAO.ExisteContadorSegunSerie(instancia, numEmpresa, serie, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el contador de la serie");
            }
        }

        /// <summary>
        /// A null document type selects the DAO overload that takes no type, rather than passing
        /// null on.
        /// </summary>
        public contFactSerie buscarContfactseriesSegunIcodcli(string instancia, int numEmpresa, int icodEmisor, int? idtipofact)
        {
            try
            {
                if (idtipofact != null)
                    return FactoriaDAOs.FacturasDAO.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, icodEmisor, idtipofact);
                else
                    return FactoriaDAOs.FacturasDAO.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, icodEmisor);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContFactSerie");
            }
        }

        public contFactSerie buscarContfactseriesSegunTrabajadorProveedor(string instancia, int numEmpresa, int icodtrabajador, int icodproveedor)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.buscarContfactseriesSegunTrabajadorProveedor(instancia, numEmpresa, icodtrabajador, icodproveedor);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContFactSerie");
            }
        }

        /// <summary>
        /// Writes the series counter directly, without the forward-only check that
        /// actualizarContadorFactura applies.
        /// </summary>
        public void actualizarContadorSegunSerie(string instancia, int numEmpresa, string serie, int contador)
        {
            try
            {
                FactoriaDAOs.FacturasDAO.actualizarContadorSegunSerie(instancia, numEmpresa, serie, contador);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el contador de la serie");
            }
        }

        /// <summary>
        /// Updates the counter row found by its id, and also passes the series text to the DAO.
        /// </summary>
        public void actualizarContadorSegunId(string instancia, int numEmpresa, int id, int contador, string serie)
        {
            try
            {
                FactoriaDAOs.FacturasDAO.actualizarContadorSegunId(instancia, numEmpresa, id, contador, serie);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar los contadores de facturas");
            }
        }

        public void actualizarContador(string instancia, int numEmpresa, contFactSerie contador)
        {
            try
            {
                FactoriaDAOs.FacturasDAO.actualizarContador(instancia, numEmpresa, contador);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar los contadores de facturas");
            }
        }

        public void eliminarContadorSeries(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.FacturasDAO.eliminarContadorSeries(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar los contadores de facturas");
            }
        }

        public void crearContadorSeries(string instancia, int numEmpresa, string serie, int contador)
        {
            try
            {
                FactoriaDAOs.FacturasDAO.crearContadorSeries(instancia, numEmpresa, serie, contador);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear los contadores de facturas");
            }
        }

        /// <summary>
        /// Unlike the overload above, takes a whole counter record and returns the DAO's integer
        /// result.
        /// </summary>
        public int crearContadorSeries(string instancia, int numEmpresa, contFactSerie cont)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.crearContadorSeries(instancia, numEmpresa, cont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear los contadores de facturas");
            }
        }

        /// <summary>
        /// Returns the DAO's highest invoice number for the series within one year.
        /// </summary>
        public int obtenerMaxFacturaSegunSerie(string instancia, int numEmpresa, string serie, int yearfact)
        {
            try
            {
                return FactoriaDAOs.FacturasDAO.obtenerMaxFacturaSegunSerie(instancia, numEmpresa, serie, yearfact);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error el número máximo de factura según serie");
            }
        }

        /// <summary>
        /// The old key values (number, year, codsubusu, series) locate the stored invoice, because
        /// the new object may carry changed key fields.
        /// </summary>
        public void actualizarFactura(string instancia, int numEmpresa, int old_inumfactura, int old_yearfact, int old_codsubusu, string old_serie, facturas factura)
        {
            // Both updates share one transaction scope, so the invoice row and its related tables
            // change together.
            using (DAOs.Factorias.MNTransactionScope scope = DAOs.Factorias.TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                try
                {
                    FactoriaDAOs.FacturasDAO.actualizarFactura(instancia, numEmpresa, old_yearfact, old_inumfactura, old_codsubusu, old_serie, factura);
                    // Related tables are rewritten only when at least one key field changed. A
                    // change to other fields touches the invoice row alone.
                    if (old_codsubusu != factura.codsubusu || old_inumfactura != factura.inumfactura || old_yearfact != factura.yearfact || old_serie != factura.serie)
                        FactoriaDAOs.FacturasDAO.actualizarTablasRelacionadasFactura(instancia, numEmpresa, old_inumfactura, old_yearfact, old_codsubusu, old_serie, factura);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR);
                    throw new Exception("Error al actualizar la factura");
                }
                // Reached only when neither call threw, since the catch always rethrows.
                scope?.Complete();
            }
        }

        /// <summary>
        /// Asks the invoice DAO whether the invoice, found by year, number, codsubusu and series,
        /// already has earlier payments.
        /// </summary>
        public bool esFacturaConPrevCobros(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            try
            {
                return facturasDao.EsFacturaConPrevCobros(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al acceder a la factura");
            }
        }

        /// <summary>
        /// The CobImp variant of the previous-payments check, with the same invoice key and the
        /// same logging and rethrow pattern.
        /// </summary>
        public bool EsFacturaConPrevCobrosCobImp(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            try
            {
                return facturasDao.EsFacturaConPrevCobrosCobImp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al acceder a la factura");
            }
        }

        /// <summary>
        /// For proformas the key uses tipoprof in place of a series.
        /// </summary>
        public bool EsProformaConPrevCobrosCobImp(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            try
            {
                return proformasDao.EsProformaConPrevCobrosCobImp(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al acceder a la factura");
            }
        }

        /// <summary>
        /// Returns true when a message was set. The closed-exercise check runs second, so when both
        /// apply the closed message replaces the locked one. Example: a date on or before
        /// fchBloqHasta with cerrado equal to 1 yields "El ejercicio está cerrado."
        /// </summary>
        public bool DiarioBloqueado(ejercici ejercicio, DateTime fecha, out string mensaje)
        {
            mensaje = "";
            if (fecha <= ejercicio.fchBloqHasta) mensaje = "El diario está bloqueado.";
            if (ejercicio.cerrado == 1) mensaje = "El ejercicio está cerrado.";

            return !String.IsNullOrEmpty(mensaje);
        }

        /// <summary>
        /// Finds the exercise for the year of fecha. A missing exercise returns null with a
        /// message. Otherwise the exercise is returned even when locked, so the caller must read
        /// mensaje to know that; the bool from DiarioBloqueado is not used.
        /// </summary>
        public ejercici ComprobarEjercicio(string instancia, int numEmpresa, DateTime fecha, out string mensaje)
        {
            mensaje = "";

            ejercici ej = FactoriaDAOs.ComunDAO.buscarEjercici(instancia, numEmpresa, fecha.Year);

            if (ej == null)
            {
                mensaje = "Ejercicio no encontrado";
                return null;
            }

            DiarioBloqueado(ej, fecha, out mensaje);

            return ej;
        }

        public bool EliminarCobrosSueltosDeFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool eliminardiario)
        {
            // Returns one row per loose payment with fecha, linea and asiento. A null table skips
            // the deletion loop and goes straight to the final check.
            DataTable tabla = facturasDao.BuscarCobrosSueltosFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);

            if (tabla != null)
            {
                foreach (DataRow byRow in tabla.Rows)
                {
                    // Field<T> throws if any of these columns holds DBNull.
                    DateTime fecha = byRow.Field<DateTime>("fecha");
                    int linea = byRow.Field<int>("linea");
                    int asiento = byRow.Field<int>("asiento");

                    // The row carries only part of the key, so the full payment record is fetched
                    // with the invoice key plus date, entry and line. A payment that is not found
                    // is skipped.
                    fracobro cobro = Factorias.Servicios.ServicioCobros.buscarCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, asiento, linea, serie);
                    if (cobro != null)
                    {
                        var modificarDiario = ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario;
                        // Journal entries are removed only when the caller asked for it and the
                        // payment was posted to accounting, shown by a non-null yearconta.
                        if (eliminardiario && cobro.yearconta != null)
                            modificarDiario = ServicioContabilidad.ServicioContabilidad.ModificarDiario.Diario;

                        Factorias.Servicios.ServicioCobros.auxEliminarCobro(instancia, numEmpresa, cobro, modificarDiario);
                    }
                }
            }

            // The result is read again from the database, not counted from the loop, so it is true
            // only when no loose payments remain.
            return !facturasDao.tieneCobrosSueltos(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
        }

    }
}
