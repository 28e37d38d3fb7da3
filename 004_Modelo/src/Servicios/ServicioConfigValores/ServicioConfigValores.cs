/*
 * Reads and writes named configuration values for an instancia and numEmpresa by passing each call
 * to ConfigValoresDaoSqlServer. Every public method wraps its DAO call the same way: the original
 * exception is written to LogManager as an ERROR, and the caller then gets a new Exception that
 * carries only a fixed Spanish message. The two actualizarValorConfigValores overloads use
 * buscarConfigValores and crearConfigValores to insert or update by nombre, so a value can be set
 * whether or not its row exists yet.
 */
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using static Modelo.Factorias.FactoriaDAOs;
using Modelo.Logs;
using System;
using System.Data;
using System.Transactions;
using System.Data.SqlClient;
using Modelo.Servicios.ServicioConfigValores;

namespace Modelo.Servicios.ServicioConfigValores
{
    public class ServicioConfigValores
    {

        /// <summary>
        /// Its member names match the three static route fields below, one to one.
        /// </summary>
        public enum configuValores
        {
            rutaPortadaCarnet,
            rutaContraPortadaCarnet,
            rutaLogoPassBook
        }

        /// <summary>
        /// Static, so these routes are shared by every instance of the service; each starts out
        /// empty.
        /// </summary>
        public static string rutaPortadaCarnet = "";
        public static string rutaContraPortadaCarnet = "";
        public static string rutaLogoPassBook = "";

        /// <summary>
        /// Packs nombre, valor and valorstring into a new ConfigValores and delegates to the
        /// overload below, returning its int as is. A DAO failure is therefore logged once in each
        /// of the two layers.
        /// </summary>
        public int crearConfigValores(string instancia, int numEmpresa, string nombre, int valor, string valorstring = null)
        {
            try
            {
                return crearConfigValores(instancia, numEmpresa, new ConfigValores() { nombre = nombre, valor = valor, valorstring = valorstring});
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configvalores");
            }
        }

        public int crearConfigValores(string instancia, int numEmpresa, ConfigValores configValor)
        {

            try
            {
                return ConfigValoresDaoSqlServer.crearConfigValores(instancia,numEmpresa, configValor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configvalores");
            }
        }

        /// <summary>
        /// Inserts or updates an integer value. A non-null result from buscarConfigValores means
        /// the row exists, and only its valor is updated; otherwise a new row is created with
        /// valorstring left null. If that create fails, its log entry is followed by a second one
        /// here, and the caller sees the update message.
        /// </summary>
        public void actualizarValorConfigValores(string instancia, int numEmpresa, string nombre, int valor)
        {
            try
            {
                bool exist = buscarConfigValores(instancia, numEmpresa, nombre) != null;
                if (exist)
                    ConfigValoresDaoSqlServer.actualizarValorConfigValores(instancia,numEmpresa, nombre, valor);
                else if (!exist)
                    crearConfigValores(instancia, numEmpresa, nombre, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configvalores");
            }
        }

        /// <summary>
        /// Follows the same flow for a text value; a missing row is created with valor 0 and the
        /// text in valorstring.
        /// </summary>
        public void actualizarValorConfigValores(string instancia, int numEmpresa, string nombre, string valor)
        {
            try
            {
                bool exist = buscarConfigValores(instancia, numEmpresa, nombre) != null;
                if (exist)
                    ConfigValoresDaoSqlServer.actualizarValorConfigValores(instancia, numEmpresa, nombre, valor);
                else if (!exist)
                    crearConfigValores(instancia, numEmpresa, nombre, 0, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configvalores");
            }
        }

        /// <summary>
        /// Updates from a whole ConfigValores object without checking that the row exists first.
        /// </summary>
        public void actualizarConfigValores(string instancia, int numEmpresa, ConfigValores configValor)
        {

            try
            {
                ConfigValoresDaoSqlServer.actualizarConfigValores(instancia, numEmpresa, configValor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configvalores");
            }

        }

        public void eliminarConfigValores(string instancia, int numEmpresa, int id)
        {
            try
            {
                ConfigValoresDaoSqlServer.eliminarConfigValores(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configvalores");
            }
        }

        /// <summary>
        /// Deletes by content rather than by id; valorString is optional.
        /// </summary>
        public void eliminarConfigValores(string instancia, int numEmpresa, string nombre, int valor, string valorString= "")
        {
            try
            {
                ConfigValoresDaoSqlServer.eliminarConfigValores(instancia, numEmpresa, nombre, valor, valorString);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configvalores");
            }
        }

        /// <summary>
        /// Returns whatever the DAO returns; the update methods above treat null as meaning there
        /// is no row for this nombre.
        /// </summary>
        public ConfigValores buscarConfigValores(string instancia, int numEmpresa, string nombre)
        {
            try
            {
                return ConfigValoresDaoSqlServer.buscarConfigValores(instancia, numEmpresa, nombre);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configvalores");
            }
        }

        /// <summary>
        /// Uses the same key as buscarConfigValores but returns the DAO's DataTable; a failure
        /// reports the same message.
        /// </summary>
        public DataTable obtenerConfigValores(string instancia, int numEmpresa, string nombre)
        {
            try
            {
                return ConfigValoresDaoSqlServer.obtenerConfigValores(instancia, numEmpresa, nombre);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configvalores");
            }
        }
    }
}
