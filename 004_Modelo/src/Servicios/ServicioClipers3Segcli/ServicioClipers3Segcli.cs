/*
 * Provides create, update, delete and lookup for clipers3segcli records by forwarding each call to
 * the SQL Server DAO obtained from FactoriaDAOs, always passing the instancia and numEmpresa pair
 * along with the entity or id. Each method catches any exception, writes its full text to the
 * error log, and throws a new exception carrying only a fixed Spanish message.
 */
using Modelo.Factorias;
using System;

namespace Modelo.Servicios.ServicioClipers3Segcli
{
    public class ServicioClipers3Segcli
    {
        public int crearClipers3Segcli(string instancia, int numEmpresa, Entidades.clipers3segcli clipers3segcli)
        {
            try
            {
                // Returns whatever value the DAO gives back from the insert; the service adds no
                // handling or meaning of its own.
                return FactoriaDAOs.Clipers3SegcliDaoSqlServer.crearClipers3Segcli(instancia, numEmpresa, clipers3segcli);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                // The thrown exception is new and has no inner exception, so the original type and
                // stack trace survive only in the log entry written just above.
                throw new Exception("Error al crear clipers3segcli");
            }
        }

        public void actualizarClipers3Segcli(string instancia, int numEmpresa, Entidades.clipers3segcli clipers3segcli)
        {
            try
            {
                FactoriaDAOs.Clipers3SegcliDaoSqlServer.actualizarClipers3Segcli(instancia, numEmpresa, clipers3segcli);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar clipers3segcli");
            }
        }

        public void eliminarClipers3Segcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.Clipers3SegcliDaoSqlServer.eliminarClipers3Segcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar clipers3segcli");
            }
        }

        public Entidades.clipers3segcli buscarClipers3Segcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.Clipers3SegcliDaoSqlServer.buscarClipers3Segcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar clipers3segcli");
            }
        }
    }
}
