/*
 * Gives the rest of the program access to the link records of an expediente or a client (cli) and
 * to their history ("His") variants. Most public methods pass their arguments unchanged to
 * FactoriaDAOs.linksDao, log any exception through LogManager and rethrow. A second set of methods
 * takes a besExpediente flag and picks the expediente or client operation through
 * Factorias.Servicios.servicioLinks; in the client branch, inumexp carries the client code and
 * iyear is dropped. dibujarArbolLinks builds a TreeView from folder rows, naming each node by link
 * id plus an "h" when the row's origen is not "Link"; esLinkHistorial, getIdLinkNodo and
 * getFiltroNodo read that naming back. AnhadirLinksCarpetas walks a disk folder and, through
 * insertarLink, records one link per entry, reusing one ILinks object. Warning 1591 (missing XML
 * comment on a public member) is silenced for the whole file and restored after the namespace.
 */
#pragma warning disable 1591

namespace Modelo.Servicios.ServicioLinks
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using MySql.Data.MySqlClient;
	using Modelo.Logs;
	using Modelo.Entidades;
	using Modelo.Factorias;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using Google.Apis.Calendar.v3;
	using LumiSoft.Net.Mail;
	using Modelo.DAOs.Factorias;

	/// <summary>
	/// Declares no fields, so each method works only from its arguments, the DAO factory and the
	/// service factory. The dispatch methods further down call through
	/// Factorias.Servicios.servicioLinks, not through this instance.
	/// </summary>
	public class ServicioLinks
	{

        /// <summary>
        /// Returns the DataTable the DAO builds for the expediente keyed by inumexp and iyear. When
        /// reached through obtenerLinksCarpetaFicha, dibujarArbolLinks reads the columns id,
        /// origen, idPadre and nombreCarpetaFic from it, so the query behind this call must provide
        /// them.
        /// </summary>
        public DataTable obtenerLinksCarpetaExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaExpedientes(instancia, numEmpresa, inumexp, iyear);

            }
            catch (Exception ex)
            {
                // Logs the whole exception text, stack trace included, tagged with instancia. It
                // then rethrows with a bare throw, so the caller still gets the original exception
                // type and stack. Every read and update wrapper in this class repeats this
                // pattern.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same expediente key as obtenerLinksCarpetaExpedientes but a separate DAO query;
        /// obtenerLinksCarpetaSoloFicha routes expediente requests here.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloExp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaSoloExp(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Passes the parent ids as a list of strings together with id and borrarCarpetaPadre; the
        /// DAO decides how they combine. It is reached from borrarLinksFichaPorIdPadre when
        /// besExpediente is true.
        /// </summary>
        public void borrarLinksExpPorIdPadre(string instancia, int numEmpresa, int inumexp, int iyear, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksExpPorIdPadre(instancia, numEmpresa, inumexp, iyear, idPadreAborrar, id, borrarCarpetaPadre);

            }
            catch (Exception ex)
            {
                // Deletion wrappers log differently from the rest: no "Excepción no contemplada"
                // prefix and no instancia. The caller gets a new Exception carrying only a fixed
                // message and no inner exception, so the original cause is visible only in the
                // log.
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksExpPorIdPadre");
            }

        }

        /// <summary>
        /// Deletes one link by its id within the expediente; it is reached from
        /// borrarLinksFichaPorId when besExpediente is true.
        /// </summary>
        public void borrarLinksExpPorId(string instancia, int numEmpresa, int inumexp, int iyear, int id)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksExpPorId(instancia, numEmpresa, inumexp, iyear, id);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksExpPorId");
            }

        }

        /// <summary>
        /// Expediente rows the DAO selects for synchronisation; obtenerLinksSincronizarFicha routes
        /// here for expedientes.
        /// </summary>
        public DataTable obtenerLinksSincronizarExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksSincronizarExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the parent link id for an entry whose parent folder path is sruta, given
        /// idInicio. insertarLink stores the result directly in link.idPadre before creating the
        /// record.
        /// </summary>
        public int obtenerPadreLinkExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int idInicio, string sruta)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerPadreLinkExpediente(instancia, numEmpresa, inumexp, iyear, idInicio, sruta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Hands the whole expprallink to the DAO, which picks the fields it writes.
        /// actualizarCampoSincronizarLink calls the DAO method directly, and only when
        /// beslinkcarpeta has a value.
        /// </summary>
        public void actualizarCampoSincronizarExp(string instancia, int numEmpresa, expprallink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarCampoSincronizarExp(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Looks a link up by id alone, with no expediente key; buscarLinkPorId makes the same DAO
        /// call and returns the result as ILinks.
        /// </summary>
        public expprallink buscarLinkExpPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.linksDao.buscarLinkExpPorId(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Writes back an expprallink; actualizarLink reaches the same DAO method after casting an
        /// ILinks.
        /// </summary>
        public void actualizarLinkExp(string instancia, int numEmpresa, expprallink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarLinkExp(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client counterpart of obtenerLinksCarpetaExpedientes. The client is keyed by icodcli
        /// alone, so there is no year parameter.
        /// </summary>
        public DataTable obtenerLinksCarpetaClientes(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaClientes(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client counterpart of obtenerLinksCarpetaSoloExp; obtenerLinksCarpetaSoloFicha sends its
        /// inumexp here as icodcli.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloCli(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaSoloCli(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client counterpart of borrarLinksExpPorIdPadre; the parent list and flags are passed
        /// unchanged.
        /// </summary>
        public void borrarLinksCliPorIdPadre(string instancia, int numEmpresa, int icodcli, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksCliPorIdPadre(instancia, numEmpresa, icodcli, idPadreAborrar, id, borrarCarpetaPadre);
            }
            catch (Exception ex)
            {
                // Same deletion error pattern: log without instancia, then a new Exception with a
                // fixed message.
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksCliPorIdPadre");
            }

        }

        /// <summary>
        /// Deletes one client link by id; borrarLinksFichaPorId calls this with inumexp as icodcli.
        /// </summary>
        public void borrarLinksCliPorId(string instancia, int numEmpresa, int icodcli, int id)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksCliPorId(instancia, numEmpresa, icodcli, id);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksCliPorId");
            }

        }

        /// <summary>
        /// Client rows selected for synchronisation, keyed by icodcli only.
        /// </summary>
        public DataTable obtenerLinksSincronizarClientes(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksSincronizarClientes(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client counterpart of obtenerPadreLinkExpediente; insertarLink uses it for cliprallink
        /// objects when besActu is false.
        /// </summary>
        public int obtenerPadreLinkClientes(string instancia, int numEmpresa, int icodcli, int idInicio, string sruta)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerPadreLinkClientes(instancia, numEmpresa, icodcli, idInicio, sruta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Writes a cliprallink through the DAO's synchronisation update.
        /// </summary>
        public void actualizarCampoSincronizarCli(string instancia, int numEmpresa, cliprallink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarCampoSincronizarCli(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the cliprallink for id; buscarLinkPorId uses the same DAO call when
        /// besExpediente is false.
        /// </summary>
        public cliprallink buscarLinkCliPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.linksDao.buscarLinkCliPorId(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Writes back a whole cliprallink; actualizarLink reaches the same DAO method after a
        /// cast.
        /// </summary>
        public void actualizarLinkCli(string instancia, int numEmpresa, cliprallink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarLinkCli(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History lookup by id that returns an expLink, the type insertarLink casts to when
        /// besActu and besExp are both true.
        /// </summary>
        public expLink buscarLinkExpHisPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.linksDao.buscarLinkExpHisPorId(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Writes back an expLink; actualizarLinkHistorial uses the same DAO method.
        /// </summary>
        public void actualizarLinkExpHis(string instancia, int numEmpresa, expLink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarLinkExpHis(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History counterpart of actualizarCampoSincronizarExp, taking an expLink.
        /// </summary>
        public void actualizarCampoSincronizarExpHis(string instancia, int numEmpresa, expLink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarCampoSincronizarExpHis(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History queries add dfechaact and linea to the expediente key; callers such as
        /// dibujarArbolLinks take them from nullable values that must be set.
        /// </summary>
        public DataTable obtenerLinksExpHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksExpHis(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes a history link by id only, with no expediente or client key; the deletion error
        /// pattern applies.
        /// </summary>
        public void borrarLinksExpHisPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksExpHisPorId(instancia, numEmpresa, id);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksExpPorId");
            }

        }

        /// <summary>
        /// History counterpart of obtenerLinksCarpetaSoloExp, keyed by inumexp, iyear, dfechaact
        /// and linea.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloExpHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaSoloExpHis(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History counterpart of borrarLinksExpPorIdPadre; dfecha and linea are forwarded after
        /// the parent list and flags.
        /// </summary>
        public void borrarLinksExpHisPorIdPadre(string instancia, int numEmpresa, int inumexp, int iyear, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre, DateTime dfecha, int linea)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksExpHisPorIdPadre(instancia, numEmpresa, inumexp, iyear, idPadreAborrar, id, borrarCarpetaPadre, dfecha, linea);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksExpPorIdPadre");
            }

        }

        /// <summary>
        /// History rows for synchronisation of an expediente, keyed as the other history queries.
        /// </summary>
        public DataTable obtenerLinksSincronizarExpedienteHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksSincronizarExpedienteHis(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Parent lookup for history expediente links; insertarLink takes inumexp, iyear,
        /// dfechaactuacion and lineaactuacion from the expLink it is filling.
        /// </summary>
        public int obtenerPadreLinkExpedienteHis(string instancia, int numEmpresa, int inumexp, int iyear, int idInicio, string sruta, DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerPadreLinkExpedienteHis( instancia,  numEmpresa,  inumexp,  iyear,  idInicio,  sruta,  dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History folder rows; obtenerLinksCarpetaHistorial routes expedientes here for
        /// dibujarArbolLinks.
        /// </summary>
        public DataTable obtenerLinksCarpetaExpHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaExpHis(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History lookup by id that returns a clilink, the type insertarLink casts to when besActu
        /// is true and besExp false.
        /// </summary>
        public clilink buscarLinkCliHisPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.linksDao.buscarLinkCliHisPorId(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Writes back a clilink through the DAO.
        /// </summary>
        public void actualizarLinkCliHis(string instancia, int numEmpresa, clilink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarLinkCliHis(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History synchronisation update for a clilink.
        /// </summary>
        public void actualizarCampoSincronizarCliHis(string instancia, int numEmpresa, clilink link)
        {
            try
            {
                FactoriaDAOs.linksDao.actualizarCampoSincronizarCliHis(instancia, numEmpresa, link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes a client history link by id; the deletion error pattern applies.
        /// </summary>
        public void borrarLinksCliHisPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksCliHisPorId(instancia, numEmpresa, id);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksExpPorId");
            }

        }

        /// <summary>
        /// Client history rows keyed by icodcli, dfechaact and linea.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloCliHis(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaSoloCliHis(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client history counterpart of borrarLinksCliPorIdPadre.
        /// </summary>
        public void borrarLinksCliHisPorIdPadre(string instancia, int numEmpresa, int icodcli, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre, DateTime dfecha, int linea)
        {
            try
            {
                FactoriaDAOs.linksDao.borrarLinksCliHisPorIdPadre(instancia, numEmpresa, icodcli, idPadreAborrar, id, borrarCarpetaPadre, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString()
                , LogManager.MessageType.ERROR);
                throw new Exception("Error al borrarLinksCliPorIdPadre");
            }

        }

        /// <summary>
        /// Client history rows for synchronisation.
        /// </summary>
        public DataTable obtenerLinksSincronizarClientesHis(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksSincronizarClientesHis(instancia, numEmpresa, icodcli, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Parent lookup for client history links; insertarLink fills the arguments from the
        /// clilink's icodcli, dfechaactuacion and lineaactuacion.
        /// </summary>
        public int obtenerPadreLinkClientesHis(string instancia, int numEmpresa, int icodcli, int idInicio, string sruta, DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerPadreLinkClientesHis(instancia, numEmpresa, icodcli, idInicio, sruta, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client history folder rows; obtenerLinksCarpetaHistorial routes clients here.
        /// </summary>
        public DataTable obtenerLinksCarpetaCliHis(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCarpetaCliHis(instancia, numEmpresa, icodcli, dfecha, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Picks between the two current lookups and returns either result as ILinks. A caller
        /// needing type-specific fields must cast back to expprallink or cliprallink, matching the
        /// same besExpediente value.
        /// </summary>
        public ILinks buscarLinkPorId(string instancia, int numEmpresa, int id, bool besExpediente)
        {
            try
            {
                if (besExpediente)
                    return FactoriaDAOs.linksDao.buscarLinkExpPorId(instancia, numEmpresa, id);
                else
                    return FactoriaDAOs.linksDao.buscarLinkCliPorId(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History version of buscarLinkPorId: the result is an expLink or a clilink, returned as
        /// ILinks.
        /// </summary>
        public ILinks buscarLinkHistorialPorId(string instancia, int numEmpresa, int id, bool besExpediente)
        {
            try
            {
                if (besExpediente)
                    return FactoriaDAOs.linksDao.buscarLinkExpHisPorId(instancia, numEmpresa, id);
                else
                    return FactoriaDAOs.linksDao.buscarLinkCliHisPorId(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The cast must match besExpediente. Passing, say, a cliprallink with besExpediente true
        /// throws InvalidCastException inside the try, which is logged and rethrown like a DAO
        /// failure.
        /// </summary>
        public void actualizarLink(string instancia, int numEmpresa, bool besExpediente, ILinks link)
        {
            try
            {
                if (besExpediente)
                    FactoriaDAOs.linksDao.actualizarLinkExp(instancia, numEmpresa, (expprallink)link);
                else
                    FactoriaDAOs.linksDao.actualizarLinkCli(instancia, numEmpresa, (cliprallink)link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same dispatch as actualizarLink for history links; the casts need expLink when
        /// besExpediente is true and clilink otherwise.
        /// </summary>
        public void actualizarLinkHistorial(string instancia, int numEmpresa, bool besExpediente, ILinks link)
        {
            try
            {
                if (besExpediente)
                    FactoriaDAOs.linksDao.actualizarLinkExpHis(instancia, numEmpresa, (expLink)link);
                else
                    FactoriaDAOs.linksDao.actualizarLinkCliHis(instancia, numEmpresa, (clilink)link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarCampoSincronizarLink(string instancia, int numEmpresa, bool besExpediente, ILinks link)
        {
            try
            {
                // A null beslinkcarpeta makes the method return without any DAO call. A null link
                // throws NullReferenceException here, which is logged and rethrown.
                if (!link.beslinkcarpeta.HasValue)
                    return;

                if (besExpediente)
                    FactoriaDAOs.linksDao.actualizarCampoSincronizarExp(instancia, numEmpresa, (expprallink)link);
                else
                    FactoriaDAOs.linksDao.actualizarCampoSincronizarCli(instancia, numEmpresa, (cliprallink)link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// History version of actualizarCampoSincronizarLink, with the same early return when
        /// beslinkcarpeta has no value.
        /// </summary>
        public void actualizarCampoSincronizarLinkHistorial(string instancia, int numEmpresa, bool besExpediente, ILinks link)
        {
            try
            {
                if (!link.beslinkcarpeta.HasValue)
                    return;

                if (besExpediente)
                    FactoriaDAOs.linksDao.actualizarCampoSincronizarExpHis(instancia, numEmpresa, (expLink)link);
                else
                    FactoriaDAOs.linksDao.actualizarCampoSincronizarCliHis(instancia, numEmpresa, (clilink)link);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Client history link rows keyed by icodcli, dfechaact and linea.
        /// </summary>
        public DataTable obtenerLinksCliHis(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.linksDao.obtenerLinksCliHis(instancia, numEmpresa, icodcli, dfechaact, linea);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString()
                , LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// The dispatch methods from here down have no try block, since the wrappers they call
        /// already log. For clients, inumexp is passed as icodcli and iyear is ignored; for
        /// example, inumexp 37 with besExpediente false deletes link id of client 37.
        /// </summary>
        public void borrarLinksFichaPorId(string instancia, int numEmpresa, int inumexp, int iyear, int id, bool besExpediente)
        {
            if (besExpediente)
                Factorias.Servicios.servicioLinks.borrarLinksExpPorId(instancia, numEmpresa, inumexp, iyear, id);
            else
                Factorias.Servicios.servicioLinks.borrarLinksCliPorId(instancia, numEmpresa, inumexp, id);
        }

        /// <summary>
        /// Picks between the two by-id history deletions; neither takes an expediente or client
        /// key.
        /// </summary>
        public void borrarLinksHistorialPorId(string instancia, int numEmpresa, int id, bool besExpediente)
        {
            if (besExpediente)
                Factorias.Servicios.servicioLinks.borrarLinksExpHisPorId(instancia, numEmpresa, id);
            else
                Factorias.Servicios.servicioLinks.borrarLinksCliHisPorId(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Routes to the "Solo" folder query; in the client branch inumexp is the client code and
        /// iyear is unused.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloFicha(string instancia, int numEmpresa, int inumexp, int iyear, bool besExpediente)
        {
            if (besExpediente)
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaSoloExp(instancia, numEmpresa, inumexp, iyear);
            else
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaSoloCli(instancia, numEmpresa, inumexp);
        }

        /// <summary>
        /// History version of obtenerLinksCarpetaSoloFicha; dfechaact and linea are passed to both
        /// branches, inumexp as icodcli for clients.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloHistorial(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool besExpediente)
        {
            if (besExpediente)
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaSoloExpHis(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            else
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaSoloCliHis(instancia, numEmpresa, inumexp, dfechaact, linea);
        }

        /// <summary>
        /// Routes deletion by parent ids; for clients iyear is dropped and inumexp becomes icodcli.
        /// </summary>
        public void borrarLinksFichaPorIdPadre(string instancia, int numEmpresa, int inumexp, int iyear, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre, bool besExpediente)
        {
            if (besExpediente)
                Factorias.Servicios.servicioLinks.borrarLinksExpPorIdPadre(instancia, numEmpresa, inumexp, iyear, idPadreAborrar, id, borrarCarpetaPadre);
            else
                Factorias.Servicios.servicioLinks.borrarLinksCliPorIdPadre(instancia, numEmpresa, inumexp, idPadreAborrar, id, borrarCarpetaPadre);

        }

        /// <summary>
        /// History version of borrarLinksFichaPorIdPadre; dfecha and linea go last to both
        /// wrappers.
        /// </summary>
        public void borrarLinksHistorialPorIdPadre(string instancia, int numEmpresa, int inumexp, int iyear, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre, bool besExpediente, DateTime dfecha, int linea)
        {
            if (besExpediente)
                Factorias.Servicios.servicioLinks.borrarLinksExpHisPorIdPadre(instancia, numEmpresa, inumexp, iyear, idPadreAborrar, id, borrarCarpetaPadre, dfecha, linea);
            else
                Factorias.Servicios.servicioLinks.borrarLinksCliHisPorIdPadre(instancia, numEmpresa, inumexp, idPadreAborrar, id, borrarCarpetaPadre, dfecha, linea);

        }

        /// <summary>
        /// Routes the synchronisation query to the expediente or client wrapper, with inumexp as
        /// icodcli for clients.
        /// </summary>
        public DataTable obtenerLinksSincronizarFicha(string instancia, int numEmpresa, int inumexp, int iyear, bool besExpediente)
        {
            if (besExpediente)
                return Factorias.Servicios.servicioLinks.obtenerLinksSincronizarExpediente(instancia, numEmpresa, inumexp, iyear);
            else
                return Factorias.Servicios.servicioLinks.obtenerLinksSincronizarClientes(instancia, numEmpresa, inumexp);
        }


        /// <summary>
        /// History version of obtenerLinksSincronizarFicha.
        /// </summary>
        public DataTable obtenerLinksSincronizarHistorial(string instancia, int numEmpresa, int inumexp, int iyear, bool besExpediente, DateTime dfecha, int linea)
        {
            if (besExpediente)
                return Factorias.Servicios.servicioLinks.obtenerLinksSincronizarExpedienteHis(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            else
                return Factorias.Servicios.servicioLinks.obtenerLinksSincronizarClientesHis(instancia, numEmpresa, inumexp, dfecha, linea);
        }

        /// <summary>
        /// Folder query used by dibujarArbolLinks when besActu is false; clients are keyed by
        /// inumexp alone.
        /// </summary>
        public DataTable obtenerLinksCarpetaFicha(string instancia, int numEmpresa, int inumexp, int iyear, bool besExpediente)
        {
            if (besExpediente)
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaExpedientes(instancia, numEmpresa, inumexp, iyear);
            else
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaClientes(instancia, numEmpresa, inumexp);
        }

        /// <summary>
        /// Folder query used by dibujarArbolLinks when besActu is true.
        /// </summary>
        public DataTable obtenerLinksCarpetaHistorial(string instancia, int numEmpresa, int inumexp, int iyear, bool besExpediente, DateTime dfecha, int linea)
        {
            if (besExpediente)
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaExpHis(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
            else
                return Factorias.Servicios.servicioLinks.obtenerLinksCarpetaCliHis(instancia, numEmpresa, inumexp, dfecha, linea);
        }





        public void dibujarArbolLinks(string instancia, int numEmpresa, TreeView arbol, int inumexp, int iyear, bool besActu, DateTime? dfecha, int? linea)
        {
            TreeNode nodoPadre = null;
            DataTable dt = null;
            TreeNode nodo = null;
            Dictionary<string, TreeNode> listaNodos = new Dictionary<string, TreeNode>();
            // A positive year selects expediente tables; iyear 0 or below treats inumexp as a
            // client code. For example, inumexp 15 with iyear 5 reads expediente 15/5, while
            // inumexp 15 with iyear 0 reads client 15.
            bool besExpediente = iyear > 0;

            // When besActu is true, dfecha and linea must not be null: .Value on an empty nullable
            // throws InvalidOperationException before any query runs.
            if (besActu)
                dt = obtenerLinksCarpetaHistorial(instancia, numEmpresa, inumexp, iyear, besExpediente, dfecha.Value, linea.Value);
            else
                dt = obtenerLinksCarpetaFicha(instancia, numEmpresa, inumexp, iyear, besExpediente);

            if (dt != null)
            {
                // BeginUpdate suspends repainting while the nodes are rebuilt; EndUpdate below
                // repaints once.
                arbol.BeginUpdate();
                arbol.Nodes.Clear();
                // .NET adds a node inserted past the end at the end; Mono refuses the index, so it
                // is bounded by Count.
                arbol.Nodes.Insert(Math.Min(1, arbol.Nodes.Count), "Todos");

                // Rows must list each parent before its children, because a child is attached only
                // when its parent's name is already in listaNodos.
                foreach (DataRow row in dt.Rows)
                {
                    int id = Convert.ToInt32(row["id"]);
                    string origen = row["origen"].ToString();
                    string name = id.ToString();

                    // The suffix keeps ids of the two origins apart in one tree: row id 12 with
                    // origen "Link" is named "12", and with any other origen "12h".
                    if (origen != "Link")
                        name += "h";

                    // The node text is the folder or file name; getNullableString converts the
                    // column value, which may be DBNull.
                    nodo = new TreeNode(FactoriaConexionSqlServer.getNullableString(row["nombreCarpetaFic"]));
                    nodo.Name = name;


                    if (row["idPadre"] == DBNull.Value || row["idPadre"] == null)
                    {
                        arbol.Nodes[0].Nodes.Add(nodo);
                    }
                    else
                    {
                        int idPadre = Convert.ToInt32(row["idPadre"]);
                        string nombrePadre = idPadre.ToString();

                        // The parent name takes the child's own suffix, so a row with an origen
                        // other than "Link" can only hang under another such row. For example, id
                        // 9 with idPadre 7 and origen other than "Link" looks up "7h".
                        if (origen != "Link")
                            nombrePadre += "h";

                        // If the parent has not been seen, the node stays detached and is never
                        // shown. It is still registered below, so its own children attach to it
                        // and stay hidden too.
                        if (listaNodos.ContainsKey(nombrePadre))
                        {
                            nodoPadre = listaNodos[nombrePadre];
                            nodoPadre.Nodes.Add(nodo);
                        }
                    }
                    // Dictionary.Add throws ArgumentException on a repeated name, such as two
                    // "Link" rows both with id 5.
                    listaNodos.Add(name, nodo);
                }

                arbol.SelectedNode = arbol.Nodes[0];
                arbol.ExpandAll();
                arbol.EndUpdate();
            }
            else
            {
                arbol.Nodes.Clear();
                // As above: Mono, unlike .NET, refuses an index past the end.
                arbol.Nodes.Insert(Math.Min(1, arbol.Nodes.Count), "Todos");
            }
        }

        /// <summary>
        /// True when the name contains "h" anywhere. For names built by dibujarArbolLinks this
        /// means a row whose origen was not "Link": "12h" gives true and "12" gives false.
        /// </summary>
        public bool esLinkHistorial(string snodeName)
        {
            int i = snodeName.IndexOf("h");
            if (i > -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Cuts the name at the first "h" and parses what remains, so "12h" and "12" both give 12.
        /// An empty or non-numeric remainder, such as the name of a node not built from a row,
        /// makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int getIdLinkNodo(string snodeName)
        {
            int i = snodeName.IndexOf("h");
            if (i > -1)
            {
                snodeName = snodeName.Substring(0, i);
            }
            return Convert.ToInt32(snodeName);
        }

        /// <summary>
        /// Walks sruta recursively and records one link per entry through insertarLink, overwriting
        /// fields of the same link object each time. There is no try block, so an IO error or a
        /// failing insertarLink stops the walk, and entries handled before it are not undone here.
        /// </summary>
        public void AnhadirLinksCarpetas(string instancia, int numEmpresa, string sruta, ILinks link, bool besExp, bool besActu)
        {
            // Returns both the folders and the files directly under sruta; deeper levels are
            // reached by the recursive call.
            foreach (string d in Directory.GetFileSystemEntries(sruta, "*.*"))
            {
                // Full path of the folder that holds d, normally sruta itself; insertarLink passes
                // it to the parent lookup.
                string srutaPadre = Directory.GetParent(d).FullName;
                if (Directory.Exists(d))
                {
                    // A folder is recorded with escarpeta 1 before the recursion, so its record
                    // exists before its contents, whose parent lookups use its path. idInicio is
                    // read from link.id at each call.
                    insertarLink(instancia, numEmpresa, d, link, besExp, link.id, srutaPadre, 1, besActu);
                    AnhadirLinksCarpetas(instancia, numEmpresa, d, link, besExp, besActu);
                }

                else if (File.Exists(d))
                {
                    // A file is recorded with escarpeta 0 and has nothing to recurse into.
                    insertarLink(instancia, numEmpresa, d, link, besExp, link.id, srutaPadre, 0, besActu);
                }
            }
        }

        /// <summary>
        /// Fills the shared link with the entry's data, asks the matching parent lookup for
        /// idPadre, then creates the record through ServicioAdjuntos. besActu chooses the history
        /// methods and besExp chooses expediente over client.
        /// </summary>
        private void insertarLink(string instancia, int numEmpresa, string sruta, ILinks link, bool besExp, int idInicio, string srutaPadre, Int16 escarpeta, bool besActu)
        {
            // Each of the four branches below overwrites this -1 before it is stored.
            int idPadre = -1;
            // Stores 1 for a folder and 0 for a file on the shared link.
            link.beslinkcarpeta = escarpeta;


            // nombreCarpetaFic gets only the last path segment and nombreLink the full path; for
            // root\sub\b.txt they become "b.txt" and the whole path.
            link.nombreCarpetaFic = Path.GetFileName(sruta);
            link.nombreLink = sruta;


            // The concrete link type must match the flags: expLink for history expediente, clilink
            // for history client, expprallink and cliprallink otherwise. Any other pairing throws
            // InvalidCastException at the first cast.
            if (besActu)
            {
                if (besExp)
                {
                    // The parent id is looked up before the create call and set on the link, so
                    // the record is created with its parent already filled in.
                    idPadre = obtenerPadreLinkExpedienteHis(instancia, numEmpresa, ((expLink)link).inumexp, ((expLink)link).iyear
                        , idInicio, srutaPadre, ((expLink)link).dfechaactuacion, ((expLink)link).lineaactuacion);
                    link.idPadre = idPadre;
                    Servicios.ServicioAdjuntos.crearLinkActuacionExpediente(instancia, numEmpresa, (expLink)link);
                }
                else
                {
                    // Client history branch: the key comes from the clilink's icodcli,
                    // dfechaactuacion and lineaactuacion.
                    idPadre = obtenerPadreLinkClientesHis(instancia, numEmpresa, ((clilink)link).icodcli, idInicio, srutaPadre, ((clilink)link).dfechaactuacion, ((clilink)link).lineaactuacion);
                    link.idPadre = idPadre;
                    Servicios.ServicioAdjuntos.crearLinkActuacionCliente(instancia, numEmpresa, (clilink)link);
                }
            }
            else
            {

                if (besExp)
                {
                    // Current expediente branch: the key comes from the expprallink's inumexp and
                    // iyear.
                    idPadre = obtenerPadreLinkExpediente(instancia, numEmpresa, ((expprallink)link).inumexp, ((expprallink)link).iyear, idInicio, srutaPadre);
                    link.idPadre = idPadre;
                    Servicios.ServicioAdjuntos.crearLinkExpedientes(instancia, numEmpresa, ((expprallink)link));


                }
                else
                {
                    // Current client branch: only icodcli keys the parent lookup.
                    idPadre = obtenerPadreLinkClientes(instancia, numEmpresa, ((cliprallink)link).icodcli, idInicio, srutaPadre);
                    link.idPadre = idPadre;
                    Servicios.ServicioAdjuntos.crearLinkCliente(instancia, numEmpresa, ((cliprallink)link));
                }
            }
        }

        /// <summary>
        /// Turns the selected node back into a filter on the idPadre and origen columns, reading
        /// the naming that dibujarArbolLinks gives its nodes.
        /// </summary>
        public string getFiltroNodo(TreeView arbol)
        {
            string filtro = "";
            if (arbol.SelectedNode != null && arbol.SelectedNode.Text.ToLower() != "todos")
            {
                string idPadre = arbol.SelectedNode.Name;
                
                // Decodes the suffix: "12" gives idPadre = 12 and origen = 'Link', and "12h" gives
                // idPadre = 12 and origen = 'Link del Historial'.
                int i = idPadre.IndexOf("h");
                string sorigen = "Link";
                if (i > -1)
                {
                    idPadre = idPadre.Substring(0, i);
                    sorigen += " del Historial";
                }
                // The id goes in unquoted, so it is compared as a number, while the origen text is
                // quoted. For example, "12h" yields: idPadre = 12 and origen = 'Link del
                // Historial'.
                filtro = $"idPadre = {idPadre} and origen = '{sorigen}'";

               
            }

            return filtro;
        }

    }
}
#pragma warning restore 1591
