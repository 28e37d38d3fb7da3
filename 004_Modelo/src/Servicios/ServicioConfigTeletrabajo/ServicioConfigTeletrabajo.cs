/*
 * Reads, creates and updates configTeletrabajo records through the generic DAO. Every call runs
 * against the company connection that ObtenerConfiguracion resolves from instance and company
 * number. That connection is resolved again on each call rather than kept. Failures are logged
 * without the instance and replaced by a generic exception naming the operation, which drops the
 * original exception.
 */
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.Entidades.Generic;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioConfigTeletrabajo
{
    /// <summary>
    /// Servicio de las excepciones de teletrabajo (capturas de pantalla e inactividad por usuario).
    /// </summary>
    public class ServicioConfigTeletrabajo
    {
        public configTeletrabajo BuscarConfigTeletrabajo(string instancia, int numEmpresa, int id)
        {
            try
            {
                // What Buscar returns for an unknown id is decided by GenericDao; this method
                // passes it through unchanged.
                return GenericDao.Buscar<configTeletrabajo>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configTeletrabajo");
            }
        }

        public void CrearConfigTeletrabajo(string instancia, int numEmpresa, configTeletrabajo config)
        {
            try
            {
                // The caller gets nothing back from creation; any result of Crear is not returned.
                GenericDao.Crear<configTeletrabajo>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configTeletrabajo");
            }
        }

        public void ActualizarConfigTeletrabajo(string instancia, int numEmpresa, configTeletrabajo config)
        {
            try
            {
                GenericDao.Actualizar<configTeletrabajo>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configTeletrabajo");
            }
        }
    }
}
