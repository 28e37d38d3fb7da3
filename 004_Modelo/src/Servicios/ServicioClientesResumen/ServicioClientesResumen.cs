/*
 * Reads client summary data, either the whole summary record or one named field, through a DAO.
 * Both methods log the full exception under the given instance. They then throw a new generic
 * exception with a fixed Spanish message. The original exception is not attached as
 * InnerException, so its details survive only in the log.
 */
using Modelo.DAOs.ClientesResumenDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioClientesResumen
{
    /// <summary>
    /// Servicio de resúmenes de clientes.
    /// </summary>
    public class ServicioClientesResumen
    {
        /// <summary>
        /// Taken from FactoriaDAOs when the service is constructed, so both methods of one instance
        /// use the same DAO.
        /// </summary>
        ClientesResumenDao ClientesResumenDao = FactoriaDAOs.ClientesResumenDAO;

        public clientesresumen buscarClientesresumen(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesResumenDao.buscarClientesresumen(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el resumen del cliente");
            }
        }

        public string buscarClientesResumenCampo(string instancia, int numEmpresa, int icodcli, string campo)
        {
            try
            {
                return ClientesResumenDao.buscarClientesResumenCampo(instancia, numEmpresa, icodcli, campo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el campo del resumen del cliente");
            }
        }
    }
}
