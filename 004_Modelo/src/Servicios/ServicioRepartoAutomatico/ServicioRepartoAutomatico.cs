/*
 * Forwards the rotation data of an automatic assignment (reparto) to its DAO: storing the next
 * user, counting the users and picking the user with the fewest items. Each call logs a DAO
 * failure at ERROR level and rethrows it with a fixed Spanish message.
 */
using Modelo.DAOs.RepartoAutomatico;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioRepartoAutomatico
{
    /// <summary>
    /// Servicio del reparto automático entre usuarios.
    /// </summary>
    public class ServicioRepartoAutomatico
    {
        /// <summary>
        /// DAO taken from FactoriaDAOs when the service is constructed.
        /// </summary>
        RepartoAutomaticoDaoSqlServer RepartoAutomaticoDao = FactoriaDAOs.RepartoAutomaticoDAO;

        public void actualizarProximoUsuario(string instancia, int numEmpresa, int proximousuario, int codreparto)
        {
            try
            {
                // Stores proximousuario as the next user of the reparto identified by codreparto.
                RepartoAutomaticoDao.actualizarProximoUsuario(instancia, numEmpresa, proximousuario, codreparto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el próximo usuario del reparto");
            }
        }

        public int obtenerTotalUsuariosReparto(string instancia, int numEmpresa, int codReparto)
        {
            try
            {
                return RepartoAutomaticoDao.obtenerTotalUsuariosReparto(instancia, numEmpresa, codReparto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los usuarios del reparto");
            }
        }

        public int obtenerUsuarioMenosTiene(string instancia, int numEmpresa, int icodReparto)
        {
            try
            {
                // The DAO makes the whole choice from icodReparto; this method adds only logging
                // and the fixed error message.
                return RepartoAutomaticoDao.obtenerUsuarioMenosTiene(instancia, numEmpresa, icodReparto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el usuario del reparto");
            }
        }
    }
}
