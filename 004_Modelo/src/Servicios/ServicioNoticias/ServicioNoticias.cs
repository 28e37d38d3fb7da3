/*
 * Wraps a news data-access object and passes create, find, delete, update and list calls to it,
 * with instancia and numEmpresa handed through unchanged. Each method makes a single DAO call
 * inside a try block. Any exception is logged through LogManager as an ERROR, tagged with
 * instancia and an empty last argument, and then rethrown so the caller still receives it. Find,
 * delete and update catch InstanceNotFoundException separately and log it without the "Excepción
 * no contemplada" prefix.
 */
using System;
using System.Data;
using System.Management.Instrumentation;

using Modelo.DAOs.NoticiasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioNoticias
{
    public class ServicioNoticias
    {
        #region Instance Variables

        /// <summary>
        /// Set from FactoriaDAOs when the service is constructed and used by every method. Because
        /// it is a public field, other code can reassign it, and later calls then use the new
        /// object.
        /// </summary>
        public NoticiasDaoSqlServer NoticiasDao = FactoriaDAOs.NoticiasDAO;

        #endregion

        #region Public Methods

        public int crearNoticia(string instancia, int numEmpresa, noticias noticia)
        {
            try
            {
                // Returns the int from the DAO's crear unchanged; this layer adds no checks on
                // noticia.
                return NoticiasDao.crear(instancia, numEmpresa, noticia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia,"");
                throw;
            }
        }

        public noticias buscarNoticia(string instancia, int numEmpresa, int icodnot)
        {
            try
            {
                return NoticiasDao.buscar(instancia, numEmpresa, icodnot);
            }
            catch (InstanceNotFoundException e)
            {
                // A not-found error is logged as its plain text. This catch must stay above the
                // Exception one, since C# rejects a specific catch placed after a more general
                // one.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers can still tell the not-found case apart.
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarNoticia(string instancia, int numEmpresa, int icodnot)
        {
            try
            {
                NoticiasDao.borrar(instancia, numEmpresa, icodnot);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarNoticia(string instancia, int numEmpresa, noticias noticia)
        {
            try
            {
                NoticiasDao.actualizar(instancia, numEmpresa, noticia);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerListaNoticias(string instancia, int numEmpresa)
        {
            try
            {
                // The DataTable comes straight from the DAO, with no filtering or copying here.
                return NoticiasDao.obtenerNoticias(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerListaNoticiasVisibles(string instancia, int numEmpresa)
        {
            try
            {
                // Same wrapping as the full list, but it calls the DAO's visible-only query.
                return NoticiasDao.obtenerNoticiasVisibles(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion
    }


}
