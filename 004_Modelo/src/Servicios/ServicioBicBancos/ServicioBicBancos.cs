/*
 * Lookups and edits of bank BIC records. Unlike the company services, every method takes only
 * instancia and no company number. Each call goes to the DAO from FactoriaDAOs inside try/catch.
 * The DAO's exception is logged in full and replaced by a new Exception with a fixed message, so
 * callers never see its original type.
 */
using Modelo.DAOs.BicBancosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBicBancos
{
    /// <summary>
    /// Servicio de códigos BIC de las entidades bancarias.
    /// </summary>
    public class ServicioBicBancos
    {
        /// <summary>
        /// Taken from the factory once per service instance.
        /// </summary>
        BicBancosDaoSqlServer BicBancosDao = FactoriaDAOs.BicBancosDAO;

        public bicbancos buscarBicBancoPorNrbe(string instancia, string nrbe)
        {
            try
            {
                // The nrbe string is passed unchanged, so any padding or formatting has to be done
                // by the caller.
                return BicBancosDao.buscarPorNrbe(instancia, nrbe);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el banco");
            }
        }

        public System.Data.DataTable obtenerListaBicBancos(string instancia)
        {
            try
            {
                return BicBancosDao.obtenerListaBicBancos(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de bancos");
            }
        }

        public bicbancos buscarBicBanco(string instancia, int id)
        {
            try
            {
                // Looks the record up by id through the DAO's Find.
                return BicBancosDao.Find(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el banco");
            }
        }

        /// <summary>
        /// Banco cuyo campo (bicswift, nrbe...) tiene el valor indicado; null si no hay ninguno.
        /// </summary>
        public bicbancos BuscarBicBancoPorCampo(string instancia, string campo, string valor)
        {
            try
            {
                // campo and valor go to the DAO as given. The three searches share the message
                // "Error al buscar el banco", so a caller cannot tell which one failed.
                return BicBancosDao.BuscarPorCampo(instancia, campo, valor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el banco");
            }
        }

        public int crearBicBanco(string instancia, bicbancos bicbanco)
        {
            try
            {
                // Returns the DAO's Create result unchanged.
                return BicBancosDao.Create(instancia, bicbanco);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el banco");
            }
        }

        public void actualizarBicBanco(string instancia, bicbancos bicbanco)
        {
            try
            {
                // Nothing is returned; a failure surfaces only as the rewrapped exception.
                BicBancosDao.Update(instancia, bicbanco);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el banco");
            }
        }
    }
}
