/*
 * Wraps create, update, delete, lookup, an expected-amount query and two listings for one kind of
 * record. Each method forwards its arguments unchanged to a static data-access member from the DAO
 * factory's static import. On failure, every method logs the full exception text at ERROR level
 * and throws a new Exception that carries only a fixed Spanish message; the original exception is
 * not attached as inner. No state is kept between calls.
 */
namespace Modelo.Servicios.ServicioOporPredefCuentas
{
    using System;
    using System.Data;
    using Logs;
    using Entidades;
    using static Factorias.FactoriaDAOs;
    public class ServicioOporPredefCuentas
    {
        /// <summary>
        /// Adapta el método generado crearoporpredefcuentas()
        /// </summary>
        /// <param name="oporPredefCuentas">La entidad oporpredefcuentas a crear</param>
        /// <returns>el id del oporpredefcuentas creado</returns>
        public  int crearOporpredefcuentas(string instancia, int numEmpresa, oporPredefCuentas oporPredefCuentas)
        {
            // Callers read the new key from this return value, because this method does not assign
            // it to the passed entity.
            try
            {
                return OporPredefCuentasDaoSqlServer.crearOporpredefcuentas(instancia, numEmpresa, oporPredefCuentas);
            }
            catch(Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear oporPredefCuentas");
            }
        }

        public  void actualizarOporpredefcuentas(string instancia, int numEmpresa, oporPredefCuentas oporPredefCuentas)
        {
            try
            {
                OporPredefCuentasDaoSqlServer.actualizarOporpredefcuentas(instancia, numEmpresa, oporPredefCuentas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar oporPredefCuentas");
            }

        }

        public  void eliminarOporpredefcuentas(string instancia, int numEmpresa, int id)
        {
            try
            {
                 OporPredefCuentasDaoSqlServer.eliminarOporpredefcuentas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar oporPredefCuentas");
            }
        }

        public  oporPredefCuentas buscarOporpredefcuentas(string instancia, int numEmpresa, int id)
        {
            try
            {
                return OporPredefCuentasDaoSqlServer.buscarOporpredefcuentas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar oporPredefCuentas");
            }
        }

        /// <summary>
        /// The result is nullable: a null from the data layer passes straight through, so callers
        /// must handle a missing amount rather than assume zero.
        /// </summary>
        public decimal? ImportePrevistoOporpredefcuentas(string instancia, int numEmpresa, int id)
        {
            try
            {
                return OporPredefCuentasDaoSqlServer.ImportePrevistoOporpredefcuentas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // This reuses the lookup's message, so a failure here reads the same as a failure
                // in buscarOporpredefcuentas.
                throw new Exception("Error al buscar oporPredefCuentas");
            }
        }


        public  DataTable obtenerCuentasOporPredef(string instancia, int numEmpresa, int icodoporpredef)
        {
            try
            {
                return OporPredefCuentasDaoSqlServer.obtenerCuentasOporPredef(instancia,numEmpresa,icodoporpredef);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtenerCuentasOporPredef");
            }
        }

        /// <summary>
        /// This listing takes no code filter, unlike obtenerCuentasOporPredef, but shares its error
        /// message, so the log entry is the only way to tell which listing failed.
        /// </summary>
        public DataTable obtenerTodasCuentasOporPredef(string instancia, int numEmpresa)
        {
            try
            {
                return OporPredefCuentasDaoSqlServer.obtenerTodasCuentasOporPredef(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtenerCuentasOporPredef");
            }
        }
    }
}
