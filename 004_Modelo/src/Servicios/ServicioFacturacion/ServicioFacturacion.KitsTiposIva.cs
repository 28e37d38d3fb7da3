/*
 * Exposes billing-service operations that mostly forward to data-access objects: proformas with
 * attachments, kits and fabricated kits, IVA and IRPF types, invoice and rectification types,
 * client free fields, and the accounting-account configuration. Most wrappers log the full
 * exception and throw a new exception with a fixed Spanish message. Some logic runs here instead
 * of in a DAO: checking stock of fabricated kits for a proforma, padding account codes, recreating
 * stock movements when invoice lines tied to exonerated accounts or opportunities are removed,
 * writing invoice attachment files, and backing a taxable base out of a gross total. Kit, IVA and
 * configuration calls go through static FactoriaDAOs members, while proforma, invoice and account
 * lookups use the class's own DAO fields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Conversores;
using System.IO;
using System.Management.Instrumentation;
using static Modelo.Entidades.propiedadesAdjun;
using System.Linq;
using MySql.Data.MySqlClient;
using Modelo.DAOs;
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.ProformasDao;
using Modelo.DAOs.FacturasDao;
using Modelo.Logs;
using Modelo.DAOs.Factorias;


namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        #region Proformas
        /// <summary>
        /// Forwards to proformasDao. On failure it logs the full exception text with the instancia
        /// and throws a new Exception that carries only a fixed message, so the original type and
        /// stack trace survive only in the log. The other try/catch wrappers here follow the same
        /// pattern.
        /// </summary>
        public System.Data.DataTable obtenerProformasConAdjuntos(string instancia, int numEmpresa, int tipoprof)
        {
            try
            {
                return proformasDao.obtenerProformasConAdjuntos(instancia, numEmpresa, tipoprof);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al recuperar número de adjuntos de proformas");
            }
        }
        #endregion Proformas
        #region Kits

        /// <summary>
        /// Create, update, delete and find for kits all go through the static KitsDaoSqlServer.
        /// crearKits returns the DAO's int result unchanged, and each failure becomes a generic
        /// message naming the operation.
        /// </summary>
        public int crearKits(string instancia, int numEmpresa, kits kits)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.crearKits(instancia, numEmpresa, kits);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear kits");
            }
        }

        public 	void actualizarKits(string instancia, int numEmpresa, kits kits)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.actualizarKits(instancia, numEmpresa,kits);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar kits");
            }
        }

        public void eliminarKits(string instancia, int numEmpresa, int id)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.eliminarKits(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar kits");
            }

        }

        public kits buscarKits(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.buscarKits(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar kits");
            }
        }
        #endregion	

        #region Kitsfabric
        /// <summary>
        /// Create, update, delete and find for fabricated kits, using the same KitsDaoSqlServer
        /// instance and the same log-then-rethrow pattern as the kit wrappers above.
        /// </summary>
        public int crearKitsfabric(string instancia, int numEmpresa, kitsfabric kitsfabric)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.crearKitsfabric(instancia, numEmpresa, kitsfabric);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear kitsfabric");
            }
        }

        public void actualizarKitsfabric(string instancia, int numEmpresa, kitsfabric kitsfabric)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.actualizarKitsfabric(instancia, numEmpresa, kitsfabric);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar kitsfabric");
            }
        }

        public void eliminarKitsfabric(string instancia, int numEmpresa, int id)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.eliminarKitsfabric(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar kitsfabric");
            }
        }

        public kitsfabric buscarKitsfabric(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.buscarKitsfabric(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar kitsfabric");
            }
        }


        /// <summary>
        /// Busca los kits fabricados no utilizados en proformas vivas
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idKit"></param>
        /// <param name="idAlmacen"></param>
        /// <returns></returns>
        private int obtenerNumeroKitsFabricadosDisponibles(string instancia, int numEmpresa, int idKit, int idAlmacen)
        {
            // The only caller shown is hayKitsDisponibles. A failure here is logged once in this
            // method and again by hayKitsDisponibles, which replaces this message with its own.
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.obtenerNumeroKitsFabricadosDisponibles(instancia, numEmpresa, idKit, idAlmacen);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener numero de kits fabricados disponibles");
            }
        }

        /// <summary>
        /// Compares the units a line needs with the fabricated kits of that kit and warehouse that
        /// the DAO reports as available. When the line already reserved some units of the same kit
        /// in the same warehouse, those units are added back before the comparison.
        /// </summary>
        private bool hayKitsDisponibles(string instancia, int numEmpresa, int id, int idalmacen, int idKitOrigen, int idalmacenOrigen, double numunidadesNecesarias, double numdisponiblesUtilizadas)
        {
            // Both locals are overwritten before use; the initial values only satisfy definite
            // assignment.
            bool disponibles = false;
            int numkitdisponibles = 0;

            try
            {
                numkitdisponibles = obtenerNumeroKitsFabricadosDisponibles(instancia, numEmpresa, id, idalmacen);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si hay kits disponibles ");
            }

            // Example: 5 units needed, 3 already used by this line for the same kit and warehouse,
            // 2 available. 5 - 3 = 2 <= 2, so the result is true. With a different kit, or with
            // numdisponiblesUtilizadas = 0, the check is 5 <= 2, which is false.
            if (numdisponiblesUtilizadas != 0 && id == idKitOrigen && idalmacen == idalmacenOrigen) //si el kit es el mismo que el actual y estamos recalculando un nº de unidades usadas anteriormente
                //restamos las unidades utilizadas por la línea en cuestión
                disponibles = ((numunidadesNecesarias - numdisponiblesUtilizadas) <= numkitdisponibles);
            else disponibles = (numunidadesNecesarias <= numkitdisponibles);

            return disponibles;

        }

        /// <summary>
        /// One of three kit-usage lookups, each returning a DataTable. They are scoped by a single
        /// proforma, by client name, or by expediente number and year.
        /// </summary>
        private System.Data.DataTable obtenerKitsUsadosEnProforma(string instancia, int numEmpresa, proforma proforma)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.obtenerKitsUsadosEnProforma(instancia, numEmpresa, proforma);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);     
                throw new Exception("Error al obtener kits usados en proforma ");
            }
        }

        private System.Data.DataTable obtenerKitsUsadosEnTodasProformasDeCliente(string instancia, int numEmpresa, string snombrecli)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.obtenerKitsUsadosEnTodasProformasDeCliente(instancia, numEmpresa, snombrecli);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener kits usados en las proformas del cliente ");
            }
        }

        private System.Data.DataTable obtenerKitsUsadosEnTodasProformasExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.KitsDaoSqlServer.obtenerKitsUsadosEnTodasProformasDeExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener kits usados en las proformas del cliente ");
            }
        }

        /// <summary>
        /// Returns true only if every kit row of the proforma can be covered by available
        /// fabricated kits. An empty table yields true. Any exception, including the ones already
        /// rewrapped by the helpers, is logged again and replaced with the availability message.
        /// </summary>
        public bool comprobarDisponibilidadKits(string instancia, int numEmpresa, proforma proforma)
        {
            bool disponibles = true;
            try
            {
                System.Data.DataTable tabla = obtenerKitsUsadosEnProforma(instancia, numEmpresa, proforma);

                foreach (DataRow r in tabla.Rows)
                {
                    // The three columns are read as nullable ints. A row with any of them missing
                    // is skipped and does not count against availability.
                    int? kit = FactoriaConexionSqlServer.getNullableInt(r["idkit"]);
                    int? almacen = FactoriaConexionSqlServer.getNullableInt(r["idalmacen"]);
                    int? nunidades = FactoriaConexionSqlServer.getNullableInt(r["numunidades"]);

                    // The call passes 0 for the origin kit, origin warehouse and units already
                    // used, so hayKitsDisponibles always takes its plain comparison. Because &&
                    // short-circuits, once one row fails, the DAO is not queried for the remaining
                    // rows.
                    if (kit.HasValue && almacen.HasValue && nunidades.HasValue)
                        disponibles = disponibles && hayKitsDisponibles(instancia, numEmpresa, kit.Value, almacen.Value, 0, 0, nunidades.Value, 0);
                }
               
                return disponibles;
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
               throw new Exception("Error al obtener la disponibilidad de los kits de la proforma ");
            }
        }

        /// <summary>
        /// Treats a missing value as zero. For example, sumarNull(null, 5) returns 5 and
        /// sumarNull(2, 5) returns 7.
        /// </summary>
        private decimal sumarNull(decimal? valor, decimal añadido)
        {
            return (valor ?? 0) + añadido;
        }
        #endregion Kits
        

        #region IVA_IRPF

        /// <summary>
        /// Devuelve la tabla numcta, prefijo.. con los códigos de impuestos iva hoja de la empresa
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public System.Data.DataTable obtenerTiposIva(string instancia, int numEmpresa, int ejercicio, ServicioFacturacion.TiposIVA tipo = TiposIVA.Normal)
        {
            // Maps the enum to the account prefix patterns passed to the DAO: received invoicing
            // uses 472%, suppliers use both 472% and 477%, and Normal or any undefined value uses
            // 477%. Unlike the other wrappers, this method has no try/catch, so DAO exceptions
            // reach the caller unchanged.
            switch (tipo)
            {
                case TiposIVA.FacturacionRecibida:
                    return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenerTiposIva(instancia, numEmpresa, ejercicio, "472%");
                case TiposIVA.Proveedores:
                    return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenerTiposIva(instancia, numEmpresa, ejercicio, "472%", "477%");
                case TiposIVA.Normal:
                default:
                    return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenerTiposIva(instancia, numEmpresa, ejercicio, "477%");
            }
        }

        /// <summary>
        /// Still reached from inside this class: obtenerTipoIva passes a string prefix, so overload
        /// resolution binds to this version and not to the enum one.
        /// </summary>
        [Obsolete("Usa el otro, por favor.")]
        public System.Data.DataTable obtenerTiposIva(string instancia, int numEmpresa, int ejercicio, string numcta)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenerTiposIva(instancia, numEmpresa, ejercicio, numcta);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los tipos de IVA");
            }
        }

        public System.Data.DataTable obtenerClasesIva(string instancia, int numEmpresa, int ejercicio)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenerClasesIva(instancia, numEmpresa, ejercicio);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las clases de IVA");
            }
        }

        /// <summary>
        /// Shortcut that fixes the prefix to 477%, which is the same pattern TiposIVA.Normal uses.
        /// </summary>
        public System.Data.DataRow obtenerTipoIva(string instancia, int numEmpresa, int ejercicio, string ctaiva)
        {
            return obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaiva, "477%");
        }

        public System.Data.DataRow obtenerTipoIva(string instancia, int numEmpresa, int ejercicio, string ctaiva, string prefijo)
        {
            // The whole table for the prefix is loaded and then filtered in memory with
            // DataTable.Select.
            System.Data.DataTable tabla = obtenerTiposIva(instancia, numEmpresa, ejercicio, prefijo);

            // If several rows share the account number, only the first is returned. If none match,
            // the method returns null, so callers must check for it.
            DataRow[] resultado = tabla.Select("numcta = '" + ctaiva + "'");
            if (resultado.Length > 0)
                return resultado[0];
            return null;
        }

        /// <summary>
        /// Devuelve la tabla numcta, prefijo.. con los códigos de impuestos irpf hoja de la empresa
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public System.Data.DataTable obtenerTiposIrpf(string instancia, int numEmpresa, int ejercicio, string filtro = "")
        {
            // The filtro argument is passed through as given. Its default is the empty string,
            // which is also what obtenerTipoIrpf relies on.
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenerTiposIrpf(instancia, numEmpresa, ejercicio, filtro);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los tipos de IRPF");
            }
        }

        public System.Data.DataRow obtenerTipoIrpf(string instancia, int numEmpresa, int ejercicio, string ctairpf)
        {
            // Loads the full IRPF table with the default filter and selects the matching numcta in
            // memory. It returns the first match or null, like obtenerTipoIva.
            System.Data.DataTable tabla = obtenerTiposIrpf(instancia, numEmpresa, ejercicio);

            DataRow[] resultado = tabla.Select("numcta = '" + ctairpf + "'");
            if (resultado.Length > 0)
                return resultado[0];
            return null;
        }
        #endregion IVA_IRPF


        #region tipos factura
        /// <summary>
        /// Forwards to the invoices DAO; failures are logged and replaced by a fixed message.
        /// </summary>
        public System.Data.DataTable obtenertiposfactura(string instancia, int numEmpresa)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenertiposfactura(instancia, numEmpresa);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener tipod de factura");
            }
        }
        #endregion tipos factura


        #region tipos rectificación
        /// <summary>
        /// Forwards to the invoices DAO; failures are logged and replaced by a fixed message.
        /// </summary>
        public System.Data.DataTable obtenertiposrectificacion(string instancia, int numEmpresa)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.obtenertiposrectificacion(instancia, numEmpresa);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener tipos de rectificación");
            }


        }
        #endregion tipos rectificaciones

        #region campos libres cliente
        /// <summary>
        /// The three free-field lists of client accounts use a bare throw after logging. Unlike the
        /// other wrappers, they rethrow the original exception with its stack trace.
        /// </summary>
        public List<string> obtenerListaCampo1CuentasClientes(string instancia)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CuentasClientes.obtenerListaCampo1(instancia);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<string> obtenerListaCampo2CuentasClientes(string instancia)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CuentasClientes.obtenerListaCampo2(instancia);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public List<string> obtenerListaCampo3CuentasClientes(string instancia)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.CuentasClientes.obtenerListaCampo3(instancia);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        #endregion campos libres cliente

        #region Configuración cuentas contables
        /// <summary>
        /// Reads the accounting configuration for one company and fiscal year. The replacement
        /// message includes the year, which helps tell failures in different years apart.
        /// </summary>
        public Modelo.Entidades.cueconta obtenerConfiguracionCuentasContables(string instancia, int numEmpresa, int ejercicio)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.ConfigCuentasContables.Find(instancia, numEmpresa, ejercicio);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la configuración contable del ejercicio " + ejercicio);
            }
        }

        /// <summary>
        /// Writes the configuration for the given year through the same factory member that Find
        /// uses.
        /// </summary>
        public void actualizarConfiguracionCuentasContables(string instancia, int numEmpresa, int ejercicio, cueconta configuracion)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.ConfigCuentasContables.Update(instancia, numEmpresa, ejercicio, configuracion);
            }
            catch (Exception e)
            {
               LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la configuración contable del ejercicio " + ejercicio);
            }
        }

        /// <summary>
        /// Pads the prefix with zeros up to digigrupo + digisubgrupo characters. Example: digigrupo
        /// 4, digisubgrupo 5, prefix "430" gives 4 - 3 + 5 = 6 zeros, so "430000000". If the prefix
        /// is longer than the two digit counts combined, the count is negative and the string
        /// constructor throws ArgumentOutOfRangeException.
        /// </summary>
        public string construirCuentaContable(config configuracion, string prefijo)
        {
            return prefijo + new string('0', configuracion.digigrupo - prefijo.Length + configuracion.digisubgrupo);
        }
        #endregion Configuración cuentas contables


        #region Colectivos
        /// <summary>
        /// Given the keys of a related proforma line, finds the client or expediente account that
        /// line came from. If that account is flagged with bhonoarticulo = 1, it creates a stock
        /// movement from it and then saves the account. Nothing happens unless the line carries
        /// both an exonerated expediente number and an account line.
        /// </summary>
        private void CrearMovimientosDesdeBajaFactura(string instancia, int numEmpresa, int inumproformarel, int yearproformarel, int codsubusuproformarel, int tipoproformarel, int lineaproformarel, DateTime fechaconcepproformarel)
        {
            try
            {
                var lineaProforma = proformasDao.buscarLineaProforma(instancia, numEmpresa, yearproformarel, inumproformarel, codsubusuproformarel, fechaconcepproformarel, lineaproformarel, tipoproformarel);
                // Both values are needed to locate the originating account. Lines without them are
                // not linked to an exonerated account and are left alone.
                if (lineaProforma.inumexpexho.HasValue && lineaProforma.lineacuentas.HasValue)
                {
                    // Es cuenta de expediente exhonerada que generó cuenteles
                    if (lineaProforma.Origen == "cli")
                    {
                        // For client-origin lines, inumexpexho is passed to the client-account
                        // lookup together with the concept date and account line.
                        var cuenta = cuentasClientesDao.Find(instancia, numEmpresa, lineaProforma.inumexpexho.Value, lineaProforma.fechaconcep, lineaProforma.lineacuentas.Value);
                        if (cuenta != null && cuenta.bhonoarticulo == 1)
                        {
                            // Debemos realizar el movimiento de stock pues la factura ha sido borrada y no se activará al borrar la cuenta exhonerada
                            var proforma = obtenerProforma(instancia, numEmpresa, yearproformarel, inumproformarel, codsubusuproformarel, tipoproformarel);
                            // Creamos el movimiento a partir de la cuenta
                            if (proforma != null)
                            {
                                // The movement is dated with the proforma's date, not the
                                // account's. The proforma type is cast to ClaseCuenta. The account
                                // is updated after the movement, using the same object that was
                                // handed to the movement service.
                                Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta, proforma.fecha, inumproformarel, yearproformarel, codsubusuproformarel, null, (ClaseCuenta)tipoproformarel);
                                Modelo.Factorias.FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuenta, cuenta.icodcli, cuenta.linea, cuenta.dfecha);
                            }
                        }
                    }
                    // Es cuenta de expediente exhonerada que generó cuenteles
                    else if (lineaProforma.Origen == "exp")
                    {
                        // The expediente lookup also needs the line's iyear. If it is null, .Value
                        // throws InvalidOperationException, which is not caught below.
                        var cuenta = cuentasExpedientesDao.Find(instancia, numEmpresa, lineaProforma.inumexpexho.Value, lineaProforma.iyear.Value, lineaProforma.fechaconcep, lineaProforma.lineacuentas.Value);
                        if (cuenta != null && cuenta.bhonoarticulo == 1)
                        {
                            // Debemos realizar el movimiento de stock pues la factura ha sido borrada y no se activará al borrar la cuenta exhonerada
                            var proforma = obtenerProforma(instancia, numEmpresa, yearproformarel, inumproformarel, codsubusuproformarel, tipoproformarel);
                            // Creamos el movimiento a partir de la cuenta
                            if (proforma != null)
                            {
                                Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa, cuenta, proforma.fecha, inumproformarel, yearproformarel, codsubusuproformarel, null, (ClaseCuenta)tipoproformarel);
                                Modelo.Factorias.FactoriaDAOs.CuentasExpedientes.actualizarCuentaExpediente(instancia, numEmpresa, cuenta, cuenta.inumexp, cuenta.iyear, cuenta.linea, cuenta.dfecha); 
                            }
                        }
                    }
                }
            }
            catch (InstanceNotFoundException) { }
        }

        /// <summary>
        /// Handles a removed invoice line in two ways. If it points to a proforma of type 3 or 5
        /// with complete keys, it delegates to CrearMovimientosDesdeBajaFactura. Otherwise, for
        /// accounts with no proforma type that come from an opportunity concept, it recreates the
        /// opportunity's stock movement if none exists. cuenta is only read in the second branch,
        /// where it must not be null.
        /// </summary>
        private void RecuperarMovimientosDesdeBajaLineaFactura(string instancia, int numEmpresa, int? inumproformarel, int? yearproformarel, int? codsubusuproformarel, int? tipoproformarel, int? lineaproformarel, DateTime? fechaconcepproformarel, Modelo.Entidades.cuencli cuenta)
        {
            // When the type is 3 or 5 but any key is missing, nothing is done, and the opportunity
            // branch is not tried either.
            if (tipoproformarel.HasValue && (tipoproformarel == 3 || tipoproformarel == 5)) // 1 - factura, 3 - proforma expediente, 5 - proforma presupuesto
            {
                if (inumproformarel.HasValue && yearproformarel.HasValue && codsubusuproformarel.HasValue && lineaproformarel.HasValue && fechaconcepproformarel.HasValue)
                    CrearMovimientosDesdeBajaFactura(instancia, numEmpresa, inumproformarel.Value, yearproformarel.Value, codsubusuproformarel.Value, tipoproformarel.Value, lineaproformarel.Value, fechaconcepproformarel.Value);
            }
            else
            {
                // Control de stock de cuentas de proforma
                int? tipoorigen = null;
                // All three opportunity keys must be present and tipoprof must be null. Otherwise
                // no stock action is taken.
                if (cuenta.tipoprof == null &&
                    cuenta.icodclioporcuen != null &&
                    cuenta.dfechaoporcuen != null &&
                    cuenta.lineaoporcuen != null)
                {
                    // tipoorigen is always null at this point, so the opportunity lookup is never
                    // narrowed by origin type.
                    var oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, cuenta.icodclioporcuen.Value, cuenta.dfechaoporcuen.Value, cuenta.lineaoporcuen.Value, tipoorigen);
                    // Only opportunities that move stock and whose account type is ARTICULOS get a
                    // movement.
                    if (oportunidad.bmovstock == 1 && Modelo.Factorias.Servicios.ServicioOportunidades.getTipoCuenta(oportunidad) == TipoCuenta.ARTICULOS)
                    {
                        // Comprobamos si ha sido eliminado el registro de la factura que le daba de alta
                        // Es decir, si  no tenemos ninguna factura no exhonerada que le pueda dar de alta en su cuenta. Ni en cliente, ni en expediente.
                        if (!Modelo.Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStockOporCuentas(instancia, numEmpresa, oportunidad.icodcli, oportunidad.dfecha, oportunidad.linea))
                            Modelo.Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeOporCuentas(instancia, numEmpresa, oportunidad);
                    }
                }
            }
        }

        /// <summary>
        /// Expediente counterpart of the method above. It has only the proforma 3/5 branch and no
        /// opportunity fallback, so other types are ignored.
        /// </summary>
        private void RecuperarMovimientosDesdeBajaLineaFacturaExpediente(string instancia, int numEmpresa, int? inumproformarel, int? yearproformarel, int? codsubusuproformarel, int? tipoproformarel, int? lineaproformarel, DateTime? fechaconcepproformarel)
        {
            if (tipoproformarel.HasValue && (tipoproformarel == 3 || tipoproformarel == 5)) // 1 - factura, 3 - proforma expediente, 5 - proforma presupuesto
            {
                if (inumproformarel.HasValue && yearproformarel.HasValue && codsubusuproformarel.HasValue && lineaproformarel.HasValue && fechaconcepproformarel.HasValue)
                    CrearMovimientosDesdeBajaFactura(instancia, numEmpresa, inumproformarel.Value, yearproformarel.Value, codsubusuproformarel.Value, tipoproformarel.Value, lineaproformarel.Value, fechaconcepproformarel.Value);
            }
        }
        #endregion Colectivos

        #region FicherosAdjuntos
        /// <summary>
        /// Writes the given stream as an attachment file for an invoice or proforma in the client's
        /// attachments folder and returns the relative path (subdirectory plus final name). Any
        /// IFactura that is not facturas is cast to proforma, so other implementations throw
        /// InvalidCastException.
        /// </summary>
        public string crearFicheroFactura(string instancia, int numEmpresa, Stream fichero, string extensión, IFactura factura, bool prefijoFirma)
        {
            string subdirectorio = null;
            int numExp;
            string nombreFichero;
            if (factura is facturas)
            {
                facturas f = (facturas)factura;
                // An invoice without an expediente uses -1 when the client subdirectory is
                // resolved.
                numExp = f.inumexp ?? -1;
                // Invoice names follow [Firma_]yearfact-inumfactura(codsubusu).extension.
                nombreFichero = (prefijoFirma ? "Firma_" : "") + f.yearfact + "-" + f.inumfactura + "(" + f.codsubusu + ")" + "." + extensión;
            }
            else
            {
                proforma p = (proforma)factura;
                numExp = p.inumexp;
                // Proforma names add a leading P and the proforma type:
                // [Firma_]Pyearfact-inumfactura(codsubusu)(tipoprof).extension.
                nombreFichero = (prefijoFirma ? "Firma_" : "") + "P" + p.yearfact + "-" + p.inumfactura + "(" + p.codsubusu + ")(" + p.tipoprof + ")" + "." + extensión;
            }

            subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, numExp);
            var tipoRuta = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);
            // The destination is the configured Adjuntos directory for the default route type of
            // the instance, combined with the client subdirectory.
            var rutaCompletaDestino = Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta), subdirectorio);

            // The name may be changed by calcularNombreFichero against the destination folder. The
            // adjusted name is used both for the returned path and for the file written.
            nombreFichero = Modelo.Conversores.Ficheros.calcularNombreFichero(nombreFichero, rutaCompletaDestino);
            // The returned value and the write path below are built by plain string concatenation.
            // The subdirectory and destination strings must therefore already end with a separator
            // for the name to sit inside the folder.
            subdirectorio = subdirectorio + nombreFichero;

            // Creates the destination folder on first use so that OpenWrite does not fail on a
            // missing directory.
            if (!System.IO.Directory.Exists(rutaCompletaDestino)) System.IO.Directory.CreateDirectory(rutaCompletaDestino);

            // File.OpenWrite creates the file or opens an existing one for writing. The using
            // block closes it once the input stream has been copied.
            using (var writeStream = System.IO.File.OpenWrite(rutaCompletaDestino + nombreFichero))
            {
                Conversores.Ficheros.ReadWriteStream(fichero, writeStream);
            }
            return subdirectorio;
        }

        /// <summary>
        /// Copia el fichero pdf indicado a la ruta de adjuntos y devuelve el nombre.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="rutaCompletaOriginal"></param>
        /// <param name="factura"></param>
        /// <param name="prefijoFirma"></param>
        /// <returns></returns>
        public string copiarFicheroFactura(string instancia, int numEmpresa, string rutaCompletaOriginal, IFactura factura, bool prefijoFirma)
        {
            // Fails early with the path in the message when the source file does not exist.
            // Otherwise the file is opened read-only and handed to crearFicheroFactura with its
            // extension taken from the source path; the returned relative path is passed back
            // unchanged.
            if (!System.IO.File.Exists(rutaCompletaOriginal)) throw new Exception("No existe el fichero: " + rutaCompletaOriginal);

            string subdirectorio = null;
            string extensión = System.IO.Path.GetExtension(rutaCompletaOriginal);
            using (var fileStream = System.IO.File.Open(rutaCompletaOriginal, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                subdirectorio = crearFicheroFactura(instancia, numEmpresa, fileStream, extensión, factura, prefijoFirma);
            }
            return subdirectorio;
        }

        /// <summary>
        /// Passes straight to proformasDao with no logging or wrapping.
        /// </summary>
        public int obtenerOrigenAdjuntoProforma(int tipoprof)
        {
            return proformasDao.obtenerOrigenAdjuntoProforma(tipoprof);
        }
        #endregion FicherosAdjuntos


        #region Calculos Totales
        public decimal calcularDescuentoLinea(decimal? dctodocumento, decimal? dctolinea)
        {
            decimal? x = dctolinea != null ? dctolinea : 0,
                     y = dctodocumento != null ? dctodocumento : 0;

            return ((x ?? 0) / 100 + (y ?? 0) / 100
                        - (x ?? 0) / 100 * ((y ?? 0) / 100)) * 100;
        }

        /// <summary>
        /// Backs the taxable base out of a gross total. The divisor is the product of the discount
        /// factors and (1 + IVA - IRPF), all expressed as fractions.
        /// </summary>
        public decimal ObtenerBaseImpPorTotales(decimal ftotal, decimal fporiva, decimal fporirpf, decimal fpordcto = 0, decimal fpordctolinea = 0)
        {
            decimal fbaseimp = 0;
            if (fpordctolinea == 0)
            {
                // With no line discount the divisor is (1 - dcto)(1 + iva - irpf). Example: total
                // 108.9, IVA 21, IRPF 0, discount 10 gives divisor 0.9 * 1.21 = 1.089, so a base
                // of 100.
                decimal divisor = (1.0m - fpordcto / 100.0m) + (fporiva / 100.0m) - (fpordcto / 100.0m) * (fporiva / 100.0m) - (fporirpf / 100.0m) + (fpordcto / 100.0m) * (fporirpf / 100.0m);

                // A zero divisor, for example a 100% discount, returns the total unchanged instead
                // of dividing by zero.
                if (divisor != 0)
                    return ftotal / divisor;
                else return ftotal;
            }
            else
            {
                decimal divisor = (1.0m - fpordctolinea / 100.0m) -
                                  (fpordcto / 100.0m) +
                                  (fpordctolinea / 100.0m) * (fpordcto / 100.0m) +
                                  (fporiva / 100.0m) -
                                  (fpordctolinea / 100.0m) * (fporiva / 100.0m) -
                                  (fpordcto / 100.0m) * (fporiva / 100.0m) +
                                  (fpordctolinea / 100.0m) * (fpordcto / 100.0m) * (fporiva / 100.0m) -
                                  (fporirpf / 100.0m) +
                                  (fpordctolinea / 100.0m) * (fporirpf / 100.0m) +
                                  (fpordcto / 100.0m) * (fporirpf / 100.0m) -
                                  (fpordctolinea / 100.0m) * (fpordcto / 100.0m) * (fporirpf / 100.0m);
                // Same zero-divisor rule as the first branch: the total is returned as the base.
                if (divisor != 0) fbaseimp = ftotal / divisor;
                else fbaseimp = ftotal;
                return fbaseimp;
            }

        }

        /// <summary>
        /// Rebuilds the base from amounts already computed: the total rounded by redondearEuros,
        /// minus IVA, plus IRPF, plus discount. Example: a rounded total of 121 with IVA 21, IRPF 0
        /// and no discount gives 100.
        /// </summary>
        public decimal AjustarBaseImpPorTotales(decimal ftotal, decimal fimporteiva, decimal fimporteirpf, decimal fimportedcto = 0)
        {
            return Conversores.Contabilidad.redondearEuros(ftotal) - fimporteiva + fimporteirpf + fimportedcto;
        }

        /// <summary>
        /// Devuelve el total real calculado en las líneas de la factura. 
        /// Ahora para poder ser usado sólo para calcular la diferencia con el total que marca la propia factura.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumfactura"></param>
        /// <param name="yearfact"></param>
        /// <param name="beuro"></param>
        /// <returns></returns>
        private decimal obtenerTotalFacturaPorTotales(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool beuro)
        {
            // Forwards to facturasDao. An invoice is identified by number, year, codsubusu and
            // serie, and beuro is passed through for the currency choice.
            return facturasDao.obtenerTotalFacturaPorTotales(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, beuro);
        }

        /// <summary>
        /// Proforma counterpart, keyed by tipoprof instead of serie and sent to the same
        /// facturasDao.
        /// </summary>
        private decimal obtenerTotalProformaPorTotales(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, bool beuro)
        {
            return facturasDao.obtenerTotalProformaPorTotales(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, beuro);
        }
        #endregion Calculos Totales
    }
}
