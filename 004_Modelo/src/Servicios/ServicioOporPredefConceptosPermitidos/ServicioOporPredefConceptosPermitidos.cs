/*
 * Exposes create, update, delete, lookup, listing and two yes/no permission checks over one kind
 * of record, each method forwarding its arguments unchanged to a static data-access member reached
 * through the DAO factory's static import. Every method wraps that single call in the same
 * pattern: on any exception it writes the full exception text to LogManager at ERROR level, then
 * throws a new plain Exception with a fixed Spanish message and no inner exception. Callers
 * therefore see only the message, while the stack trace and original exception type survive only
 * in the log. The class holds no state, so its calls need no particular order.
 */
namespace Modelo.Servicios.ServicioOporPredefConceptosPermitidos
{
    using System;
    using System.Data;
    using Logs;
    using Entidades;
    using static Factorias.FactoriaDAOs;
    /// <summary>
    /// Instances carry no fields, and every method is an independent pass-through, so one instance
    /// can serve any instancia and numEmpresa pair.
    /// </summary>
    public class ServicioOporPredefConceptosPermitidos
    {
        /// <summary>
        /// Adapta el método generado crearoporpredefconceptospermitidos()
        /// </summary>
        /// <param name="oporPredefConceptosPermitidos">La entidad oporpredefconceptospermitidos a crear</param>
        /// <returns>el id del oporpredefconceptospermitidos creado</returns>
        public  int crearOporpredefconceptospermitidos(string instancia, int numEmpresa, oporPredefConceptosPermitidos oporPredefConceptosPermitidos)
        {
            // The returned id is whatever the data-access call yields; this method neither
            // validates the entity nor checks for duplicates before forwarding it.
            try
            {
                return OporPredefConceptosPermitidosDaoSqlServer.crearOporpredefconceptospermitidos(instancia, numEmpresa, oporPredefConceptosPermitidos);
            }
            catch(Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear oporPredefConceptosPermitidos");
            }
        }

        public  void actualizarOporpredefconceptospermitidos(string instancia, int numEmpresa, oporPredefConceptosPermitidos oporPredefConceptosPermitidos)
        {
            try
            {
                OporPredefConceptosPermitidosDaoSqlServer.actualizarOporpredefconceptospermitidos(instancia, numEmpresa, oporPredefConceptosPermitidos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar oporPredefConceptosPermitidos");
            }

        }

        public  void eliminarOporpredefconceptospermitidos(string instancia, int numEmpresa, int id)
        {
            try
            {
                 OporPredefConceptosPermitidosDaoSqlServer.eliminarOporpredefconceptospermitidos(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar oporPredefConceptosPermitidos");
            }
        }

        public  oporPredefConceptosPermitidos buscarOporpredefconceptospermitidos(string instancia, int numEmpresa, int id)
        {
            try
            {
                return OporPredefConceptosPermitidosDaoSqlServer.buscarOporpredefconceptospermitidos(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar oporPredefConceptosPermitidos");
            }
        }


        public  DataTable obtenerOporpredefconceptospermitidos(string instancia, int numEmpresa, int icodopor)
        {
            try
            {
                return OporPredefConceptosPermitidosDaoSqlServer.obtenerOporpredefconceptospermitidos(instancia,numEmpresa,icodopor);
            }
            catch (Exception ex)
            {
                // Unlike the CRUD methods above, this logger call prefixes the text and also
                // passes instancia, so these failures are logged along with the instance they
                // occurred in.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR,instancia,"");
                throw new Exception("Error al obtener los conceptos permitidos de bonos predefinidos");
            }
        }

        /// <summary>
        /// Answers whether the combination of icodopor, iindice, iorden and sdes exists; all four
        /// values reach the data layer untouched, so sdes is matched however the DAO matches it.
        /// </summary>
        public bool existeHonoPermitido(string instancia, int numEmpresa, int icodopor, int iindice, int iorden, string sdes)
        {
            try
            {
                return OporPredefConceptosPermitidosDaoSqlServer.existeHonoPermitido(instancia, numEmpresa, icodopor, iindice, iorden, sdes);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The message is the same as in existeArticuloPermitido, so only the logged
                // exception text tells the two checks apart.
                throw new Exception("Error al saber si es concepto permitido");
            }
        }

        public bool existeArticuloPermitido(string instancia, int numEmpresa, int icodopor, int idarticulo)
        {
            try
            {
                return OporPredefConceptosPermitidosDaoSqlServer.existeArticuloPermitido(instancia, numEmpresa, icodopor, idarticulo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al saber si es concepto permitido");
            }
        }
    }
}
