/*
 * Service over the ElmeRelDao from FactoriaDAOs that creates, deletes, finds by id and lists
 * configuracionMN records, each scoped by instance and company number. Each method forwards to the
 * DAO. On any exception it logs the full exception text with LogManager.RecordError and throws a
 * new Exception with a fixed Spanish message, so callers never see the original exception type.
 */
using System;
using System.Data;
using System.Web;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.ElmeRelDao;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioElmeRel
{
    public class ServicioElmeRel
    {
        /// <summary>
        /// The DAO is read from the factory on every access instead of being stored in a field.
        /// </summary>
        private ElmeRelDao ConfiguracionDao { get => FactoriaDAOs.ElmeRelDao; }

        public void CrearConfiguracion(string instancia, int numEmpresa, configuracionMN configuracion)
        {
            try
            {
                ConfiguracionDao.CrearConfiguracion(instancia, numEmpresa, configuracion);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                // The new exception has no inner exception, so the logged text is the only record
                // of the original cause.
                throw new Exception("Error al crear configuración");
            }
        }

        public void EliminarConfiguracion(string instancia, int numEmpresa, int id)
        {
            try
            {
                ConfiguracionDao.EliminarConfiguracion(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al eliminar configuración");
            }
        }

        public configuracionMN BuscarConfiguracion(string instancia, int numEmpresa, int id)
        {
            try
            {
                return ConfiguracionDao.BuscarConfiguracion(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al buscar configuración");
            }
        }

        public DataTable ObtenerConfiguraciones(string instancia, int numEmpresa)
        {
            try
            {
                return ConfiguracionDao.ObtenerConfiguraciones(instancia,numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener las configuraciones guardadas");
            }
        }
    }
}
