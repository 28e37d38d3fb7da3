/*
 * Service methods for a client's and a case's history entries: building filtered queries for lists
 * of entries, checking whether a client entry can be deleted, and creating case entries together
 * with their side records. Most public methods are thin wrappers over HistorialClientesDao or
 * HistorialExpedientesDao that log any exception with the instance name and then either rethrow it
 * unchanged or replace it with a generic one carrying only a Spanish message. sePuedeBorrarSegcli
 * runs the private tiene* checks in a fixed order and reports the first blocking reason through
 * its out parameter. Case-entry creation inserts the row, then updates the case, agenda,
 * predefined services, reminders, notice entry and prior billing lines as the entry's fields ask.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Modelo.Conversores;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Builds an SQL fragment and passes it to the DAO, which appends it to its own query. For
        /// example, soloWeb true, planTrabajo false and icodopor 7 give "  and publicar = 1  and
        /// ISNULL(tipoactu, ' ') not like 'Plan Individual'  and icodopor = 7 ". With icodopor at
        /// zero or below, including the default -1, the icodopor condition is left out.
        /// </summary>
        public DataTable obtenerActuacionesClienteMovil(string instancia, int numEmpresa, int codCliente, bool soloWeb, bool planTrabajo, bool todosLosCampos = false, int icodopor = -1)
        {
            try
            {
                // Starts as a single space, so the fragment is never empty even when no optional
                // condition is added.
                string filtro = " ";
                if (soloWeb) filtro += " and publicar = 1 ";
                // ISNULL turns a null tipoactu into ' ', so entries with no type count as "not
                // like" and are kept when planTrabajo is false. Because the pattern has no
                // wildcards, "like" matches only the text 'Plan Individual' itself.
                filtro += string.Format(" and ISNULL(tipoactu, ' ') {0} 'Plan Individual' ", planTrabajo ? "like" : "not like");
                if (icodopor > 0) filtro += " and icodopor = " + icodopor + " ";

                return HistorialClientesDao.obtenerActuacionesClienteMovil(instancia, numEmpresa, codCliente, filtro, todosLosCampos);
            }
            catch (Exception ex)
            {
                // Logs and rethrows the original exception, so callers still get its type and
                // stack trace.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Filters medication entries by the text in segcli.tipo. bpreparar true selects prepared
        /// and pending medication; false selects doses taken and pending doses. The DAO query must
        /// expose the table under the alias segcli for this fragment to bind.
        /// </summary>
        public DataTable obtenerActuacionesMedicacion(string instancia, int numEmpresa, int codCliente, int linea, bool bpreparar)
        {
            try
            {
                string sfiltro = "";
                // The texts come from getTipoMed, so they match only if the stored tipo values use
                // exactly those spellings.
                if (bpreparar)
                    sfiltro = " and ((segcli.tipo like '" + getTipoMed(TipoActuacionMed.Preparada) + "') or (segcli.tipo like '" + getTipoMed(TipoActuacionMed.Pendiente) + "')) ";
                else
                    sfiltro = " and ((segcli.tipo like '" + getTipoMed(TipoActuacionMed.TomaRealizada) + "') or (segcli.tipo like '" + getTipoMed(TipoActuacionMed.TomaPendiente) + "')) ";

                return HistorialClientesDao.obtenerActuacionesMedicacion(instancia, numEmpresa, codCliente, linea, sfiltro);
            }
            catch (Exception ex)
            {
                // The replacement exception carries no inner exception, so callers see only the
                // generic message and the details exist only in the log.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el historial del cliente");
            }
        }
        /// <summary>
        /// Wrapper around the DAO that gives the related-history query for one client. Failures are
        /// logged and turned into a generic exception.
        /// </summary>
        public DataTable obtenerActuacionesRelacionadas(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerActuacionesRelacionadas(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el historial relacionado");
            }
        }
        /// <summary>
        /// Returns the entries tied to the voucher idbono. Any failure is logged and replaced with
        /// a generic exception.
        /// </summary>
        public DataTable obtenerActuacionesDeBono(string instancia, int numEmpresa, int idbono)
        {
            try
            {
                return HistorialClientesDao.obtenerActuacionesDeBono(instancia, numEmpresa, idbono);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el historial de un bono");
            }
        }

        /// <summary>
        /// Picks the DAO by the assessment's tipoActuacion: client entries are looked up by id in
        /// the client history, and case entries in the case history. Any other type returns null,
        /// so callers must handle a null result.
        /// </summary>
        public IActuacion obtenerActuacionClientePorValoracionActuacion(string instancia, int numEmpresa, ValoracionActuacionCliente valoracion)
        {
            try
            {
                // A null valoracion fails here with a NullReferenceException, which the catch
                // below logs and replaces with the generic error.
                switch (valoracion.tipoActuacion)
                {
                    case ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_CLIENTE:
                        return HistorialClientesDao.buscarActuacionPorIDActuacion(instancia, numEmpresa, valoracion.actuacion);
                    case ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_EXPEDIENTE:
                        return HistorialExpedientesDao.buscar(instancia, numEmpresa, valoracion.actuacion);
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener la actaucion de cliente a través de la valoracion de actuación");
            }
        }

        /// <summary>
        /// Maps each medication state to the literal text stored in the tipo column and used in the
        /// filters above. Any enum value not listed, such as an out-of-range cast integer, throws.
        /// </summary>
        public static string getTipoMed(TipoActuacionMed tipoMed)
        {
            switch (tipoMed)
            {
                case TipoActuacionMed.Preparada:
                    return "Medicación preparada";
                case TipoActuacionMed.Pendiente:
                    return "Medicación pendiente";
                case TipoActuacionMed.TomaRealizada:
                    return "Toma realizada";
                case TipoActuacionMed.TomaPendiente:
                    return "Toma pendiente";
                default:
                    throw new Exception("Tipo de toma de medicación incorrecta");
            }
        }

        /// <summary>
        /// The entry is identified by client code, entry date and line. The same key is used by the
        /// other private checks below, which sePuedeBorrarSegcli calls.
        /// </summary>
        private bool actuacionClienteTieneDocumentos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialClientesDao.tieneDocumentos(instancia, numEmpresa, icodcli, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Reports whether the entry has links. Errors are logged and rethrown unchanged.
        /// </summary>
        private bool actuacionClienteTieneLinks(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialClientesDao.tieneLinks(instancia, numEmpresa, icodcli, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Reports whether the entry has attachments. sePuedeBorrarSegcli skips this check when
        /// borradoConAdjuntos is true.
        /// </summary>
        private bool actuacionClienteTieneAdjuntos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialClientesDao.tieneAdjuntos(instancia, numEmpresa, icodcli, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns a two-element array: [0] is the id and [1] the tipo of the first row the DAO
        /// returns, or {-1, 0} when there are no rows. For example, rows (12, 3) and (15, 1) give
        /// {12, 3}. sePuedeBorrarSegcli treats any [0] other than -1 as "has mails".
        /// </summary>
        public int[] actuacionClienteTieneCorreos(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            try
            {
                int[] resuldados = new int[2];
                DataTable data = HistorialClientesDao.tieneCorreos(instancia, numEmpresa, icodcli, fechaActuacion, linea);
                // Only the first row is read, so when there are several mails the result reflects
                // just one of them.
                if (data.Rows.Count > 0)
                {
                    resuldados[0] = Convert.ToInt32(data.Rows[0]["id"]);
                    resuldados[1] = Convert.ToInt32(data.Rows[0]["tipo"]);
                }
                else
                {
                    resuldados[0] = -1;
                    resuldados[1] = 0;
                }
                return resuldados;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los correos de la actuación del cliente");
            }
        }

        /// <summary>
        /// Consulted only for treatment entries. The log line here has no prefix, unlike most
        /// methods in this class.
        /// </summary>
        private bool actuacionClienteTieneCobrosTratamiento(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialClientesDao.tieneCobrosTratamiento(instancia, numEmpresa, icodcli, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al comprobar si una actuación tratamiento tiene cobros asociados");
            }
        }

        /// <summary>
        /// Logs through RecordError without the instance name, then replaces the exception with a
        /// generic one.
        /// </summary>
        private bool actuacionClienteTieneSegclider(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialClientesDao.tieneSegclider(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al comprobar si una actuación tiene segclider");
            }
        }

        /// <summary>
        /// Together with EsSegcliRelCuencli, this forms the accounts check in sePuedeBorrarSegcli.
        /// Either one returning true blocks deletion.
        /// </summary>
        private bool tieneSegcliAsociadoCuencli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialClientesDao.tieneSegcliAsociadoCuencli(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al comprobar si una actuación tiene cuentas asociadas");
            }
        }

        /// <summary>
        /// Public variant of the accounts check. It uses the same entry key and the same
        /// log-and-replace error handling as the private checks.
        /// </summary>
        public bool EsSegcliRelCuencli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialClientesDao.EsSegcliRelCuencli(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al comprobar si una actuación tiene segcli_cuencli");
            }
        }

        /// <summary>
        /// Loads the entry by its key and delegates to the overload below, which also handles a
        /// null result. The two boolean arguments to buscarActuacionCliente are passed as they
        /// stand.
        /// </summary>
        public bool sePuedeBorrarSegcli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, out string error, bool borradoConAdjuntos = false)
        {
            segcli segcli = buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, true, false);
            return sePuedeBorrarSegcli(instancia, numEmpresa, segcli, out error, borradoConAdjuntos);
        }

        /// <summary>
        /// Returns true only if no rule blocks deletion. Otherwise it returns false with a Spanish
        /// message in error. The checks run in order and the first failure wins. Exceptions from
        /// the DAO checks are not caught here and reach the caller.
        /// </summary>
        public bool sePuedeBorrarSegcli(string instancia, int numEmpresa, segcli actuacion, out string error, bool borradoConAdjuntos = false)
        {
            // The articles and noun are computed before the null check, so a null entry is
            // reported as "No se ha encontrado la actuación".
            bool esTratamiento = actuacion != null && actuacion.EsTratamiento();
            string strArt = esTratamiento ? "el" : "la";
            // The indefinite article goes into the blocking messages, for example "No puede borrar
            // un tratamiento si tiene cobros asociados".
            string strArt2 = esTratamiento ? "un" : "una";
            string strActu = esTratamiento ? "tratamiento" : "actuación";

            if (actuacion == null)
            {
                error = string.Format("No se ha encontrado {0} {1}", strArt, strActu);
                return false;
            }

            // The field checks on the entry's own foreign keys run before any database query, so
            // an entry with planned collections or mutual-insurer charges is rejected without
            // querying.
            if (actuacion.idprevcobros.HasValue)
            {
                error = string.Format("No puede borrar {0} {1} si tiene previsiones de cobro asociadas", strArt2, strActu);
                return false;
            }

            if (actuacion.idcontrolmutua.HasValue)
            {
                error = string.Format("No puede borrar {0} {1} si tiene cobros a mutua asociados", strArt2, strActu);
                return false;
            }

            // The treatment charges query runs only when esTratamiento is set; && skips it for
            // other entries.
            if (actuacion.esTratamiento && actuacionClienteTieneCobrosTratamiento(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea))
            {
                error = string.Format("No puede borrar {0} {1} si tiene cobros asociados", strArt2, strActu);
                return false;
            }

            // borradoConAdjuntos lifts only the document and attachment checks. Mails, links,
            // concept records and accounts still block deletion.
            if (!borradoConAdjuntos && actuacionClienteTieneDocumentos(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea))
            {
                error = string.Format("No puede borrar {0} {1} si tiene documentos asociados", strArt2, strActu);
                return false;
            }

            if (!borradoConAdjuntos && actuacionClienteTieneAdjuntos(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea))
            {
                error = string.Format("No puede borrar {0} {1} si tiene adjuntos asociados", strArt2, strActu);
                return false;
            }

            // Uses the sentinel -1 from actuacionClienteTieneCorreos: any other id means at least
            // one mail is linked.
            if (actuacionClienteTieneCorreos(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea)[0] != -1)
            {
                error = string.Format("No puede borrar {0} {1} si tiene correos asociados", strArt2, strActu);
                return false;
            }

            if (actuacionClienteTieneLinks(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea))
            {
                error = string.Format("No puede borrar {0} {1} si tiene links asociados", strArt2, strActu);
                return false;
            }
            if (actuacionClienteTieneSegclider(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea))
            {
                error = string.Format("No se puede borrar {0} {1} si tiene cobros, facturas o movimientos asociados a sus conceptos", strArt2, strActu);
                return false;
            }
            // || short-circuits, so tieneSegcliAsociadoCuencli is queried only when
            // EsSegcliRelCuencli returns false.
            if (EsSegcliRelCuencli(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea) || 
                tieneSegcliAsociadoCuencli(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea))
            {
                error = string.Format("No se puede borrar {0} {1} si tiene cuentas asociadas. Para borrar {2} {3} borre primero las cuentas.", strArt2, strActu, strArt2, strActu);
                return false;
            }
            // error is assigned on every path, as an out parameter requires. On success it is
            // null.
            error = null;
            return true;
        }

        /// <summary>
        /// Returns the mail ids across all of a client's entries. The original exception is
        /// rethrown after logging.
        /// </summary>
        public DataTable obtenerIdsCorreosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerIdsCorreos(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Logs through RecordError with a fixed label and the exception, not with the instance
        /// name, then rethrows the original exception.
        /// </summary>
        public System.Data.DataTable ObtenerIdsMensajesInternosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.ObtenerIdsMensajesInternos(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Id mensajes internos", ex);
                throw;
            }
        }
        
        /// <summary>
        /// Returns the client's Google Docs document ids. Failures are logged and replaced with a
        /// generic exception.
        /// </summary>
        public DataTable obtenerIdsGoogleDocsCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerIdsGoogleDocs(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos de Google Docs del cliente");
            }
        }

        /// <summary>
        /// Same pattern as the Google Docs method, against the Skydrive document ids.
        /// </summary>
        public DataTable obtenerIdsSkydriveDocsCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerIdsSkydriveDocs(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos de Skydrive del cliente");
            }
        }

        public DataTable obtenerIdsDocumentosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerIdsDocumentos(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos del cliente");
            }
        }

        /// <summary>
        /// Shares its error message with the documents and links lookups, so the message alone does
        /// not show which lookup failed.
        /// </summary>
        public DataTable obtenerIdsAdjuntosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerIdsAdjuntos(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos del cliente");
            }
        }

        public DataTable obtenerIdsLinksCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return HistorialClientesDao.obtenerIdsLinks(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos del cliente");
            }
        }

        /// <summary>
        /// Returns the mails of one entry, identified by client, date and line. Errors are rethrown
        /// unchanged after logging.
        /// </summary>
        public DataTable obtenerCorreosActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialClientesDao.obtenerCorreosActuacion(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's web-visibility flag for one client entry.
        /// </summary>
        public bool actuacionClienteVisibleWeb(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialClientesDao.visibleWeb(instancia, numEmpresa, icodcli, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The client-entry overload, keyed by client code, date and line. The nullable value comes
        /// straight from the DAO.
        /// </summary>
        public short? ObtenerNivelPrivacidad(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialClientesDao.ObtenerNivelPrivacidad(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The case-entry overload, keyed by case number and year plus date and line, read from the
        /// case history DAO.
        /// </summary>
        public short? ObtenerNivelPrivacidad(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialExpedientesDao.ObtenerNivelPrivacidad(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Copies the case's number and year onto the entry, then goes through crearActuacion,
        /// which routes a segexp to the overload that also updates the case. The new id is
        /// discarded.
        /// </summary>
        public void crearActuacionExpediente(string instancia, int numEmpresa, expedien expediente, segexp actuacion)
        {
            actuacion.inumexp = expediente.inumexp;
            actuacion.iyear = expediente.iyear;

            crearActuacion(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Shortcut that always updates the case's last-entry fields.
        /// </summary>
        public int crearActuacionExpediente(string instancia, int numEmpresa, segexp actuacion) => crearActuacionExpediente(instancia, numEmpresa, actuacion, true);

        /// <summary>
        /// Dispatches on the runtime type: a segcli goes to crearActuacionCliente, and everything
        /// else is cast to segexp. An IActuacion of any other type throws InvalidCastException.
        /// </summary>
        public int crearActuacion(string instancia, int numEmpresa, IActuacion actuacion)
        {
            if (actuacion is segcli)
                return crearActuacionCliente(instancia, numEmpresa, (segcli)actuacion);
            else
                return crearActuacionExpediente(instancia, numEmpresa, (segexp)actuacion);
        }

        /// <summary>
        /// Inserts the entry, then runs optional steps in this order: case update, agenda events,
        /// predefined services, reminders, related notice entry and DorneTec prior. Each step after
        /// the insert depends on fields of the entry. The insert's id is returned.
        /// </summary>
        public int crearActuacionExpediente(string instancia, int numEmpresa, segexp actuacion, bool actualizarExpediente)
        {
            try
            {
                // Defaults are applied before the insert so the stored row and the later steps see
                // the same values.
                ColocarValoresPredeterminados(actuacion);

                int id = HistorialExpedientesDao.crear(instancia, numEmpresa, actuacion);

                if (actualizarExpediente)
                {
                    // Reloads the case by number and year before writing, so only the three
                    // last-entry fields are changed on the current copy.
                    var exp = ExpedientesDao.Find(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, true);
                    exp.ultActuFechaAct = actuacion.dfechaact;
                    exp.ultactu = actuacion.sactuacion;
                    // The case keeps the line returned by the insert as its last-entry line.
                    exp.ultActuLinea = id;

                    ExpedientesDao.Update(instancia, numEmpresa, exp);
                }

                // Agenda events are created only when agenda equals 1. Start and end times are
                // rebuilt from the entry's date and time fields.
                if (actuacion.agenda == 1)
                {
                    string sfecha = actuacion.dfechaact.ToShortDateString();
                    string shhoraini = " ";
                    // A missing start time defaults to 08:00:00. The string is "date time" in the
                    // current culture, which Convert.ToDateTime parses back in the same culture.
                    shhoraini += actuacion.horainiact.HasValue ? actuacion.horainiact.Value.ToString("HH:mm:ss") : "08:00:00";
                    DateTime dhoraini = Convert.ToDateTime(sfecha + shhoraini);
                    // tiempo is added as seconds. For example, a start of 08:00:00 with tiempo
                    // 3600 gives an end of 09:00:00 on the same day.
                    DateTime dhorafin = dhoraini.AddSeconds(actuacion.tiempo);

                    // With no notice date, dfechaavi stays null. With a date but no notice time,
                    // the notice falls at 08:00:00 on that date.
                    string sdfechaavi = actuacion.dfechaavi != null ? actuacion.dfechaavi.Value.ToShortDateString() : null;
                    string shhoraavi = " ";
                    shhoraavi += actuacion.thoraavi.HasValue ? actuacion.thoraavi.Value.ToString("HH:mm:ss") : "08:00:00";
                    DateTime? dfechaavi = sdfechaavi != null ? Convert.ToDateTime(sdfechaavi + shhoraavi) : (DateTime?)null;

                    // The event goes to the entry's subusu. acturealizada defaults to 0 when null,
                    // and the alarm index is passed only when alarmaven is 1, otherwise -1.
                    servicioAgenda.crearEventos(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea, 1, actuacion.sactuacion, dhoraini, dhorafin, DateTime.Now, dfechaavi, obtenerTipo(actuacion.tipoactu), actuacion.subusu, actuacion.acturealizada ?? 0, (actuacion.alarmaven == 1 ? actuacion.indexalven : -1).Value, actuacion.notas, actuacion.backcolor, actuacion.inumexp_per, actuacion.iyear_per, actuacion.dfechaact_per, actuacion.linea_per, actuacion.idEstadoActuacion);
                }

                // Predefined services are created only for a positive predefined-entry code, which
                // is cast to int.
                if (actuacion.icodigoactupredef > 0)
                {
                    Factorias.Servicios.ServicioSegCliDer.crearServiciosActuacion(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea, (int)actuacion.icodigoactupredef);
                }

                // ?. makes a null Recordatorios list count as empty, so no reminder sync happens.
                if (actuacion.Recordatorios?.Count > 0)
                    Factorias.Servicios.ServicioRecordatorios.SincronizarRecordatoriosActuacion(
                        instancia, numEmpresa, actuacion, actuacion.Recordatorios,
                         actuacion.UsuariosRecordatorios, OrigenRecordatorio.ActuacionExpediente);

                // A related notice entry is created only when the notice date is not empty by
                // Fechas.esFechaVacia.
                if (!Fechas.esFechaVacia(actuacion.dfechaavi))
                    CrearActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacion, false);

                // Runs on every creation through this overload, whether or not the case was
                // updated.
                CrearPreviasDorneTec(instancia, numEmpresa, actuacion);

                return id;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Rethrows after logging. Steps that completed before the failure, such as the
                // insert, are not reversed here.
                throw;
            }
        }

        /// <summary>
        /// Adds a prior billing line to the case only for an opposing-party collection, whose tipo
        /// equals TIPO_ACTU_COBRO_CONTRARIO, or for a collections settlement, which needs both
        /// sactuacion and tipoactu to match. It also requires the company setting bVerDorneTec.
        /// </summary>
        private void CrearPreviasDorneTec(string instancia, int numEmpresa, segexp actuacion)
        {
            string tipoActu = null;
            if (actuacion.tipo == TIPO_ACTU_COBRO_CONTRARIO) {
                // The constant itself becomes the line's description. A settlement uses the fixed
                // text "Liquidación".
                tipoActu = TIPO_ACTU_COBRO_CONTRARIO;
            } else if (actuacion.sactuacion == ACTU_LIQUIDACION_COBROS && actuacion.tipoactu == TIPO_ACTU_LIQUIDACION_COBROS) {
                tipoActu = "Liquidación";
            }
            if (tipoActu == null) return;

            var configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            // The company configuration is loaded only after the type check, so entries of other
            // types cost no configuration query.
            if (!configuracion.bVerDorneTec) return;

            var previa = new previexp();
            previa.inumexp = actuacion.inumexp;
            previa.iyear = actuacion.iyear;
            // The line is dated today, not on the entry's date, and carries the entry's amount as
            // its income.
            previa.dfecha = DateTime.Today;
            previa.sdescripcion = tipoActu;
            previa.fentradaseuro = actuacion.importe;

            Factorias.Servicios.ServicioFacturacion.anhadirPreviaAExpediente(instancia, numEmpresa, configuracion, (int)actuacion.inumexp, (int)actuacion.iyear, previa);
        }

        /// <summary>
        /// Variant that always updates the case's last-entry fields and creates one agenda event
        /// per user in listaUsuarios instead of one for subusu. It does not create predefined
        /// services, reminders, a notice entry or a DorneTec prior.
        /// </summary>
        public int crearActuacionExpediente(string instancia, int numEmpresa, segexp actuacion, List<int> listaUsuarios)
        {
            try
            {
                ColocarValoresPredeterminados(actuacion);

                int id = HistorialExpedientesDao.crear(instancia, numEmpresa, actuacion);

                var exp = ExpedientesDao.Find(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, true);
                exp.ultActuFechaAct = actuacion.dfechaact;
                exp.ultactu = actuacion.sactuacion;
                exp.ultActuLinea = id;

                ExpedientesDao.Update(instancia, numEmpresa, exp);

                if (actuacion.agenda == 1)
                {
                    string sfecha = actuacion.dfechaact.ToShortDateString();
                    string shhoraini = " ";
                    shhoraini += actuacion.horainiact.HasValue ? actuacion.horainiact.Value.ToString("HH:mm:ss") : "08:00:00";
                    DateTime dhoraini = Convert.ToDateTime(sfecha + shhoraini);
                    DateTime dhorafin = dhoraini.AddSeconds(actuacion.tiempo);

                    string sdfechaavi = actuacion.dfechaavi != null ? actuacion.dfechaavi.Value.ToShortDateString() : null;
                    string shhoraavi = " ";
                    shhoraavi += actuacion.thoraavi.HasValue ? actuacion.thoraavi.Value.ToString("HH:mm:ss") : "08:00:00";
                    DateTime? dfechaavi = sdfechaavi != null ? Convert.ToDateTime(sdfechaavi + shhoraavi) : (DateTime?)null;

                    // An empty list creates no events. A null list with agenda set throws, and the
                    // catch logs and rethrows the exception.
                    foreach (int usu in listaUsuarios)
                    {
                        // Apart from the user argument, each event gets the same values as in the
                        // single-user overload.
                        servicioAgenda.crearEventos(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea, 1, actuacion.sactuacion, dhoraini, dhorafin, DateTime.Now, dfechaavi, obtenerTipo(actuacion.tipoactu), usu, actuacion.acturealizada ?? 0, (actuacion.alarmaven == 1 ? actuacion.indexalven : -1).Value, actuacion.notas, actuacion.backcolor, actuacion.inumexp_per, actuacion.iyear_per, actuacion.dfechaact_per, actuacion.linea_per, actuacion.idEstadoActuacion);
                    }
                }
                // Returns the insert's id, as the other creation overloads do.
                return id;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }
    }
}
