/*
 * Posts accounting entries (asientos) into a year's diario for invoices, customer cobros and
 * impagados, remesas, client-account movements, expense records and supplier payments, and wraps
 * the account, tax-type and diario lookups those postings rely on. Each posting first runs a gate:
 * the entry is not already posted, EsDiarioModificable accepts the date, and the accounts it will
 * use exist in that year's plan. A Crear method then takes the asiento and asiver from
 * obtenerProximoNumeroAsiento, builds diario lines in memory, inserts them one by one through
 * creardiario, and stamps the asiento, year and an "S" flag back on the source record. Most
 * wrappers log the inner exception and rethrow a generic one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Data.SqlClient;
using Modelo.Factorias;
using System.Data;
using Modelo.Logs;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Conversores;
using Modelo.Tuplas;
using System.Transactions;
using Modelo.DAOs.CuentasContablesDao;
using Modelo;

namespace Modelo.Servicios.ServicioContabilidad
{
    public partial class ServicioContabilidad
    {
        /// <summary>
        /// Regime labels returned by ObtenerRegimenContableIva, one per claseiva code; the strings
        /// are returned as they stand, so editing one changes the text every caller receives for
        /// that class.
        /// </summary>
        public const string IVAOPINTERIORES = "OP. INT.";
        public const string IVAIMPORTACIONES = "IMP.";
        public const string IVAADINTRACOMUNITARIAS = "AD. INTRA.";
        public const string IVAREGESPECIAL = "R. ESP.";
        public const string IVAINVERSIONSPASIVO = "INV. SUJ. P.";
        public const string IVASUJETOPASIVO = "SUJ. P.";
        public const string IVANOSUJETO = "NO SUJ.";
        public const string IVAREGGENERAL = "R. G.";
        public const string IVAOPINTRACOMUNITARIAS = "OP. INTRA.";
        public const string IVAENTINTRACOMUNITARIAS = "ENT. INTRA.";
        public const string IVAEXPORTACIONES = "EXPOR.";
        public const string IGIC = "I.G.I.C.";
        /// <summary>
        /// Labels returned by ObtenerRegimenContableIrpf for tipoirpf codes 0 to 4, in the order
        /// declared here.
        /// </summary>
        public const string IRPFVENTAS = "VENTAS";
        public const string IRPFNOMINA = "NÓMINAS";
        public const string IRPFALQUILER = "ALQUILER";
        public const string IRPFPROFESIONALES = "PROFESIONALES";
        public const string IRPFNOMINAESP = "NÓMINAS R. ESP.";

        public const string PREFIJO_MENOR_PROVEEDOR = "400";
        public const string PREFIJO_MENOR_ACREEDOR = "410";

        /// <summary>
        /// Account DAO shared by most account methods of this class, taken from FactoriaDAOs when
        /// the instance is built; a few methods call FactoriaDAOs.CuentasContables directly instead
        /// of using this field.
        /// </summary>
        CuentasContablesDaoSqlServer cuentasContablesDao = FactoriaDAOs.CuentasContables;

        /// <summary>
        /// Bundle passed from EnviarPrevisionCobroADiario through EnviarImpagadoADiario to
        /// CrearAsientosImpagado: comentario becomes the text of both impagado lines, factura
        /// (possibly null) decides where the client account comes from, and ctacliente is filled by
        /// EnviarImpagadoADiario when there is no invoice.
        /// </summary>
        public class parametrosAsiento
        {
            public string comentario { get; set; }
            public facturas factura { get; set; }
            public string ctacliente { get; set; }
        }

        /// <summary>
        /// Straight pass-through to ServicioComun with no logging or wrapping, so whatever that
        /// service throws reaches the caller unchanged.
        /// </summary>
        public cueconta ObtenerConfiguracionCuentas(string instancia, int numEmpresa, int añoEjercicio)
        {
            return Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionCuentas(instancia, numEmpresa, añoEjercicio);
        }

        /// <summary>
        /// Creates the account and, when the group-level account is missing for that year, a group
        /// account too. The group number is the first digigrupo characters of numcta: with
        /// digigrupo 3 and numcta "4300012", account "430" is created with the new account's
        /// description. A numcta shorter than digigrupo makes Substring throw
        /// ArgumentOutOfRangeException, after the main insert has already run.
        /// </summary>
        public bool CrearCuentaContable(string instancia, int numEmpresa, cuentas cuenta, int ejercicio)
        {

            // Company configuration, used here only for digigrupo, the length of the group prefix.
            config configuracion = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);

            int numFilas = 0;

            //Primero inserta la cuenta contable completa en la tabla de cuentas
            numFilas = cuentasContablesDao.Create(instancia, numEmpresa, cuenta, ejercicio);

            //Ahora comprueba si existe la cuenta contable grupo-subgrupo y la crea en caso de no existir            
            if (ObtenerCuentaContable(instancia,numEmpresa,cuenta.numcta.Substring(0,configuracion.digigrupo),ejercicio) == null) {
                // The group account gets only numcta and the child's descripcion; every other
                // field keeps its default.
                cuentas cuentaBuscada=new cuentas();
                cuentaBuscada.numcta=cuenta.numcta.Substring(0, configuracion.digigrupo);
                cuentaBuscada.descripcion = cuenta.descripcion;
                numFilas = cuentasContablesDao.Create(instancia, numEmpresa, cuentaBuscada, ejercicio);
            }

            // numFilas holds the row count of whichever Create ran last: the group insert when one
            // was needed, otherwise the main insert. So when a group account is created, the
            // result reflects that insert and not the main one.
            if (numFilas > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Log-and-rethrow wrapper: the DAO exception is logged with its full ToString, and the
        /// caller gets a new Exception with a fixed message and no inner exception. Most wrappers
        /// below follow the same pattern, so the log is the only place the original error and stack
        /// survive.
        /// </summary>
        public void actualizarCuentaContable(string instancia, int numEmpresa, cuentas cuenta, int ejercicio)
        {           
            try
            {
                cuentasContablesDao.actualizarCuentaContable(instancia, numEmpresa, cuenta, ejercicio);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Cuenta Contable");

            }
        }

        /// <summary>
        /// Pone el NIF y el nombre (descripción) a la cuenta numcta del ejercicio, si existe.
        /// </summary>
        public void actualizarCuentaContable(string instancia, int numEmpresa, string numcta, string nif, string nombre, int ejercicio)
        {
            // An empty numcta, or an account missing from that year's plan, returns without
            // writing anything and without error. The read goes straight to FactoriaDAOs and the
            // write through the wrapper above, so only write failures are logged and rewrapped.
            if (string.IsNullOrEmpty(numcta))
                return;
            cuentas cuenta = Factorias.FactoriaDAOs.CuentasContables.Find(instancia, numEmpresa, numcta, ejercicio);
            if (cuenta == null)
                return;
            // Only nif and descripcion change; every other column of the loaded row is written
            // back as read.
            cuenta.nif = nif;
            cuenta.descripcion = nombre;
            actualizarCuentaContable(instancia, numEmpresa, cuenta, ejercicio);
        }

        public void eliminarCuentaContable(string instancia, int numEmpresa, string numcta, int ejercicio)
        {
            try
            {
                // Same log-and-rethrow pattern as the update; the caller receives only the fixed
                // message "Error al eliminar Cuenta Contable".
                cuentasContablesDao.eliminarCuentaContable(instancia, numEmpresa, numcta, ejercicio);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar Cuenta Contable");

            }
        }

        /// <summary>
        /// No logging here, so DAO exceptions reach the caller unchanged. CrearCuentaContable and
        /// crearCuentaContableDevolucion both treat a null result as an account missing from that
        /// year.
        /// </summary>
        public cuentas ObtenerCuentaContable(string instancia, int numEmpresa, string numcta, int ejercicio)
        {
            return cuentasContablesDao.Find(instancia,numEmpresa,numcta,ejercicio);
        }

        /// <summary>
        /// Returns the account starting with 477 that is joined through idiva to a tipoiva row with
        /// this rate, leaving out rows flagged recargo or igic. The table name is built from the
        /// year, e.g. 2023 gives [2023cuentas]; a table name cannot be a SQL parameter, so
        /// existeTabla is checked first and an unknown year fails with "No existe la tabla ..."
        /// instead of a SQL error.
        /// </summary>
        public string obtenerNumCuentaIvaRepercutido(string instancia, int numEmpresa, float iva, int ejercicio)
        {
            string nombreTabla = ejercicio + "cuentas";
            if (!FactoriaDAOs.ComunDAO.existeTabla(instancia, nombreTabla)) throw new Exception("No existe la tabla " + nombreTabla);

            string sql = string.Format("select numcta from tipoiva join [{0}] on tipoiva.idiva = [{0}].idiva where recargo <> 1 and igic <> 1 and numcta like '477%' and iva = @iva", nombreTabla);

            List<Parametro> parametros = new List<Parametro>();
            // The rate goes in as a parameter rather than being formatted into the SQL text, so
            // the current culture's decimal separator cannot change the query; the float is sent
            // with DbType.Decimal.
            parametros.Add(new Parametro(DbType.Decimal, "iva", iva));

            // Runs on the company's own connection. The single value is cast to string, so the
            // helper has to return a string or null for the cast to succeed.
            return (string)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Busca la última cuenta válida de cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        public string ObtenerUltimaCuentaContableCliente(string instancia, int numEmpresa, int ejercicio)
        {
            // Pass-through with no logging, unlike most wrappers here; DAO exceptions reach the
            // caller unchanged.
            return cuentasContablesDao.obtenerUltimaCuentaCliente(instancia, numEmpresa, ejercicio);
        }

        public DataTable ObtenerCuentasContable(string instancia, int numEmpresa, int ejercicio)
        {
            try
            {
                // Calls the range overload with numeroLargo false and both bounds null. That
                // overload already logs and rethrows, so a failure is logged twice and its message
                // is replaced by this one.
                return ObtenerCuentasContable(instancia, numEmpresa, ejercicio, false, null, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las cuentas contables del ejercicio " + ejercicio);
            }
            

        }

        /// <summary>
        /// Obtiene las cuentas contables que comiencen por el prefijo dado.
        /// </summary>
        /// <param name="instancia">La instancia.</param>
        /// <param name="numEmpresa">La empresa.</param>
        /// <param name="ejercicio">The ejercicio.</param>
        /// <param name="numeroLargo">Si es true solo busca en los que tienen numero largo, false solo los que tienen numero corto.</param>
        /// <param name="prefijo">El prefijo de las cuentas, si no se pone ninguno, busca todas</param>
        /// <returns></returns>
        public DataTable ObtenerCuentasContable(string instancia, int numEmpresa, int ejercicio, bool numeroLargo, string prefijo)
        {
            // Passes prefijo as the lower bound with a null upper bound; it goes through the range
            // overload, not the string[] one, and any failure arrives already logged and rewrapped
            // there.
            return ObtenerCuentasContable(instancia, numEmpresa, ejercicio, numeroLargo, prefijo, null);
        }

        /// <summary>
        /// Obtiene las cuentas contables que comiencen por el prefijo dado.
        /// </summary>
        /// <param name="instancia">La instancia.</param>
        /// <param name="numEmpresa">La empresa.</param>
        /// <param name="ejercicio">El ejercicio.</param>
        /// <param name="numeroLargo">Si es true solo busca en los que tienen numero largo, false solo los que tienen numero corto.</param>
        /// <param name="prefijos">Prefijos de las cuentas, si no se pone ninguno, busca todas</param>
        /// <returns></returns>
        public DataTable ObtenerCuentasContable(string instancia, int numEmpresa, int ejercicio, bool numeroLargo, string[] prefijos)
        {
            try
            {
                // The array goes to the DAO as is. This overload and the single-prefix one differ
                // only in string versus string[] for the last argument, so a call passing a bare
                // null there needs a cast to choose between them.
                return cuentasContablesDao.ObtenerCuentasContable(instancia, numEmpresa, ejercicio, numeroLargo, prefijos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las cuentas contables del ejercicio " + ejercicio);
            }
        }

        /// <summary>
        /// Obtiene las cuentas contables que comiencen por el prefijo dado.
        /// </summary>
        /// <param name="instancia">La instancia.</param>
        /// <param name="numEmpresa">La empresa.</param>
        /// <param name="ejercicio">The ejercicio.</param>
        /// <param name="numeroLargo">Si es true solo busca en los que tienen numero largo, false solo los que tienen numero corto.</param>
        /// <param name="prefijoMenor">Prefijo de apertura de las cuentas</param>
        /// <param name="prefijoMayor">Prefijo de final de las cuentas</param>
        /// <returns></returns>
        public DataTable ObtenerCuentasContable(string instancia, int numEmpresa, int ejercicio, bool numeroLargo, string prefijoMenor, string prefijoMayor)
        {
            try
            {
                return cuentasContablesDao.ObtenerCuentasContable(instancia, numEmpresa, ejercicio, numeroLargo, prefijoMenor, prefijoMayor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las cuentas contables del ejercicio " + ejercicio);
            }
        }

        public tipoiva getTipoIva(string instancia, int numEmpresa, int ejercicio, int idiva)
        {
            try
            {
                // Fetches one tipoiva row by idiva within the year; a failure is logged and
                // rethrown with the same message as the account-list wrappers.
                return cuentasContablesDao.getTipoIva(instancia, numEmpresa, ejercicio, idiva);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las cuentas contables del ejercicio " + ejercicio);
            }
        }

        /// <summary>
        /// Obtener, si tiene, el iva y recargo de una cuenta
        /// </summary>
        /// <param name="instancia">The instancia.</param>
        /// <param name="numEmpresa">The num empresa.</param>
        /// <param name="cuenta">The cuenta.</param>
        /// <param name="ejercicio">The ejercicio.</param>
        /// <returns>0-> iva y 1-> recargo</returns>
        /// <exception cref="System.Exception">Error al obtener el iva de una cuenta contable</exception>
        public List<decimal> ObtenerDatosIvaYRecargo(string instancia, int numEmpresa, string cuenta, int ejercicio)
        {
            try
            {
                // Unlike most wrappers, the log entry names the account, so a failure can be
                // traced to the cuenta that caused it.
                return cuentasContablesDao.ObtenerDatosIvaYRecargo(instancia, numEmpresa, cuenta, ejercicio);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(String.Format("Error en datos de iva ({0}): {1}", cuenta, ex.ToString()));
                throw new Exception("Error al obtener el iva de una cuenta contable.");
            }
        }

        public tipoirpf getTipoIrpf(string instancia,int numEmpresa, int ejercicio, int idirpf)
        {
            try
            {
                // Same lookup pattern as getTipoIva, for one tipoirpf row by idirpf.
                return cuentasContablesDao.getTipoIrpf(instancia, numEmpresa, ejercicio, idirpf);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las cuentas contables del ejercicio " + ejercicio);
            }
        }

        /// <summary>
        /// Obtener, si tiene, el irpf de una cuenta
        /// </summary>
        /// <param name="instancia">The instancia.</param>
        /// <param name="numEmpresa">The num empresa.</param>
        /// <param name="cuenta">The cuenta.</param>
        /// <param name="ejercicio">The ejercicio.</param>
        /// <returns></returns>
        public decimal ObtenerIrpfCuenta(string instancia, int numEmpresa, string cuenta, int ejercicio)
        {
            try
            {
                // Logs with the account in the text, like ObtenerDatosIvaYRecargo. The return type
                // is a plain decimal, so an account without IRPF cannot come back as null.
                return cuentasContablesDao.ObtenerIrpfCuenta(instancia, numEmpresa, cuenta, ejercicio);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(String.Format("Error en irpf ({0}): {1}", cuenta, ex.ToString()));
                throw new Exception("Error al obtener el irpf de una cuenta contable.");
            }
        }

        /// <summary>
        /// Creates the refund account ctadevolucion in the plan of the invoice's accounting year
        /// when it is missing, copying NIF and address fields from ctahonorario and prefixing its
        /// description with "Devoluciones ". It does nothing when ctadevolucion is empty, already
        /// exists, or ctahonorario is absent from that year. The lookups go through the factory's
        /// Contabilidad service and the insert straight through FactoriaDAOs, so the insert is not
        /// wrapped by log-and-rethrow.
        /// </summary>
        public void crearCuentaContableDevolucion(string instancia, int numEmpresa, IFactura factura, string ctahonorario, string ctadevolucion)
        {
            if (!string.IsNullOrEmpty(ctadevolucion))
            {
                int ejercicio;
                // The year comes from fechaconta when the object is a facturas with that date set;
                // any other IFactura, or one without fechaconta, uses yearfact. An invoice of
                // yearfact N whose fechaconta falls in N+1 therefore gets its refund account in
                // the N+1 plan.
                if (factura is facturas && ((facturas)factura).fechaconta.HasValue) 
                    ejercicio = ((facturas)factura).fechaconta.Value.Year;
                else
                    ejercicio = factura.yearfact;

                if (!Modelo.Factorias.Servicios.Contabilidad.ExisteCuentaContable(instancia, numEmpresa, ctadevolucion, ejercicio))
                {
                    cuentas cuenta = Modelo.Factorias.Servicios.Contabilidad.ObtenerCuentaContable(instancia, numEmpresa, ctahonorario, ejercicio);
                    if (cuenta != null)
                    {
                        cuentas nuevacuenta = new cuentas();
                        nuevacuenta.numcta = ctadevolucion;
                        // E.g. a source account described "Honorarios X" yields a new account
                        // described "Devoluciones Honorarios X".
                        nuevacuenta.descripcion = "Devoluciones " + cuenta.descripcion;
                        nuevacuenta.nif = cuenta.nif;
                        nuevacuenta.poblacion = cuenta.poblacion;
                        nuevacuenta.provincia = cuenta.provincia;
                        nuevacuenta.domicilio = cuenta.domicilio;
                        nuevacuenta.codpostal = cuenta.codpostal;
                        // numerolargo is set to "T" whatever the source account holds; the other
                        // copied fields come from ctahonorario unchanged.
                        nuevacuenta.numerolargo = "T";
                        FactoriaDAOs.CuentasContables.Create(instancia, numEmpresa, nuevacuenta, ejercicio);
                    }
                }
            }
        }

        /// <summary>
        /// Maps claseiva to the labels above. Codes 5 and 12 share a label, as do 7 and 13; any
        /// other code, including 0 and negatives, returns an empty string rather than throwing, so
        /// callers see "" for an unknown class.
        /// </summary>
        public string ObtenerRegimenContableIva(int claseiva)
        {
            switch (claseiva)
            {
                case 1: return IVAOPINTERIORES;
                case 2: return IVAIMPORTACIONES;
                case 3: return IVAADINTRACOMUNITARIAS;
                case 4: return IVAREGESPECIAL;
                case 5:
                case 12: return IVAINVERSIONSPASIVO;
                case 6: return IVASUJETOPASIVO;
                case 7: 
                case 13:
                    return IVANOSUJETO;
                case 8: return IVAREGGENERAL;
                case 9: return IVAOPINTRACOMUNITARIAS;
                case 10: return IVAENTINTRACOMUNITARIAS;
                case 11: return IVAEXPORTACIONES;
                default: return "";
            }
        }

        /// <summary>
        /// Same pattern for tipoirpf 0 to 4: e.g. 3 gives "PROFESIONALES" and 5 gives an empty
        /// string.
        /// </summary>
        public string ObtenerRegimenContableIrpf(int tipoirpf)
        {
            switch (tipoirpf)
            {
                case 0: return IRPFVENTAS;
                case 1: return IRPFNOMINA;
                case 2: return IRPFALQUILER;
                case 3: return IRPFPROFESIONALES;
                case 4: return IRPFNOMINAESP;
                default: return "";
            }
        }

        /// <summary>
        /// Inserts one diario line into the diario of anhoContable. Every Crear method sends its
        /// lines here one call per line, so grouping the lines of an asiento into one unit of work
        /// depends on an enclosing MNTransactionScope, as opened by EnviarPrevisionCobroADiario and
        /// ModificarDiarioFactura.
        /// </summary>
        public void creardiario(string instancia, int numEmpresa, diario diario, int anhoContable)
        {
            try
            {
                FactoriaDAOs.DiarioDaoSqlServer.creardiario(instancia, numEmpresa, diario, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear diario");

            }
        }

        /// <summary>
        /// Updates one existing diario line; no separate key is passed, only the diario object and
        /// the year.
        /// </summary>
        public void actualizardiario(string instancia, int numEmpresa, diario diario, int anhoContable)
        {
            try
            {
                FactoriaDAOs.DiarioDaoSqlServer.actualizardiario(instancia, numEmpresa, diario, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diario");

            }
        }

        /// <summary>
        /// Deletes a single line, identified by asiento, fecha and linea within the year, as
        /// opposed to EliminarAsientoDiario, which removes a whole asiento.
        /// </summary>
        public void eliminardiario(string instancia, int numEmpresa, int asiento, DateTime fecha, int linea, int anhoContable)
        {
            try
            {
                FactoriaDAOs.DiarioDaoSqlServer.eliminardiario(instancia, numEmpresa, asiento, fecha, linea, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diario");

            }
        }

        /// <summary>
        /// Removes a whole asiento. eliminarCP defaults to true and goes straight to the DAO;
        /// EliminarAsientosFactura and ActualizarAsientoCuenta call the DAO directly with true as
        /// well. The log call here uses RecordError with a context name instead of RecordMessage.
        /// </summary>
        public void EliminarAsientoDiario(string instancia, int numEmpresa, int asiento, int anhoContable, bool eliminarCP = true)
        {
            try
            {
                FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, asiento, anhoContable, eliminarCP);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("EliminarAsientoDiario",ex);
                throw new Exception("Error al eliminar diario");

            }
        }

        /// <summary>
        /// Fetches one diario line by the same asiento, fecha and linea key that eliminardiario
        /// uses.
        /// </summary>
        public diario buscardiario(string instancia, int numEmpresa, int asiento, DateTime fecha, int linea, int anhoContable)
        {
            try
            {
                return FactoriaDAOs.DiarioDaoSqlServer.buscardiario(instancia, numEmpresa, asiento, fecha, linea, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar diario");

            }
        }


        /// <summary>
        /// Comprueba la existencia de un ejercicio
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        public bool ExisteEjercicio(string instancia, int numEmpresa, int ejercicio)
        {
            try
            {
                // A found ejercici row means the year exists for the company. A DAO failure is
                // rethrown rather than returned as false, so an error is never reported as a
                // missing year; EsDiarioModificable uses this as its first check.
                ejercici ej = FactoriaDAOs.ComunDAO.buscarEjercici(instancia, numEmpresa, ejercicio);

                return ej != null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el ejercicio contable");
            }
        }

        public bool existeNumeroFacturaEnDiario(string instancia, int numEmpresa, int anhoContable, int numFactura, int codsubusu, string serie, bool ignorarCodsubusu)
        {
            try
            {
                // With ignorarCodsubusu true the DAO receives null in place of codsubusu, so the
                // codsubusu argument is ignored; otherwise it is passed through as given.
                return FactoriaDAOs.DiarioDaoSqlServer.existeNumeroFacturaEnDiario(instancia, numEmpresa, anhoContable, numFactura, ignorarCodsubusu ? (int?)null : codsubusu, serie);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar existencia de factura en diario");
            }
        }

        public bool existeCuentaContableEnDiario(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            try
            {
                return FactoriaDAOs.DiarioDaoSqlServer.existeCuentaContableEnDiario(instancia, numEmpresa, numcta, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar existencia de factura en diario");
            }
        }

        public bool EsCuentaContableEnCueconta(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            try
            {
                return FactoriaDAOs.DiarioDaoSqlServer.EsCuentaContableEnCueconta(instancia, numEmpresa, numcta, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar existencia de factura en diario");
            }
        }

        /// <summary>
        /// Obtiene el próximo número de asiento en el diario para el año contable indicado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="anhoContable"></param>
        /// <returns></returns>
        public List<Tuple<int, int>> obtenerProximoNumeroAsiento(string instancia, int numEmpresa, int anhoContable)
        {
            try
            {
                // Each Crear method reads only element 0 of this list: Item1 becomes the asiento
                // number of every line it builds and Item2 its default asiver. An empty list would
                // make that [0] access throw ArgumentOutOfRangeException in the caller.
                return FactoriaDAOs.DiarioDaoSqlServer.obtenerProximoNumeroAsiento(instancia, numEmpresa, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el número de asiento siguiente");
            }
        }

        /// <summary>
        /// Comprueba si se puede modificar el diario de un ejercicio y fecha dados.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="ejercicio"></param>
        /// <param name="fechaContabilidad"></param>
        /// <param name="mensaje"></param>
        /// <returns></returns>
        public bool EsDiarioModificable(string instancia, int numEmpresa, int ejercicio,DateTime fechaContabilidad, out string mensaje)
        {
            try
            {
                // Checks run in this order, and the first failure sets mensaje and returns false:
                // the year must exist, fechaContabilidad must be strictly after the year's lock
                // date, and the year must not be closed. The year is a separate argument from the
                // date, so callers choose which year's lock and closure apply;
                // EliminarAsientosFactura passes yearcontafac together with fechaconta.
                mensaje = "";

                //Comprobación de la existencia del ejercicio
                if (!ExisteEjercicio(instancia, numEmpresa, ejercicio))
                {
                    mensaje = string.Format("El ejercicio {0} no existe.", ejercicio);
                    return false;
                }

                //Obtiene la fecha de bloqueo del ejercicio y la compara con la fecha de contabilidad de la factura
                if (fechaContabilidad <= Modelo.Factorias.Servicios.ServicioComun.fechaBloqueoEjercicio(instancia, numEmpresa, ejercicio))
                {
                    // Equal counts as locked: with lock date D, a posting dated D is refused and
                    // one dated the day after passes. The message shows the posting date, not the
                    // lock date.
                    mensaje = string.Format("La fecha de contabilidad es anterior o igual a la fecha de bloqueo del diario: {0}.", fechaContabilidad.ToShortDateString());
                    return false;
                }

                //Comprobar que el ejercicio no esté cerrado
                if (Modelo.Factorias.Servicios.ServicioComun.esEjercicioCerrado(instancia, numEmpresa, ejercicio))
                {
                    // Closure is checked last, so a year that exists and whose lock date is
                    // earlier still gets this message when it is closed.
                    mensaje = string.Format("El ejercicio {0} está cerrado.", ejercicio);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Covers ExisteEjercicio's own rethrow too, so such a failure is logged twice and
                // ends with this message.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si se puede modificar el diario");
            }
        }

        /// <summary>
        /// Loads the invoice by its key and delegates. When no invoice is found it returns false
        /// and mensaje stays empty.
        /// </summary>
        public bool EnviarFacturaADiario(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, out string mensaje, int? numasiento = null)
        {
            mensaje = "";

            facturas factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, true);
            if (factura != null) return EnviarFacturaADiario(instancia, numEmpresa, factura, out mensaje, numasiento);

            return false;
        }

        /// <summary>
        /// Manda los apuntes de una factura al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="factura"></param>
        /// <param name="mensaje"></param>
        /// <param name="numasiento"></param>
        /// <returns></returns>
        public bool EnviarFacturaADiario(string instancia, int numEmpresa, facturas factura, out string mensaje, int? numasiento = null)
        {
            try
            {
                mensaje = "";

                // Refusals in order: already in the diario (message set); no fechaconta (false
                // with mensaje still empty); year missing, locked or closed for that date; a
                // missing account. Each out call overwrites mensaje, so only the last reason
                // reaches the caller.
                if (Modelo.Factorias.Servicios.ServicioFacturacion.estaEnDiario(factura))
                    mensaje = "Ya existe el asiento en el diario.";
                else if (factura.fechaconta.HasValue && EsDiarioModificable(instancia, numEmpresa, factura.fechaconta.Value.Year, factura.fechaconta.Value, out mensaje))
                {
                    // The concept list serves only the account check; the Crear methods query
                    // their own lists by type again.
                    DataTable linefact = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaConceptosFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie);

                    if (ComprobarCuentasContablesFactura(instancia, numEmpresa, factura, linefact, out mensaje))
                    {
                        // bcalculoportotal 1 posts from grouped totals with recomputed tax
                        // amounts; any other value posts one line per concept row.
                        if (factura.bcalculoportotal != 1)
                            CrearAsientosFactura(instancia, numEmpresa, factura, out mensaje, numasiento);
                        else
                            CrearApunteDiarioFacturaPorTotales(instancia, numEmpresa, factura, out mensaje, numasiento);

                        // mensaje is filled only when lines were written, so a non-empty
                        // mensaje means the entry was created, by lines or by totals.
                        if (mensaje != "")
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from anywhere, including a Crear method after some lines were
                // inserted. No transaction scope is opened here; ModificarDiarioFactura wraps this
                // call in one.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al enviar factura a diario");

            }
            return false;
        }

        /// <summary>
        /// Manda los apuntes de un cobro de una factura o expediente al diario
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="mensaje"></param>
        /// <param name="bsoloCrearAsiImpagado"></param>
        /// <returns>numero de asientos añadidos (0, 1 ó 2)</returns>
        public int EnviarPrevisionCobroADiario(string instancia, int numEmpresa, prevcobros prevision, out string mensaje, bool bsoloCrearAsiImpagado = false)
        {
            try
            {
                // Cobro and impagado processing share one MNTransactionScope that is completed
                // only at the end, so an exception anywhere leaves it uncompleted. The
                // null-conditional ts?.Complete() lets TransactionUtils.Create return null, in
                // which case the steps run without a scope.
                using (MNTransactionScope ts = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                {
                    // Counts the entries written in this call, one for the cobro and one for the
                    // impagado, so the result is 0, 1 or 2.
                    int numasientosenviados = 0;
                    facturas factura = null;
                    bool modificar = false;
                    string mensajecobrado = "";
                    string msginformacion = "";
                    //PROCESAMOS EL COBRO
                    //Obtenemos la factura del cobro
                    if (prevision.factura == 1 && prevision.inumfactura != null && prevision.yearfact != null && prevision.subusufact != null && prevision.serie != null)
                        factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, prevision.serie, true);

                    //Buscamos el fracobro a partir de la previsión
                    fracobro fracobro = null;
                    // The fracobro is looked up only for an invoice-backed prevision with
                    // fechacobro and lineacobro set, and a null asientocobro is searched as
                    // asiento 0. It is fetched before the cobro is posted, while the prevision
                    // still holds its old asientocobro.
                    if (factura != null && prevision.fechacobro != null && prevision.lineacobro != null)
                        fracobro = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, (DateTime)prevision.fechacobro, prevision.asientocobro ?? 0, (int)prevision.lineacobro, prevision.serie, true);

                    //Si la previsión está cobrada y el diario es el cobro no está hecho, creamos los apuntes de cobro.
                    if (prevision.cobrado == 1 && !bsoloCrearAsiImpagado)
                    {
                        // On success CrearAsientosCobro has set asientocobro, yearcontacobro and
                        // diariocobro on prevision in memory; the casts just below rely on that,
                        // and actualizarPrevisionCobro saves them at the end.
                        if (EnviarCobroADiario(instancia, numEmpresa, prevision, factura, out mensajecobrado))
                        {
                            numasientosenviados++;

                            if (fracobro != null)
                                ActualizarAsientoCobroEnBD(instancia, numEmpresa, prevision, fracobro, (int)prevision.asientocobro, (int)prevision.yearcontacobro);

                            // modificar records that prevision changed in memory and has to be
                            // saved before the scope completes.
                            modificar = true;
                        }
                    }

                    //PROCESAMOS EL IMPAGADO
                    //Si el cobro está impagado y el diario del impagado no está hecho, creamos el apunte.
                    if (prevision.impagado == 1)
                    {
                        // fradevol is located like fracobro: an invoice was found, fechaimpagado
                        // and lineaimpagado are set, and a null asientoimpagado is searched as 0.
                        fradevol fradevol = null;
                        if (factura != null && prevision.fechaimpagado != null && prevision.lineaimpagado != null)
                            fradevol = Modelo.Factorias.Servicios.ServicioCobros.buscarFradevol(instancia, numEmpresa, (int)prevision.yearfact, (int)prevision.inumfactura, (int)prevision.subusufact, (DateTime)prevision.fechaimpagado, prevision.asientoimpagado ?? 0, (int)prevision.lineaimpagado, prevision.serie);

                        // comentario defaults to the prevision's concepto and is replaced by
                        // fradevol's concepto when that record exists and has one; a null factura
                        // makes EnviarImpagadoADiario resolve the client account itself.
                        ServicioContabilidad.parametrosAsiento parametrosasiento = new ServicioContabilidad.parametrosAsiento()
                        {
                            comentario = prevision.concepto,
                            factura = factura
                        };

                        if (fradevol != null && !string.IsNullOrEmpty(fradevol.concepto))
                            parametrosasiento.comentario = fradevol.concepto;

                        // On success prevision holds the new asientoimpagado, yearcontaimpagado
                        // and diarioimpagado; the block below copies them onto fradevol, fracobro
                        // and the client account.
                        if (EnviarImpagadoADiario(instancia, numEmpresa, prevision, parametrosasiento, out msginformacion))
                        {
                            numasientosenviados++;

                            //Actualizamos el fradevol con los datos del asiento del impagado
                            if (fradevol != null)
                            {
                                cuencli cuenta = null;
                                // The client account is fetched from fradevol before fradevol's
                                // asientodev is overwritten.
                                if (fradevol != null) cuenta = Modelo.Factorias.Servicios.ServicioCobros.obtenerCuentaDeImpagado(instancia, numEmpresa, fradevol);

                                // asientoold goes to actualizarFradevol with the other identifying
                                // fields, so the row is located by its current asiento while the
                                // object carries the new one.
                                int asientoold = fradevol.asientodev;
                                fradevol.asientodev = (int)prevision.asientoimpagado;
                                fradevol.diario = "S";
                                Modelo.Factorias.Servicios.ServicioCobros.actualizarFradevol(instancia, numEmpresa, fradevol.inumfactura, fradevol.yearfact, fradevol.codsubusu, fradevol.serie, fradevol.fecha, asientoold, fradevol.linea, fradevol);
                                // Only asientoimpagado changes on fracobro; its own asiento is
                                // passed unchanged as the locating value.
                                if (fracobro != null) { fracobro.asientoimpagado = (int)prevision.asientoimpagado; FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa, fracobro.yearfact, fracobro.inumfactura, fracobro.codsubusu, fracobro.serie, fracobro.fecha, fracobro.asiento, fracobro.linea, fracobro, true); }
                                // cuenta.yearconta takes the impagado year, yearcontaimpagado.
                                if (cuenta != null) { cuenta.asiento = (int)prevision.asientoimpagado; cuenta.yearconta = (int)prevision.yearcontaimpagado; cuenta.diario = "S"; FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha); }
                            }

                            modificar = true;
                        }
                    }

                    //Actualizamos el registro de la previsión si se han generado ya los asientos de cobro o impagado.
                    if (modificar)
                    {
                        // A prevision that belongs to a remitted receipt also gets its linereme
                        // cobrado/impagado state refreshed from the updated prevision, before the
                        // prevision itself is saved.
                        if (Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id))
                        {
                            linereme linereme = Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);
                            if (linereme != null)
                                Modelo.Factorias.Servicios.ServicioRemesas.actualizarEstadoCobradoImpagadoLineremeDesdePrevision(instancia, numEmpresa, prevision, linereme, null);
                        }
                        FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(instancia, numEmpresa, prevision);
                    }

                    ts?.Complete();
                    // With nothing posted and no messages, mensaje is just "\n";
                    // EnviarRemesaDiario tests it with IsNullOrWhiteSpace, which treats that as
                    // empty.
                    mensaje = mensajecobrado + "\n" + msginformacion;
                    return numasientosenviados;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al enviar el cobro al diario");
            }
        }

        /// <summary>
        /// Resolves the client account for a cobro. Without an invoice: the prevision's own
        /// ctacliente when it is not invoice-backed (factura null or 0), else the client record of
        /// inumexp, else a default. With an invoice: the client record, else the default. The
        /// default is "43" plus digigrupo - 2 + digisubgrupo zeros: digigrupo 3 and digisubgrupo 4
        /// give "4300000".
        /// </summary>
        public string ObtenerCuentaCliente(string instancia, int numEmpresa, prevcobros prevision, facturas factura)
        {
            string ctacliente = "";

            //Obtenemos la cuenta del cliente
            if (factura == null)
            {
                if (prevision.factura == null || prevision.factura == 0)
                    ctacliente = prevision.ctacliente;

                if (string.IsNullOrEmpty(ctacliente) && prevision.inumexp != null)
                {
                    clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)prevision.inumexp, false);
                    if (cliente != null)
                        ctacliente = cliente.cuencont;
                }

                if (string.IsNullOrEmpty(ctacliente))
                {
                    config config = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                    ctacliente = "43" + new string('0', config.digigrupo - 2 + config.digisubgrupo);
                }
            }
            else
            {
                // With an invoice the client still comes from prevision.inumexp, not from the
                // invoice.
                clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)prevision.inumexp, false);

                if (!string.IsNullOrEmpty(cliente.cuencont))
                    ctacliente = cliente.cuencont;
                else
                {
                    config config = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                    ctacliente = "43" + new string('0', config.digigrupo - 2 + config.digisubgrupo);
                }
            }
            return ctacliente;
        }


        /// <summary>
        /// Manda un cobro realizado en la fecha indicada al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="factura"></param>
        /// <param name="mensaje"></param>
        /// <returns></returns>
        public bool EnviarCobroADiario(string instancia, int numEmpresa, prevcobros prevision, facturas factura, out string mensaje)
        {
            try
            {
                // Order: prevision rules (origin, payment form, cobrado flag, not already posted),
                // client account, diario lock for fechacobro, then account existence; lines are
                // created only when all pass. A null fechacobro returns false with mensaje left
                // empty by the first check.
                if (!SepuedeEnviarADiarioPrevcobro(prevision, out mensaje, false)) return false;

                // Resolved once and passed to both the account check and CrearAsientosCobro, so
                // the account checked is the account posted.
                string ctacliente = ObtenerCuentaCliente(instancia, numEmpresa, prevision, factura);


                if (prevision.fechacobro != null && EsDiarioModificable(instancia, numEmpresa, prevision.fechacobro.Value.Year, prevision.fechacobro.Value, out mensaje))
                    if (ComprobarCuentasContablesPrevcobro(instancia, numEmpresa, prevision, factura, out mensaje, ctacliente, false))
                        return CrearAsientosCobro(instancia, numEmpresa, prevision, factura, ctacliente, out mensaje);

                return false;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al enviar el cobro a diario");
            }
        }

        /// <summary>
        /// Manda un impagado realizado en la fecha indicada al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="parametrosasiento"></param>
        /// <param name="mensaje"></param>
        /// <returns></returns>
        public bool EnviarImpagadoADiario(string instancia, int numEmpresa, prevcobros prevision, ServicioContabilidad.parametrosAsiento parametrosasiento, out string mensaje)
        {
            try
            {
                if (!SepuedeEnviarADiarioPrevcobro(prevision, out mensaje, true)) return false;

                //Obtenemos la cuenta del cliente
                parametrosasiento.ctacliente = "";
                // Repeats ObtenerCuentaCliente's no-invoice path inline, writing into
                // parametrosasiento.ctacliente. With an invoice ctacliente stays empty, because
                // the account check and CrearAsientosImpagado then use factura.cueconcli instead.
                if (parametrosasiento.factura == null)
                {
                    if (prevision.factura == null || prevision.factura == 0)
                        parametrosasiento.ctacliente = prevision.ctacliente;

                    if (string.IsNullOrEmpty(parametrosasiento.ctacliente) && prevision.inumexp != null)
                    {
                        clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)prevision.inumexp, false);
                        if (cliente != null)
                            parametrosasiento.ctacliente = cliente.cuencont;
                    }

                    if (string.IsNullOrEmpty(parametrosasiento.ctacliente))
                    {
                        config config = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                        parametrosasiento.ctacliente = "43" + new string('0', config.digigrupo - 2 + config.digisubgrupo);
                    }
                }

                // Lock and closure are checked for fechaimpagado's year, which may differ from the
                // year of the cobro entry.
                if (prevision.fechaimpagado != null && EsDiarioModificable(instancia, numEmpresa, prevision.fechaimpagado.Value.Year, prevision.fechaimpagado.Value, out mensaje))
                    if (ComprobarCuentasContablesPrevcobro(instancia, numEmpresa, prevision, parametrosasiento.factura, out mensaje, parametrosasiento.ctacliente, true))
                        return CrearAsientosImpagado(instancia, numEmpresa, prevision, parametrosasiento, out mensaje);

                return false;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al enviar el cobro a diario");
            }
        }

        /// <summary>
        /// Manda una remesa y sus prevcobro correspondientes en la fecha indicada al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="remesa"></param>
        /// <param name="bsoloCrearAsiImpagado"></param>
        /// <returns>numero de asientos añadidos</returns>
        public int EnviarRemesaDiario(string instancia, int numEmpresa, remesas remesa, bool bsoloCrearAsiImpagado = false)
        {
            // A null remesa throws at once. Each linked prevision is then posted through
            // EnviarPrevisionCobroADiario, each in its own transaction scope, and their entry
            // counts are summed.
            if (remesa == null) throw new Exception("La remesa no existe");

            int numasientos = 0;
            ejercici ejercicio = Modelo.Factorias.Servicios.ServicioComun.buscarEjercici(instancia, numEmpresa, remesa.fecha.Year);
            List<linereme> lineremes = Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremesDeRemesa(instancia, numEmpresa, remesa.idremesa);

            if (lineremes.Count > 0)
            {
                string msginformacion = "";
                foreach (linereme linereme in lineremes)
                {
                    prevcobros prev = null;
                    // Lines without a prevision are skipped. bsoloCrearAsiImpagado passes through,
                    // so with it true only impagado entries are attempted.
                    if (linereme.idprevcobros != null)
                    {
                        prev = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, (int)linereme.idprevcobros, false);
                        numasientos += EnviarPrevisionCobroADiario(instancia, numEmpresa, prev, out msginformacion, bsoloCrearAsiImpagado);

                        // msginformacion is overwritten on each pass, so earlier texts survive
                        // only in the warning log.
                        if (!string.IsNullOrWhiteSpace(msginformacion)) LogManager.RecordWarning("Enviar a diario: " + msginformacion);
                    }
                }
            }

            return numasientos;
        }

        /// <summary>
        /// Manda un cobro de remesa realizado en la fecha indicada al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idremesa"></param>
        /// <param name="asiento"></param>
        /// <param name="ejercicio"></param>
        /// <param name="basiento"></param>
        /// <returns></returns>
        public int EnviarCobroRemesaADiario(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            // Posts the remesa collection once per cobro date returned for it and counts the
            // asientos created. Nothing is posted when EsAsiento reports asiento as a
            // remesa-collection entry in ejercicio, or when an abono or client account is missing.
            int numasientosenviados = 0;
            string mensaje = "";

            if (!EsAsiento(instancia, numEmpresa, asiento, ejercicio))
            {
                if (ComprobarCuentasCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, out mensaje, basiento))
                {
                    List<DateTime> listafechascobro = Modelo.Factorias.Servicios.ServicioRemesas.BuscarFechaCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);

                    if (listafechascobro != null && listafechascobro.Count > 0)
                    {
                        foreach (DateTime fechacobro in listafechascobro)
                        {
                            // CrearAsientosRemesa returns true unless it throws, so the count
                            // equals the number of cobro dates processed.
                            if (CrearAsientosRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, fechacobro, basiento)) numasientosenviados++;
                        }
                    }
                }
            }

            return numasientosenviados;
        }

        public bool ComprobarCuentasCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, out string mensaje, bool basiento = true)
        {
            //Comprobar cuentas de abono de la orden de cobro
            mensaje = "";
            // First pass: the abono accounts of the remesa's collection. A null list skips the
            // pass, and the first empty or missing account stops the check with its message.
            List<string> ctasabono = Modelo.Factorias.Servicios.ServicioRemesas.BuscarCuentaCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);

            if (ctasabono != null)
            {
                foreach (string ctabinabono in ctasabono)
                {
                    if (string.IsNullOrEmpty(ctabinabono) || !ExisteCuentaContable(instancia, numEmpresa, ctabinabono, ejercicio))
                    {
                        mensaje = "La cuenta contable " + ctabinabono + "no existe en el plan de cuentas. Necesita darla de alta o introducir otra cuenta.";
                        return false;
                    }
                }
            }

            //Comprobar cuentas de clientes de los cobros de la remesa
            ctasabono = Modelo.Factorias.Servicios.ServicioRemesas.BuscarCuentaClienteRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);

            if (ctasabono != null)
            {
                foreach (string ctabinabono in ctasabono)
                {
                    // Second pass, over the client accounts of the remesa's receipts, with the
                    // same stop-at-first rule.
                    if (string.IsNullOrEmpty(ctabinabono) || !ExisteCuentaContable(instancia, numEmpresa, ctabinabono, ejercicio))
                    {
                        mensaje = "La cuenta contable " + ctabinabono + "no existe en el plan de cuentas. Necesita darla de alta o introducir otra cuenta.";
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Elimina el asiento del diario, si lo hay, y vuelve a mandarlo.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="yearfact"></param>
        /// <param name="inumfactura"></param>
        /// <param name="codsubusu"></param>
        /// <param name="serie"></param>
        /// <param name="mensaje"></param>
        public void ModificarDiarioFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, out string mensaje)
        {
            try
            {
                // Rebuilds an invoice's entry inside one scope: the old asiver is read, the old
                // asiento is deleted only when the diario allows it, and the invoice is posted
                // again with that asiver. When deletion is refused or fails, nothing else happens.
                mensaje = "";
                facturas factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, true);
                if (factura != null)
                {
                    // Read before deletion, because EliminarAsientosFactura clears asiefact and
                    // yearcontafac, after which this lookup returns null. It runs outside the
                    // scope.
                    int? numasiento = Modelo.Factorias.Servicios.ServicioContabilidad.buscarasiverendiario(instancia, numEmpresa, factura);
                    using (MNTransactionScope ts = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                    {
                        if (Modelo.Factorias.Servicios.ServicioContabilidad.EliminarAsientosFactura(instancia, numEmpresa, factura))
                        {
                            // If re-posting fails, the invoice is saved with the fields
                            // EliminarAsientosFactura cleared, so it no longer points at the
                            // deleted asiento. The scope is completed either way.
                            if (!EnviarFacturaADiario(instancia, numEmpresa, factura, out mensaje, numasiento))
                                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
                        }

                        ts?.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al enviar factura a diario");
            }
        }

        /// <summary>
        /// Modifica el asiento de un cobro en el diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumfactura"></param>
        /// <param name="serie"></param>
        /// <param name="fechafactura"></param>
        /// <param name="conceptonew"></param>
        /// <param name="conceptoold"></param>
        /// <param name="yearconta"></param>
        /// <param name="asiento"></param>
        public void ModificarDiarioCobroImpagado(string instancia, int numEmpresa, int inumfactura, string serie, DateTime fechafactura, string conceptonew, string conceptoold, int yearconta, int asiento)
        {
            try
            {
                FactoriaDAOs.DiarioDaoSqlServer.ModificarDiarioCobroImpagado(instancia, numEmpresa, inumfactura, serie, fechafactura, conceptonew, conceptoold, yearconta, asiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al modificar el asiento del diario");
            }
        }
        public void ActualizarCampoAsientoDiario(string instancia, int numEmpresa, int asiento, int linea, DateTime fecha, int anhoContable, string campo, object valor)
        {
            try
            {
                // campo names the column to set and valor is passed as object, both unchanged, for
                // one line found by asiento, linea and fecha within the year.
                FactoriaDAOs.DiarioDaoSqlServer.ActualizarCampoAsientoDiario(instancia, numEmpresa, asiento, linea, fecha, anhoContable, campo, valor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al modificar el asiento del diario");
            }
        }
        /// <summary>
        /// Tells ModificarDiarioCobro how far the caller has validated: NoDiario changes nothing,
        /// Diario makes it run EsDiarioModificable first and go ahead only if that passes, and
        /// DiarioValidado skips that check and applies the change directly.
        /// </summary>
        public enum ModificarDiario { NoDiario = 0 ,Diario = 1, DiarioValidado = 2 }

        /// <summary>
        /// Modifica el asiento de cobro del diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="modificarDiario"></param>
        public void ModificarDiarioCobro(string instancia, int numEmpresa, prevcobros prevision, ServicioContabilidad.ModificarDiario modificarDiario = ModificarDiario.Diario)
        {
            try
            {
                string mensaje = "";
                // A null fechacobro skips the lock check, so nothing is modified.
                if (modificarDiario == ModificarDiario.Diario && prevision.fechacobro.HasValue && EsDiarioModificable(instancia, numEmpresa, prevision.fechacobro.Value.Year, prevision.fechacobro.Value, out mensaje)) 
                    modificarDiario = ModificarDiario.DiarioValidado;

                // Entries that EsAsientoCobroRemesa reports as remesa collections are not modified
                // here. That call takes its year from fechacobro, which the HasValue test
                // guarantees.
                if (modificarDiario == ModificarDiario.DiarioValidado) 
                    if (prevision.fechacobro.HasValue && !EsAsientoCobroRemesa(instancia, numEmpresa, prevision))
                        FactoriaDAOs.DiarioDaoSqlServer.ModificarDiarioCobro(instancia, numEmpresa, prevision);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al modificar el asiento de cobro del diario");
            }
        }

        public bool ComprobarCuentasContablesFactura(string instancia, int numEmpresa, facturas factura, DataTable linefact, out string mensaje)
        {
            // Checks run against the plan of fechaconta's year, so fechaconta must be set or the
            // (DateTime) casts throw. The client account is checked first, then each concept row
            // in order, and the first failure returns with its message.
            mensaje = "";
            //Comprueba que todas las cuentas existen y si no lo están muestra el mensaje diciendo qué cuenta es la que no existe.

            if (string.IsNullOrEmpty(factura.cueconcli) || !ExisteCuentaContable(instancia, numEmpresa, factura.cueconcli, ((DateTime)factura.fechaconta).Year))
            {
                mensaje = "La cuenta contable del cliente de la factura no existe en el plan de cuentas. Necesita darla de alta o introducir otra cuenta.";
                return false;
            }


            foreach (DataRow row in linefact.Rows)
            {
                // PROVISION and GASTO rows need ctaprovsupl; the posting methods put that column
                // on debe for provisions and on haber for suplidos.
                if ((row["tipo"].ToString() == "PROVISION" || row["tipo"].ToString() == "GASTO") && (string.IsNullOrEmpty(row["ctaprovsupl"].ToString()) || !ExisteCuentaContable(instancia, numEmpresa, row["ctaprovsupl"].ToString(), ((DateTime)factura.fechaconta).Year)))
                {
                    mensaje = "La cuenta de Provisión/Suplido " + row["ctaprovsupl"].ToString() + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                    return false;
                }

                if (row["tipo"].ToString() == "HONORARIO" || row["tipo"].ToString() == "ANTICIPO")
                {
                    // HONORARIO and ANTICIPO rows need an IRPF account only when both the rate and
                    // the euro total are non-zero: irpf 15 with totalirpfeuro 0 skips the check.
                    decimal irpf = FactoriaConexionSqlServer.getNullableDecimal(row["irpf"]) ?? 0;
                    decimal totalirpf = FactoriaConexionSqlServer.getNullableDecimal(row["totalirpfeuro"]) ?? 0;

                    if (irpf != 0 && totalirpf != 0 && (string.IsNullOrEmpty(row["ctairpf"].ToString()) || !ExisteCuentaContable(instancia, numEmpresa, row["ctairpf"].ToString(), ((DateTime)factura.fechaconta).Year)))
                    {
                        mensaje = "La cuenta de Irpf " + row["ctairpf"].ToString() + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                        return false;
                    }

                    decimal iva = FactoriaConexionSqlServer.getNullableDecimal(row["iva"]) ?? 0;
                    decimal totaliva = FactoriaConexionSqlServer.getNullableDecimal(row["totalivaeuro"]) ?? 0;

                    // Same rule for IVA: ctaiva is required only when both iva and totalivaeuro
                    // are non-zero.
                    if (iva != 0 && totaliva != 0 && (string.IsNullOrEmpty(row["ctaiva"].ToString()) || !ExisteCuentaContable(instancia, numEmpresa, row["ctaiva"].ToString(), ((DateTime)factura.fechaconta).Year)))
                    {
                        mensaje = "La cuenta de IVA " + row["ctaiva"].ToString() + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                        return false;
                    }

                    // The service account is the row's ctaservart when filled, otherwise the
                    // invoice's ctahono: a row with empty ctaservart passes only when
                    // factura.ctahono exists in the plan.
                    if (string.IsNullOrEmpty(row["ctaservart"].ToString())
                        ? (string.IsNullOrEmpty(factura.ctahono) || !ExisteCuentaContable(instancia, numEmpresa, factura.ctahono, ((DateTime)factura.fechaconta).Year))
                        : !ExisteCuentaContable(instancia, numEmpresa, row["ctaservart"].ToString(), ((DateTime)factura.fechaconta).Year))
                    {
                        mensaje = "La cuenta del Servicio" + row["ctaservart"].ToString() + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Comprueba si existen las cuentas del cobro o impagado y la del cliente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="factura"></param>
        /// <param name="mensaje"></param>
        /// <param name="ctacliente"></param>
        /// <param name="impagado"></param>
        /// <returns></returns>
        public bool ComprobarCuentasContablesPrevcobro(string instancia, int numEmpresa, prevcobros prevision, facturas factura, out string mensaje, string ctacliente, bool impagado = false)
        {
            //Comprueba que todas las cuentas existen y si no lo están muestra el mensaje diciendo qué cuenta es la que no existe.
            mensaje = "";
            // One else-if chain: a cobro checks ctacobrado in fechacobro's year, an impagado
            // checks ctaimpagado in fechaimpagado's year, then the client account
            // (factura.cueconcli with an invoice, else ctacliente) is checked in that same year.
            // Only the first failing check reports. Callers test the relevant date's HasValue
            // before calling, as the casts need it.
            if (!impagado && (string.IsNullOrEmpty(prevision.ctacobrado) || !ExisteCuentaContable(instancia, numEmpresa, prevision.ctacobrado, ((DateTime)prevision.fechacobro).Year)))
            {
                mensaje = "La cuenta de contrapartida " + prevision.ctacobrado + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            else if (impagado && (string.IsNullOrEmpty(prevision.ctaimpagado) || !ExisteCuentaContable(instancia, numEmpresa, prevision.ctaimpagado, ((DateTime)prevision.fechaimpagado).Year)))
            {
                mensaje = "La cuenta caja/banco " + prevision.ctaimpagado + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            else if (factura != null && (string.IsNullOrEmpty(factura.cueconcli) || !ExisteCuentaContable(instancia, numEmpresa, factura.cueconcli, impagado ? ((DateTime)prevision.fechaimpagado).Year : ((DateTime)prevision.fechacobro).Year)))
            {
                mensaje = "La cuenta de cliente " + factura.cueconcli + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            else if (factura == null && (string.IsNullOrEmpty(ctacliente) || !ExisteCuentaContable(instancia, numEmpresa, ctacliente, impagado ? ((DateTime)prevision.fechaimpagado).Year : ((DateTime)prevision.fechacobro).Year)))
            {
                mensaje = "La cuenta de cliente " + ctacliente + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            else
                return true;
        }

        public bool SepuedeEnviarADiarioPrevcobro(prevcobros prevision, out string mensaje, bool impagado)
        {
            mensaje = "";

            // Only previsions with origen "cli" can be posted. For a cobro, cobrado must be 1 with
            // no cobro entry yet; for an impagado, impagado must be 1, there must be no impagado
            // entry yet, and the cobro entry must already exist, so through this gate an impagado
            // never reaches the diario before its cobro.
            if (prevision.origen != "cli")
            {
                mensaje = "No se puede enviar a diario, es una previsión de expediente.";
                return false;
            }
            else if (Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroOtros(prevision.formapago))
            {
                mensaje = "No se puede enviar la previsión con esta forma de cobro al diario.";
                return false;

            }
            else if (!impagado && prevision.cobrado != 1)
            {
                mensaje = "La previsión no tiene marca de cobro. No se puede generar ningún asiento en el diario.";
                return false;
            }
            else if (!impagado && Modelo.Factorias.Servicios.ServicioCobros.estaCobroEnDiario(prevision))
            {
                mensaje = "El asiento de cobro ya existe.";
                return false;
            }
            else if (impagado && prevision.impagado != 1)
            {
                mensaje = "La previsión no tiene marca de Impagado. No se puede generar ningún asiento en el diario.";
                return false;
            }
            else if (impagado && Modelo.Factorias.Servicios.ServicioCobros.estaImpagadoEnDiario(prevision))
            {
                mensaje = "El asiento de impagado ya existe.";
                return false;
            }
            else if (impagado && !Modelo.Factorias.Servicios.ServicioCobros.estaCobroEnDiario(prevision))
            {
                mensaje = "El asiento de cobro no está en el diario.";
                return false;
            }

            return true;
        }

        public bool ExisteCuentaContable(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            try
            {
                // The Comprobar and control methods here call this for every account test. A DAO
                // failure is rethrown rather than returned as false, so a lookup error stops a
                // posting instead of reading as a missing account.
                return cuentasContablesDao.ExisteCuentaContable(instancia, numEmpresa, numcta, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si existe cuenta contable en la tabla cuentas");
            }
        }

        public bool EsAsientoCobroRemesa(string instancia, int numEmpresa, prevcobros prevision, int? fechacobro = null)
        {
            try
            {
                // The optional int argument is used directly as the year; when it is null the year
                // comes from prevision.fechacobro, which then must be set. A null asientocobro is
                // checked as asiento 0.
                int ejercicio = fechacobro == null ? ((DateTime)prevision.fechacobro).Year : (int)fechacobro;
                return FactoriaDAOs.DiarioDaoSqlServer.EsAsientoCobroRemesa(instancia, numEmpresa, prevision.asientocobro ?? 0, ejercicio);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si el asiento pertenece a un cobro de remesa");
            }
        }

        public bool EsAsiento(string instancia, int numEmpresa, int asiento, int anhoContable)
        {
            try
            {
                // Same DAO check as EsAsientoCobroRemesa, with an explicit asiento and year;
                // EnviarCobroRemesaADiario uses it so a remesa collection already in the diario is
                // not posted again.
                return FactoriaDAOs.DiarioDaoSqlServer.EsAsientoCobroRemesa(instancia, numEmpresa, asiento, anhoContable);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si el asiento pertenece a un cobro de remesa");
            }
        }

        /// <summary>
        /// Crea el asiento de la factura por líneas
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="factura"></param>
        /// <param name="mensaje"></param>
        /// <param name="numasiento">Si se pasa se utiliza como asiver</param>
        public void CrearAsientosFactura(string instancia, int numEmpresa, facturas factura, out string mensaje, int? numasiento)
        {
            // Builds one asiento in this line order: PROVISION rows on debe, GASTO rows on haber,
            // the client total on debe, non-zero IRPF rows on debe, honorario rows on haber, IVA
            // rows on haber. All lines share numasientoAux and asiver. The client line is always
            // added, so the list is never empty and the invoice is always stamped once the inserts
            // succeed.
            mensaje = "";

            //Crea los asientos del diario a partir de las líneas de la factura
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, factura.fechaconta.Value.Year);
            int numasientoAux = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;
            // A caller's numasiento above 0 replaces only asiver, not the asiento number;
            // ModificarDiarioFactura passes the previous asiver, so the rebuilt entry keeps it
            // under a new asiento.
            if (numasiento.HasValue && numasiento.Value > 0)
                asiver = numasiento.Value;
            List<diario> lineas = new List<diario>();

            //PROVISIONES
            diario d;
            DataTable linefactprov = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaTipoCuentaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, "PROVISION");

            if (linefactprov != null)
            {
                foreach (DataRow row in linefactprov.Rows)
                {
                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    d.cuentadebe = row["ctaprovsupl"].ToString();
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    // Provision lines copy both stored amounts, entrada and entradaeuro, instead
                    // of deriving importe with the 0.166386 factor; a null becomes 0.
                    d.importe = FactoriaConexionSqlServer.getNullableDecimal(row["entrada"]) ?? 0;
                    d.importeeuro = FactoriaConexionSqlServer.getNullableDecimal(row["entradaeuro"]) ?? 0;
                    d.tipo = "D";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    lineas.Add(d);
                }
            }

            //SUPLIDOS
            DataTable linefactprovsalida = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaTipoCuentaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, "GASTO");

            if (linefactprovsalida != null)
            {
                foreach (DataRow row in linefactprovsalida.Rows)
                {
                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    // Suplido lines use the same ctaprovsupl column on the haber side, with the
                    // salida amounts.
                    d.cuentahaber = row["ctaprovsupl"].ToString();
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    d.importe = FactoriaConexionSqlServer.getNullableDecimal(row["salida"]) ?? 0;
                    d.importeeuro = FactoriaConexionSqlServer.getNullableDecimal(row["salidaeuro"]) ?? 0;
                    d.tipo = "H";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    lineas.Add(d);
                }
            }

            //DEBE (cliente total)
            d = new diario();
            d.asiento = numasientoAux;
            d.fecha = (DateTime)factura.fechaconta;
            d.ccaja = factura.ccaja;
            d.cuentadebe = factura.cueconcli;
            d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
            // The client debit carries the invoice's own Total and TotalEuro, not a sum of the
            // lines built here.
            d.importe = factura.Total;
            d.importeeuro = factura.TotalEuro;
            d.tipo = "D";
            d.icodcli = factura.inumexp;
            d.codsubusu = factura.codsubusu;
            d.asiver = asiver;
            d.fechaabonada = factura.fechaabonada;
            d.refabonada = factura.refabonada;
            d.icodemisor = factura.icodEmisor;
            lineas.Add(d);

            //IRPF
            DataTable linefacthonorarios = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaIrpfFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, factura.dcto ?? 0);

            // IRPF lines are built only when the invoice's TotalIrpfeuro is non-null and non-zero,
            // and then only for rows with a non-zero totalirpf.
            if (linefacthonorarios != null && factura.TotalIrpfeuro != null && factura.TotalIrpfeuro != 0)
            {
                foreach (DataRow row in linefacthonorarios.Rows)
                {
                    decimal totalirpf = FactoriaConexionSqlServer.getNullableDecimal(row["totalirpf"]) ?? 0;

                    if (totalirpf != 0)
                    {
                        d = new diario();
                        d.asiento = numasientoAux;
                        d.fecha = (DateTime)factura.fechaconta;
                        d.ccaja = factura.ccaja;
                        d.cuentadebe = row["ctairpf"].ToString();
                        d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                        // importe is totalirpf times the fixed factor 0.166386 rounded by
                        // redondear; importeeuro is totalirpf rounded by redondearEuros. For
                        // totalirpf 100: importe is redondear(16.6386) and importeeuro
                        // redondearEuros(100).
                        d.importe = Contabilidad.redondear(totalirpf * (decimal)0.166386);
                        d.importeeuro = Contabilidad.redondearEuros(totalirpf);
                        d.tipo = "D";
                        d.icodcli = factura.inumexp;
                        d.codsubusu = factura.codsubusu;
                        d.asiver = asiver;
                        d.numfactura = factura.inumfactura;
                        d.serie = factura.serie;
                        // Tax lines also record the base, the rate, the client account as
                        // contrapartida and the service account in ctahonorario; porrecargo is 0
                        // on IRPF lines.
                        d.baseimp = FactoriaConexionSqlServer.getNullableDecimal(row["baseimpIrpf"]) ?? 0;
                        d.porimpuesto = FactoriaConexionSqlServer.getNullableDecimal(row["irpf"]) ?? 0;
                        d.porrecargo = 0;
                        d.contrapartida = factura.cueconcli;
                        d.ctahonorario = row["ctaservicio"].ToString(); ;
                        d.fechaabonada = factura.fechaabonada;
                        d.refabonada = factura.refabonada;
                        d.icodemisor = factura.icodEmisor;
                        lineas.Add(d);
                    }
                }
            }

            //HABER
            DataTable lineashonorarios = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaHonorariosFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, factura.dcto ?? 0);

            if (lineashonorarios != null)
            {
                foreach (DataRow row in lineashonorarios.Rows)
                {
                    // One haber line per honorario row with no zero test; a null totalhonorario
                    // posts as 0.
                    decimal honorario = FactoriaConexionSqlServer.getNullableDecimal(row["totalhonorario"]) ?? 0;
                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    d.cuentahaber = row["ctaservicio"].ToString(); ;
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    d.importe = Contabilidad.redondear(honorario * (decimal)0.166386);
                    d.importeeuro = Contabilidad.redondearEuros(honorario);
                    d.tipo = "H";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.numfactura = factura.inumfactura;
                    d.serie = factura.serie;
                    d.contrapartida = factura.cueconcli;
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    lineas.Add(d);
                }
            }

            //IVA
            DataTable linefactiva = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaIvaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, factura.dcto ?? 0);

            if (linefactiva != null)
            {
                foreach (DataRow row in linefactiva.Rows)
                {
                    decimal iva = FactoriaConexionSqlServer.getNullableDecimal(row["totaliva"]) ?? 0;
                    string ctaiva = row["ctaiva"].ToString();

                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    d.cuentahaber = ctaiva;
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    d.importe = Contabilidad.redondear(iva * (decimal)0.166386);
                    d.importeeuro = Contabilidad.redondearEuros(iva);
                    d.tipo = "H";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.numfactura = factura.inumfactura;
                    d.serie = factura.serie;
                    d.baseimp = FactoriaConexionSqlServer.getNullableDecimal(row["baseimpiva"]) ?? 0;
                    d.porimpuesto = FactoriaConexionSqlServer.getNullableDecimal(row["poriva"]) ?? 0;
                    // The surcharge rate comes from the row, so a surcharged IVA line carries both
                    // its IVA rate and its surcharge rate.
                    d.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(row["porrecargo"]) ?? 0;
                    d.contrapartida = factura.cueconcli;
                    d.ctahonorario = row["ctaservicio"].ToString(); ;
                    d.tipoBs = factura.tipoBs;
                    // The IVA account prefix sets tipofact: 477 gives "V", 472 gives "C", and any
                    // other account leaves tipofact unset.
                    if (ctaiva.StartsWith("477"))
                        d.tipofact = "V";
                    else if (ctaiva.StartsWith("472"))
                        d.tipofact = "C";
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    d.idtipofact = factura.idtipofact;
                    d.idtiporect = factura.idtiporect;
                    lineas.Add(d);
                }
            }

            //Una vez generados los datos creamos los registros y marcamos los asientos si es necesario
            if (lineas.Count > 0)
            {
                // Lines are inserted one at a time and the invoice is stamped only afterwards, so
                // a failure partway throws before the invoice is marked as posted.
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, factura.fechaconta.Value.Year);

                // These are the fields that EliminarAsientosFactura and buscarasiverendiario read
                // later to find and remove the entry.
                factura.yearcontafac = factura.fechaconta.Value.Year;
                factura.asiefact = numasientoAux;
                factura.diario = "S";
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }
        }

        /// <summary>
        /// Crea un asiento en el diario para un cobro indicado.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="factura"></param>
        /// <param name="ctacliente"></param>
        /// <param name="mensaje"></param>
        public bool CrearAsientosCobro(string instancia, int numEmpresa, prevcobros prevision, facturas factura, string ctacliente, out string mensaje)
        {
            // Two balancing lines for prevision.total dated fechacobro: ctacobrado on debe and the
            // client account on haber (the invoice's cueconcli when there is an invoice, otherwise
            // ctacliente). Both carry formacp, itipocp 1 and cuentacp equal to ctacobrado. It
            // returns true unless an insert throws.
            mensaje = "";

            //Crea los asientos del diario a partir de los cobros
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, ((DateTime)prevision.fechacobro).Year);
            // Both lines use Item1 as the asiento and Item2 as asiver; there is no caller override
            // of asiver here, unlike the invoice methods.
            int numasiento = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;
            List<diario> lineas = new List<diario>();


            diario d = new diario();
            d.asiento = numasiento;
            d.fecha = (DateTime)prevision.fechacobro;
            d.cuentadebe = prevision.ctacobrado;
            d.comentario = prevision.concepto;
            // importe is total times 0.166386 rounded by redondear and importeeuro is total
            // rounded in euros; the haber line uses the same figures, so the two sides match.
            d.importe = Contabilidad.redondear(prevision.total * (decimal)0.166386);
            d.importeeuro = Contabilidad.redondearEuros(prevision.total);
            d.tipo = "D";
            // On the gated path origen is always "cli", since SepuedeEnviarADiarioPrevcobro
            // refuses the rest; the else branch only runs for direct callers.
            if (prevision.origen == "cli") d.icodcli = prevision.inumexp;
            else
            {
                d.inumexp = prevision.inumexp;
                d.iyear = prevision.iyear;
            }
            // codsubusu prefers the invoice's sub-user (subusufact) over the prevision's own; with
            // both null the diario default stays.
            if (prevision.subusufact != null) d.codsubusu = (int)prevision.subusufact;
            else if (prevision.codsubusu != null) d.codsubusu = (int)prevision.codsubusu;
            d.asiver = asiver;
            if (factura != null)
            {
                d.ffactura = factura.fechaconta;
                d.numfactura = factura.inumfactura;
                d.serie = factura.serie;
                d.icodemisor = factura.icodEmisor;
            }

            d.formacp = prevision.formapago;
            // itipocp is 1 on these cobro lines, 2 on impagado lines, 3 on supplier-payment lines
            // and 1 on remesa client lines.
            d.itipocp = 1;
            d.cuentacp = prevision.ctacobrado;

            lineas.Add(d);

            d = new diario();
            d.asiento = numasiento;
            d.fecha = (DateTime)prevision.fechacobro;
            if (factura != null)
                d.cuentahaber = factura.cueconcli;
            else
                d.cuentahaber = ctacliente;

            d.comentario = prevision.concepto;
            d.importe = Contabilidad.redondear(prevision.total * (decimal)0.166386);
            d.importeeuro = Contabilidad.redondearEuros(prevision.total);
            d.tipo = "H";
            if (prevision.origen == "cli") d.icodcli = prevision.inumexp;
            else
            {
                d.inumexp = prevision.inumexp;
                d.iyear = prevision.iyear;
            }
            if (prevision.subusufact != null) d.codsubusu = (int)prevision.subusufact;
            else if (prevision.codsubusu != null) d.codsubusu = (int)prevision.codsubusu;
            d.asiver = asiver;
            if (factura != null)
            {
                d.ffactura = factura.fechaconta;
                d.numfactura = factura.inumfactura;
                d.serie = factura.serie;
                d.icodemisor = factura.icodEmisor;
            }

            d.formacp = prevision.formapago;
            d.itipocp = 1;
            d.cuentacp = prevision.ctacobrado;

            lineas.Add(d);

            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, prevision.fechacobro.Value.Year);
            }


            // Only the in-memory prevision changes here; EnviarPrevisionCobroADiario saves it with
            // actualizarPrevisionCobro.
            prevision.asientocobro = numasiento;
            prevision.yearcontacobro = prevision.fechacobro.Value.Year;
            prevision.diariocobro = "S";

            mensaje = "Se ha generado el apunte de cobro en el diario correctamente.";
            return true;
        }

        /// <summary>
        /// Crea un asiento en el diario para un impagado indicado.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        /// <param name="parametrosasiento"></param>
        /// <param name="mensaje"></param>
        public bool CrearAsientosImpagado(string instancia, int numEmpresa, prevcobros prevision, ServicioContabilidad.parametrosAsiento parametrosasiento, out string mensaje)
        {
            // Mirror of CrearAsientosCobro for an impagado dated fechaimpagado: ctaimpagado on
            // haber and the client account on debe, both with itipocp 2 and the comment from
            // parametrosasiento. As with cobros, prevision is only updated in memory and the
            // method returns true unless an insert throws.
            mensaje = "";

            //Crea los asientos del diario a partir de los impagados
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, ((DateTime)prevision.fechaimpagado).Year);
            int numasiento = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;
            List<diario> lineas = new List<diario>();


            diario d = new diario();
            d.asiento = numasiento;
            d.fecha = (DateTime)prevision.fechaimpagado;
            d.cuentahaber = prevision.ctaimpagado;
            d.comentario = parametrosasiento.comentario;
            // Amounts come from importeimpagado, not from total.
            d.importe = Contabilidad.redondear(prevision.importeimpagado * (decimal)0.166386);
            d.importeeuro = Contabilidad.redondearEuros(prevision.importeimpagado);
            d.tipo = "H";
            if (prevision.origen == "cli") d.icodcli = prevision.inumexp;
            else
            {
                d.inumexp = prevision.inumexp;
                d.iyear = prevision.iyear;
            }
            if (prevision.subusufact != null) d.codsubusu = (int)prevision.subusufact;
            else if (prevision.codsubusu != null) d.codsubusu = (int)prevision.codsubusu;
            d.asiver = asiver;
            if (parametrosasiento.factura != null)
            {
                d.ffactura = parametrosasiento.factura.fechaconta;
                d.numfactura = parametrosasiento.factura.inumfactura;
                d.serie = parametrosasiento.factura.serie;
                d.icodemisor = parametrosasiento.factura.icodEmisor;
            }
            d.formacp = prevision.formapago;
            d.itipocp = 2;
            d.cuentacp = prevision.ctaimpagado;

            lineas.Add(d);

            d = new diario();
            d.asiento = numasiento;
            d.fecha = (DateTime)prevision.fechaimpagado;
            if (parametrosasiento.factura != null)
                d.cuentadebe = parametrosasiento.factura.cueconcli;
            else
                d.cuentadebe = parametrosasiento.ctacliente;

            d.comentario = parametrosasiento.comentario;
            d.importe = Contabilidad.redondear(prevision.importeimpagado * (decimal)0.166386);
            d.importeeuro = Contabilidad.redondearEuros(prevision.importeimpagado);
            d.tipo = "D";
            if (prevision.origen == "cli") d.icodcli = prevision.inumexp;
            else
            {
                d.inumexp = prevision.inumexp;
                d.iyear = prevision.iyear;
            }
            if (prevision.subusufact != null) d.codsubusu = (int)prevision.subusufact;
            else if (prevision.codsubusu != null) d.codsubusu = (int)prevision.codsubusu;
            d.asiver = asiver;
            if (parametrosasiento.factura != null)
            {
                d.ffactura = parametrosasiento.factura.fechaconta;
                d.numfactura = parametrosasiento.factura.inumfactura;
                d.serie = parametrosasiento.factura.serie;
                d.icodemisor = parametrosasiento.factura.icodEmisor;
            }
            d.formacp = prevision.formapago;
            d.itipocp = 2;
            d.cuentacp = prevision.ctaimpagado;

            lineas.Add(d);

            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, prevision.fechaimpagado.Value.Year);
            }


            prevision.asientoimpagado = numasiento;
            prevision.yearcontaimpagado = prevision.fechaimpagado.Value.Year;
            prevision.diarioimpagado = "S";

            mensaje = "Se ha generado el apunte de impagado en el diario correctamente.";
            return true;
        }

        /// <summary>
        /// Builds one asiento for a remesa cobro date: debe lines per abono account from
        /// obtenerImportePorCtaCobradoRemesa, then haber lines per client receipt, all marked
        /// bcobroremesa 1 with idremesa. While building the receipt lines it also stamps the new
        /// asiento on each receipt's linereme, fracobro, client account and prevision, before any
        /// diario line is inserted.
        /// </summary>
        public bool CrearAsientosRemesa(string instancia, int numEmpresa, int idremesa, int asientoremesa, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            //Crea los asientos del diario a partir del cobros de remesa
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, ejercicio);
            int numasiento = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            // When the remesa's original asiento already has an asiver in the diario, the new
            // entry reuses it instead of the freshly numbered one.
            int? asiverant = Modelo.Factorias.Servicios.ServicioContabilidad.buscarasiverendiario(instancia, numEmpresa, asientoremesa, ejercicio);
            if (asiverant != null && asiverant > 0)
                asiver = (int)asiverant;

            List<diario> lineas = new List<diario>();
            diario d;

            // - las cuentas de abono que acumulan el total de cada cta contable del cliente asociado, del importe del cobro
            DataTable table = Modelo.Factorias.Servicios.ServicioRemesas.obtenerImportePorCtaCobradoRemesa(instancia, numEmpresa, idremesa, asientoremesa, ejercicio, fechacobro, basiento);
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    d = new diario();
                    d.asiento = numasiento;
                    d.fecha = (DateTime)fechacobro; //fecha igual que la de la fecha de cobro que se ha definido para la orden
                    d.cuentadebe = FactoriaConexionSqlServer.getNullableString(row["ctacobrado"]);
                    d.comentario = "Cobro Remesa";
                    // A null importe gives a null product, which is passed to redondearEuros as
                    // is; both amounts on remesa lines are rounded with redondearEuros.
                    d.importe = Contabilidad.redondearEuros(FactoriaConexionSqlServer.getNullableDecimal(row["importe"]) * (decimal)0.166386);
                    d.importeeuro = Contabilidad.redondearEuros(FactoriaConexionSqlServer.getNullableDecimal(row["importe"]));
                    d.tipo = "D";
                    d.asiver = asiver;
                    // codsubusu is set to 0 on every remesa line.
                    d.codsubusu = 0; //el de su sub-usuario
                    d.bcobroremesa = 1;
                    d.idremesa = idremesa;
                    lineas.Add(d);
                }
            }

            table = Modelo.Factorias.Servicios.ServicioRemesas.obtenerImportePorCtaClienteRemesa(instancia, numEmpresa, idremesa, numasiento, ejercicio, fechacobro, basiento);
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    d = new diario();
                    d.asiento = numasiento;
                    d.fecha = (DateTime)fechacobro; //fecha igual que la de la fecha de cobro que se ha definido para la orden
                    d.cuentahaber = FactoriaConexionSqlServer.getNullableString(row["cuentacontablecli"]);
                    d.comentario = "Cobro Recibo: " + FactoriaConexionSqlServer.getNullableString(row["nrecibo"]);
                    d.importe = Contabilidad.redondearEuros(FactoriaConexionSqlServer.getNullableDecimal(row["importe"]) * (decimal)0.166386);
                    d.importeeuro = Contabilidad.redondearEuros(FactoriaConexionSqlServer.getNullableDecimal(row["importe"]));
                    d.tipo = "H";
                    d.asiver = asiver;
                    d.codsubusu = 0; //el de su sub-usuario
                    d.icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]);
                    d.bcobroremesa = 1;
                    d.idremesa = idremesa;
                    // ffactura, numfactura and serie are set only when present; a row without
                    // serie gets no invoice number even when factura has a value.
                    if (FactoriaConexionSqlServer.getNullableDateTime(row["dffactura"]) != null)
                        d.ffactura = FactoriaConexionSqlServer.getNullableDateTime(row["dffactura"]);
                    string serie = FactoriaConexionSqlServer.getNullableString(row["serie"]);
                    if (!string.IsNullOrEmpty(serie))
                    {
                        d.numfactura = FactoriaConexionSqlServer.getNullableInt(row["factura"]);
                        d.serie = serie;
                    }
                    d.formacp = "Recibo";
                    d.itipocp = 1;
                    d.cuentacp = FactoriaConexionSqlServer.getNullableString(row["scuentacp"]);
                    d.icodemisor = FactoriaConexionSqlServer.getNullableInt(row["icodemisor"]);

                    lineas.Add(d);

                    //Actualizamos el asiento del cobro añadido desde la prevision/linereme
                    int? idprevcobros = FactoriaConexionSqlServer.getNullableInt(row["idprevcobros"]);
                    // Each receipt tied to a prevision gets the new asiento on its linereme and,
                    // through ActualizarAsientoCobroEnBD, on its fracobro and client account; the
                    // prevision is then saved with asientocobro, diariocobro "S" and
                    // yearcontacobro set to ejercicio.
                    if (idprevcobros != null)
                    {
                        linereme linereme = Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, (int)idprevcobros);
                        if (linereme != null)
                        {
                            linereme.asientocobro = numasiento;
                            Modelo.Factorias.Servicios.ServicioRemesas.actualizarLinereme(instancia, numEmpresa, linereme);
                        }

                        prevcobros prev = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, (int)idprevcobros, false);
                        if (prev != null)
                        {
                            // Runs before prev.asientocobro changes, because
                            // ActualizarAsientoCobroEnBD locates the fracobro by the prevision's
                            // current asientocobro.
                            ActualizarAsientoCobroEnBD(instancia, numEmpresa, prev, numasiento, ejercicio, basiento);
                            prev.asientocobro = numasiento;
                            prev.diariocobro = "S";
                            prev.yearcontacobro = ejercicio;
                            FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(instancia, numEmpresa, prev);
                        }
                    }
                }
            }

            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, ejercicio);
            }
            return true;
        }

        public bool EliminarAsientosFactura(string instancia, int numEmpresa, facturas factura)
        {
            try
            {
                // Needs both asiefact and yearcontafac; otherwise it returns false without
                // touching the diario.
                if (factura.asiefact != null && factura.yearcontafac != null)
                {
                    string mensaje;
                    // A null fechaconta makes the cast throw, and the catch below turns that into
                    // false.
                    if (EsDiarioModificable(instancia, numEmpresa, (int)factura.yearcontafac, (DateTime)factura.fechaconta, out mensaje))
                    {
                        FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, (int)factura.asiefact, (int)factura.yearcontafac, true);
                        // Only the in-memory invoice is cleared; saving is left to the caller, as
                        // ModificarDiarioFactura does when re-posting fails.
                        factura.yearcontafac = null;
                        factura.asiefact = null;
                        factura.diario = null;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Every exception becomes false, so a failure and a refusal look the same to
                // callers; ModificarDiarioFactura then skips the re-post.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                return false;
            }
        }

        public int? buscarasiverendiario(string instancia, int numEmpresa, facturas factura)
        {
            try
            {
                // Returns null without a query when asiefact, fechaconta or yearcontafac is
                // missing, e.g. for an invoice never posted or one just cleared by
                // EliminarAsientosFactura.
                if (factura.asiefact != null && factura.fechaconta != null && factura.yearcontafac != null)
                {
                    return FactoriaDAOs.DiarioDaoSqlServer.buscarasiverendiario(instancia, numEmpresa, (int)factura.asiefact, (DateTime?)factura.fechaconta, (int)factura.yearcontafac);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el número de asiento en el diario");
            }
        }

        public int? buscarasiverendiario(string instancia, int numEmpresa, int asiento, int ejercicio)
        {
            try
            {
                // Looks up by asiento and year only, passing null for the date.
                return FactoriaDAOs.DiarioDaoSqlServer.buscarasiverendiario(instancia, numEmpresa, asiento, null, ejercicio);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el número de asiento en el diario");
            }
        }



        #region CUENTAS CONTABLES

        public bool ComprobarCuentasContablesCuenta(string instancia, int numEmpresa, cuencli cuenta, out string mensaje)
        {
            // GASTO needs CtaProvSupl and contpar1; PROVISION, and every type other than GASTO and
            // HONORARIO, needs contpar2 and contpar1; HONORARIO needs nothing and passes. Each
            // account is checked in the plan of dfecha's year, and the first missing one returns
            // its message.
            mensaje = "";
            
            //Comprueba que todas las cuentas existen y si no lo están muestra el mensaje diciendo qué cuenta es la que no existe.
            if (cuenta.stipo == "GASTO")
            {
                if (string.IsNullOrEmpty(cuenta.CtaProvSupl) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.CtaProvSupl, cuenta.dfecha.Year))
                {
                    mensaje = "La cuenta de Suplido " + cuenta.CtaProvSupl + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                    return false;
                }

                if (string.IsNullOrEmpty(cuenta.contpar1) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.contpar1, cuenta.dfecha.Year))
                {
                    mensaje = "La cuenta de contrapartida " + cuenta.contpar1 + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                    return false;
                }
            }
            else if (cuenta.stipo == "PROVISION")
            {
                if (string.IsNullOrEmpty(cuenta.contpar2) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.contpar2, cuenta.dfecha.Year))
                {
                    mensaje = "La cuenta de Provisión " + cuenta.contpar2 + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                    return false;
                }

                if (string.IsNullOrEmpty(cuenta.contpar1) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.contpar1, cuenta.dfecha.Year))
                {
                    mensaje = "La cuenta de contrapartida " + cuenta.contpar1 + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                    return false;
                }
            }
            else if (cuenta.stipo != "PROVISION" && cuenta.stipo != "GASTO" && cuenta.stipo != "HONORARIO")
				{
					if (string.IsNullOrEmpty(cuenta.contpar2) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.contpar2, cuenta.dfecha.Year))
					{
						mensaje = "La cuenta de Provisión " + cuenta.contpar2 + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
						return false;
					}

						if (string.IsNullOrEmpty(cuenta.contpar1) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.contpar1, cuenta.dfecha.Year))
					{
						mensaje = "La cuenta de contrapartida " + cuenta.contpar1 + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
						return false;
					}
				}

			return true;
        }

        /// <summary>
        /// Manda el apunte de una cuenta al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="cuenta"></param>
        /// <param name="configuracion"></param>
        /// <param name="mensaje"></param>
        public int EnviarCuentaADiario(string instancia, int numEmpresa, cuencli cuenta, config configuracion, out string mensaje)
        {
            int num = 0;
            try
            {
                mensaje = "";

                // Refusals in order: already in the diario, linked to an expediente account, a
                // COBRO movement (posted from the cobro instead), and the HONORARIO, DESCUENTO,
                // portes and ANTICIPO types. Each sets mensaje and leaves the count at 0.
                if (Modelo.Factorias.Servicios.ServicioFacturacion.estaEnDiario(cuenta))
                    mensaje = "Ya existe el asiento en el diario.";
                else if (Modelo.Factorias.Servicios.ServicioFacturacion.EsCuencliRelCuenexpe(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha))
                    mensaje = "Es una cuenta relacionada con una cuenta de expediente. No se puede enviar a diario.";
                else if (cuenta.stipo.ToUpper() == "COBRO")
                    mensaje = "No se puede crear un apunte en el diario de esta cuenta. Debe hacerlo directamente desde el cobro.";
                else if (cuenta.stipo.ToUpper() == "HONORARIO" || cuenta.stipo.ToUpper() == "DESCUENTO" || cuenta.stipo.ToLower() == "portes" || cuenta.stipo.ToUpper() == "ANTICIPO")
                    mensaje = "No se puede crear un apunte en el diario de este tipo de cuenta.";
                else
                {
                    // Only GASTO and PROVISION are posted after the checks; any other type that
                    // passes them returns 0. These two tests compare exactly, while the refusals
                    // above compare in upper or lower case.
                    if (EsDiarioModificable(instancia, numEmpresa, cuenta.dfecha.Year, cuenta.dfecha, out mensaje))
                    {
                        if (ComprobarCuentasContablesCuenta(instancia, numEmpresa, cuenta, out mensaje))
                        {
                            if (cuenta.stipo == "GASTO")
                            {
                                CrearApunteGasto(instancia, numEmpresa, cuenta, configuracion, out mensaje);

                                // The Crear methods set mensaje only after writing lines, so a
                                // non-empty mensaje counts as one entry.
                                if (mensaje != "")
                                    num++;
                            }
                            if (cuenta.stipo == "PROVISION")
                            {
                                CrearApunteProvision(instancia, numEmpresa, cuenta, configuracion, out mensaje);

                                if (mensaje != "")
                                    num++;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al enviar cuenta a diario");
            }
            return num;
        }

        public void CrearApunteProvision(string instancia, int numEmpresa, cuencli cuenta, config configuracion, out string mensaje)
        {
            mensaje = "";

            // Posts a provision of fentradas as up to four lines: client debe, contpar2 haber,
            // contpar1 debe, client haber. With bsinasiendobleprovision equal to 1 the two client
            // lines are dropped and only the contpar2/contpar1 pair remains. Amounts come from
            // fentradas and fentradaseuro, 0 when null.
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, cuenta.dfecha.Year);
            int numasiento = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            List<diario> lineas = new List<diario>();

            //si no se exige doble asiento de provisión se mete la línea del cliente
            bool bmetercliente = configuracion.bsinasiendobleprovision != 1;

            // Falls back to the "43" default when the client has no account; it is resolved even
            // when the client lines are not used.
            String cuentacliente = ObtenerCuentaCliente(instancia, numEmpresa, cuenta.icodcli, configuracion);

            diario d;
            if (bmetercliente)
            {
                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 1;
                d.cuentadebe = cuentacliente;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fentradas ?? 0;
                d.importeeuro = cuenta.fentradaseuro ?? 0;
                d.tipo = "D";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);
            }

            d = new diario();
            d.asiento = numasiento;
            d.fecha = cuenta.dfecha;
            if (bmetercliente) d.linea = 2;
            else d.linea = 1;
            d.cuentahaber = cuenta.contpar2;
            d.comentario = cuenta.sdescripcion;
            d.importe = cuenta.fentradas ?? 0;
            d.importeeuro = cuenta.fentradaseuro ?? 0;
            d.tipo = "H";
            d.icodcli = cuenta.icodcli;
            d.codsubusu = cuenta.subusu;
            d.asiver = asiver;
            d.documento = cuenta.documento;
            d.observaciones = cuenta.observaciones;
            lineas.Add(d);

            d = new diario();
            d.asiento = numasiento;
            d.fecha = cuenta.dfecha;
            if (bmetercliente) d.linea = 3;
            else d.linea = 2;
            d.cuentadebe = cuenta.contpar1;
            d.comentario = cuenta.sdescripcion;
            d.importe = cuenta.fentradas ?? 0;
            d.importeeuro = cuenta.fentradaseuro ?? 0;
            d.tipo = "D";
            d.icodcli = cuenta.icodcli;
            d.codsubusu = cuenta.subusu;
            d.asiver = asiver;
            d.documento = cuenta.documento;
            d.observaciones = cuenta.observaciones;
            lineas.Add(d);

            if (bmetercliente)
            {
                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 4;
                d.cuentahaber = cuentacliente;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fentradas ?? 0;
                d.importeeuro = cuenta.fentradaseuro ?? 0;
                d.tipo = "H";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);
            }


            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, cuenta.dfecha.Year);

                cuenta.yearconta = cuenta.dfecha.Year;
                cuenta.asiento = numasiento;
                cuenta.diario = "S";
                // Only the diario fields of the cuencli row are written, keyed by icodcli, linea
                // and dfecha.
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarDatosDiarioEnCuenta(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha, cuenta.diario, (int)cuenta.asiento, (int)cuenta.yearconta);
                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }
        }

        public void CrearApunteGasto(string instancia, int numEmpresa, cuencli cuenta, config configuracion, out string mensaje)
        {
            mensaje = "";

            // Posts a suplido of fsalidas: CtaProvSupl on debe, then, unless bsinasiendoblesuplido
            // is 1, a client haber and client debe pair, then contpar1 on haber. Amounts come from
            // fsalidas and fsalidaseuro, 0 when null.
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, cuenta.dfecha.Year);
            int numasiento = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            List<diario> lineas = new List<diario>();

            //si no se exige doble asiento de suplido se mete la línea del cliente
            bool bmetercliente = configuracion.bsinasiendoblesuplido != 1;

            String cuentacliente = ObtenerCuentaCliente(instancia, numEmpresa, cuenta.icodcli, configuracion);

            diario d = new diario();
            d.asiento = numasiento;
            d.fecha = cuenta.dfecha;
            d.linea = 1;
            d.cuentadebe = cuenta.CtaProvSupl;
            d.comentario = cuenta.sdescripcion;
            d.importe = cuenta.fsalidas ?? 0;
            d.importeeuro = cuenta.fsalidaseuro ?? 0;
            d.tipo = "D";
            d.icodcli = cuenta.icodcli;
            d.codsubusu = cuenta.subusu;
            d.asiver = asiver;
            d.documento = cuenta.documento;
            d.observaciones = cuenta.observaciones;
            lineas.Add(d);

            if (bmetercliente)
            {
                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 2;
                d.cuentahaber = cuentacliente;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fsalidas ?? 0;
                d.importeeuro = cuenta.fsalidaseuro ?? 0;
                d.tipo = "H";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);

                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 3;
                d.cuentadebe = cuentacliente;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fsalidas ?? 0;
                d.importeeuro = cuenta.fsalidaseuro ?? 0;
                // The client-debit line fills cuentadebe and is marked tipo "D".
                d.tipo = "D";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);
            }

            d = new diario();
            d.asiento = numasiento;
            d.fecha = cuenta.dfecha;
            if (bmetercliente) d.linea = 4;
            else d.linea = 2;
            d.cuentahaber = cuenta.contpar1;
            d.comentario = cuenta.sdescripcion;
            d.importe = cuenta.fsalidas ?? 0;
            d.importeeuro = cuenta.fsalidaseuro ?? 0;
            d.tipo = "H";
            d.icodcli = cuenta.icodcli;
            d.codsubusu = cuenta.subusu;
            d.asiver = asiver;
            d.documento = cuenta.documento;
            d.observaciones = cuenta.observaciones;
            lineas.Add(d);

            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, cuenta.dfecha.Year);

                cuenta.yearconta = cuenta.dfecha.Year;
                cuenta.asiento = numasiento;
                cuenta.diario = "S";
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarDatosDiarioEnCuenta(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha, cuenta.diario, (int)cuenta.asiento, (int)cuenta.yearconta);
                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }
        }

        public void CrearApunteVarios(string instancia, int numEmpresa, cuencli cuenta, out string mensaje)
        {
            mensaje = "";

            // Posts a two-line movement between contpar2 and contpar1, as an inflow or an outflow,
            // and stamps the cuencli row like the other cuenta methods.
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, cuenta.dfecha.Year);
            int numasiento = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            List<diario> lineas = new List<diario>();

            diario d;
            bool entradas = false;
            if (cuenta.fentradaseuro == null) entradas = false; //meter lo de salida
            else
            {
                if (cuenta.fsalidaseuro == null) entradas = true; //meter lo de entrada
                else
                {
                    if (cuenta.fentradaseuro != null && cuenta.fentradaseuro > 0) entradas = true;
                    else
                    {
                        if (cuenta.fsalidaseuro != null && cuenta.fsalidaseuro > 0) entradas = false;
                    }
                }
            }

            // The branch is decided here: a non-null fentradas, even 0, posts as an inflow, and a
            // null fentradas as an outflow.
            if (cuenta.fentradas == null) entradas = false; //meter lo de salida
            else entradas = true;//meter lo de entrada

            if (entradas)
            {
                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 1;
                // Inflow: contpar2 on debe, contpar1 on haber, amounts from fentradas and
                // fentradaseuro.
                d.cuentadebe = cuenta.contpar2;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fentradas ?? 0;
                d.importeeuro = cuenta.fentradaseuro ?? 0;
                d.tipo = "D";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);

                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 2;
                d.cuentahaber = cuenta.contpar1;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fentradas ?? 0;
                d.importeeuro = cuenta.fentradaseuro ?? 0;
                d.tipo = "H";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);
            }
            else
            {
                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 1;
                // Outflow reverses the sides: contpar1 on debe, contpar2 on haber, amounts from
                // fsalidas and fsalidaseuro.
                d.cuentadebe = cuenta.contpar1;
                d.comentario = cuenta.sdescripcion;
                d.importe = cuenta.fsalidas ?? 0;
                d.importeeuro = cuenta.fsalidaseuro ?? 0;
                d.tipo = "D";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);

                d = new diario();
                d.asiento = numasiento;
                d.fecha = cuenta.dfecha;
                d.linea = 2;
                d.cuentahaber = cuenta.contpar2;
                d.comentario = cuenta.sdescripcion;
                // The haber line of the outflow branch takes the outflow amounts, which are 0 when
                // they are null.
                d.importe = cuenta.fsalidas ?? 0;
                d.importeeuro = cuenta.fsalidaseuro ?? 0;
                d.tipo = "H";
                d.icodcli = cuenta.icodcli;
                d.codsubusu = cuenta.subusu;
                d.asiver = asiver;
                d.documento = cuenta.documento;
                d.observaciones = cuenta.observaciones;
                lineas.Add(d);
            }


            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, cuenta.dfecha.Year);

                cuenta.yearconta = cuenta.dfecha.Year;
                cuenta.asiento = numasiento;
                cuenta.diario = "S";
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarDatosDiarioEnCuenta(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha, cuenta.diario, (int)cuenta.asiento, (int)cuenta.yearconta);
                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }
        }

        /// <summary>
        /// Same default rule as the prevision overload, taking digigrupo and digisubgrupo from the
        /// passed configuration instead of reloading it: digigrupo 4 and digisubgrupo 5 give "43"
        /// plus 7 zeros.
        /// </summary>
        public string ObtenerCuentaCliente(string instancia, int numEmpresa,int icodcli, config configuracion)
        {
            string ctacliente = "";
            //Obtenemos la cuenta del cliente
            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            ctacliente = cliente.cuencont;
            if (string.IsNullOrEmpty(ctacliente))
                ctacliente = "43" + new string('0', configuracion.digigrupo - 2 + configuracion.digisubgrupo);
            return ctacliente;
        }


        public void ActualizarAsientoCuenta(string instancia, int numEmpresa, cuencli cuenta, config configuracion, out string mensaje)
        {
            try
            {
                // Re-posts a cuencli movement: after the lock and account checks, an existing
                // asiento is deleted and a new GASTO or PROVISION entry is built; other types end
                // with their diario fields cleared. This method opens no transaction scope of its
                // own around the delete and the create.
                mensaje = "";
                if (EsDiarioModificable(instancia, numEmpresa, cuenta.dfecha.Year, cuenta.dfecha, out mensaje))
                {
                    if (ComprobarCuentasContablesCuenta(instancia, numEmpresa, cuenta, out mensaje))
                    {
                        //Eliminamos el asiento anterior
                        if (cuenta.diario == "S")
                        {
                            if (cuenta.asiento != null && cuenta.yearconta != null)
                                FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, (int)cuenta.asiento, (int)cuenta.yearconta, true);
                        }

                        // The new entry takes the next asiento number from
                        // obtenerProximoNumeroAsiento; the deleted number is not reused.
                        if (cuenta.stipo == "GASTO") CrearApunteGasto(instancia, numEmpresa, cuenta, configuracion, out mensaje);
                        else if (cuenta.stipo == "PROVISION") CrearApunteProvision(instancia, numEmpresa, cuenta, configuracion, out mensaje);
                        else
                        {
                            // Types other than GASTO and PROVISION end with no entry: yearconta
                            // and asiento become null, diario becomes empty, and that state is
                            // saved.
                            cuenta.yearconta = null;
                            cuenta.asiento = null;
                            cuenta.diario = "";
                            Modelo.Factorias.Servicios.ServicioFacturacion.actualizarDatosDiarioEnCuenta(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, cuenta.dfecha, cuenta.diario, null, null);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar asiento cuenta en diario");

            }
        }
        /// <summary>
        /// Comprueba que todas las cuentas existen y si no lo están muestra el mensaje diciendo qué cuenta es la que no existe.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="cuenta"></param>
        /// <param name="mensaje"></param>
        /// <returns></returns>
        public bool controlCuentasFR(string instancia, int numEmpresa, contagastos cuenta, out string mensaje)
        {
            // Rules for a contagastos record: ctagasto is always required; UsarCtaAcreedor 1
            // requires ctaacreedor, while 0 or null requires ctacajabanco; UsarFactura 1 requires
            // ctaiva; UsarIrpf 1 requires ctairpf. All accounts are checked in fecha's year and
            // the first missing one returns its message.
            mensaje = "";
            if (string.IsNullOrEmpty(cuenta.ctagasto) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctagasto, cuenta.fecha.Year))
            {
                mensaje = "La cuenta de Gasto " + cuenta.ctagasto + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            if (cuenta.UsarCtaAcreedor != null && cuenta.UsarCtaAcreedor.Value == 1 && (string.IsNullOrEmpty(cuenta.ctaacreedor) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctaacreedor, cuenta.fecha.Year)))
            {
                mensaje = "La cuenta de Acreedor " + cuenta.ctaacreedor + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            // && binds tighter than ||, so this reads as (UsarCtaAcreedor is 0) or
            // (UsarCtaAcreedor is null); any other value, such as 2, requires neither the acreedor
            // nor the caja/banco account.
            if ((cuenta.UsarCtaAcreedor != null && cuenta.UsarCtaAcreedor.Value == 0 || cuenta.UsarCtaAcreedor == null) && (string.IsNullOrEmpty(cuenta.ctacajabanco) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctacajabanco, cuenta.fecha.Year)))
            {
                mensaje = "La cuenta de Caja/Banco " + cuenta.ctacajabanco + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            if (cuenta.UsarFactura != null && cuenta.UsarFactura.Value == 1 && (string.IsNullOrEmpty(cuenta.ctaiva) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctaiva, cuenta.fecha.Year)))
            {
                mensaje = "La cuenta de IVA " + cuenta.ctaiva + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            if (cuenta.UsarIrpf != null && cuenta.UsarIrpf.Value == 1 && (string.IsNullOrEmpty(cuenta.ctairpf) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctairpf, cuenta.fecha.Year)))
            {
                mensaje = "La cuenta de IRPF " + cuenta.ctairpf + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            return true;
        }



        public int EnviarGastosConLineaADiario(string instancia, int numEmpresa, contagastos contagasto, out string mensaje)
        {
            mensaje = "";

            // A record already flagged "S" is refused; otherwise the lock check uses
            // contagasto.ejercicio as the year with fecha as the date, and controlCuentasFR checks
            // the accounts before the entry is built.
            if (contagasto.diario == "S")
                mensaje = "Ya existe el asiento en el diario.";
            else
            {
                if (EsDiarioModificable(instancia, numEmpresa, contagasto.ejercicio, contagasto.fecha, out mensaje))
                {
                    if (controlCuentasFR(instancia, numEmpresa, contagasto, out mensaje))
                    {
                        bool ok = CrearApunteGastosConLin(instancia, numEmpresa, contagasto, out mensaje);
                        if (ok)
                            return 1;
                    }
                }
            }
            return 0;
        }

        private bool CrearApunteGastosConLin(string instancia, int numEmpresa, contagastos contagasto, out string mensaje, int? numasiento = null)
        {
            mensaje = "";


            // For each expense line it adds a gasto debe for the net base, an IVA debe when
            // UsarFactura is 1, an IRPF haber when the row has ctairpf, and a haber for
            // totallineaeuro on ctaacreedor when UsarCtaAcreedor is 1, else on the row's
            // ctacajabanco. Line numbers run 1 to 4 within each expense line, and all lines share
            // one asiento.
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, contagasto.ejercicio);
            int numasientoAux = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            // A numasiento above 0 replaces only asiver, as in the invoice methods.
            if (numasiento.HasValue && numasiento.Value > 0)
                asiver = numasiento.Value;

            List<diario> lineas = new List<diario>();
            diario d;



            List<int> lista = new List<int>();
            lista.Add(contagasto.id);
            DataTable linefact = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.obtenerTodasLineasDeContagastos(instancia, numEmpresa, lista);
            if (linefact != null)
            {
                foreach (DataRow row in linefact.Rows)
                {
                    decimal baseimponible = FactoriaConexionSqlServer.getNullableDecimal(row["baseimponible"]) ?? 0;
                    // The debe is the base minus the line discount: baseimponible 100 and
                    // totaldctoeuro 10 give importeeuro 90 and importe redondear(90 × 0.166386).
                    // Here importeeuro is not rounded.
                    decimal debe = baseimponible - (FactoriaConexionSqlServer.getNullableDecimal(row["totaldctoeuro"]) ?? 0);

                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = contagasto.fecha;
                    d.linea = 1;
                    d.ccaja = contagasto.ccaja;
                    d.cuentadebe = row["ctagasto"].ToString();
                    d.comentario = contagasto.concepto;
                    d.importe = Contabilidad.redondear(debe * (decimal)0.166386);
                    d.importeeuro = debe;
                    d.tipo = "D";
                    if (contagasto.codsubusu != null) d.codsubusu = (int)contagasto.codsubusu;
                    else d.codsubusu = 0;
                    d.asiver = asiver;
                    d.documento = contagasto.documento;
                    d.contrapartida = contagasto.ctaacreedor;

                    // Invoice number and serie are copied onto the gasto line only when
                    // UsarFactura is 1.
                    if (contagasto.UsarFactura != null && contagasto.UsarFactura == 1) 
                    { 
                        d.numfactura = System.Convert.ToInt32(contagasto.numfactura);
                        d.serie = contagasto.serie; 
                    }

                    if (contagasto.icodEmisor != null)
                        d.icodemisor = contagasto.icodEmisor;

                    lineas.Add(d);



                    // Posted only when UsarFactura is 1: ctaiva on debe for totalivaeuro, with the
                    // net amount as baseimp, tipofact "C" and the gasto account in ctahonorario.
                    if (contagasto.UsarFactura != null && contagasto.UsarFactura == 1)
                    {
                        d = new diario();
                        d.asiento = numasientoAux;
                        d.fecha = contagasto.fecha;
                        d.linea = 2;
                        d.ccaja = contagasto.ccaja;
                        d.cuentadebe = row["ctaiva"].ToString();
                        d.comentario = contagasto.concepto;
                        decimal iva = FactoriaConexionSqlServer.getNullableDecimal(row["totalivaeuro"]) ?? 0;
                        d.importe = Contabilidad.redondear(iva * (decimal)0.166386);
                        d.importeeuro = iva;
                        d.tipo = "D";
                        if (contagasto.codsubusu != null) d.codsubusu = (int)contagasto.codsubusu;
                        else d.codsubusu = 0;
                        d.asiver = asiver;
                        d.documento = contagasto.documento;
                        d.numfactura = System.Convert.ToInt32(contagasto.numfactura);
                        d.serie = contagasto.serie;
                        d.baseimp = debe;

                        d.contrapartida = contagasto.ctaacreedor;

                        d.tipofact = "C";
                        d.tipoBs = contagasto.tipoBs;

                        d.ctahonorario = contagasto.ctagasto;

                        if (contagasto.icodEmisor != null)
                            d.icodemisor = contagasto.icodEmisor;

                        d.porimpuesto = FactoriaConexionSqlServer.getNullableDecimal(row["poriva"]) ?? 0;
                        d.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(row["porrecargo"]) ?? 0;

                        lineas.Add(d);
                    }




                    // Added whenever the row has ctairpf, with totalirpfeuro as the amount (0 when
                    // null) and porirpf as the rate.
                    if (!String.IsNullOrEmpty(row["ctairpf"].ToString()))
                    {
                        d = new diario();
                        d.asiento = numasientoAux;
                        d.fecha = contagasto.fecha;
                        d.linea = 3;
                        d.ccaja = contagasto.ccaja;
                        d.cuentahaber = row["ctairpf"].ToString();
                        d.comentario = contagasto.concepto;
                        decimal irpf = FactoriaConexionSqlServer.getNullableDecimal(row["totalirpfeuro"]) ?? 0;
                        d.importe = Contabilidad.redondear(irpf * (decimal)0.166386);
                        d.importeeuro = irpf;
                        d.tipo = "H";
                        if (contagasto.codsubusu != null) d.codsubusu = (int)contagasto.codsubusu;
                        else d.codsubusu = 0;
                        d.asiver = asiver;
                        d.documento = contagasto.documento;
                        d.numfactura = System.Convert.ToInt32(contagasto.numfactura);
                        d.serie = contagasto.serie;
                        d.baseimp = debe;
                        d.porimpuesto = FactoriaConexionSqlServer.getNullableDecimal(row["porirpf"]) ?? 0;
                        d.porrecargo = 0;
                        d.contrapartida = contagasto.ctaacreedor;
                        d.ctahonorario=contagasto.ctagasto;
                        if (contagasto.icodEmisor != null)
                            d.icodemisor = contagasto.icodEmisor;

                        lineas.Add(d);
                    }

                    // UsarCtaAcreedor 1 credits the record's ctaacreedor; any other value credits
                    // the row's own ctacajabanco.
                    if (contagasto.UsarCtaAcreedor != null && contagasto.UsarCtaAcreedor == 1)
                    {
                        d = new diario();
                        d.asiento = numasientoAux;
                        d.fecha = contagasto.fecha;
                        d.linea = 4;
                        d.ccaja = contagasto.ccaja;
                        d.cuentahaber = contagasto.ctaacreedor;
                        d.comentario = contagasto.concepto;
                        decimal totallinea = FactoriaConexionSqlServer.getNullableDecimal(row["totallineaeuro"]) ?? 0;
                        d.importe = Contabilidad.redondear(totallinea * (decimal)0.166386);
                        d.importeeuro = totallinea;
                        d.tipo = "H";
                        if (contagasto.codsubusu != null) d.codsubusu = (int)contagasto.codsubusu;
                        else d.codsubusu = 0;
                        d.asiver = asiver;
                        d.documento = contagasto.documento;
                        if (contagasto.icodEmisor != null)
                            d.icodemisor = contagasto.icodEmisor;



                        lineas.Add(d);
                    }
                    else
                    {
                        d = new diario();
                        d.asiento = numasientoAux;
                        d.fecha = contagasto.fecha;
                        d.linea = 4;
                        d.ccaja = contagasto.ccaja;
                        d.cuentahaber = row["ctacajabanco"].ToString();
                        d.comentario = contagasto.concepto;
                        decimal totallinea = FactoriaConexionSqlServer.getNullableDecimal(row["totallineaeuro"]) ?? 0;
                        d.importe = Contabilidad.redondear(totallinea * (decimal)0.166386);
                        d.importeeuro = totallinea;
                        d.tipo = "H";
                        if (contagasto.codsubusu != null) d.codsubusu = (int)contagasto.codsubusu;
                        else d.codsubusu = 0;
                        d.asiver = asiver;
                        d.documento = contagasto.documento;
                        if (contagasto.icodEmisor != null)
                            d.icodemisor = contagasto.icodEmisor;
                        lineas.Add(d);
                    }


                }
            }



            //Una vez generados los datos creamos los registros y marcamos los asientos si es necesario
            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, contagasto.ejercicio);
                // Only asiento and diario are set on the record before actualizarContagastos saves
                // it.
                contagasto.asiento = numasientoAux;
                contagasto.diario = "S";
                Modelo.Factorias.Servicios.ServicioFacturacionRecibida.actualizarContagastos(instancia, numEmpresa, contagasto);

                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }

            return false;
        }
        #endregion

        #region CUENTAS CONTABLES SUPLIDOS PROVEEDORES

        /// <summary>
        /// Comprueba que todas las cuentas existen y si no lo están muestra el mensaje diciendo qué cuenta es la que no existe.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="cuenta"></param>
        /// <param name="mensaje"></param>
        /// <returns></returns>
        public bool controlCuentasSuplidoProveedor(string instancia, int numEmpresa, prevpain cuenta, out string mensaje)
        {
            // Uses fecharealizada's year when set, else fecha's, the same choice
            // EnviarSuplidoProveedorADiario and CrearApunteSulidoProveedor make, so the plan
            // checked is the plan posted to. Both ctaacrcli and ctacajban are required.
            mensaje = "";

            int anhoContable = 0;
            if (cuenta.fecharealizada.HasValue)
                anhoContable = cuenta.fecharealizada.Value.Year;
            else
                anhoContable = cuenta.fecha.Year;

            if (string.IsNullOrEmpty(cuenta.ctaacrcli) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctaacrcli, anhoContable))
            {
                mensaje = "La cuenta " + cuenta.ctaacrcli + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }
            if (string.IsNullOrEmpty(cuenta.ctacajban) || !ExisteCuentaContable(instancia, numEmpresa, cuenta.ctacajban, anhoContable))
            {
                mensaje = "La cuenta " + cuenta.ctacajban + " no existe en el plan de cuentas. Necesita darla de alta o configurar otra cuenta.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Manda un suplido de pago de proveedor a los prevpain en la fecha indicada al diario.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevpain"></param>
        /// <param name="mensaje"></param>
        public void EnviarSuplidoProveedorADiario(string instancia, int numEmpresa, prevpain prevpain, out string mensaje)
        {
            mensaje = "";

            //- Ya tiene asiento generado
            if (prevpain.contabilizado == 1)
                mensaje = "Ya existe el asiento en el diario.";
            else
            {
                // contabilizado 1 was refused above; here the date used for the lock check is
                // fecharealizada when set, else fecha, and its year is the accounting year.
                int anhoContable = 0;
                DateTime fechaPrevision;
                if (prevpain.fecharealizada.HasValue)
                {
                    anhoContable = prevpain.fecharealizada.Value.Year;
                    fechaPrevision = prevpain.fecharealizada.Value;
                }
                else
                {
                    anhoContable = prevpain.fecha.Year;
                    fechaPrevision = prevpain.fecha;
                }

                if (EsDiarioModificable(instancia, numEmpresa, anhoContable, fechaPrevision, out mensaje))
                {
                    if (controlCuentasSuplidoProveedor(instancia, numEmpresa, prevpain, out mensaje))
                    {
                        CrearApunteSulidoProveedor(instancia, numEmpresa, prevpain, out mensaje);
                    }
                }
            }
        }


        /// <summary>
        /// Two balancing lines for total: ctaacrcli on debe and ctacajban on haber, both with
        /// itipocp 3. A null total posts as 0. The prevpain is then stamped with yearconta, asiento
        /// and contabilizado 1 and saved.
        /// </summary>
        private void CrearApunteSulidoProveedor(string instancia, int numEmpresa, prevpain prevpain, out string mensaje, int? numasiento = null)
        {
            mensaje = "";

            int anhoContable = 0;
            if (prevpain.fecharealizada.HasValue) anhoContable = prevpain.fecharealizada.Value.Year;
            else anhoContable = prevpain.fecha.Year;
            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, anhoContable);
            int numasientoAux = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            if (numasiento.HasValue && numasiento.Value > 0)
                asiver = numasiento.Value;

            List<diario> lineas = new List<diario>();

            diario d = new diario();
            d.asiento = numasientoAux;
            if (prevpain.fecharealizada.HasValue) d.fecha = prevpain.fecharealizada.Value; else d.fecha = prevpain.fecha;
            d.linea = 1;
            d.cuentadebe = prevpain.ctaacrcli;
            d.comentario = prevpain.concepto;
            d.importe = Contabilidad.redondear(prevpain.total ?? (decimal)0.000);
            d.importeeuro = prevpain.total ?? 0;
            d.tipo = "D";
            d.codsubusu = prevpain.codsubusu;
            d.asiver = asiver;

            // formacp and cuentacp are filled only when the source value is non-empty, so an empty
            // value leaves the diario default.
            if (!string.IsNullOrEmpty(prevpain.formapago)) d.formacp = prevpain.formapago;
            d.itipocp = 3;
            if (!string.IsNullOrEmpty(prevpain.ctacajban)) d.cuentacp = prevpain.ctacajban;

            lineas.Add(d);

            d = new diario();
            d.asiento = numasientoAux;
            if (prevpain.fecharealizada.HasValue) d.fecha = prevpain.fecharealizada.Value; else d.fecha = prevpain.fecha;
            d.linea = 2;
            d.cuentahaber = prevpain.ctacajban;
            d.comentario = prevpain.concepto;
            d.importe = Contabilidad.redondear(prevpain.total ?? (decimal)0.000);
            d.importeeuro = prevpain.total ?? 0;
            d.tipo = "H";
            d.codsubusu = prevpain.codsubusu;
            d.asiver = asiver;
            if (!string.IsNullOrEmpty(prevpain.formapago)) d.formacp = prevpain.formapago;
            d.itipocp = 3;
            if (!string.IsNullOrEmpty(prevpain.ctacajban)) d.cuentacp = prevpain.ctacajban;

            lineas.Add(d);

            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, anhoContable);

                // contabilizado 1 is the flag EnviarSuplidoProveedorADiario checks to refuse a
                // second posting.
                prevpain.yearconta = anhoContable;
                prevpain.asiento = numasientoAux;
                prevpain.contabilizado = 1;
                Modelo.Factorias.Servicios.ServicioFacturacionRecibida.actualizarPrevpain(instancia, numEmpresa, prevpain);
                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }
        }

        #endregion

        /// <summary>
        /// Follows idalcobro to another prevision and, when that one has an impagado recorded
        /// (invoice, sub-user, line and date set), writes the given asiento into asientocobimp of
        /// its fradevol. A null asientoimpagado is searched as 0.
        /// </summary>
        private void ActualizarAsientoCobImpEnFradevol(string instancia, int numEmpresa, int idalcobro, int asientocobimp)
        {
            prevcobros p = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, idalcobro, false);
            if (p != null && p.inumfactura != null && p.subusufact != null && p.lineaimpagado != null && p.fechaimpagado != null)
            {
                fradevol fradevol = Modelo.Factorias.Servicios.ServicioCobros.buscarFradevol(instancia, numEmpresa, (int)p.yearfact, (int)p.inumfactura, (int)p.subusufact, (DateTime)p.fechaimpagado, (int)(p.asientoimpagado ?? 0), (int)p.lineaimpagado, p.serie);

                if (fradevol != null)
                {
                    fradevol.asientocobimp = asientocobimp;
                    Modelo.Factorias.Servicios.ServicioCobros.actualizarFradevol(instancia,numEmpresa, fradevol);
                }
            }
        }


        /// <summary>
        /// Busca el registro del fracobro correspondiente a la previsión y actualiza el asiento junto con la cuenta en cuencli
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevcobros"></param>
        /// <param name="asiento"></param>
        /// <param name="ejercicio"></param>
        /// <param name="basiento"></param>
        private void ActualizarAsientoCobroEnBD(string instancia, int numEmpresa, prevcobros prevcobros, int asiento, int ejercicio, bool basiento = true)
        {
            // Only invoice-backed previsions with all key fields set are handled; others are
            // skipped without error. The fracobro is found by the prevision's current asientocobro
            // (0 when null), so callers run this before overwriting asientocobro.
            if (prevcobros.factura == 1 && prevcobros.fechacobro != null && prevcobros.lineacobro != null && prevcobros.yearfact != null && prevcobros.inumfactura != null && prevcobros.subusufact != null)
            {
                fracobro fracobro = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa, (int)prevcobros.yearfact, (int)prevcobros.inumfactura, (int)prevcobros.subusufact, (DateTime)prevcobros.fechacobro, prevcobros.asientocobro ?? 0, (int)prevcobros.lineacobro, prevcobros.serie, basiento);
                if (fracobro != null)
                    ActualizarAsientoCobroEnBD(instancia, numEmpresa, prevcobros, fracobro, asiento, ejercicio, basiento);
            }
        }

        /// <summary>
        /// Actualiza el asiento y año de asiento en la cuenta y en el fracobro según el registro del diario que se ha creado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevcobros"></param>
        /// <param name="fracobro"></param>
        /// <param name="asiento"></param>
        /// <param name="ejercicio"></param>
        /// <param name="basiento"></param>
        private void ActualizarAsientoCobroEnBD(string instancia, int numEmpresa, prevcobros prevcobros, fracobro fracobro, int asiento, int ejercicio, bool basiento = true)
        {
            // The client account is found from fracobro before fracobro's asiento changes.
            cuencli cuenta = Modelo.Factorias.Servicios.ServicioCobros.obtenerCuentaDeCobro(instancia, numEmpresa, fracobro, basiento);
            if (cuenta != null)
            {
                cuenta.asiento = asiento;
                cuenta.yearconta = ejercicio;
                cuenta.diario = "S";
                FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
            }

            // asientoold is passed with the other identifying fields, so the row is located by its
            // current asiento while the object carries the new one.
            int asientoold = fracobro.asiento;
            fracobro.asiento = asiento;
            fracobro.yearconta = ejercicio;
            // fracobro.diario is a char here, set to 'S', while the other records use the string
            // "S".
            fracobro.diario = 'S';
            FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa, fracobro.yearfact, fracobro.inumfactura, fracobro.codsubusu, fracobro.serie, fracobro.fecha, asientoold, fracobro.linea, fracobro, basiento);

            // When this cobro is linked through idalcobro, the fradevol of the linked prevision's
            // impagado gets the same asiento as asientocobimp.
            if (prevcobros.idalcobro != null)
                ActualizarAsientoCobImpEnFradevol(instancia, numEmpresa, (int)prevcobros.idalcobro, asiento);
        }


		/// <summary>
		/// Busca número de asiento sin contrapartida.
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="ejercicio"></param>

		public DataTable obtenerAsientoSinContrapartida(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				// Same log-and-rethrow pattern; here the log call also receives instancia.
				return FactoriaDAOs.DiarioDaoSqlServer.obtenerAsientoSinContrapartida(instancia, numEmpresa, ejercicio);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerAsientoSinContrapartida");
			}
		}


		/// <summary>
		/// Collapses the tax groups into one entry per service account by summing baseimp: groups
		/// (account A, base 100) and (account A, base 50) become one entry (A, 150). Each account
		/// is added only when not found, so it appears at most once and the inner loop adds to a
		/// single entry.
		/// </summary>
		private List<datoslineahono> obtenerDatosLineaHono(List<datosfacturadiario> linDiarioIvaIrpf)
        {
            List<datoslineahono> linDiarioHon = new List<datoslineahono>();

            foreach (datosfacturadiario lineaIvaIrpf in linDiarioIvaIrpf)
            {
                datoslineahono datosLineaHon = new datoslineahono();
                datosLineaHon.ctaservart = lineaIvaIrpf.ctaservart;
                datosLineaHon.baseimp = lineaIvaIrpf.baseimp;
                // Si hay una cta de honorarios repetida, se le suma el parcial al anterior
                bool encontrada = false;
                foreach (datoslineahono linea in linDiarioHon)
                {
                    if (linea.ctaservart == lineaIvaIrpf.ctaservart)
                    {
                        linea.baseimp += lineaIvaIrpf.baseimp;
                        encontrada = true;
                    }
                }
                if (!encontrada)
                    linDiarioHon.Add(datosLineaHon);
            }

            return linDiarioHon;
        }

        /// <summary>
        /// Groups HONORARIO rows by IVA account, IRPF account, service account (ctahono when the
        /// row has none) and line discount, summing totaleuro; the first row of each group supplies
        /// its rates and invoice discount. Each group then gets a base derived from its total, IVA
        /// and IRPF on the discounted base, and a base recomputed from the total and both rounded
        /// taxes.
        /// </summary>
        private List<datosfacturadiario> obtenerDatosAsientosFactura(DataTable linefacthonorarios, string ctahono)
        {
            int porcentaje = 100;
            List<datosfacturadiario> lineasDiario = new List<datosfacturadiario>();

            //Obtencion del TOTAL Y R.E. de las lineas de facturacion >Los guardo en listas de tipo honorario
            foreach (DataRow row in linefacthonorarios.Rows)
            {
                string ctaiva = FactoriaConexionSqlServer.getNullableString(row["ctaiva"]);
                string ctairpf = FactoriaConexionSqlServer.getNullableString(row["ctairpf"]);
                decimal iva = FactoriaConexionSqlServer.getNullableDecimal(row["iva"]) ?? 0;
                decimal irpf = FactoriaConexionSqlServer.getNullableDecimal(row["irpf"]) ?? 0;
                decimal dcto = FactoriaConexionSqlServer.getNullableDecimal(row["dcto"]) ?? 0;
                decimal totaleuro = FactoriaConexionSqlServer.getNullableDecimal(row["totaleuro"]) ?? 0;
                string ctaservart = FactoriaConexionSqlServer.getNullableString(row["ctaservart"]);
                decimal totalivaeuro = FactoriaConexionSqlServer.getNullableDecimal(row["totalivaeuro"]) ?? 0;
                decimal totalirpfeuro = FactoriaConexionSqlServer.getNullableDecimal(row["totalirpfeuro"]) ?? 0;
                decimal dtoLinea = FactoriaConexionSqlServer.getNullableDecimal(row["dctolinea"]) ?? 0;
                datosfacturadiario lineaFactura = new datosfacturadiario();

                lineaFactura.ctaiva = ctaiva;
                lineaFactura.ctairpf = ctairpf;
                lineaFactura.iva = iva;
                lineaFactura.irpf = irpf;
                lineaFactura.dcto = dcto;
                lineaFactura.TotalEuro = totaleuro;

                // The fallback to ctahono makes rows with no service account group together with
                // rows that name ctahono explicitly, matching the test in the grouping loop below.
                if (!string.IsNullOrEmpty(ctaservart))
                    lineaFactura.ctaservart = ctaservart;
                else
                    lineaFactura.ctaservart = ctahono;

                lineaFactura.DctoLinea = dtoLinea;

                lineaFactura.TotalIrpfEuro = 0;
                lineaFactura.TotalIvaEuro = 0;
                lineaFactura.baseimp = 0;


                //Busqueda en lineasDiario de lineas que coincidan para sumarlas
                bool encontrado = false;
                foreach (datosfacturadiario clinea in lineasDiario)
                {
                    // Rows that differ only in their iva, irpf or dcto values still merge when
                    // accounts and line discount match, and the merged group keeps the first row's
                    // rates.
                    if (clinea.ctaiva == ctaiva && clinea.ctairpf == ctairpf 
                        && ((!string.IsNullOrEmpty(ctaservart) && clinea.ctaservart == ctaservart) || (string.IsNullOrEmpty(ctaservart) && clinea.ctaservart == ctahono))
                        && clinea.DctoLinea == dtoLinea)
                    {
                        clinea.TotalEuro += totaleuro;
                        encontrado = true;
                    }
                }
                if (!encontrado)
                    lineasDiario.Add(lineaFactura);

            }

            //Calculos de los impuestos por linea de honorario
            foreach (datosfacturadiario clineaHon in lineasDiario)
            {
            
                // The starting base comes from ObtenerBaseImpPorTotales, using the group's total,
                // rates and both discounts.
                clineaHon.baseimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales((decimal)clineaHon.TotalEuro, (decimal)(clineaHon.iva ?? 0), (decimal)(clineaHon.irpf ?? 0), (decimal)(clineaHon.dcto ?? 0), (decimal)(clineaHon.DctoLinea ?? 0));
                if (clineaHon.DctoLinea != 0)
                {
                    // With a line discount the two discounts compound: if the derived base is
                    // 1000, DctoLinea 10 and dcto 5 give dctolinea 100 and totalDcto 100 + 900 ×
                    // 0.05 = 145, so IVA 21 is taken on 855, giving 179.55.
                    decimal dctolinea = (decimal)(clineaHon.baseimp * ((clineaHon.DctoLinea ?? 0) / 100));
                    decimal totalDcto = (decimal)(dctolinea + (clineaHon.baseimp - dctolinea) * ((clineaHon.dcto ?? 0) / 100));

                    clineaHon.TotalIvaEuro = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(clineaHon.baseimp - totalDcto) * (decimal?)((clineaHon.iva ?? 0) / porcentaje));
                    clineaHon.TotalIrpfEuro = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(clineaHon.baseimp - totalDcto) * (decimal?)((clineaHon.irpf ?? 0) / porcentaje));
                    clineaHon.baseimp= Modelo.Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales((decimal)clineaHon.TotalEuro, (decimal)clineaHon.TotalIvaEuro, (decimal)clineaHon.TotalIrpfEuro,0);
                }
                else
                {
                    // Without a line discount only dcto applies: a base of 1000 with dcto 5 leaves
                    // 950, so IVA 21 gives 199.50 and IRPF 15 gives 142.50.
                    clineaHon.TotalIvaEuro = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(clineaHon.baseimp - ((clineaHon.baseimp ?? 0) * ((clineaHon.dcto ?? 0) / porcentaje))) * (decimal?)((clineaHon.iva ?? 0) / porcentaje));
                    clineaHon.TotalIrpfEuro = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(clineaHon.baseimp - ((clineaHon.baseimp ?? 0) * ((clineaHon.dcto ?? 0) / porcentaje))) * (decimal?)((clineaHon.irpf ?? 0) / porcentaje));
                    //Calculo de la Base imponible
                    clineaHon.baseimp = Modelo.Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales((decimal)clineaHon.TotalEuro, (decimal)clineaHon.TotalIvaEuro, (decimal)clineaHon.TotalIrpfEuro,0);
                }
            }
            return lineasDiario;
        }





        /// <summary>
        /// Same lead lines as CrearAsientosFactura (provisions, suplidos, client total), but IRPF,
        /// honorario and IVA lines come from grouped totals built by obtenerDatosAsientosFactura
        /// and obtenerDatosLineaHono. Order: provisions, suplidos, client, IRPF groups,
        /// service-account bases, IVA groups. Stamping and the asiver override match the
        /// line-by-line method.
        /// </summary>
        public void CrearApunteDiarioFacturaPorTotales(string instancia, int numEmpresa, facturas factura, out string mensaje, int? numasiento)
        {
            mensaje = "";

            List<Tuple<int, int>> numasientos = obtenerProximoNumeroAsiento(instancia, numEmpresa, factura.fechaconta.Value.Year);
            int numasientoAux = numasientos[0].Item1;
            int asiver = numasientos[0].Item2;

            // A numasiento above 0 replaces only asiver, as in CrearAsientosFactura.
            if (numasiento.HasValue && numasiento.Value > 0)
                asiver = numasiento.Value;

            List<diario> lineas = new List<diario>();
            diario d;

            // - las cuentas de provisiones que acumulan el total provision/suplido de todas las lineas
            DataTable linefactprov = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaTipoCuentaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, "PROVISION");
            if (linefactprov != null)
            {
                foreach (DataRow row in linefactprov.Rows)
                {
                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    d.cuentadebe = row["ctaprovsupl"].ToString();
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    d.importe = FactoriaConexionSqlServer.getNullableDecimal(row["entrada"]) ?? 0;
                    d.importeeuro = FactoriaConexionSqlServer.getNullableDecimal(row["entradaeuro"]) ?? 0;
                    d.tipo = "D";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    lineas.Add(d);
                }
            }

            //SUPLIDOS
            DataTable linefactprovsalida = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaTipoCuentaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, "GASTO");

            if (linefactprovsalida != null)
            {
                foreach (DataRow row in linefactprovsalida.Rows)
                {
                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    d.cuentahaber = row["ctaprovsupl"].ToString();
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    d.importe = FactoriaConexionSqlServer.getNullableDecimal(row["salida"]) ?? 0;
                    d.importeeuro = FactoriaConexionSqlServer.getNullableDecimal(row["salidaeuro"]) ?? 0;
                    d.tipo = "H";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    lineas.Add(d);
                }
            }



            //HONORARIO
            DataTable linefacthonorarios = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaTipoCuentaFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, "HONORARIO");

            // - las cuentas de honorarios:
            //      - la del cliente con el importe q es el total definitivo de la factura
            d = new diario();
            d.asiento = numasientoAux;
            d.fecha = (DateTime)factura.fechaconta;
            d.ccaja = factura.ccaja;
            d.cuentadebe = factura.cueconcli;
            d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
            d.importe = factura.Total;
            d.importeeuro = factura.TotalEuro;
            d.tipo = "D";
            d.icodcli = factura.inumexp;
            d.codsubusu = factura.codsubusu;
            d.asiver = asiver;
            d.fechaabonada = factura.fechaabonada;
            d.refabonada = factura.refabonada;
            d.icodemisor = factura.icodEmisor;
            lineas.Add(d);

            // One set of grouped, recomputed bases drives the IRPF and IVA lines, and through
            // obtenerDatosLineaHono the honorario lines too.
            List<datosfacturadiario> linDiarioIvaIrpf = obtenerDatosAsientosFactura(linefacthonorarios,factura.ctahono);
            List<datoslineahono> linDiarioHon = obtenerDatosLineaHono(linDiarioIvaIrpf);



            //      - la de irpf con el total de las líneas de la factura en la q tengan cta de irpf
            if (factura.TotalIrpfeuro != null && factura.TotalIrpfeuro != 0)
            {
                foreach (datosfacturadiario linea in linDiarioIvaIrpf)
                {

                    // Runs only when the invoice has a non-zero TotalIrpfeuro; a group then posts
                    // an IRPF line when it has an IRPF account, a non-zero IRPF amount or a
                    // non-zero IRPF rate.
                    if (!string.IsNullOrEmpty(linea.ctairpf) || (linea.TotalIrpfEuro != null && (decimal)linea.TotalIrpfEuro != 0) || (linea.irpf != null && (decimal)linea.irpf != 0))
                    {
                        d = new diario();
                        d.asiento = numasientoAux;
                        d.fecha = (DateTime)factura.fechaconta;
                        d.ccaja = factura.ccaja;
                        d.cuentadebe = linea.ctairpf;
                        d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                        d.importe = Contabilidad.redondear((linea.TotalIrpfEuro ?? 0) * (decimal)0.166386);
                        d.importeeuro = Modelo.Conversores.Contabilidad.redondearEuros(linea.TotalIrpfEuro);
                        d.tipo = "D";
                        d.icodcli = factura.inumexp;
                        d.codsubusu = factura.codsubusu;
                        d.asiver = asiver;
                        d.numfactura = factura.inumfactura;
                        d.serie = factura.serie;
                        d.baseimp = linea.baseimp;
                        d.porimpuesto = linea.irpf;
                        d.porrecargo = 0;
                        d.contrapartida = factura.cueconcli;
                        d.ctahonorario = linea.ctaservart;
                        d.fechaabonada = factura.fechaabonada;
                        d.refabonada = factura.refabonada;
                        d.icodemisor = factura.icodEmisor;
                        lineas.Add(d);
                    }
                }
            }

            //      - la de honorarios con la base imponible de cada cuenta de servicio
            if ((decimal?)factura.totalderechoseuro - (decimal?)factura.TotalDctoEuro != 0)
            {
                // Runs when totalderechoseuro minus TotalDctoEuro is not 0; a null on either side
                // makes the difference null, and null != 0 is true, so the lines are then posted
                // too.
                foreach (datoslineahono linea in linDiarioHon)
                    {
                            d = new diario();
                            d.asiento = numasientoAux;
                            d.fecha = (DateTime)factura.fechaconta;
                            d.ccaja = factura.ccaja;
                            d.cuentahaber = linea.ctaservart;
                            d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                            d.importe = Contabilidad.redondear((linea.baseimp ?? 0) * (decimal)0.166386);
                            d.importeeuro = Contabilidad.redondearEuros(linea.baseimp);
                            d.tipo = "H";
                            d.icodcli = factura.inumexp;
                            d.codsubusu = factura.codsubusu;
                            d.asiver = asiver;
                            d.numfactura = factura.inumfactura;
                            d.serie = factura.serie;
                            d.contrapartida = factura.cueconcli;
                            d.fechaabonada = factura.fechaabonada;
                            d.refabonada = factura.refabonada;
                            d.icodemisor = factura.icodEmisor;
                            lineas.Add(d);
                    }
                }

            //IVA posibles recargos y debe ir por separado en el asiento
            foreach (datosfacturadiario linea in linDiarioIvaIrpf)
            {
                // Every group with a TotalIvaEuro value posts an IVA line, even when that value is
                // 0, always with tipofact "V".
                if (linea.TotalIvaEuro != null)
                {
                    d = new diario();
                    d.asiento = numasientoAux;
                    d.fecha = (DateTime)factura.fechaconta;
                    d.ccaja = factura.ccaja;
                    d.cuentahaber = linea.ctaiva;
                    d.comentario = "Factura:" + factura.serie + factura.inumfactura + " " + factura.nombrecli;
                    d.importe = Contabilidad.redondear((decimal)(linea.TotalIvaEuro ?? 0) * (decimal)0.166386);
                    d.importeeuro = Contabilidad.redondearEuros(linea.TotalIvaEuro);
                    d.tipo = "H";
                    d.icodcli = factura.inumexp;
                    d.codsubusu = factura.codsubusu;
                    d.asiver = asiver;
                    d.numfactura = factura.inumfactura;
                    d.serie = factura.serie;
                    d.baseimp = linea.baseimp;
                    d.contrapartida = factura.cueconcli;
                    d.ctahonorario = linea.ctaservart;
                    d.tipoBs = factura.tipoBs;
                    d.tipofact = "V";
                    d.fechaabonada = factura.fechaabonada;
                    d.refabonada = factura.refabonada;
                    d.icodemisor = factura.icodEmisor;
                    d.idtipofact = factura.idtipofact;
                    d.idtiporect = factura.idtiporect;
                    lineas.Add(d);


                    // porimpuesto and porrecargo are set after d was added, which works because
                    // the list holds the same object and is only written later. With a tipoiva row
                    // flagged recargo both rates come from that row; otherwise, or with no row,
                    // the group's iva is used and porrecargo is 0.
                    DataRow dr = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, factura.fechaconta.Value.Year, linea.ctaiva);
                    if (dr != null)
                    {
                        decimal porimpuesto = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(dr["iva"]) ?? 0);
                        bool recargo = FactoriaConexionSqlServer.getNullableBool(dr["recargo"]) ?? false;
                        if (recargo)
                        {
                            d.porimpuesto = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(dr["iva"]) ?? 0);
                            d.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(dr["recequ"]) ?? 0);
                        }
                        else
                        {
                            d.porimpuesto = linea.iva;
                            d.porrecargo = 0;
                        }
                    }
                    else
                    {
                        d.porimpuesto = linea.iva;
                        d.porrecargo = 0;
                    }

                }
            }



            //Una vez generados los datos creamos los registros y marcamos los asientos si es necesario
            if (lineas.Count > 0)
            {
                foreach (diario l in lineas)
                    creardiario(instancia, numEmpresa, l, factura.fechaconta.Value.Year);

                // Stamping matches CrearAsientosFactura, so EliminarAsientosFactura and
                // buscarasiverendiario find entries from either method the same way.
                factura.yearcontafac = factura.fechaconta.Value.Year;
                factura.asiefact = numasientoAux;
                factura.diario = "S";
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie, factura);
                mensaje = "Se ha generado el apunte en el diario correctamente.";
            }

        }
    }
}
