/*
 * Manages courts (juzgados) and the links between courts and case files (expedien), passing nearly
 * every request through to the JuzgadosDao data layer. Most methods log failures through
 * LogManager and then either rethrow the exception or replace it with a generic Exception carrying
 * a Spanish message. Each case file can have one main court link, and several of that link's
 * fields are copied onto the case file record; hacerJuzgadoPrincipal, crearExpjuzga and
 * actualizarExpjuzga keep the two in step. Deleting a court first removes each of its case-file
 * links, which can clear the case file's court fields and, when asked, unlink opposing parties
 * from that phase.
 */
using Modelo.Auxiliar.Excepciones;
using Modelo.DAOs;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.JuzgadosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioJuzgados
{
    public class ServicioJuzgados
    {
        /// <summary>
        /// Tells marcarPrincipalInterviniente which kind of party (opposing solicitor or opposing
        /// party) the code refers to.
        /// </summary>
        public enum TipoInterviniente
        {
            ProcuradorContrario,
            Contrario
        }

        #region Atributos

        /// <summary>
        /// Both data-access objects are taken from FactoriaDAOs when the service is built and are
        /// shared by every call on this instance.
        /// </summary>
        private JuzgadosDaoEntityFramework JuzgadosDao = FactoriaDAOs.JuzgadosDAO;
        private ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;

        #endregion

        #region Juzgados
        /// <summary>
        /// Crea un juzgado en la bbdd
        /// </summary>
        /// <param name="instancia">nombre de la instancia</param>
        /// <param name="juzgado">entidad a crear</param>
        /// <returns></returns>
        public int crearJuzgado(string instancia, int numEmpresa, juzgado juzgado)
        {
            // Returns whatever JuzgadosDao.Create returns; a failure is logged against the
            // instance and rethrown unchanged.
            try
            {
                return JuzgadosDao.Create(instancia, numEmpresa, juzgado);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca un juzgado por su clave principal
        /// </summary>
        /// <param name="instancia">instancia donde buscar</param>
        /// <param name="codjuzga">código de juzgado</param>
        /// <returns></returns>
        public juzgado buscarJuzgado(string instancia, int numEmpresa, int codjuzga, bool throwIfNotExists = true)
        {
            // With throwIfNotExists false, a missing court is left to the DAO to report without
            // throwing; InstanceNotFoundException is logged without the "unexpected" prefix, but
            // both catch paths rethrow the original exception.
            try
            {
                return JuzgadosDao.Find(instancia, numEmpresa, codjuzga, throwIfNotExists);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            // The original exception is logged; callers only get a new Exception naming the
            // searched field, so they cannot catch the original exception type.
            try
            {
                return JuzgadosDao.buscarPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception(String.Format("Error al buscar un juzgado por el campo '{0}'", campo));
            }
        }

        /// <summary>
        /// Borra un juzgado por su clave principal
        /// </summary>
        /// <param name="instancia">instancia donde buscar</param>
        /// <param name="codjuzga">código de juzgado</param>
        /// <returns></returns>
        public void borrarJuzgado(string instancia, int numEmpresa, int codjuzga, bool forzarBorradoSiRelacionados = true, bool intervinientesPorFase = false)
        {

            // The check runs only when forzarBorradoSiRelacionados is false; with the default
            // true, a court linked to case files is still deleted and its links are removed first.
            if (!forzarBorradoSiRelacionados && !SePuedeBorrarJuzgado(instancia, numEmpresa, codjuzga))
                throw new BorradoNoPermitidoException("No se puede borrar el juzgado porque esta incluido en algún expediente.");

            try
            {
                // Links are read ordered by line and each one is removed through
                // borrarJuzgadoDeExpediente, so case files whose main court is this one get their
                // mirrored court fields cleared before the court row itself is deleted.
                DataTable dt = JuzgadosDao.obtenerExpedientesJuzgado(instancia, numEmpresa, codjuzga, " expjuzga.linea ");
                foreach (DataRow row in dt.Rows)
                {
                    // The row values are read as text and parsed, so a null or non-numeric
                    // inumexp, iyear or linea throws a FormatException, which the general catch
                    // logs and rethrows.
                    int inumexp = Int32.Parse(row["inumexp"].ToString());
                    int iyear = Int32.Parse(row["iyear"].ToString());
                    int linea = Int32.Parse(row["linea"].ToString());
                    borrarJuzgadoDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, codjuzga, intervinientesPorFase);

                }

                JuzgadosDao.Remove(instancia, numEmpresa, codjuzga);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public bool SePuedeBorrarJuzgado(string instancia, int numEmpresa, int codjuzga)
        {
            try
            {
                // A court with zero linked case files can be deleted; one or more links make this
                // return false.
                DataTable expedientesJuzgado = obtenerExpedientesJuzgado(instancia, numEmpresa, codjuzga);
                return expedientesJuzgado.Rows.Count == 0;
            }
            catch (Exception e)
            {
                // Logged without the instance name, and the original exception is replaced by a
                // generic one.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar borrado del juzgado");
            }
        }

        /// <summary>
        /// Actualiza un juzgado en la bbdd
        /// </summary>
        /// <param name="instancia">nombre de la instancia</param>
        /// <param name="juzgado">entidad a crear</param>
        /// <returns></returns>
        public void actualizarJuzgado(string instancia, int numEmpresa, juzgado juzgado)
        {
            try
            {
                JuzgadosDao.Update(instancia, numEmpresa, juzgado);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene la lista de todos los juzgados
        /// </summary>
        /// <param name="instancia">instancia donde buscar</param>
        /// <returns>Listas de juzgados</returns>
        public DataTable obtenerListaJuzgados(string instancia, int numEmpresa, bool soloContSincronizacion = false, string filtroAdicional = null)
        {
            try
            {
                return JuzgadosDao.obtenerListaJuzgados(instancia, numEmpresa, soloContSincronizacion, filtroAdicional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// The record count comes from the DAO with only the sync flag; fecha is not passed on.
        /// </summary>
        public int obtenerNumeroJuzgadosServicio(string instancia, int numEmpresa, DateTime fecha, bool soloContSincronizacion)
        {
            try
            {
                return JuzgadosDao.obtenerNumeroJuzgadosServicio(instancia, numEmpresa, soloContSincronizacion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerListaJuzgadosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            try
            {
                return JuzgadosDao.obtenerListaJuzgadosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerListaJuzgadosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear)
        {
            // Shortcut that keeps only courts that have an email address (soloConCorreo true) and
            // applies no extra filter.
            return obtenerListaJuzgadosCorreo(instancia, numEmpresa, inumexp, iyear, true, null);
        }

        /// <summary>
        /// Obtiene la lista de expedientes de un juzgado
        /// </summary>
        /// <param name="instancia">instancia donde buscar</param>
        /// <returns>Listas de Expedientes</returns>
        public DataTable obtenerExpedientesJuzgado(string instancia, int numEmpresa, int codjuzga)
        {
            try
            {
                // An empty ordering string is passed, so rows come back in whatever order the DAO
                // uses; borrarJuzgado passes " expjuzga.linea " to order by line instead.
                return JuzgadosDao.obtenerExpedientesJuzgado(instancia, numEmpresa, codjuzga, "");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene la lista de juzgados de un expediente
        /// </summary>
        /// <param name="instancia">instancia donde buscar</param>
        /// <param name="inumexp">Número de expediente</param>
        /// <param name="anho">Año del expediente</param>
        /// <returns>Listas de Juzgados</returns>
        public DataTable obtenerJuzgadosExpediente(string instancia, int numEmpresa, int inumexp, int anho, bool obtenerCampoProdecimiento = false)
        {
            try
            {
                return JuzgadosDao.obtenerJuzgadosExpediente(instancia, numEmpresa, inumexp, anho, obtenerCampoProdecimiento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public int? buscarRelacionJuzgadoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codjuzga)
        {
            try
            {
                // Returns whatever the DAO finds for the pair, or null when it reports no link.
                return JuzgadosDao.buscarRelacionJuzgadoExpediente(instancia, numEmpresa, inumexp, iyear, codjuzga);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error al comprobar si existe la relación juzgado - expediente: " + e.ToString());
                throw;
            }
        }

        public System.Collections.Generic.IEnumerable<juzgado> obtenerJuzgadosExpediente(string instancia, int numEmpresa, Entidades.KeyManager.Key<expedien> claveExp)
        {
            try
            {
                // Typed counterpart of the DataTable overload above: it takes a case-file key and
                // returns court entities.
                return JuzgadosDao.obtenerJuzgadosExpediente(instancia, numEmpresa, claveExp);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los juzgados del expediente");
            }
        }

        public int crearExpjuzga(string instancia, int numEmpresa, expjuzga expJuzga)
        {
            try
            {
                // When the case file has no courts yet, the new link becomes its main court and
                // its fields are copied onto the case file before the insert.
                if (obtenerJuzgadosExpediente(instancia, numEmpresa, expJuzga.numexp, expJuzga.iyear, false).Rows.Count == 0)
                {
                    expJuzga.principal = true;
                    asignarJuzgadoPrincipalEnExpediente(instancia, numEmpresa, expJuzga.numexp, expJuzga.iyear, expJuzga);
                }
                // A missing instance and any other failure both surface as the same generic "could
                // not add the court" exception.
                return JuzgadosDao.crearExpjuzga(instancia, numEmpresa, expJuzga);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha podido añadir el juzgado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha podido añadir el juzgado");
            }
        }

        public expjuzga anhadirJuzgadoAExpediente(string instancia, int numEmpresa, expedien expediente, juzgado juzgado, string numAsunto, string nig)
        {
            try
            {
                // Builds the link from the case file's own amounts, interest, costs and procedure
                // type plus the given case number and NIG; principal is not set here.
                var expJuzga = new expjuzga();
                expJuzga.numexp = expediente.inumexp;
                expJuzga.iyear = expediente.iyear;
                expJuzga.codjuzga = juzgado.codjuzga;
                expJuzga.numasunto = numAsunto;
                expJuzga.NIG = nig;
                expJuzga.fcuantia = expediente.fcuantia;
                expJuzga.intereses = expediente.intereses;
                expJuzga.costas = expediente.costas;
                expJuzga.CodTipoProcedimiento = expediente.codproce;
                // The id returned by the insert is not used; the caller receives the in-memory
                // link object.
                var insertedRowId = JuzgadosDao.crearExpjuzga(instancia, numEmpresa, expJuzga);

                return expJuzga;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al añadir el juzgado al expediente");
            }
        }

        public int anhadirIntervinientesExpAExpJuzga(string instancia, int numEmpresa, expedien expediente, int idExpJuzga)
        {
            // Counts every opposing solicitor and opposing party row processed; for example, two
            // solicitors and three parties give 5.
            var certified = 0;
            expjuzga relacion = null;
            // Parties are read from the case file's main court link only when the case file has a
            // court set; otherwise relacion stays null.
            if (expediente.codjuzga != null)
                relacion = Modelo.Factorias.Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
            // When there is no main link (or it has no id), the existing party rows are re-pointed
            // at the new link with an update; when a main link exists, its parties are copied as
            // new rows tied to idExpJuzga.
            var actualizar = relacion?.idExpJuzga == null;
            // The main link's id (or null) picks which phase's opposing solicitors are read.
            var dt = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, false, relacion?.idExpJuzga);
            foreach (DataRow row in dt.Rows)
            {
                var entidad = exprocon.FromDataRow(row);
                entidad.idExpJuzga = idExpJuzga;
                if (actualizar)
                    Modelo.Factorias.Servicios.ServicioProcuradores.actualizarExprocon(instancia, numEmpresa, entidad);
                else
                    Modelo.Factorias.Servicios.ServicioProcuradores.anhadirProcuradorContrarioAExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, entidad, true);
                certified++;
            }

            // The same update-or-copy rule then applies to the opposing parties.
            dt = Modelo.Factorias.Servicios.ServicioContrarios.obtenerContrariosExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, relacion?.idExpJuzga);
            foreach (DataRow row in dt.Rows)
            {
                var entidad = exclicon.FromDataRow(row);
                entidad.idExpJuzga = idExpJuzga;
                if (actualizar)
                    Modelo.Factorias.Servicios.ServicioContrarios.actualizarExclicon(instancia, numEmpresa, entidad);
                else
                    Modelo.Factorias.Servicios.ServicioContrarios.anhadirContrarioAExpediente(instancia, numEmpresa, expediente, entidad, true);
                certified++;
            }

            return certified;
        }

        public int anhadirJuzgadoAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodjuzgado, bool anhadirIntervinientes = false)
        {
            try
            {
                // Reads the case file with throw-if-missing false, then seeds the new link from
                // its NIG, case number, amounts and procedure type; a null bindeterminada becomes
                // 0, which gives false.
                var expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, anho, false);
                var expJuzga = new expjuzga() { NIG = expediente.NIG, numasunto = expediente.snumasunto, numexp = inumexp, iyear = anho, codjuzga = icodjuzgado, fcuantia = expediente.fcuantia, intereses = expediente.intereses, costas = expediente.costas, bIndeterminada = Convert.ToBoolean(expediente.bindeterminada ?? 0), CodTipoProcedimiento = expediente.codproce };
                var insertedRowId = JuzgadosDao.crearExpjuzga(instancia, numEmpresa, expJuzga);

                // Parties are copied only when the insert reported a positive id and the caller
                // asked for it; expJuzga.idExpJuzga is read after the insert, so the insert is
                // expected to have set it.
                if (insertedRowId > 0 && anhadirIntervinientes)
                    anhadirIntervinientesExpAExpJuzga(instancia, numEmpresa, expediente, expJuzga.idExpJuzga);

                return insertedRowId;
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void ComprobarIntervinientesJuzgado(string instancia, int numEmpresa, expjuzga relJuzgado)
        {
            // Only when this link is the last phase with parties are its opposing parties and
            // solicitors unlinked from it; this runs while the link still exists.
            if (JuzgadosDao.esUltimaFaseConIntervinientes(instancia, numEmpresa, relJuzgado.numexp, relJuzgado.iyear, relJuzgado.idExpJuzga))
            {
                FactoriaDAOs.ContrariosDAO.desvincularContrariosDeFase(instancia, numEmpresa, relJuzgado.idExpJuzga);
                FactoriaDAOs.ProcuradoresDAO.desvincularProcuradoresDeFase(instancia, numEmpresa, relJuzgado.idExpJuzga);
            }
        }

        public int borrarJuzgadoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodjuzgado, bool intervinientesPorFase = false)
        {
            // -1 is returned when no link exists at that line, or when the link is removed but the
            // case file's main court is a different court.
            int resultado = -1;
            try
            {
                // Returns -1 without changes when no link exists at that line.
                expjuzga relJuzgado = JuzgadosDao.buscarExpjuzga(instancia, numEmpresa, inumexp, iyear, linea);
                if (relJuzgado == null)
                    return resultado;

                if (intervinientesPorFase)
                    ComprobarIntervinientesJuzgado(instancia, numEmpresa, relJuzgado);

                // The link is removed before the case file is checked, so the removal stands even
                // if that court was not the main one.
                JuzgadosDao.eliminarExpjuzga(instancia, numEmpresa, relJuzgado.idExpJuzga);

                expedien exp = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear);
                // When the removed court was the case file's main court, the court code is set to
                // null and case number, phase and NIG are blanked. Example: court 7 removed from a
                // case file whose codjuzga is 7 gives -2; if codjuzga is 3 the case file is
                // untouched and the result is -1.
                if (exp.codjuzga == icodjuzgado)
                {
                    int? nuevoCodJuzgado = null;
                    exp.codjuzga = nuevoCodJuzgado;
                    exp.snumasunto = "";
                    exp.faseproc = "";
                    exp.NIG = "";
                    ExpedientesDao.Update(instancia, numEmpresa, exp);
                    // nuevoCodJuzgado is null at this point, so this branch yields -2.
                    resultado = nuevoCodJuzgado.HasValue ? nuevoCodJuzgado.Value : -2;
                }

            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            return resultado;
        }

        private void quitarMarcaPrincipalJuzgadoExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Finds the link currently marked as main for the case file; if there is none, nothing
            // is changed.
            expjuzga relacion = ExpedientesDao.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, inumexp, iyear);
            if (relacion != null)
            {
                cambiarMarcaPrincipalJuzgadoExpediente(instancia, numEmpresa, relacion, false);
            }
        }

        private void cambiarMarcaPrincipalJuzgadoExpediente(string instancia, int numEmpresa, expjuzga expjuzga, bool cambio)
        {
            // Sets the flag on the passed object and saves it, so the caller's instance also
            // reflects the new value.
            expjuzga.principal = cambio;
            JuzgadosDao.actualizarExpjuzga(instancia, numEmpresa, expjuzga);
        }

        public expjuzga hacerJuzgadoPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                expjuzga relacion = JuzgadosDao.buscarExpjuzga(instancia, numEmpresa, inumexp, iyear, linea);
                // If the link is already the main one, nothing is written and it is returned as
                // is.
                if (!relacion.principal)
                {
                    // The old main link is unmarked before the new one is marked, so the lookup of
                    // the current main link cannot return the link just marked; the case file is
                    // then updated from the new link.
                    quitarMarcaPrincipalJuzgadoExpediente(instancia, numEmpresa, inumexp, iyear);
                    cambiarMarcaPrincipalJuzgadoExpediente(instancia, numEmpresa, relacion, true);
                    asignarJuzgadoPrincipalEnExpediente(instancia, numEmpresa, inumexp, iyear, relacion);
                }
                return relacion;
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void hacerJuzgadoPrincipal(string instancia, int numEmpresa, expedien expediente, expjuzga relacion)
        {
            try
            {
                // Same three steps as the line-based overload, but the old main link is found with
                // relacion's numbers while the case file that is updated is chosen by expediente's
                // numbers; any failure becomes a generic exception.
                if (!relacion.principal)
                {
                    quitarMarcaPrincipalJuzgadoExpediente(instancia, numEmpresa, relacion.numexp, relacion.iyear);
                    cambiarMarcaPrincipalJuzgadoExpediente(instancia, numEmpresa, relacion, true);
                    asignarJuzgadoPrincipalEnExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, relacion);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al asignar el juzgado principal del expediente");
            }
        }

        public void marcarPrincipalInterviniente(string instancia, int numEmpresa, int cod, int inumexp, int iyear, TipoInterviniente tipo, int? idExpJuzga)
        {
            // Passed straight to the DAO with no logging or exception handling.
            JuzgadosDao.marcarPrincipalInterviniente(instancia, numEmpresa, cod, tipo, inumexp, iyear, idExpJuzga);
        }

        private void asignarJuzgadoPrincipalEnExpediente(string instancia, int numEmpresa, int inumexp, int iyear, expjuzga relacion)
        {
            // Loads the case file with the extra flag set to true and points its court code at the
            // link's court before copying the mirrored fields.
            expedien expediente = FactoriaDAOs.ExpedientesDAO.Find(instancia, numEmpresa, inumexp, iyear, true);
            expediente.codjuzga = relacion.codjuzga;
            actualizarExpedienteConCamposEspejo(instancia, numEmpresa, expediente, relacion);
        }

        private void actualizarExpedienteConCamposEspejo(string instancia, int numEmpresa, expedien expediente, expjuzga relacion)
        {
            // Copies case number, phase, NIG, procedure type, amounts and recognised amounts from
            // the link onto the case file and saves it; a null bIndeterminada is stored as 0 and
            // true as 1.
            expediente.snumasunto = relacion.numasunto;
            expediente.faseproc = relacion.faseproc;
            expediente.NIG = relacion.NIG;
            expediente.codproce = relacion.CodTipoProcedimiento;
            expediente.fcuantia = relacion.fcuantia;
            expediente.intereses = relacion.intereses;
            expediente.costas = relacion.costas;
            expediente.bindeterminada = Convert.ToInt16(relacion.bIndeterminada ?? false);
            expediente.fcuantiaReconocidas = relacion.fcuantiaReconocidas;
            expediente.interesesReconocidos = relacion.interesesReconocidos;
            expediente.costasReconocidas = relacion.costasReconocidas;
            FactoriaDAOs.ExpedientesDAO.Update(instancia, numEmpresa, expediente);
        }

        public void ActualizarCuantiasExpjuzgaConExpediente(string instancia, int numEmpresa, expedien expediente, expjuzga relacion)
        {
            // Opposite direction to actualizarExpedienteConCamposEspejo: amounts, recognised
            // amounts, the indeterminate flag and procedure type go from the case file to the
            // link; case number, phase and NIG are not copied. A null bindeterminada becomes
            // false.
            relacion.fcuantia = expediente.fcuantia;
            relacion.intereses = expediente.intereses;
            relacion.costas = expediente.costas;
            relacion.bIndeterminada = Convert.ToBoolean(expediente.bindeterminada ?? 0);
            relacion.fcuantiaReconocidas = expediente.fcuantiaReconocidas;
            relacion.interesesReconocidos = expediente.interesesReconocidos;
            relacion.costasReconocidas = expediente.costasReconocidas;
            relacion.CodTipoProcedimiento = expediente.codproce;
            JuzgadosDao.actualizarExpjuzga(instancia, numEmpresa, relacion);
        }

        public expjuzga obtenerEnlaceJuzgadoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // Both a missing link and any other error are replaced by generic exceptions with
                // different messages.
                return JuzgadosDao.buscarExpjuzga(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha encontrado la relación del juzgado con el expediente");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la relación del juzgado con el expediente");
            }
        }

        public void modificarEnlaceJuzgadoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, string numAutos, string faseProc, string estado1, string estado2)
        {
            try
            {
                // The four values overwrite the stored ones as given, including null or empty
                // strings.
                expjuzga relacion = JuzgadosDao.buscarExpjuzga(instancia, numEmpresa, inumexp, iyear, linea);
                relacion.numasunto = numAutos;
                relacion.faseproc = faseProc;
                relacion.estado1 = estado1;
                relacion.estado2 = estado2;
                JuzgadosDao.actualizarExpjuzga(instancia, numEmpresa, relacion);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public int actualizarExpjuzga(string instancia, int numEmpresa, expjuzga expjuzga)
        {
            int resultado = -1;
            try
            {
                // The link is saved first; only a main link is then mirrored onto its case file,
                // giving 1, while a non-main link gives -1.
                JuzgadosDao.actualizarExpjuzga(instancia, numEmpresa, expjuzga);
                if (expjuzga.principal)
                {
                    expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, expjuzga.numexp, expjuzga.iyear);
                    actualizarExpedienteConCamposEspejo(instancia, numEmpresa, expediente, expjuzga);
                    resultado = 1;
                }
                return resultado;
            }
            catch (Exception ex)
            {
                // Logged without the instance name and replaced by a generic exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expjuzga");
            }
        }

        public DataTable obtenerListaJuzgadosMovil(string instancia, int numEmpresa)
        {
            try
            {
                // Passes the request to the DAO's mobile court list; a failure is logged against
                // the instance and rethrown.
                return JuzgadosDao.obtenerListaJuzgadosMovil(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        #endregion

    }


}
