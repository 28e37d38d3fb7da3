/*
 * Deletes user notifications by their external id, wrapping the DAO so any failure is logged in
 * full and rethrown as a plain Exception.
 */
using Modelo.DAOs.NotificacionUsuarioDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioNotificacion
{
    /// <summary>
    /// Servicio de notificaciones a usuarios.
    /// </summary>
    public class ServicioNotificacionUsuario
    {
        NotificacionUsuarioDaoSqlServer NotificacionUsuarioDao = FactoriaDAOs.NotificacionUsuarioDaoSqlServer;

        public void borrarNotificacionesPorIdExterna(string instancia, string idExterna)
        {
            try
            {
                // Only instancia is passed, with no company number, so the delete is not limited
                // to one numEmpresa.
                NotificacionUsuarioDao.borrarNotificacionesPorIdExterna(instancia, idExterna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar las notificaciones");
            }
        }
    }
}
