/*
 * Passes PrevcobrosExpalumnos operations to FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer, with
 * each call scoped by instancia and numEmpresa. Every method forwards its arguments unchanged and
 * records any exception in full at ERROR level. It then rethrows a new Exception with a fixed
 * message and no inner exception, so callers see only the message. Rows can be addressed either by
 * their own id or by idprevcobros.
 */
using Modelo.DAOs.PrevcobrosExpalumnosDao;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioPrevcobrosExpalumnos
{
    public class ServicioPrevcobrosExpalumnos
    {


        /// <summary>
        /// No validation happens here; the entity reaches the DAO exactly as given.
        /// </summary>
        public void crearPrevcobrosexpalumnos(string instancia, int numEmpresa, PrevcobrosExpalumnos PrevcobrosExpalumnos)
        {
            try
            {
                FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer.crearPrevcobrosexpalumnos(instancia, numEmpresa, PrevcobrosExpalumnos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear PrevcobrosExpalumnos");
            }
        }

        public void actualizarPrevcobrosexpalumnos(string instancia, int numEmpresa, PrevcobrosExpalumnos PrevcobrosExpalumnos)
        {
            try
            {
                FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer.actualizarPrevcobrosexpalumnos(instancia, numEmpresa, PrevcobrosExpalumnos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar PrevcobrosExpalumnos");
            }
        }

        public void eliminarPrevcobrosexpalumnos(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer.eliminarPrevcobrosexpalumnos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar PrevcobrosExpalumnos");
            }
        }

        /// <summary>
        /// Deletes by idprevcobros rather than by row id; how many rows that removes is decided by
        /// the DAO.
        /// </summary>
        public void eliminarPrevcobrosexpalumnosIdPrevcobros(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer.eliminarPrevcobrosexpalumnosIdPrevcobros(instancia, numEmpresa, idprevcobros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar PrevcobrosExpalumnos");
            }
        }

        public PrevcobrosExpalumnos buscarPrevcobrosexpalumnos(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer.buscarPrevcobrosexpalumnos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {

                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar PrevcobrosExpalumnos");
            }
        }

        /// <summary>
        /// Looks up by idprevcobros and returns a single row as the DAO gives it, with no null
        /// handling here.
        /// </summary>
        public PrevcobrosExpalumnos buscarPrevcobrosexpalumnosidprevcobros(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                return FactoriaDAOs.PrevcobrosExpalumnosDaoSqlServer.buscarPrevcobrosexpalumnosidprevcobros(instancia, numEmpresa, idprevcobros);
            }
            catch (Exception e)
            {

                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar PrevcobrosExpalumnos");
            }
        }
    }
}
