/*
 * Forwards create, update, delete and lookup calls for configDM records to
 * FactoriaDAOs.configDMDao. Calls are keyed by instance, and delete and lookup also take a codope
 * integer. Every call wraps the DAO in a try/catch. The catch logs the exception text at ERROR
 * level through LogManager.RecordMessage and throws a plain Exception with a fixed message, which
 * drops the original exception.
 */
using System; 
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioconfigDM
{
    public class servicioConfigDM
    {
        public void crearConfigdm(string instancia, configDM configDM)
        {
            try
            {
                FactoriaDAOs.configDMDao.crearConfigdm(instancia, configDM);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configDM");
            }
        }

        public void actualizarConfigdm(string instancia, configDM configDM)
        {
            try
            {
                FactoriaDAOs.configDMDao.actualizarConfigdm(instancia, configDM);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configDM");
            }
        }
        public void eliminarConfigdm(string instancia, int codope)
        {
            try
            {
                FactoriaDAOs.configDMDao.eliminarConfigdm(instancia, codope);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configDM");
            }
        }

        public configDM buscarConfigdm(string instancia, int codope)
        {
            try
            {
                // Whatever the DAO returns, including null, goes back to the caller unchanged;
                // only exceptions are translated.
                return FactoriaDAOs.configDMDao.buscarConfigdm(instancia, codope);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configDM");
            }
        }
    }
}
