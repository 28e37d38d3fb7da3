/*
 * Wraps OporResumenDaoSqlServer to recalculate the TR cost and TR time of the activities related
 * to an oportunidad, and to read that TR time. The two recalculations log any failure and rethrow
 * a plain Exception with a short message, while the read passes DAO exceptions through unchanged.
 */
using System.Collections.Generic;
using Modelo.DAOs.OporResumenDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioOporResumen
{
    /// <summary>
    /// Servicio de los resúmenes de oportunidades.
    /// </summary>
    public partial class ServicioOporResumen
    {
        OporResumenDaoSqlServer OporResumenDao = FactoriaDAOs.OporResumenDAO;

        /// <summary>
        /// icodopor is nullable and goes to the DAO as is; the DAO decides what a null selects.
        /// </summary>
        public void recalcularCostesTRActuacionesRelacionadas(string instancia, int numEmpresa, int? icodopor)
        {
            try
            {
                OporResumenDao.recalcularCostesTRActuacionesRelacionadas(instancia, numEmpresa, icodopor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recalcular los costes TR de la oportunidad");
            }
        }

        public int recalcularTiempoTRActuacionesRelacionadas(string instancia, int numEmpresa, int? icodopor)
        {
            try
            {
                return OporResumenDao.recalcularTiempoTRActuacionesRelacionadas(instancia, numEmpresa, icodopor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recalcular el tiempo TR de la oportunidad");
            }
        }

        public int obtenerTiempoTRActuacionesRelacionadas(string instancia, int numEmpresa, int icodopor)
        {
            // There is no try/catch here, so a failure reaches the caller with its original type
            // and is not logged by this method.
            return OporResumenDao.obtenerTiempoTRActuacionesRelacionadas(instancia, numEmpresa, icodopor);
        }
    }
}
