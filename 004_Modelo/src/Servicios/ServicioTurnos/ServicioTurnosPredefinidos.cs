/*
 * Gives callers read, create, update, delete and lookup-by-referencia access to TurnoPredefinido
 * records for an instancia and numEmpresa, all through the single DAO held in turnoPredefinidoDAO.
 * Each method catches any exception, records it with LogManager and throws a new Exception with a
 * short message, so the original error remains only in the log. Most methods log with instancia
 * and a fixed prefix, while actualizar and buscarPorReferencia use the shorter LogManager call
 * without them. obtener also tells a missing record apart from other errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.TurnoPredefinidoDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioTurnos
{
    public class ServicioTurnosPredefinidos
    {
        /// <summary>
        /// Taken from the factory when the service is built and shared by all methods.
        /// </summary>
        private TurnoPredefinidoDaoSqlServer turnoPredefinidoDAO = FactoriaDAOs.TurnoPredefinidoDao;


        /// <summary>
        /// Returns the DAO table unchanged; obtenerTurnosPredefinidos runs the same query and maps
        /// its rows.
        /// </summary>
        public DataTable obtenerTablaTurnosPredefinidos(string instancia,
                                                        int numEmpresa)
        {
            try
            {
                DataTable turnoPredefinidoTable = turnoPredefinidoDAO.obtenerTurnosPredefinidos(instancia,
                                                                                                numEmpresa);
                return turnoPredefinidoTable;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos predefinidos");
            }
        }

        public List<TurnoPredefinido> obtenerTurnosPredefinidos(string instancia,
                                                                int numEmpresa)
        {
            try
            {
                List<TurnoPredefinido> retval = new List<TurnoPredefinido>();
                DataTable turnoPredefinidoTable = turnoPredefinidoDAO.obtenerTurnosPredefinidos(instancia,
                                                                                                numEmpresa);
                // Each row is mapped by the DAO's serializarTurnoPredefinido, so no rows gives an
                // empty list.
                foreach (DataRow row in turnoPredefinidoTable.Rows)
                {
                    TurnoPredefinido turnoPredefinido = turnoPredefinidoDAO.serializarTurnoPredefinido(row);
                    retval.Add(turnoPredefinido);
                }

                return retval;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los turnos predefinidos");
            }
        }

        /// <summary>
        /// Returns the int given back by the DAO's insert, unchanged.
        /// </summary>
        public int crearTurnoPredefinido(string instancia,
                                         int numEmpresa,
                                         TurnoPredefinido turnoPredefinido)
        {
            try
            {
                return turnoPredefinidoDAO.crearTurnoPredefinido(instancia,
                                                                 numEmpresa,
                                                                 turnoPredefinido);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al guardar el turno predefinido");
            }
        }

        /// <summary>
        /// Deletion is by id only; what happens when no row matches is decided in the DAO.
        /// </summary>
        public void eliminar(string instancia, int numEmpresa, int id)
        {
            try
            {
                turnoPredefinidoDAO.eliminar(instancia,
                                             numEmpresa,
                                             id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar el turno predefinido");
            }
        }

        /// <summary>
        /// An InstanceNotFoundException from the DAO is mapped to a not-found message, and any
        /// other error to a message that includes the id. Callers can tell the two cases apart only
        /// by the text.
        /// </summary>
        public TurnoPredefinido obtener(string instancia, int numEmpresa, int id)

        {
            try
            {
                return turnoPredefinidoDAO.obtener(instancia, numEmpresa, id);
            }

            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Turno predefinido no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Ha ocurrido un error al obtener el turno predefinido  " + id);
            }
        }

        /// <summary>
        /// The whole TurnoPredefinido is handed to the DAO; which fields are written and how the
        /// row is matched are decided there.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, TurnoPredefinido turnoPredefinido)
        {
            try
            {
                turnoPredefinidoDAO.actualizar(instancia,
                                               numEmpresa,
                                               turnoPredefinido);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el turno predefinido");
            }
        }

        /// <summary>
        /// Looks a record up by referencia and returns whatever the DAO gives back as is, so the
        /// no-match result is defined by the DAO.
        /// </summary>
        public TurnoPredefinido buscarPorReferencia(string instancia, int numEmpresa, String referencia)
        {
            try
            {
                return turnoPredefinidoDAO.buscarPorReferencia(instancia,
                                                               numEmpresa,
                                                               referencia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el turno predefinido");
            }
        }
    }
}
