/*
 * Creates, updates, deletes, looks up and lists tipoiva records for a given instancia and
 * numEmpresa by passing each call to the SQL Server DAO that FactoriaDAOs provides. Every method
 * uses the same wrapper: any exception is written to LogManager at ERROR level with its full text
 * and is then replaced by a new Exception with a short Spanish message. Callers therefore see only
 * that message, and the original error survives only in the log. The class holds no state of its
 * own.
 */
using System;
using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioTiposIva
{
    public class ServicioTiposIva
    {

        public void crearTipoiva(string instancia, int numEmpresa, tipoiva tipoiva)
        {
            try
            {
                FactoriaDAOs.tipoivaDaoSqlServer.crearTipoiva(instancia, numEmpresa, tipoiva);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The original exception is not attached as InnerException, so the log entry is
                // the only place its type and stack trace remain.
                throw new Exception("Error al crear tipoiva");
            }

        }

        public void actualizarTipoiva(string instancia, int numEmpresa, tipoiva tipoiva)
        {
            try
            {
                FactoriaDAOs.tipoivaDaoSqlServer.actualizarTipoiva(instancia, numEmpresa, tipoiva);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar tipoiva");
            }
        }

        /// <summary>
        /// Deletion is by id alone; the DAO decides what happens when no row has that idiva.
        /// </summary>
        public void eliminarTipoiva(string instancia, int numEmpresa, int idiva)
        {
            try
            {
                FactoriaDAOs.tipoivaDaoSqlServer.eliminarTipoiva(instancia, numEmpresa, idiva);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar tipoiva");
            }
        }

        /// <summary>
        /// Returns whatever the DAO gives back for idiva, unchanged; only a thrown error is turned
        /// into the generic message.
        /// </summary>
        public tipoiva buscarTipoiva(string instancia, int numEmpresa, int idiva)
        {
            try
            {
                return FactoriaDAOs.tipoivaDaoSqlServer.buscarTipoiva(instancia, numEmpresa, idiva);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar tipoiva");
            }
        }

        /// <summary>
        /// soloVigentes defaults to true and is forwarded untouched, so callers get the DAO's
        /// filtered list unless they pass false; which rows count as current is decided in the DAO.
        /// </summary>
        public DataTable ObtenerListaIva(string instancia, int numEmpresa,bool soloVigentes=true)
        {
            try
            {
                return FactoriaDAOs.tipoivaDaoSqlServer.ObtenerListaIva(instancia, numEmpresa,soloVigentes);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener listado de tipoiva");
            }
        }


    }
}
