/*
 * Manages co-litigants and their links to cases. A link is an expcolit row keyed by case number,
 * year and co-litigant code. The service also handles the lawyer and solicitor assigned to each
 * co-litigant within a case. Plain CRUD calls go to the co-litigant DAO. Linking and unlinking
 * also read and update the case record through the expedientes DAO, keeping its principal
 * co-litigant (codcolitiga) in step. The CRUD write methods log and throw a generic exception, the
 * link methods rethrow the original, and the list and lookup methods let exceptions through
 * unlogged.
 */
using Modelo.DAOs.ColitigantesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioColitiganes
{
    /// <summary>
    /// Servicio de colitigantes (colitiga).
    /// </summary>
    public class ServicioColitigantes
    {
        /// <summary>
        /// Both DAOs come from FactoriaDAOs when the service is created. The expedientes DAO is
        /// used only to read and maintain the case's codcolitiga.
        /// </summary>
        ColitigantesDaoEntityFrameWork ColitigantesDao = FactoriaDAOs.ColitigantesDAO;
        DAOs.ExpedientesDao.ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;

        /// <summary>
        /// Returns whatever the DAO returns for the new co-litigant. Any failure is logged without
        /// the instance and replaced by a generic exception that drops the original.
        /// </summary>
        public int crearColitiga(string instancia, int numEmpresa, colitiga colitiga)
        {
            try
            {
                return ColitigantesDao.crearColitiga(instancia, numEmpresa, colitiga);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear colitigante");
            }
        }

        public void actualizarColitiga(string instancia, int numEmpresa, colitiga colitiga)
        {
            try
            {
                ColitigantesDao.actualizarColitiga(instancia, numEmpresa, colitiga);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar colitigante");
            }
        }

        public colitiga buscarColitiga(string instancia, int numEmpresa, int codcolit)
        {
            try
            {
                return ColitigantesDao.buscarColitiga(instancia, numEmpresa, codcolit);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar colitigante");
            }
        }

        public void eliminarColitiga(string instancia, int numEmpresa, int codcolit)
        {
            try
            {
                ColitigantesDao.eliminarColitiga(instancia, numEmpresa, codcolit);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar colitigante");
            }
        }

        /// <summary>
        /// Unlike the methods above there is no try/catch here, so DAO exceptions reach the caller
        /// unchanged and unlogged.
        /// </summary>
        public DataTable obtenerListaColitigantes(string instancia, int numEmpresa)
        {
            return ColitigantesDao.obtenerColitigantes(instancia, numEmpresa);
        }

        public DataTable obtenerColitigantesExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return ColitigantesDao.obtenerColitigantesExpediente(instancia, numEmpresa, inumexp, iyear);
        }

        /// <summary>
        /// Single link lookup; anhadirColitiganteAExpediente treats a null result from the same DAO
        /// call as "not linked yet".
        /// </summary>
        public expcolit buscarExpcolit(string instancia, int numEmpresa, int inumexp, int iyear, int codcolit)
        {
            return ColitigantesDao.buscarExpcolit(instancia, numEmpresa, inumexp, iyear, codcolit);
        }

        public void actualizarExpcolit(string instancia, int numEmpresa, expcolit expcolit)
        {
            try
            {
                ColitigantesDao.actualizarExpcolit(instancia, numEmpresa, expcolit);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar colitigante del expediente");
            }
        }

        /// <summary>
        /// Links the co-litigant to the case; the first one linked becomes the case's principal
        /// co-litigant. With evitarDuplicados an existing link is left as it is and -1 is returned;
        /// otherwise the line of the new link.
        /// </summary>
        public int anhadirColitiganteAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codcolit, bool evitarDuplicados = false)
        {
            try
            {
                // The duplicate check runs only when requested. Without it, a second link for the
                // same co-litigant is attempted, and whether that succeeds depends on the DAO and
                // database.
                if (evitarDuplicados && ColitigantesDao.buscarExpcolit(instancia, numEmpresa, inumexp, iyear, codcolit) != null)
                    return -1;

                expcolit expcolit = new expcolit();
                expcolit.numexp = inumexp;
                expcolit.iyear = iyear;
                expcolit.codcolit = codcolit;
                // The line number returned at the end is read from this object after creation, so
                // it relies on the DAO filling expcolit.linea.
                ColitigantesDao.crearExpcolit(instancia, numEmpresa, expcolit);

                // The case is looked up only after the link is stored, so a missing case still
                // leaves the new link in place.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // A case with no principal (null or -1) takes this co-litigant; an existing
                // principal is never replaced. Example: codcolitiga -1 and codcolit 7 give
                // codcolitiga 7, while codcolitiga 3 stays 3.
                if (expediente != null && (!expediente.codcolitiga.HasValue || expediente.codcolitiga == -1))
                {
                    expediente.codcolitiga = codcolit;
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
                return expcolit.linea;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // Rethrows the original exception with its stack trace, unlike the CRUD methods,
                // which wrap it.
                throw;
            }
        }

        /// <summary>
        /// Unlinks the co-litigant (and its lawyer and solicitor) from the case. Returns -1 when it
        /// was not the principal one, -2 when it was and none remain, otherwise the code of the new
        /// principal co-litigant.
        /// </summary>
        public int borrarColitiganteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codcolit)
        {
            // Stays -1 unless the removed co-litigant was the case's principal.
            int valorDevolver = -1;
            try
            {
                // Lawyer and solicitor assignments for this co-litigant in the case are removed
                // first, then the link itself.
                ColitigantesDao.eliminarRelacionColitigantesConAboProcu(instancia, numEmpresa, inumexp, iyear, codcolit);
                ColitigantesDao.eliminarExpcolit(instancia, numEmpresa, inumexp, iyear, codcolit);

                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // Only removing the principal touches the case. Removing a secondary co-litigant
                // changes nothing else.
                if (expediente != null && expediente.codcolitiga == codcolit)
                {
                    DataTable dt = ColitigantesDao.obtenerColitigantesExpediente(instancia, numEmpresa, inumexp, iyear);
                    // The first remaining row becomes the new principal, so the choice follows the
                    // DAO's row order. Example: if rows for 4 and 9 remain, codcolitiga becomes 4
                    // and 4 is returned. With no rows, it becomes null, which clears codcolitiga,
                    // and -2 is returned.
                    int? codcolitPrincipal = dt.Rows.Count > 0 ? (int?)Convert.ToInt32(dt.Rows[0]["codcolit"]) : null;
                    expediente.codcolitiga = codcolitPrincipal;
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    valorDevolver = codcolitPrincipal ?? -2;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
            return valorDevolver;
        }

        /// <summary>
        /// Upsert of the co-litigant's lawyer in this case: an existing assignment is updated,
        /// otherwise a new one is added. There is no exception handling here.
        /// </summary>
        public void anhadirAbogadoAColitigante(string instancia, int numEmpresa, int codcolit, int inumexp, int iyear, int icodabo)
        {
            if (ColitigantesDao.colitiganteTieneAbogado(instancia, numEmpresa, codcolit, inumexp, iyear))
                ColitigantesDao.actualizarAbogadoDeColitigante(instancia, numEmpresa, codcolit, inumexp, iyear, icodabo);
            else
                ColitigantesDao.anhadirAbogadoAColitigante(instancia, numEmpresa, codcolit, inumexp, iyear, icodabo);
        }

        /// <summary>
        /// Same upsert for the solicitor, using the DAO's solicitor check to choose between update
        /// and add.
        /// </summary>
        public void anhadirProcuradorAColitigante(string instancia, int numEmpresa, int codcolit, int inumexp, int iyear, int icodpro)
        {
            if (ColitigantesDao.colitiganteTieneProcurador(instancia, numEmpresa, codcolit, inumexp, iyear))
                ColitigantesDao.actualizarProcuradorDeColitigante(instancia, numEmpresa, codcolit, inumexp, iyear, icodpro);
            else
                ColitigantesDao.anhadirProcuradorAColitigante(instancia, numEmpresa, codcolit, inumexp, iyear, icodpro);
        }
    }
}
