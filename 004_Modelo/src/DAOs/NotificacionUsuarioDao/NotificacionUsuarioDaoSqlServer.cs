using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.NotificacionUsuarioDao
{
    /// <summary>
    /// Notificaciones a usuarios (tabla NotificacionUsuario de la BD común).
    /// </summary>
    public class NotificacionUsuarioDaoSqlServer
    {
        /// <summary>
        /// Borra las notificaciones ligadas a un elemento externo (p.ej. el eventid de un evento de la agenda).
        /// </summary>
        public void borrarNotificacionesPorIdExterna(string instancia, string idExterna)
        {
            string sql = "DELETE NotificacionUsuario WHERE idExterna = @idExterna";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idExterna", idExterna));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }
    }
}
