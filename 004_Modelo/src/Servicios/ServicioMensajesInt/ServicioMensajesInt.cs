/*
 * Forwards mensajesInt operations to MensajesIntDaoSqlServer, passing `instancia` and `numEmpresa`
 * on every call. Create, update and delete log any exception and rethrow a generic Exception with
 * a fixed message. The two lookups instead log and return null, so their callers never get an
 * exception from these methods.
 */
using System;
using Modelo.Entidades;
using Modelo.Logs;
using static Modelo.Factorias.FactoriaDAOs;

namespace Modelo.Servicios.ServicioMensajesInt
{
public class ServicioMensajesInt
{

	public int crearMensajesint(string instancia, int numEmpresa, mensajesInt mensajesInt)
	{
		try {
			return MensajesIntDaoSqlServer.crearMensajesint(instancia, numEmpresa, mensajesInt);
		} catch (Exception e) {
			// Unlike the lookups below, write failures reach the caller as an exception, without
			// the original as inner exception.
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al crear mensajesInt");
		}
	}
	public void actualizarMensajesint(string instancia, int numEmpresa, mensajesInt mensajesInt)
	{
		try {
			MensajesIntDaoSqlServer.actualizarMensajesint(instancia, numEmpresa, mensajesInt);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al actualizar mensajesInt");
		}
	}
	public void eliminarMensajesint(string instancia, int numEmpresa, int id)
	{
		try {
			MensajesIntDaoSqlServer.eliminarMensajesint(instancia, numEmpresa, id);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			throw new Exception("Error al eliminar mensajesInt");
		}
	}

    /**
     * Busca un mensajesint en bd por su id y devuelve un objeto del dao
     */
	public mensajesInt buscarMensajesint(string instancia, int numEmpresa, int id)
	{
		// Returns null both when the DAO returns null and when it throws, so the return value
		// alone cannot tell a missing record from a failed query.
		try {
			return MensajesIntDaoSqlServer.buscarMensajesint(instancia, numEmpresa, id);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			return null;
		}
	}
	/// <summary>
	/// Returns whichever record the DAO treats as first for numEmpresa, and null on any error, like
	/// buscarMensajesint.
	/// </summary>
	public mensajesInt getFirstMensajesint(string instancia, int numEmpresa)
	{
		try {
			return MensajesIntDaoSqlServer.getFirstMensajesint(instancia, numEmpresa);
		} catch (Exception e) {
			LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
			return null;
		}
	}
}
}
