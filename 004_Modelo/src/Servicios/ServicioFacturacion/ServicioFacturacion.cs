/*
 * Handles the billing accounts of clients and expedientes. It maps between the TipoCuenta enum and
 * the stipo string and flag fields stored on account entities. It also creates, reads and deletes
 * client and expediente account entries through the DAOs, and moves the date/line keys that
 * invoices, proformas and accounts use to point at an actuation. Most data methods follow one
 * pattern: call a DAO, log any exception with the instance name, then either throw a new generic
 * Exception or return a ModelResult code. crearCuentaCliente is the longest flow: it normalises
 * the entity and inserts it to obtain its linea. Only then does it update client totals,
 * optionally send the entry to the diario, link actuations and record automatic provision
 * actuations.
 */
using Modelo.Conversores;
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.ProformasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioHistorial;
using System;
using System.IO;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// These literals are the values setTipoCuenta writes into stipo and getTipoCuenta matches
        /// with a case-sensitive switch, so changing one means the other method no longer
        /// recognises the value.
        /// </summary>
        public const string ARTICULO = "ARTICULO";
        public const string HONORARIO = "HONORARIO";
        public const string ANTICIPO = "ANTICIPO";
        public const string SERVICIO = "SERVICIO";
        public const string DERECHO = "DERECHO";
        public const string DESCUENTO = "DESCUENTO";
        public const string GASTO = "GASTO";
        public const string PROVISION = "PROVISION";
        public const string SUPLIDO = "SUPLIDO";
        public const string COBRO = "COBRO";
        public const string VARIOS = "VARIOS";
        public const string PREVIAS = "PREVIAS";
        public const string VARIOS_ENTRADA = "ENTRADA";
        public const string VARIOS_SALIDA = "SALIDA";
        public const string PROV_SOLICITADA = "SOLICITADA";
        public const string PROV_RECIBIDA = "RECIBIDA";

        /// <summary>
        /// Values of isubtipo on a VARIOS account: 1 marks a received provision and 2 a requested
        /// one; crearCuentaCliente and getTipoCuenta test against these exact numbers.
        /// </summary>
        public const int IDX_PROV_RECIBIDA = 1;
        public const int IDX_PROV_SOLICITADA = 2;
        public const string UDMEDIDA = "Ud";
        /// <summary>
        /// The cobro and pago constants carry identical strings, so a value stored through either
        /// set compares equal to the other.
        /// </summary>
        public const string F_COBRO_RECIBO = "Recibo";
        public const string F_COBRO_CONTADO = "Contado";
        public const string F_COBRO_CHEQUE = "Cheque";
        public const string F_COBRO_OTROS = "Otros";
        public const string F_COBRO_TRANSFERENCIA = "Transferencia";
        public const string F_COBRO_TARJETA = "Tarjeta";

        public const string F_PAGO_RECIBO = "Recibo";
        public const string F_PAGO_CONTADO = "Contado";
        public const string F_PAGO_CHEQUE = "Cheque";
        public const string F_PAGO_TRANSFERENCIA = "Transferencia";
        public const string F_PAGO_TARJETA = "Tarjeta";
        public const string F_PAGO_OTROS = "Otros";
        private const int MAX_ITERACIONES_BUSCAR_NUMERO = 100;

        /// <summary>
        /// A null formapago is treated as an empty string, so it returns false instead of throwing;
        /// the comparison ignores case under the current culture, so "recibo" and "RECIBO" both
        /// match.
        /// </summary>
        public bool EsFormaCobroRecibo(string formapago)
        {
            return (formapago ?? string.Empty).Equals(F_COBRO_RECIBO, StringComparison.CurrentCultureIgnoreCase);
        }

        public void BorrarCuentasClientes(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // The original exception is only written to the log; the exception thrown to the
            // caller carries a fixed message and no inner exception.
            try
            {
                cuentasClientesDao.Delete(instancia, numEmpresa, icodcli, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar la cuenta del cliente");
            }
        }

        public bool EsFormaCobroOtros(string formapago)
        {
            // Same null and case handling as EsFormaCobroRecibo, matched against "Otros".
            return (formapago ?? string.Empty).Equals(F_COBRO_OTROS, StringComparison.CurrentCultureIgnoreCase);
        }

        public void setTipoCuenta(TipoCuenta tipoCuenta, ICuenta cuenta)
        {
            // Each enum value is encoded as an stipo string plus the honogasto and bhonoarticulo
            // flags, and getTipoCuenta decodes that pair; any TipoCuenta without a case here, such
            // as KIT or INVALIDO, leaves the entity untouched.
            switch (tipoCuenta)
            {
                case TipoCuenta.PROVISION:
                    cuenta.stipo = PROVISION;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
                case TipoCuenta.PROVISION_SOLICITADA:
                    // PROVISION_SOLICITADA is stored as plain VARIOS and isubtipo is not set here,
                    // so getTipoCuenta returns PROVISION_SOLICITADA only if the caller also stores
                    // isubtipo 2 and reads back with usarSubtipo.
                    cuenta.stipo = VARIOS;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
                case TipoCuenta.GASTO:
                    // A GASTO is stored as HONORARIO with honogasto 1, which is how getTipoCuenta
                    // tells it apart from an ordinary honorario.
                    cuenta.stipo = HONORARIO;
                    cuenta.honogasto = 1;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
                case TipoCuenta.SERVICIO:
                case TipoCuenta.HONORARIO:
                case TipoCuenta.DERECHO:
                    cuenta.stipo = HONORARIO;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
                case TipoCuenta.SUPLIDO:
                    // SUPLIDO is stored under the GASTO literal, not as "SUPLIDO"; getTipoCuenta
                    // maps GASTO back to SUPLIDO.
                    cuenta.stipo = GASTO;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
                case TipoCuenta.COBRO:
                    cuenta.stipo = COBRO;
                    // For COBRO and DESCUENTO, honogasto and bhonoarticulo are set to null rather
                    // than 0; getTipoCuenta does not read these flags for those two types.
                    cuenta.honogasto = null;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = null;
                    break;
                case TipoCuenta.DESCUENTO:
                    cuenta.stipo = DESCUENTO;
                    cuenta.honogasto = null;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = null;
                    break;
                case TipoCuenta.VARIOS:
                    cuenta.stipo = VARIOS;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
                case TipoCuenta.ARTICULOS:
                    // Articles are stored as HONORARIO with bhonoarticulo 1; in getTipoCuenta the
                    // honogasto check comes first, so a row with both flags at 1 reads back as
                    // GASTO.
                    cuenta.stipo = HONORARIO;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 1;
                    break;
                case TipoCuenta.ANTICIPO:
                    cuenta.stipo = ANTICIPO;
                    cuenta.honogasto = 0;
                    cuenta.bhonodcto = 0;
                    cuenta.bhonoproducto = 0;
                    cuenta.bhonoarticulo = 0;
                    break;
            }
        }

        public TipoCuenta getTipoCuenta(ICuenta cuenta, bool usarSubtipo = false)
        {
            // When usarSubtipo is false the subtype is passed as null, so a VARIOS account always
            // decodes as VARIOS even if its isubtipo is 2.
            return getTipoCuenta(cuenta.stipo, cuenta.bhonoarticulo, cuenta.honogasto, usarSubtipo ? cuenta.isubtipo : null);
        }

        public TipoCuenta getTipoCuenta(string stipo, short? bhonoarticulo, short? honogasto, short? isubtipo = null)
        {
            // A null stipo or one with different casing matches no case and ends in INVALIDO; both
            // "GASTO" and the legacy "SUPLIDOS" decode to SUPLIDO.
            switch (stipo)
            {
                case ServicioFacturacion.GASTO:
                case "SUPLIDOS":
                    return TipoCuenta.SUPLIDO;
                case ServicioFacturacion.PROVISION:
                    return TipoCuenta.PROVISION;
                case ServicioFacturacion.COBRO:
                    return TipoCuenta.COBRO;
                case ServicioFacturacion.DESCUENTO:
                    return TipoCuenta.DESCUENTO;
                case ServicioFacturacion.VARIOS:
                    // The comparison lifts to int?, so a null isubtipo is simply unequal and the
                    // account stays VARIOS.
                    if (isubtipo == Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.IDX_PROV_SOLICITADA)
                        return TipoCuenta.PROVISION_SOLICITADA;
                    return TipoCuenta.VARIOS;
                case ServicioFacturacion.ARTICULO:
                    return TipoCuenta.ARTICULOS;
                case ServicioFacturacion.DERECHO:
                    return TipoCuenta.DERECHO;
                case ServicioFacturacion.SERVICIO:
                case ServicioFacturacion.HONORARIO:
                    // Example: stipo "HONORARIO", honogasto 0 and bhonoarticulo 1 skips the first
                    // test and returns ARTICULOS; with honogasto 1 it returns GASTO whatever
                    // bhonoarticulo holds.
                    if ((int?)honogasto == 1)
                        return TipoCuenta.GASTO;
                    if ((int?)bhonoarticulo == 1)
                        return TipoCuenta.ARTICULOS;
                    return TipoCuenta.HONORARIO;
                case "KIT":
                    return TipoCuenta.KIT;
                case ServicioFacturacion.ANTICIPO:
                    return TipoCuenta.ANTICIPO;
                default:
                    return TipoCuenta.INVALIDO;
            }
        }

        public TipoLineaFactura getTipoLineaFactura(linefact linea)
        {
            // Only the three literals PROVISION, GASTO and HONORARIO are recognised for invoice
            // lines; any other tipo, including ANTICIPO or DESCUENTO, returns INVALIDO.
            if (string.Compare(linea.tipo, PROVISION) == 0)
                return TipoLineaFactura.PROVISION;
            else if (string.Compare(linea.tipo, GASTO) == 0)
                return TipoLineaFactura.SUPLIDO;
            else if (string.Compare(linea.tipo, HONORARIO) == 0)
                return TipoLineaFactura.HONORARIO;
            else
                return TipoLineaFactura.INVALIDO;
        }

        public void cambiarFechaLineaCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            try
            {
                // The record is identified by client, old date and old line, and moved to the new
                // date and line in one DAO call.
                cuentasClientesDao.cambiarFechaLineaCuentaCliente(instancia, numEmpresa, icodcli, FechaSeg, LineaSeg, nuevaFechaSeg, nuevaLineaSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al cambiar la fecha o línea asociada a una cuenta de cliente");
            }
        }

        public void cambiarFechaLineaSegFacturaCliente(string instancia, int numEmpresa, int icodcli, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            try
            {
                // The client variant passes icodcli in the position the expediente variant uses
                // for inumexp, with 0 in the year position.
                facturasDao.cambiarFechaLineaSegFactura(instancia, numEmpresa, icodcli, 0, FechaSeg, LineaSeg, nuevaFechaSeg, nuevaLineaSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al cambiar la fecha o línea asociada a una linea de factura de cliente");
            }
        }

        public void cambiarFechaLineaSegProformaCliente(string instancia, int numEmpresa, int icodcli, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            try
            {
                // Mirrors the invoice variant against proformas, with icodcli and year 0 as the
                // key.
                proformasDao.cambiarFechaLineaSegProforma(instancia, numEmpresa, icodcli, 0, FechaSeg, LineaSeg, nuevaFechaSeg, nuevaLineaSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al cambiar la fecha o línea asociada a una linea de proforma de cliente");
            }
        }

        public void cambiarFechaLineaCuentaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            try
            {
                // Expediente accounts are keyed by inumexp plus iyear instead of a client code.
                cuentasExpedientesDao.cambiarFechaLineaCuentaExpediente(instancia, numEmpresa, inumexp, iyear, FechaSeg, LineaSeg, nuevaFechaSeg, nuevaLineaSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al cambiar la fecha o línea asociada a una cuenta de expediente");
            }
        }

        public void cambiarFechaLineaSegFacturaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            try
            {
                // Same DAO method as the client variant, but with the real expediente number and
                // year.
                facturasDao.cambiarFechaLineaSegFactura(instancia, numEmpresa, inumexp, iyear, FechaSeg, LineaSeg, nuevaFechaSeg, nuevaLineaSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al cambiar la fecha o línea asociada a una linea de factura de cliente");
            }
        }

        public void cambiarFechaLineaSegProformaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            try
            {
                // Same DAO method as the client proforma variant, but with the real expediente
                // number and year.
                proformasDao.cambiarFechaLineaSegProforma(instancia, numEmpresa, inumexp, iyear, FechaSeg, LineaSeg, nuevaFechaSeg, nuevaLineaSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al cambiar la fecha o línea asociada a una linea de proforma de cliente");
            }
        }

        /*
         * Método que crea una cuenta de expediente.
         * 
         * Parámetros:
         * - instancia: indica la base de datos sobre la que trabajar
         * - numEmpresa: indice de empresa
         * - inumexp, iyear: clave del expediente
         * - cuenta: entidad cuenta de expediente a crear
         * 
         * Devuelve:
         * - ModelResult.OK -> Operación completada con éxito
         * - Otro valor de ModelResult -> Se ha producido un error.
        */
        public ModelResult crearCuentaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, cuenexpe cuenta)
        {
            // The key arguments overwrite whatever the entity carried, so the caller does not need
            // to fill them beforehand.
            cuenta.inumexp = inumexp;
            cuenta.iyear = iyear;
            // The peseta amounts are always derived from the euro amounts; when a euro value is
            // null the peseta field is set to null too, discarding any value it had.
            cuenta.fentradas = (cuenta.fentradaseuro.HasValue ? Conversores.Generales.pasarEurosAPesetas(cuenta.fentradaseuro.Value) : cuenta.fentradaseuro);
            cuenta.fsalidas = (cuenta.fsalidaseuro.HasValue ? Conversores.Generales.pasarEurosAPesetas(cuenta.fsalidaseuro.Value) : cuenta.fsalidaseuro);

            try
            {
                // The DAO returns the line number assigned to the new row, and it is written back
                // so the caller's entity holds its full key. Unlike crearCuentaCliente, dfecha
                // keeps its time part here.
                cuenta.linea = FactoriaDAOs.CuentasExpedientes.Create(instancia, numEmpresa, cuenta);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                // SQL Server error 2627 is reported as PRIMARY_KEY_VIOLATION; every other SQL or
                // general failure collapses into DAO_INSERT_CUENEXPE.
                if (e.Number == 2627)
                    return ModelResult.PRIMARY_KEY_VIOLATION;
                return ModelResult.DAO_INSERT_CUENEXPE;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                return ModelResult.DAO_INSERT_CUENEXPE;
            }
            return ModelResult.OK;
        }

        /*
        * Método que elimina las cuentas del expediente cuyos parámetros sean coincidentes.
        */
        public void BorrarCuentasExpedientes(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            try
            {
                FactoriaDAOs.CuentasExpedientes.Delete(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            }
            catch (Exception e)
            {
                // This log call is the only one in this group that does not pass the instance.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cuentas expediente");
            }
        }

        /*
         * Método que retorna la entidad Modelo.Entidades.cuenexpe a partir de la clave primaria de la cuenta.
         */
        public cuenexpe obtenerCuentaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, DateTime dfecha)
        {
            cuenexpe cuenta = null;
            try
            {
                // The parameters arrive as linea then dfecha, but the DAO takes dfecha before
                // linea.
                cuenta = cuentasExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the method returns null both when no row
                // exists and when the lookup throws.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
            }
            return cuenta;
        }

        /*
        * Retorna la entidad cuencli a partir de la clave primaria.
        */
        public cuencli obtenerCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            try
            {
                cuencli cuenta = cuentasClientesDao.Find(instancia, numEmpresa, icodcli, dfecha, linea);
                return cuenta;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                // Unlike most wrappers here, the original exception is kept as the inner
                // exception.
                throw new Exception("Error al obtener la cuenta del cliente", e);
            }
        }

        /*
        * Retorna la entidad cuencli a partir de la clave lógica asiento factura.
        */
        public cuencli obtenerCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int inumfactura, int yearfact, int codsubusu, string serie, string sdescripcion)
        {
            try
            {
                // This overload finds the account entry through the invoice it belongs to (number,
                // year, codsubusu, serie and description) rather than through its primary key.
                cuencli cuenta = cuentasClientesDao.Find(instancia, numEmpresa, icodcli, dfecha, inumfactura, yearfact, codsubusu, serie, sdescripcion);
                return cuenta;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la cuenta del cliente", e);
            }
        }

        /*
        * Retorna la entidad cuencli a partir de la clave lógica asiento proforma.
        */
        public cuencli obtenerCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int inumfactura, int yearfact, int codsubusu, int tipoprof, string sdescripcion)
        {
            try
            {
                // This overload is chosen when the fourth key argument is an int tipoprof instead
                // of a string serie, and it targets the proforma entry.
                cuencli cuenta = cuentasClientesDao.Find(instancia, numEmpresa, icodcli, dfecha, inumfactura, yearfact, codsubusu, tipoprof, sdescripcion);
                return cuenta;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la cuenta del cliente", e);
            }
        }

        /*
                * Método que crea una cuenta de cliente. Siempre actualiza los totales del cliente 
                * 
                * Parámetros:
                * - instancia: indica la base de datos sobre la que trabajar
                * - numEmpresa: indice de empresa
                * - icodcli: código del cliente
                * - cuenta: entidad cuenta de cliente a crear
                * 
                * Devuelve:
                * - ModelResult.OK -> Operación completada con éxito
                * - Otro valor de ModelResult -> Se ha producido un error.
            */
        public ModelResult crearCuentaCliente(string instancia, int numEmpresa, int icodcli, ClaseCuenta claseCuenta, cuencli cuenta)
        {
            // Only icodcli is forced from the arguments; dfecha and the other fields come from the
            // entity as given.
            cuenta.icodcli = icodcli;
            cuenta.fentradas = (cuenta.fentradaseuro.HasValue ? Conversores.Generales.pasarEurosAPesetas(cuenta.fentradaseuro.Value) : cuenta.fentradaseuro);
            cuenta.fsalidas = (cuenta.fsalidaseuro.HasValue ? Conversores.Generales.pasarEurosAPesetas(cuenta.fsalidaseuro.Value) : cuenta.fsalidaseuro);
            // A negative claseCuenta leaves the entity's existing clasecuenta unchanged, while 0
            // or above overwrites it.
            if ((int) claseCuenta >= 0)
                cuenta.clasecuenta = (int) claseCuenta;

            // Truncating to midnight keeps dfecha consistent as a key component, since later
            // lookups and links match on this exact value.
            cuenta.dfecha = cuenta.dfecha.Date; //Para poner la hora a 00:00:00
            try
            {
                // The insert must come first because every later step reads the linea assigned
                // here. Errors are mapped to ModelResult codes and return early, before totals or
                // links are touched.
                cuenta.linea = Factorias.FactoriaDAOs.CuentasClientes.Create(instancia, numEmpresa, cuenta);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                if (e.Number == 2627)
                    return ModelResult.PRIMARY_KEY_VIOLATION;
                return ModelResult.DAO_INSERT_CUENCLI;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                return ModelResult.DAO_INSERT_CUENCLI;
            }

            //Actualizamos siempre los totales del cliente
            actualizarTotalesCliente(instancia, numEmpresa, cuenta, false, false);

            // The company configuration decides whether the entry goes to the diario: both
            // bverContPGC must equal 1 and bGenAsientosAuto must be non-zero.
            config rconf = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            if ((rconf.bverContPGC == 1) &&
                (rconf.bGenAsientosAuto != 0))
            {
                string error_diario;
                Modelo.Factorias.Servicios.ServicioContabilidad.EnviarCuentaADiario(instancia, numEmpresa, cuenta, rconf, out error_diario);
            }

            // Linking needs the saved dfecha and linea, which is why it follows the insert.
            this.VincularCuencliConActuacion(instancia, numEmpresa, cuenta);

            //En caso de ser una provisión recibida/solicitada y estar vinculada a un expediente
            //realizar un apunte de actuación automática
            if (cuenta.TipoCuenta == TipoCuenta.VARIOS && cuenta.isubtipo == IDX_PROV_RECIBIDA)
            {
                // Both related fields must be non-null and positive to target the expediente.
                // Example: inumexprelacionado 15 with iyearrelacionado 0 falls through to the
                // client branch.
                if (cuenta.inumexprelacionado != null && cuenta.inumexprelacionado > 0 &&
                    cuenta.iyearrelacionado != null && cuenta.iyearrelacionado > 0)
                {
                    //Creación de apunte de movimiento para el expediente
                    Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux expedienteProvisionRecibidaAuxiliar =
                    new Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, cuenta.subusu, Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.ProvisionRecibida);
                    expedienteProvisionRecibidaAuxiliar.CrearActuacionAutomatica(cuenta.inumexprelacionado.Value, cuenta.iyearrelacionado, null, null);
                }
                else //Creación de apunte de movimiento para el cliente
                {
                    Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux clienteProvisionRecibidaAuxiliar =
                    new Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, cuenta.subusu, Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.ProvisionRecibida);
                    clienteProvisionRecibidaAuxiliar.CrearActuacionAutomatica(cuenta.icodcli, null, null, null);
                }
            }

            // Same routing as the received-provision block, but with the ProvisionSolicitada
            // actuation type.
            if (cuenta.TipoCuenta == TipoCuenta.VARIOS && cuenta.isubtipo == IDX_PROV_SOLICITADA)
            {
                if (cuenta.inumexprelacionado != null && cuenta.inumexprelacionado > 0 &&
                    cuenta.iyearrelacionado != null && cuenta.iyearrelacionado > 0)
                {
                    //Creación de apunte de movimiento para el expediente
                    Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux expedienteProvisionSolicitadaAuxiliar =
                    new Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, cuenta.subusu, Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.ProvisionSolicitada);
                    expedienteProvisionSolicitadaAuxiliar.CrearActuacionAutomatica(cuenta.inumexprelacionado.Value, cuenta.iyearrelacionado, null, null);
                }
                else //Creación de apunte de movimiento para el cliente
                {
                    Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux clienteProvisionSolicitadaAuxiliar =
                    new Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, cuenta.subusu, Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.ProvisionSolicitada);
                    clienteProvisionSolicitadaAuxiliar.CrearActuacionAutomatica(cuenta.icodcli, null, null, null);
                }
            }

            return ModelResult.OK;
        }

        /// <summary>
        /// The three cases are checked in order and at most one runs. They are keyed by which
        /// actuation fields on the entity are filled: an expediente actuation needs iyearActu as
        /// well, a client actuation from codigoActu without a year, and a quick actuation of the
        /// same client uses FechaSeg/LineaSeg.
        /// </summary>
        private void VincularCuencliConActuacion(string instancia, int numEmpresa, cuencli cuenta)
        {
            //Caso de vincular una actuación que fue creada de la nada
            if (cuenta.codigoActu != null && cuenta.iyearActu != null && cuenta.dfechaactActu != null && cuenta.lineaActu != null)
            {
                // codigoActu serves as the expediente number here; if no actuation is found
                // nothing is linked and no error is raised.
                segexp act = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa,
                    cuenta.codigoActu.Value, cuenta.iyearActu.Value, cuenta.dfechaactActu.Value, cuenta.lineaActu.Value, false, false);
                if (act != null)
                    VincularSegExpCuenCli(instancia, numEmpresa, cuenta, act);
            }
            else if (cuenta.codigoActu != null && cuenta.dfechaactActu != null && cuenta.lineaActu != null)
            {
                //Caso de vincular con una actuación de cliente existente(hecha de la nada o asociada a cliente)
                AsociarActuacionClienteACuentaOtroCliente(instancia, numEmpresa, cuenta.codigoActu.Value,
                    cuenta.dfechaactActu.Value, cuenta.lineaActu.Value, cuenta.icodcli, cuenta.dfecha, cuenta.linea);
            }
            else if (cuenta.FechaSeg != null && cuenta.LineaSeg != null)
            {
                //Caso de vincular con una actuación de cliente creada de 'la nada'
                segcli actRapida = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, cuenta.icodcli, cuenta.FechaSeg.Value, cuenta.LineaSeg.Value, false, false);
                if (actRapida != null)
                {
                    // The actuation points back at the account by its date and line, which is why
                    // these values come from the already-inserted entity.
                    actRapida.fechacuentas = cuenta.dfecha;
                    actRapida.facturado = cuenta.linea;

                    // The three _per fields are cleared before saving, so the actuation no longer
                    // carries that earlier reference.
                    actRapida.dfechaact_per = null;
                    actRapida.linea_per = null;
                    actRapida.icodcli_per = null;
                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actRapida, null, false, false, null);
                }
            }
        }

        private void AsociarActuacionClienteACuentaOtroCliente(string instancia, int numEmpresa, int icodcli_segcli, DateTime dfechaact_segcli, int linea_segcli,
            int icodcli_cuencli, DateTime dfecha_cuencli, int linea_cuencli)
        {
            try 
            {
                FactoriaDAOs.CuentasClientes.AsociarActuacionClienteACuentaOtroCliente(instancia, numEmpresa, icodcli_segcli, dfechaact_segcli, linea_segcli,
                    icodcli_cuencli, dfecha_cuencli, linea_cuencli);
            } 
            catch (Exception e)
            {
                // Logged through RecordError without an instance, then replaced by a generic
                // exception without an inner exception.
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al asociar una cuenta a actuación");
            }
        }

        public void VincularSegExpCuenCli(string instancia, int numEmpresa, cuencli cuenta, segexp segExp)
        {
            // There is no try here, so DAO exceptions reach the caller unlogged and unwrapped.
            FactoriaDAOs.CuentasClientes.VincularSegExpCuenCli(instancia, numEmpresa, cuenta, segExp);
        }
    }
}
