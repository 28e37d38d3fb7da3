/*
 * Forwards Mandrill sender, options and blacklist operations to the static DAOs brought in from
 * FactoriaDAOs, passing `instancia` through unchanged to every call. Each method wraps its DAO
 * call in the same try/catch. On failure it logs the full exception text, then throws a new plain
 * Exception that carries only a fixed Spanish message. Options lookups also create a default
 * record when none is found for the given CodOpe.
 */
using System;
using System.Data;
using Modelo.Entidades;
using Modelo.Logs;
using static Modelo.Factorias.FactoriaDAOs;
using System.Collections.Generic;

namespace Modelo.Servicios.ServicioMandrill
{


/// <summary>
/// Holds no state, so separate instances behave the same and calls need no particular order.
/// </summary>
public class ServicioMandrillOpciones
{

	/// <summary>
	/// Returns the int produced by MandrillOpcionesDAO.crearMandrillsenders without changing it.
	/// </summary>
	public int crearMandrillsenders(string instancia, mandrillSenders mandrillSenders)
	{
		try {
			return MandrillOpcionesDAO.crearMandrillsenders(instancia, mandrillSenders);
		} catch (Exception e) {
			// The log receives e.ToString(), with type, message and stack trace. The rethrown
			// Exception has no inner exception, so callers see only the fixed message.
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al crear mandrillSenders");
		}
	}
	public void actualizarMandrillsenders(string instancia, mandrillSenders mandrillSenders)
	{
		try {
			MandrillOpcionesDAO.actualizarMandrillsenders(instancia, mandrillSenders);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al actualizar mandrillSenders");
		}
	}
	public void eliminarMandrillsenders(string instancia, int id)
	{
		try {
			MandrillOpcionesDAO.eliminarMandrillsenders(instancia, id);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al eliminar mandrillSenders");
		}
	}

    /**
     * Busca un mandrillsenders en bd por su id y devuelve un objeto mandrillSenders
     */
	public mandrillSenders buscarMandrillsenders(string instancia, int id)
	{
		try {
			return MandrillOpcionesDAO.buscarMandrillsenders(instancia, id);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al buscar mandrillSenders");
		}
	}
	/// <summary>
	/// Builds the list by mapping each DataRow through
	/// MandrillOpcionesDAO.getMandrillsendersFromDataRow, in table row order. An empty table gives
	/// an empty list. If any row fails to convert, the partly filled list is discarded and the
	/// generic exception is thrown.
	/// </summary>
	public List<mandrillSenders> obtenerMandrillSenders(string instancia, int CodOpe)
	{
		try {
            List<mandrillSenders> sendersLista = new List<mandrillSenders>();
            DataTable senders =  MandrillOpcionesDAO.obtenerMandrillSenders(instancia, CodOpe);

            // If the DAO returns null, reading Rows throws a NullReferenceException, which the
            // catch below logs and replaces.
            foreach (DataRow dr in senders.Rows)
            {
                sendersLista.Add(MandrillOpcionesDAO.getMandrillsendersFromDataRow(dr));
            }

            return sendersLista;

		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al obtener los mandrillSenders");
		}
	}

	public void actualizarMandrillopciones(string instancia, mandrillOpciones mandrillOpciones)
	{
		try {
			MandrillOpcionesDAO.actualizarMandrillopciones(instancia, mandrillOpciones);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al actualizar mandrillOpciones");
		}
	}

    /**
     * Busca las mandrillopciones en bd por su CodOpe; si no existen, las crea
     */
	public mandrillOpciones buscarMandrillopciones(string instancia, int CodOpe)
	{
		try {
            // A null result means no options exist yet for this CodOpe. Every other field of the
            // new object keeps its default value from the mandrillOpciones constructor.
            mandrillOpciones mandrillOpc = MandrillOpcionesDAO.buscarMandrillopciones(instancia, CodOpe);
            if(mandrillOpc == null)
            {
                mandrillOpc = new mandrillOpciones();
                mandrillOpc.CodOpe = CodOpe;
                // The value returned by crearMandrillopciones is not read. The caller receives the
                // object built here, not one reloaded from the database.
                MandrillOpcionesDAO.crearMandrillopciones(instancia, mandrillOpc);
            }
			return mandrillOpc;
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al buscar mandrillOpciones");
		}
	}

	/// <summary>
	/// From here on, blacklist calls go to MandrillBlacklistDAO, not MandrillOpcionesDAO, but they
	/// keep the same log-and-rethrow handling.
	/// </summary>
	public int crearMandrillblacklist(string instancia, mandrillBlacklist mandrillBlacklist)
	{
		try {
			return MandrillBlacklistDAO.crearMandrillblacklist(instancia, mandrillBlacklist);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al crear mandrillBlacklist");
		}
	}
	public void actualizarMandrillblacklist(string instancia, mandrillBlacklist mandrillBlacklist)
	{
		try {
			MandrillBlacklistDAO.actualizarMandrillblacklist(instancia, mandrillBlacklist);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al actualizar mandrillBlacklist");
		}
	}
	public void eliminarMandrillblacklist(string instancia, int id)
	{
		try {
			MandrillBlacklistDAO.eliminarMandrillblacklist(instancia, id);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al eliminar mandrillBlacklist");
		}
	}

    /**
     * Busca un mandrillblacklist en bd por su id y devuelve un objeto mandrillBlacklist
     */
	public mandrillBlacklist buscarMandrillblacklist(string instancia, int id)
	{
		try {
			return MandrillBlacklistDAO.buscarMandrillblacklist(instancia, id);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al buscar mandrillBlacklist");
		}
	}
	/// <summary>
	/// Returns the DAO's DataTable as it stands, filtered by CodOpe and remitente in the DAO.
	/// Unlike obtenerMandrillSenders, the rows are not mapped to entities here.
	/// </summary>
	public DataTable obtenerMandrillBlacklist(string instancia, int CodOpe, string remitente)
	{
		try {
			return MandrillBlacklistDAO.obtenerMandrillBlacklist(instancia, CodOpe, remitente);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al obtener los mandrillBlacklist");
		}
	}
}
}
