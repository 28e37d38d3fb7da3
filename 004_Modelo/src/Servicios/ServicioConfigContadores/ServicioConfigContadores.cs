using System;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioConfigContadores
{
    /// <summary>
    /// Service for named numeric counters. The CRUD methods log and rethrow a generic exception,
    /// the same way as the other services.
    /// </summary>
    public class ServicioConfigContadores
    {

        #region METODOS
        /// <summary>
        /// Inserta de manera estándar un registro de configcontadores en base de datos
        /// </summary>
        /// <param name="configcontadores">registro a insertar</param>
        /// <returns>El id del registro insertado</returns>
        public int crearConfigcontadores(String instancia, int numEmpresa, configcontadores configcontadores)
        {
            try
            {
                return FactoriaDAOs.ConfigContadoresDaoSqlServer.crearConfigcontadores(instancia, numEmpresa, configcontadores);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configcontadores");
            }
        }

        /// <summary>
        /// Actualiza los datos de un registro de configcontadores en base de datos
        /// </summary>
        /// <param name="configcontadores">registro a actualizar</param>     
        public void actualizarConfigcontadores(String instancia, int numEmpresa, configcontadores configcontadores)
        {
            try
            {
                FactoriaDAOs.ConfigContadoresDaoSqlServer.actualizarConfigcontadores(instancia, numEmpresa, configcontadores);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configcontadores");
            }
        }

        /// <summary>
        /// Elimina de manera estándar un registro de configcontadores en base de datos.
        /// Si tiene registros relacionados, habrá que eliminarlos antes que el registro padre.
        /// </summary>
        /// <param name="id">El identificador del registro a eliminar</param>   
        public void eliminarConfigcontadores(String instancia, int numEmpresa, int id)
        {
            try
            {                               
                FactoriaDAOs.ConfigContadoresDaoSqlServer.eliminarConfigcontadores(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configcontadores");
            }
        }

        /// <summary>
        /// Obtiene un registro de configcontadores a través de su nombre. Si no existe, lo crea con valor 1.
        /// </summary>
        /// <param name="nombre">El nombre del contador a cargar</param>
        /// <returns>El objeto configcontadores correspondiente a ese nombre</returns>
        public configcontadores buscarConfigcontadores(String instancia, int numEmpresa, string nombre)
        {
            // A missing counter is created on first lookup with valor 1 and then read back, so the
            // returned object carries the id assigned by the database. Two callers that look up
            // the same new name at once can both reach the insert.
            try
            {
                configcontadores contador = FactoriaDAOs.ConfigContadoresDaoSqlServer.buscarConfigcontadores(instancia, numEmpresa, nombre);
                if (contador == null)
                {
                    contador = new configcontadores();
                    contador.nombre = nombre;
                    contador.valor = 1;

                    FactoriaDAOs.ConfigContadoresDaoSqlServer.crearConfigcontadores(instancia, numEmpresa, contador);
                    return FactoriaDAOs.ConfigContadoresDaoSqlServer.buscarConfigcontadores(instancia, numEmpresa, nombre);

                }
                return contador;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configcontadores");
            }
        }

        public int ObtenerContadorConfigContadores(String instancia, int numEmpresa, string nombre)
        {
            // Calls through the shared factory instance, not through this object. A counter that
            // does not exist yet is created, so the first read returns 1.
            configcontadores contador = Factorias.Servicios.ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, nombre);
            return contador.valor;

        }

        /// <summary>
        /// The counter only ever moves upward. Example: with valor 5, icont 3 is ignored and icont
        /// 8 stores 8. The read and the write are separate calls, so a concurrent update can occur
        /// between them.
        /// </summary>
        public void ActualizarContadorConfigContadores(String instancia, int numEmpresa, string nombre, int icont)
        {
            configcontadores contador = Factorias.Servicios.ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, nombre);
            if (contador != null)
            {
                if (contador.valor < icont)
                {
                    contador.valor = icont;
                    actualizarConfigcontadores(instancia, numEmpresa, contador);
                }

            }
        }
        #endregion
    }

}
