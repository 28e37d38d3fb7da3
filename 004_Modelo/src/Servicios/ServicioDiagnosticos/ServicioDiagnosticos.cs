/*
 * Offers create, update, delete, lookup and listing operations for patient diagnoses and
 * predefined diagnoses, each scoped by instance and company number. Every public method forwards
 * its arguments unchanged to DiagnosticosDaoSqlServer and hands back the DAO's result as it is.
 * Any exception from the DAO is logged in full at ERROR level and replaced by a plain Exception
 * carrying only a fixed Spanish message. The class holds no state, so its methods can be called in
 * any order.
 */
using Modelo.DAOs;
using System;
using System.Data;
using Entidades = Modelo.Entidades;
using static Modelo.Factorias.FactoriaDAOs;
using static Modelo.Factorias.Servicios;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioDiagnosticos
{
    /// <summary>
    /// Every method wraps a single DAO call, with no validation, caching or combining of calls at
    /// this layer.
    /// </summary>
    public class ServicioDiagnosticos
    {
        /// <summary>
        /// Crea un nuevo diagnostico
        /// </summary>
        /// <param name="diagnosticoPac">Diagnostico nueva</param>
        /// <returns>Objeto Diagnosticos creado</returns>
        public int crearDiagnosticoPac(string instancia, int numEmpresa, Entidades.diagnosticoPac diagnosticoPac)
        {
            try
            {
                // Returns the int the DAO gives back unchanged; nothing here checks the entity for
                // null or inspects its fields.
                return DiagnosticosDaoSqlServer.crearDiagnosticoPac(instancia, numEmpresa, diagnosticoPac);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                // The new Exception has no inner exception, so the original type and stack trace
                // exist only in the log entry written just above; the same holds for every method
                // in this class.
                throw new Exception("Error al crear diagnosticoPac");
            }

        }

        /// <summary>
        /// Actualizar diagnosticoPac
        /// </summary>
        /// <param name="diagnosticoPac">diagnosticoPac a actualizar</param>
        public void actualizarDiagnosticoPac(string instancia, int numEmpresa, Entidades.diagnosticoPac diagnosticoPac)
        {
            try
            {
                // No result is returned, so the caller learns of success only by the absence of an
                // exception.
                DiagnosticosDaoSqlServer.actualizarDiagnosticoPac(instancia, numEmpresa, diagnosticoPac);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diagnosticoPac");
            }
        }
        /// <summary>
        /// Hacer principal un diagnosticoPac
        /// </summary>
        public void hacerDiagnosticoPacPrincipal(string instancia, int numEmpresa, int icodcli, int id)
        {
            try
            {
                // Passes the client code together with the diagnosis id; this layer does not check
                // that the diagnosis belongs to that client.
                DiagnosticosDaoSqlServer.hacerDiagnosticoPacPrincipal(instancia, numEmpresa, icodcli, id);
                
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al hacer principal diagnosticoPac");
            }
        }
        /// <summary>
        /// Eliminar un diagnosticoPac
        /// </summary>
        /// <param name="diagnosticoPac">diagnosticoPac a eliminar</param>
        public void eliminarDiagnosticoPac(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Deletes by id alone within the company, with no lookup first, so the outcome for
                // an unknown id is whatever the DAO does.
                DiagnosticosDaoSqlServer.eliminarDiagnosticoPac(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diagnosticoPac");
            }
        }
        /// <summary>
        /// Buscar diagnosticoPac
        /// </summary>
        /// <returns>diagnosticoPac</returns>
        public Entidades.diagnosticoPac buscarDiagnosticoPac(string instancia, int numEmpresa, int id)
        {
            try
            {
                // What comes back for a missing id is decided by the DAO, not here.
                return DiagnosticosDaoSqlServer.buscarDiagnosticoPac(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar diagnosticoPac");
            }
        }

        /// <summary>
        /// Obtener diagnosticos de un PAC
        /// </summary>
        /// <returns>diagnosticoPac</returns>
        public DataTable obtenerDiagnosticoPac(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Lists the diagnoses of the client given by icodcli as a DataTable, the only
                // list-shaped result for this entity.
                return DiagnosticosDaoSqlServer.obtenerDiagnosticosPac(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener diagnosticoPac");
            }
        }


        /// <summary>
        /// Crea un nuevo diagnostico
        /// </summary>
        /// <param name="diagnosticoPredef">Diagnostico nueva</param>
        /// <returns>Objeto DiagnosticosPredef creado</returns>
        public int crearDiagnosticoPredef(string instancia, int numEmpresa, Entidades.diagnosticoPredef diagnosticoPredef)
        {
            try
            {
                // Same flow as crearDiagnosticoPac, applied to the predefined entity, and its int
                // result is likewise passed back unchanged.
                return DiagnosticosDaoSqlServer.crearDiagnosticoPredef(instancia, numEmpresa, diagnosticoPredef);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear diagnosticoPredef");
            }

        }

        /// <summary>
        /// Actualizar diagnosticoPredef
        /// </summary>
        /// <param name="diagnosticoPredef">diagnosticoPredef a actualizar</param>
        public void actualizarDiagnosticoPredef(string instancia, int numEmpresa, Entidades.diagnosticoPredef diagnosticoPredef)
        {
            try
            {
                // No result is returned; success is signalled only by the absence of an exception.
                DiagnosticosDaoSqlServer.actualizarDiagnosticoPredef(instancia, numEmpresa, diagnosticoPredef);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diagnosticoPredef");
            }
        }
        /// <summary>
        /// Eliminar un diagnosticoPredef
        /// </summary>
        /// <param name="id">id del diagnosticoPredef a eliminar</param>
        public void eliminarDiagnosticoPredef(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Deletes by id alone, with no prior lookup at this layer.
                DiagnosticosDaoSqlServer.eliminarDiagnosticoPredef(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diagnosticoPredef");
            }
        }
        /// <summary>
        /// Buscar diagnosticoPredef
        /// </summary>
        /// <returns>diagnosticoPredef</returns>
        public Entidades.diagnosticoPredef buscarDiagnosticoPredef(string instancia, int numEmpresa, int id)
        {
            try
            {
                // A missing id yields whatever the DAO returns for it.
                return DiagnosticosDaoSqlServer.buscarDiagnosticoPredef(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar diagnosticoPredef");
            }
        }

        /// <summary>
        /// Buscar DiagnosticoPredef por nombree
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="diagnostico"></param>
        /// <param name="caseSensitive"></param>
        /// <returns></returns>
        public Entidades.diagnosticoPredef buscarDiagnosticoPredefPorNombre(string instancia, int numEmpresa, string diagnostico, bool caseSensitive = true)
        {
            try
            {
                // caseSensitive defaults to true and is forwarded as given, so a caller wanting a
                // case-insensitive match must pass false.
                return DiagnosticosDaoSqlServer.buscarDiagnosticoPredefPorNombre(instancia, numEmpresa, diagnostico, caseSensitive);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar diagnosticoPredef");
            }
        }



        /// <summary>
        /// Obtener diagnosticoPredef
        /// </summary>
        /// <returns>diagnosticoPredef</returns>
        public DataTable obtenerDiagnosticosPredef(string instancia, int numEmpresa, string tipo = null)
        {
            try
            {
                // tipo defaults to null and is forwarded unchanged; how a null tipo filters the
                // list is left to the DAO.
                return DiagnosticosDaoSqlServer.obtenerDiagnosticosPredef(instancia, numEmpresa, tipo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener diagnosticoPac");
            }
        }


    }
}
