/*
 * Wraps the seguros DAO taken from FactoriaDAOs in a service that creates, updates, finds, deletes
 * and lists the seguros lines of an expediente. The database is the one named by instancia and
 * numEmpresa. Every method passes its arguments to the DAO unchanged. When the DAO throws, the
 * method records the full exception text, stack included, as an ERROR in LogManager. It then
 * throws a new plain Exception with a fixed Spanish message, so callers get only that message and
 * the cause can be read only in the log.
 */
using Modelo.DAOs.SegurosDao;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioSeguros
{
    /// <summary>
    /// Servicio de seguros.
    /// </summary>
    public class ServicioSeguros
    {
        /// <summary>
        /// Taken from FactoriaDAOs once, when the service is constructed, and shared by every
        /// method of this instance.
        /// </summary>
        SegurosDaoSqlServer SegurosDao = FactoriaDAOs.SegurosDAO;

        /// <summary>
        /// Returns whatever integer the DAO's Create gives back for the new seguro.
        /// </summary>
        public int crearSeguros(string instancia, int numEmpresa, seguros seguro)
        {
            try
            {
                return SegurosDao.Create(instancia, numEmpresa, seguro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // The new exception carries only the text, so a caller cannot tell the kinds of
                // failure apart.
                throw new Exception("Error al crear el seguro");
            }
        }

        public void actualizarSeguros(string instancia, int numEmpresa, seguros seguro)
        {
            try
            {
                SegurosDao.Update(instancia, numEmpresa, seguro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el seguro");
            }
        }

        /// <summary>
        /// Seguro de la línea indicada del expediente; null si no existe.
        /// </summary>
        public seguros buscarSeguros(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                return SegurosDao.Find(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el seguro");
            }
        }

        /// <summary>
        /// The row to delete is keyed by expediente number, year and line, the same key
        /// buscarSeguros uses.
        /// </summary>
        public void eliminarSeguros(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                SegurosDao.Remove(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar el seguro");
            }
        }

        /// <summary>
        /// Lists every seguros line of the expediente given by inumexp and iyear as an untyped
        /// DataTable.
        /// </summary>
        public DataTable obtenerListaSeguros(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return SegurosDao.obtenerLista(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los seguros");
            }
        }
    }
}
