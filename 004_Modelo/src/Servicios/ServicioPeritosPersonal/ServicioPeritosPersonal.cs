/*
 * Passes create, update, delete, lookup and listing requests for peritospersonal records straight
 * to a SQL Server DAO, tagging each call with an instance name and a company number. Every method
 * logs any failure. Most then replace the failure with a generic exception carrying a short
 * Spanish message; the DataTable listing method rethrows the original instead.
 */
using System;
using System.Data;

using Modelo.Entidades;
using Modelo.Logs;
using Modelo.DAOs.PeritosPersonalDao;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioPeritosPersonal
{
    public class ServicioPeritosPersonal
    {
        /// <summary>
        /// Taken from the DAO factory when each service object is built, then shared by every
        /// method of that object.
        /// </summary>
        private PeritosPersonalDaoSqlServer PeritosPersonalDao = FactoriaDAOs.PeritosPersonalDAO;

        public int crearPeritospersonal(string instancia, int numEmpresa, peritospersonal peritospersonal)
        {
            try
            {
                return PeritosPersonalDao.crearPeritospersonal(instancia,numEmpresa, peritospersonal);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // The new Exception does not wrap the caught one, so callers see only this
                // message; the cause and stack trace survive only in the log entry written just
                // above.
                throw new Exception("Error al crear peritospersonal");
            }
        }

        public void actualizarPeritospersonal(string instancia, int numEmpresa, peritospersonal peritospersonal)
        {
            try
            {
                PeritosPersonalDao.actualizarPeritospersonal(instancia,numEmpresa, peritospersonal);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar peritospersonal");
            }
        }

        public void eliminarPeritospersonal(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                PeritosPersonalDao.eliminarPeritospersonal(instancia,numEmpresa,codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar peritospersonal");
            }
        }

        /// <summary>
        /// Follows the same pattern as eliminarPeritospersonal but calls the DAO's per-perito
        /// delete, and reports failure with the same message.
        /// </summary>
        public void eliminarPeritospersonalPorPerito(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                PeritosPersonalDao.eliminarPeritospersonalPorPerito(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar peritospersonal");
            }
        }

        public peritospersonal buscarPeritospersonal(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                return PeritosPersonalDao.buscarPeritospersonal(instancia,numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar peritospersonal");
            }
        }

        public DataTable obtenerPeritosPersonal(string instancia, int numEmpresa, int codper)
        {
            try
            {
                return PeritosPersonalDao.obtenerPeritosPersonal(instancia, numEmpresa, codper);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this log call prefixes the text and also passes the
                // instance name.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                // The bare throw rethrows the caught exception itself, so callers get its original
                // type and stack trace rather than a generic message.
                throw;
            }
        }



    }
}
