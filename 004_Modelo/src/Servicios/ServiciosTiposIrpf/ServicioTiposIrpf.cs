/*
 * Creates, updates, deletes, looks up and lists tipoirpf records for a given instancia and
 * numEmpresa by passing each call to the SQL Server DAO from FactoriaDAOs. Every method wraps the
 * call the same way: the exception is logged at ERROR level with its full text and replaced by a
 * new Exception with a short Spanish message, so the original details are kept only in the log.
 * Unlike the IVA listing, ObtenerListaIrpf takes no flag to limit the list. The class holds no
 * state.
 */
using System;
using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;


namespace Modelo.Servicios.ServiciosTiposIrpf
{
    public class ServicioTiposIrpf
    {

        public void crearTipoirpf(string instancia, int numEmpresa, tipoirpf tipoirpf)
        {
            try
            {

                FactoriaDAOs.tipoirpfDaoSqlServer.crearTipoirpf(instancia, numEmpresa, tipoirpf);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The original exception is not attached as InnerException, so callers cannot
                // inspect its type; only the log keeps it.
                throw new Exception("Error al crear tipoirpf");
            }

        }

        public void actualizarTipoirpf(string instancia, int numEmpresa, tipoirpf tipoirpf)
        {
            try
            {

                FactoriaDAOs.tipoirpfDaoSqlServer.actualizarTipoirpf(instancia, numEmpresa, tipoirpf);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar tipoirpf");
            }
        }

        /// <summary>
        /// Deletion is by idirpf alone; the DAO decides what happens when nothing matches.
        /// </summary>
        public void eliminarTipoirpf(string instancia, int numEmpresa, int idirpf)
        {
            try
            {

                FactoriaDAOs.tipoirpfDaoSqlServer.eliminarTipoirpf(instancia, numEmpresa, idirpf);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar tipoirpf");
            }
        }

        /// <summary>
        /// Returns the DAO's result for idirpf unchanged; only thrown errors are replaced.
        /// </summary>
        public tipoirpf buscarTipoirpf(string instancia, int numEmpresa, int idirpf)
        {
            try
            {

                return FactoriaDAOs.tipoirpfDaoSqlServer.buscarTipoirpf(instancia, numEmpresa, idirpf);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar tipoirpf");
            }
        }

        /// <summary>
        /// Returns the DAO's table as is, with no filtering added in this layer.
        /// </summary>
        public DataTable ObtenerListaIrpf(string instancia, int numEmpresa)
        {
            try
            {

                return FactoriaDAOs.tipoirpfDaoSqlServer.ObtenerListaIrpf(instancia, numEmpresa);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener listado de tipoirpf");
            }
        }
    }
}
