/*
 * Wraps the remittance DAO for remittances (remesas), their lines (linereme) and line groups
 * (AgrLinereme), logging any DAO failure and rethrowing it with a fixed Spanish message.
 * crearRemesaDesdePrevisiones looks up each prevision's receipt, inserts the header to obtain its
 * id, then inserts one line per receipt that points at that id. CrearAgrLineremeAgrupadasPorRemesa
 * then runs over the stored lines and links matching lines to new AgrLinereme rows. eliminarRemesa
 * removes lines, groups and header inside one transaction scope.
 */
using Modelo.DAOs.RemesasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioRemesas
{
    /// <summary>
    /// Servicio de remesas de recibos y sus líneas (linereme).
    /// </summary>
    public class ServicioRemesas
    {
        /// <summary>
        /// DAO taken from FactoriaDAOs when the service is constructed; every method of this
        /// instance goes through it.
        /// </summary>
        RemesasDaoSqlServer RemesasDao = FactoriaDAOs.RemesasDAO;

        public remesas buscarRemesa(string instancia, int numEmpresa, int idremesa)
        {
            // Every wrapped method follows this pattern: the full exception text goes to the log
            // at ERROR level, and callers get a new Exception that carries only the fixed message,
            // without the original as inner exception.
            try
            {
                return RemesasDao.buscarRemesas(instancia, numEmpresa, idremesa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la remesa");
            }
        }

        public List<linereme> buscarLineremesDeRemesa(string instancia, int numEmpresa, int idremesa)
        {
            try
            {
                // ObtenerLineremesDeRemesa, CrearAgrLineremeAgrupadasPorRemesa and eliminarRemesa
                // pass the same two null arguments, so all of them read a remittance's lines the
                // same way.
                return RemesasDao.buscarLineremesDeRemesa(instancia, numEmpresa, null, null, idremesa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar las líneas de la remesa");
            }
        }

        public List<linereme> buscarLineremesDeRemesaPorIdAgrLinereme(string instancia, int numEmpresa, int idAgrLinereme)
        {
            try
            {
                // Returns the lines whose idAgrLineReme was set to this group by
                // CrearAgrLineremeAgrupadasPorRemesa.
                return RemesasDao.buscarLineremesDeRemesaPorIdAgrLinereme(instancia, numEmpresa, idAgrLinereme);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar las líneas de la remesa");
            }
        }

        public DataTable ObtenerLineremesDeRemesa(string instancia, int numEmpresa, int idremesa)
        {
            try
            {
                // Takes the same arguments as buscarLineremesDeRemesa, but the DAO returns the
                // rows as a DataTable instead of linereme entities.
                return RemesasDao.ObtenerLineremesDeRemesa(instancia, numEmpresa, null, null, idremesa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar las líneas de la remesa");
            }
        }

        /// <summary>
        /// Creates a remittance of the given bank holding one line per receipt of the previsions
        /// (previsions without a receipt are left out); its amount is the sum of the lines.
        /// </summary>
        public remesas crearRemesaDesdePrevisiones(string instancia, int numEmpresa, DateTime fecha, string comentario, bancos banco, List<prevcobros> previsiones)
        {
            try
            {
                // Receipts are collected before anything is written so that the header total is
                // known before the header is inserted.
                List<recibos> recibosRemesa = new List<recibos>();
                foreach (prevcobros prevision in previsiones)
                {
                    recibos recibo = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevision);
                    if (recibo != null) recibosRemesa.Add(recibo);
                }

                // Bank code, account, IBAN, company and its tax id are copied from banco. The
                // total treats a null receipt amount as 0, so receipts of 100, null and 50 give
                // importe 150. An empty previsiones list still creates a header with importe 0.
                remesas remesa = new remesas()
                {
                    fecha = fecha,
                    banco = banco.banco,
                    cuentacorriente = banco.cuenta,
                    IBAN = banco.IBAN,
                    empresa = banco.empresa,
                    nifempresa = banco.nifcif,
                    comentario = comentario,
                    importe = recibosRemesa.Sum(r => r.importe ?? 0)
                };
                // The header goes in first because every line stores remesa.idremesa; the id
                // returned by crearRemesas is written onto the object this method returns.
                remesa.idremesa = RemesasDao.crearRemesas(instancia, numEmpresa, remesa);

                foreach (recibos recibo in recibosRemesa)
                {
                    // The line date is the remittance date, and the due date falls back to the
                    // remittance date when the receipt has none. Mandate and bank fields are
                    // copied from the receipt, and cobrado and impagado start at 0.
                    linereme linea = new linereme()
                    {
                        fecha = remesa.fecha,
                        fechaven = recibo.fvencimiento ?? remesa.fecha,
                        nrecibo = recibo.nrecibo,
                        yearfact = recibo.yearfact,
                        importe = recibo.importe,
                        nombre = recibo.nombre,
                        nif = recibo.nif,
                        domicilio = recibo.domicilio,
                        poblacion = recibo.poblacion,
                        codpostal = recibo.codpostal,
                        cuentabanco = recibo.cuentabanco,
                        factura = recibo.numfactura,
                        fechalib = recibo.flibramiento,
                        concepto = recibo.concepto,
                        codsubusu = recibo.codsubusu,
                        icodcli = recibo.icodcli,
                        cobrado = 0,
                        impagado = 0,
                        tipologia1 = recibo.tipologia1,
                        tipologia2 = recibo.tipologia2,
                        tipologia3 = recibo.tipologia3,
                        serie = recibo.serie,
                        idprevcobros = recibo.idprevcobros,
                        bproformarel = recibo.bproformarel,
                        inumproformarel = recibo.inumproformarel,
                        yearproformarel = recibo.yearproformarel,
                        codsubusuproformarel = recibo.codsubusuproformarel,
                        tipoproformarel = recibo.tipoproformarel,
                        idremesa = remesa.idremesa,
                        IBAN = recibo.IBAN,
                        BicSwift = recibo.BicSwift,
                        fmandato = recibo.fmandato,
                        nmandato = recibo.nmandato,
                        tadeudo = recibo.tadeudo,
                        idcentros = recibo.idcentros
                    };
                    // The line number comes from obtenerMaxLineaLinereme for the same date, due
                    // date, receipt number and year. eliminarRemesa passes those four fields,
                    // together with linea, to eliminarLinereme.
                    linea.linea = RemesasDao.obtenerMaxLineaLinereme(instancia, numEmpresa, linea.fecha, linea.fechaven, linea.nrecibo, linea.yearfact);
                    // Lines are inserted one at a time in receipt order; the catch below turns any
                    // failure into "Error al crear la remesa".
                    RemesasDao.crearLinereme(instancia, numEmpresa, linea);
                }
                return remesa;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear la remesa");
            }
        }

        /// <summary>
        /// Groups the lines of a remittance that debit the same account under the same mandate,
        /// debit type and due date: each group of more than one line gets an AgrLinereme, which the
        /// file sends as a single debit.
        /// </summary>
        public void CrearAgrLineremeAgrupadasPorRemesa(string instancia, int numEmpresa, int idremesa)
        {
            try
            {
                // Reads the stored lines rather than taking them as arguments; a null result from
                // the DAO leaves nothing to group.
                List<linereme> lineas = RemesasDao.buscarLineremesDeRemesa(instancia, numEmpresa, null, null, idremesa);
                if (lineas == null) return;
                // The key is an anonymous type, which compares its four values by equality.
                // Single-line groups are dropped and keep whatever idAgrLineReme they had.
                // Example: three lines with the same IBAN, mandate and debit type, two due on one
                // date and one on another, give one group of two.
                var grupos = lineas.GroupBy(l => new { l.IBAN, l.nmandato, l.tadeudo, l.fechaven }).Where(g => g.Count() > 1);
                // Group-name counter that starts at 1 on each call. In remittance 42 the groups
                // are named "42-1", "42-2" and so on, in the order GroupBy meets the first line of
                // each group.
                int numero = 1;
                foreach (var grupo in grupos)
                {
                    // Name, BIC, mandate date and the key values come from the first line. The key
                    // values are equal across the group; the other fields are whatever that first
                    // line holds.
                    linereme primera = grupo.First();
                    AgrLinereme agrupacion = new AgrLinereme()
                    {
                        idremesa = idremesa,
                        nombre = primera.nombre,
                        IBAN = primera.IBAN,
                        BicSwift = primera.BicSwift,
                        fmandato = primera.fmandato,
                        nmandato = primera.nmandato,
                        tadeudo = primera.tadeudo,
                        fechaven = primera.fechaven,
                        nAgr = idremesa + "-" + numero++
                    };
                    // The group row is inserted first so its id exists before any line is pointed
                    // at it.
                    agrupacion.id = RemesasDao.crearAgrLinereme(instancia, numEmpresa, agrupacion);
                    foreach (linereme linea in grupo)
                    {
                        // Each line of the group is saved in full through actualizarLinereme with
                        // the group's id, one line at a time.
                        linea.idAgrLineReme = agrupacion.id;
                        RemesasDao.actualizarLinereme(instancia, numEmpresa, linea);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al agrupar las líneas de la remesa");
            }
        }

        public linereme buscarLineremeDePrevcobro(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                return RemesasDao.buscarLineremeDePrevcobro(instancia, numEmpresa, idprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la línea de remesa de la previsión de cobro");
            }
        }

        public void actualizarLinereme(string instancia, int numEmpresa, linereme linereme)
        {
            try
            {
                RemesasDao.actualizarLinereme(instancia, numEmpresa, linereme);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la línea de remesa");
            }
        }

        public void actualizarLineremePrevCobro(string instancia, int numEmpresa, linereme linereme, int idprevcobros)
        {
            try
            {
                RemesasDao.actualizarLineremePrevCobro(instancia, numEmpresa, linereme, idprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la línea de remesa");
            }
        }

        public int obtenerMaxLineaLinereme(string instancia, int numEmpresa, DateTime fecha, DateTime fechaven, string nrecibo, int yearfact)
        {
            try
            {
                return RemesasDao.obtenerMaxLineaLinereme(instancia, numEmpresa, fecha, fechaven, nrecibo, yearfact);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la línea de remesa");
            }
        }

        public void actualizarCamposFacturaEnLineReme(string instancia, int numEmpresa, linereme remesado, DateTime fechaold, DateTime fechavenold, string nreciboold, int yearfactold, bool esOficial)
        {
            try
            {
                RemesasDao.actualizarCamposFacturaEnLineReme(instancia, numEmpresa, remesado, fechaold, fechavenold, nreciboold, yearfactold, esOficial);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la línea de remesa");
            }
        }

        /// <summary>
        /// These three lookups take the same arguments and forward basiento unchanged; it is true
        /// when the caller omits it.
        /// </summary>
        public List<string> BuscarCuentaCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            try
            {
                return RemesasDao.BuscarCuentaCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la cuenta de cobro de la remesa");
            }
        }

        public List<string> BuscarCuentaClienteRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            try
            {
                return RemesasDao.BuscarCuentaClienteRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la cuenta de cliente de la remesa");
            }
        }

        public List<DateTime> BuscarFechaCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            try
            {
                return RemesasDao.BuscarFechaCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la fecha de cobro de la remesa");
            }
        }

        /// <summary>
        /// Takes fechacobro in addition to the lookup arguments. The two importe methods differ
        /// only in the DAO method they call and the message they raise.
        /// </summary>
        public DataTable obtenerImportePorCtaCobradoRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            try
            {
                return RemesasDao.obtenerImportePorCtaCobradoRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, fechacobro, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los importes cobrados de la remesa");
            }
        }

        public DataTable obtenerImportePorCtaClienteRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            try
            {
                return RemesasDao.obtenerImportePorCtaClienteRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, fechacobro, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los importes de clientes de la remesa");
            }
        }

        /// <summary>
        /// Indica si la remesa de la línea de la previsión de cobro tiene líneas de otras previsiones.
        /// </summary>
        public bool existeOtroLinereme(string instancia, int numEmpresa, int idprevcobros)
        {
            // Calls this class's wrapped methods, so a DAO failure reaches the caller with their
            // fixed messages.
            linereme lineaRemesa = buscarLineremeDePrevcobro(instancia, numEmpresa, idprevcobros);
            // No line for the prevision, or a line not attached to a remittance, counts as having
            // no other lines.
            if (lineaRemesa == null || lineaRemesa.idremesa == null)
                return false;
            // True when any line of the same remittance belongs to a different prevision. With
            // lines for previsions 5 and 7, asking for 5 gives true; with only lines for 5, it
            // gives false.
            return buscarLineremesDeRemesa(instancia, numEmpresa, lineaRemesa.idremesa.Value).Any(l => l.idprevcobros != idprevcobros);
        }

        /// <summary>
        /// Copia a la línea de remesa el estado de cobro e impago de la previsión de cobro y la guarda.
        /// </summary>
        public void actualizarEstadoCobradoImpagadoLineremeDesdePrevision(string instancia, int numEmpresa, prevcobros prevision, linereme lineaRemesa, string observaciones = null)
        {
            // The collection fields (date, line, entry, account) and the default fields (date,
            // line, entry, account, amount, type) overwrite whatever the line held.
            lineaRemesa.cobrado = prevision.cobrado;
            lineaRemesa.fechacobro = prevision.fechacobro;
            lineaRemesa.lineacobro = prevision.lineacobro;
            lineaRemesa.asientocobro = prevision.asientocobro;
            lineaRemesa.ctacobrado = prevision.ctacobrado;
            lineaRemesa.impagado = prevision.impagado;
            lineaRemesa.fechaimpagado = prevision.fechaimpagado;
            lineaRemesa.lineaimpagado = prevision.lineaimpagado;
            lineaRemesa.asientoimpagado = prevision.asientoimpagado;
            lineaRemesa.ctaimpagado = prevision.ctaimpagado;
            lineaRemesa.importeimpagado = prevision.importeimpagado;
            lineaRemesa.tipoimpago = prevision.tipoimpago;
            // observaciones is always overwritten, so omitting it sets the line's observations to
            // null.
            lineaRemesa.observaciones = observaciones;
            // Saves through the wrapped actualizarLinereme, so a failure is raised as "Error al
            // actualizar la línea de remesa".
            actualizarLinereme(instancia, numEmpresa, lineaRemesa);
        }

        public void ActualizarComentarioRemesa(string instancia, int numEmpresa, int idremesa, string comentario)
        {
            // This call and the three after it have no try/catch, so DAO exceptions reach the
            // caller unchanged and are not logged here.
            RemesasDao.ActualizarComentarioRemesa(instancia, numEmpresa, idremesa, comentario);
        }

        public void DesmarcarCobroDeLinereme(string instancia, int numEmpresa, int ejercicio, fracobro fracobro, bool bRemesaDiario)
        {
            RemesasDao.DesmarcarCobroDeLinereme(instancia, numEmpresa, ejercicio, fracobro, bRemesaDiario);
        }

        public List<AgrLinereme> buscarAgrLineremePorIdRemesa(string instancia, int numEmpresa, int idRemesa)
        {
            return RemesasDao.buscarAgrLineremePorIdRemesa(instancia, numEmpresa, idRemesa);
        }

        public DataTable obtenerListaRemesas(string instancia, int numEmpresa)
        {
            return RemesasDao.obtenerListaRemesas(instancia, numEmpresa);
        }

        /// <summary>
        /// Borra la remesa con sus agrupaciones y sus líneas; sus recibos vuelven a quedar sin remesar.
        /// </summary>
        public void eliminarRemesa(string instancia, int numEmpresa, int idremesa)
        {
            try
            {
                // Everything below runs in one transaction scope for this instance and company.
                // Complete is reached only after lines, groups and header are all deleted; an
                // exception skips it.
                using (var transaction = Modelo.DAOs.Factorias.TransactionUtils.Create(new Modelo.Tuplas.TuplaBD(instancia, numEmpresa)))
                {
                    // A null result is replaced by an empty list, so the loop does nothing.
                    List<linereme> lineas = RemesasDao.buscarLineremesDeRemesa(instancia, numEmpresa, null, null, idremesa) ?? new List<linereme>();
                    foreach (linereme linea in lineas)
                        RemesasDao.eliminarLinereme(instancia, numEmpresa, linea.fecha, linea.linea, linea.fechaven, linea.nrecibo, linea.yearfact);
                    // Lines go first, then the groups, then the header, so no remaining row refers
                    // to a group or remittance that was already deleted.
                    RemesasDao.eliminarAgrLineremePorIdRemesa(instancia, numEmpresa, idremesa);
                    RemesasDao.eliminarRemesas(instancia, numEmpresa, idremesa);
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar la remesa");
            }
        }
    }
}
