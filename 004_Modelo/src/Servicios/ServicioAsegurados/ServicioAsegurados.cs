/*
 * Insured-party operations, each delegated to the DAO from FactoriaDAOs and wrapped the same way.
 * Any exception the DAO raises is written in full to the log through LogManager. It is then
 * replaced by a new Exception whose message names the operation. Callers get only that message;
 * the original exception is not attached, so its details are found only in the log.
 */
using Modelo.DAOs.AseguradosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioAsegurados
{
    /// <summary>
    /// Servicio de asegurados.
    /// </summary>
    public class ServicioAsegurados
    {
        /// <summary>
        /// Taken from the factory once, when the service is constructed, and shared by every
        /// method.
        /// </summary>
        AseguradosDaoSqlServer AseguradosDao = FactoriaDAOs.AseguradosDAO;

        public int crearAsegurados(string instancia, int numEmpresa, Asegurados asegurado)
        {
            try
            {
                // The DAO's int result is returned unchanged.
                return AseguradosDao.crearAsegurados(instancia, numEmpresa, asegurado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear asegurado");
            }
        }

        public void actualizarAsegurados(string instancia, int numEmpresa, Asegurados asegurado)
        {
            try
            {
                // Nothing is returned; a failure still surfaces as the rewrapped exception.
                AseguradosDao.actualizarAsegurados(instancia, numEmpresa, asegurado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar asegurado");
            }
        }

        public Asegurados buscarAsegurados(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Whatever the DAO returns for an id, including a null result, passes through
                // unchanged; only exceptions are rewrapped.
                return AseguradosDao.buscarAsegurados(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar asegurado");
            }
        }

        public System.Data.DataTable obtenerAsegurados(string instancia, int numEmpresa)
        {
            try
            {
                // The DataTable is returned exactly as the DAO builds it.
                return AseguradosDao.obtenerAsegurados(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener asegurados");
            }
        }

        public void eliminarAsegurados(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The id is passed as given; no existence check is made here.
                AseguradosDao.eliminarAsegurados(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar asegurado");
            }
        }
    }
}
