/*
 * Service facade over two note-template DAOs, one for note templates and one for note templates by
 * type, both fetched from FactoriaDAOs when the service is created. Each DAO call is wrapped so
 * that an exception is logged and rethrown with throw;, keeping its type and stack. The exception
 * is the two update methods: they turn an InstanceNotFoundException into a plain Exception with
 * the message "Plantilla no encontrada".
 */
using Modelo.DAOs.PlantillasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioPlantillasNotas
{
    public class ServicioPlantillasNotas
    {
        /// <summary>
        /// Notes DAO, used by every method whose name lacks PorTipo, except
        /// ObtenerPlantillasNotasDeTipoDeExpediente.
        /// </summary>
        DAOs.PlantillasNotasDao.PlantillasNotasDaoSqlServer PlantillasNotasDao = FactoriaDAOs.PlantillasNotasDao;
        /// <summary>
        /// By-type DAO, used by the PorTipo methods and by
        /// ObtenerPlantillasNotasDeTipoDeExpediente.
        /// </summary>
        DAOs.PlantillasNotasPorTipoDao.PlantillasNotasPorTipoDaoSqlServer PlantillasNotasPorTipoDao = FactoriaDAOs.PlantillasNotasPorTipoDao;


        /// <summary>
        /// Returns the integer the DAO gives for the new template; errors are logged with the
        /// instance name and rethrown.
        /// </summary>
        public int crearPlantillaNotas(string instancia, int numEmpresa, plantillasnotas plantilla)
        {
            try
            {
                return PlantillasNotasDao.crearPlantillaNotas(instancia, numEmpresa, plantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        public int crearPlantillaNotasPorTipo(string instancia, int numEmpresa, plantillasnotasportipo plantilla)
        {
            try
            {
                return PlantillasNotasPorTipoDao.crearPlantillaNotasPorTipo(instancia, numEmpresa, plantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

	    /// <summary>
	    /// Deletion takes the whole entity rather than an id.
	    /// </summary>
	    public void borrarPlantillaNotas(string instancia, int numEmpresa, plantillasnotas notas)
        {
            try
		    {
                PlantillasNotasDao.borrarPlantillaNotas(instancia, numEmpresa, notas);
		    }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
	    }
        public void borrarPlantillaNotasPorTipo(string instancia, int numEmpresa, plantillasnotasportipo notas)
        {
            try
            {
                PlantillasNotasPorTipoDao.borrarPlantillaNotasPorTipo(instancia, numEmpresa, notas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// When the DAO throws InstanceNotFoundException (from System.Management.Instrumentation),
        /// the log keeps the details and the caller sees only a plain Exception. Callers must
        /// therefore recognise a missing template by the message, not by the exception type.
        /// </summary>
        public void actualizarPlantillaNotas(string instancia, int numEmpresa, plantillasnotas notas)
	    {
            try
		    {
                 PlantillasNotasDao.actualizarPlantillaNotas(instancia, numEmpresa,notas);
		    }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Plantilla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
		    
	    }
        /// <summary>
        /// Same not-found translation as actualizarPlantillaNotas, applied to the by-type DAO.
        /// </summary>
        public void actualizarPlantillaNotasPorTipo(string instancia, int numEmpresa, plantillasnotasportipo notas)
        {
            try
            {
                PlantillasNotasPorTipoDao.actualizarPlantillaNotasPorTipo(instancia, numEmpresa, notas);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Plantilla no encontrada");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }

        public DataTable ObtenerPlantillasNotas(string instancia, int numEmpresa)
        {
            try
            {
                return PlantillasNotasDao.obtenerPlantillasNotas(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR,instancia,"");
                throw;
            }
        }
        /// <summary>
        /// Failures here are logged with RecordError, without the instance name that most other
        /// methods pass.
        /// </summary>
        public DataTable ObtenerPlantillasNotasDeTipoCliente(string instancia, int numEmpresa, int tipo)
        {
            try
            {
                return PlantillasNotasDao.obtenerPlantillasNotasDeTipoCliente(instancia, numEmpresa, tipo);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw;
            }
        }
        public DataTable ObtenerPlantillasNotasDeExpediente(string instancia, int numEmpresa)
        {
            // Passes tipo -1 to ObtenerPlantillasNotasDeTipoCliente, so errors are logged and
            // rethrown there; the DAO decides what -1 selects.
            return ObtenerPlantillasNotasDeTipoCliente(instancia, numEmpresa, -1);
        }

        public DataTable ObtenerPlantillasNotasPorTipo(string instancia, int numEmpresa)
        {
            try
            {
                return PlantillasNotasPorTipoDao.obtenerPlantillasNotasPorTipo(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia,"");
                throw;
            }
        }

        /// <summary>
        /// idtipoexpcli goes to the by-type DAO, not to the notes DAO that
        /// ObtenerPlantillasNotasDeTipoCliente uses; errors are logged with RecordError.
        /// </summary>
        public DataTable ObtenerPlantillasNotasDeTipoDeExpediente(string instancia, int numEmpresa, int idtipoexpcli)
        {
            try
            {
                return PlantillasNotasPorTipoDao.obtenerPlantillasNotasDeTipoDeExpediente(instancia, numEmpresa, idtipoexpcli);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw;
            }
        }


        /// <summary>
        /// Lookup by id in the notes DAO; errors are logged and rethrown unchanged.
        /// </summary>
        public plantillasnotas BuscarPlantillaNotas(string instancia, int numEmpresa, int id)
        {
            try
            {
                return PlantillasNotasDao.buscarPlantillaNotas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia,"");
                throw;
            }
        }

        /// <summary>
        /// Lookup by id in the by-type DAO, through its buscarPlantillaNotaPorTipo method.
        /// </summary>
        public plantillasnotasportipo BuscarPlantillaNotasPorTipo(string instancia, int numEmpresa, int id)
        {
            try
            {
                return PlantillasNotasPorTipoDao.buscarPlantillaNotaPorTipo(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
    }
}
