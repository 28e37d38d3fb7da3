using Modelo.Entidades;
using System;


namespace Modelo.Servicios.ServicioPeticionConfig
{
    /// <summary>
    /// Thin service over the PeticionConfig data access object, scoped per database instance and
    /// company. Every member logs the full exception and then rethrows a generic exception, so the
    /// caller sees only a fixed message and the original error survives only in the log.
    /// </summary>
    public class ServicioPeticionConfig
    {
        /// <summary>
        /// Crear una entidad de tipo PeticionConfig
        /// </summary>
        /// <param name="PeticionConfig">PeticionConfig a crear</param>
        /// <returns>Identificador de la nueva entidad</returns>
        public int crearPeticionconfig(string instancia, int numEmpresa, PeticionConfig PeticionConfig)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PeticionConfigDaoSqlServer.crearPeticionconfig(instancia, numEmpresa, PeticionConfig);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear PeticionConfig");
            }
        }


        /// <summary>
        /// Actualizar una entidad de tipo PeticionConfig
        /// </summary>              
        /// <param name="PeticionConfig">PeticionConfig a actualizar</param>
        public void actualizarPeticionconfig(string instancia, int numEmpresa, PeticionConfig PeticionConfig)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.PeticionConfigDaoSqlServer.actualizarPeticionconfig(instancia, numEmpresa, PeticionConfig);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar PeticionConfig");
            }
        }


        /// <summary>
        /// Eliminar una entidad de tipo PeticionConfig
        /// </summary>
        /// <param name="id">Id de la entidad a eliminar</param>
        public void eliminarPeticionconfig(string instancia, int numEmpresa, int id)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.PeticionConfigDaoSqlServer.eliminarPeticionconfig(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar PeticionConfig");
            }
        }


        /// <summary>
        /// Buscar una entidad de tipo PeticionConfig
        /// </summary>
        /// <param name="id">Id de la entidad a buscar</param>
        /// <returns>Entidad cuyo Id se corresponde con el indicado</returns>
        public PeticionConfig buscarPeticionconfig(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PeticionConfigDaoSqlServer.buscarPeticionconfig(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar PeticionConfig");
            }
        }
    }
}
