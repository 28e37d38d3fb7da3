/*
 * Thin service over FactoriaDAOs.ComunicacionesDao covering create, update, delete, lookup by id,
 * and lookups of a person's communications. Each method forwards its arguments unchanged and holds
 * no state. On failure, each method logs the full exception as ERROR and throws a new Exception
 * with a fixed Spanish message. The original exception is not attached, so callers see only that
 * message and must read the log for the cause.
 */
using System;
using System.Collections.Generic;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioComunicaciones
{
    public class ServicioComunicaciones
    {
        /// <summary>
        /// Crea Comunicacion
        /// </summary>
        /// <param name="Comunicacion">Comunicacion a crear</param>
        public void crearComunicacion(string instancia, int numEmpresa, Modelo.Entidades.Comunicaciones Comunicacion)
        {
            // The DAO is fetched from the factory on every call. None of these wrappers keeps a
            // reference to it.
            try
            {
                Modelo.Factorias.FactoriaDAOs.ComunicacionesDao.crearComunicacion(instancia, numEmpresa, Comunicacion);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear Comunicacion");
            }
        }

        /// <summary>
        /// Actualiza Comunicacion
        /// </summary>
        /// <param name="Comunicacion">Comunicacion a actualizar</param>
        public void actualizarComunicacion(string instancia, int numEmpresa, Modelo.Entidades.Comunicaciones Comunicacion)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.ComunicacionesDao.actualizarComunicacion(instancia, numEmpresa, Comunicacion);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Comunicacion");
            }
        }

        /// <summary>
        /// Elimina Comunicacion
        /// </summary>
        /// <param name="id">Id Comunicacion</param>
        public void eliminarComunicacion(string instancia, int numEmpresa, int id)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.ComunicacionesDao.eliminarComunicacion(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar Comunicacion");
            }
        }

        /// <summary>
        /// Busca Comunicacion
        /// </summary>
        /// <param name="id">Id Comunicacion</param>
        public Modelo.Entidades.Comunicaciones buscarComunicacion(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The DAO's result, null included, is returned unchanged; only exceptions are
                // caught.
                return Modelo.Factorias.FactoriaDAOs.ComunicacionesDao.buscarComunicacion(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Comunicacion");
            }
        }

        /// <summary>
        /// The person is identified by icod together with tipoImplicado. The result is keyed by
        /// communication type, so it holds at most one communication per type, as built by the DAO.
        /// </summary>
        public Dictionary<Entidades.Comunicaciones.TiposComunicacion, Entidades.Comunicaciones> buscarComunicacionesPersona(string instancia, int numEmpresa, int icod, Modelo.Entidades.Comunicaciones.TiposImplicado tipoImplicado)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.ComunicacionesDao.buscarComunicacionesPersona(instancia, numEmpresa, icod, tipoImplicado);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar las comunicaciones de la persona");
            }
        }

        /// <summary>
        /// Single-type form of buscarComunicacionesPersona, returning the one communication of the
        /// given type for that person, as found by the DAO.
        /// </summary>
        public Modelo.Entidades.Comunicaciones buscarComunicacionPersona(string instancia, int numEmpresa, int icod, Modelo.Entidades.Comunicaciones.TiposImplicado tipoImplicado, Modelo.Entidades.Comunicaciones.TiposComunicacion tipoComunicacion)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.ComunicacionesDao.buscarComunicacionPersona(instancia, numEmpresa, icod, tipoImplicado, tipoComunicacion);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la comunicación de la persona");
            }
        }
    }
}
