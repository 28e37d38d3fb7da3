using Modelo.DAOs.BusquedaDao.BrimeTiaDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.FenbeNor.Entidades;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBrimeTia
{
    /// <summary>
    /// Servicio del chat entre operadores.
    /// </summary>
    public class ServicioBrimeTia
    {
        BrimeTiaDaoSqlServer BrimeTiaDao = FactoriaDAOs.BrimeTiaDAO;

        public ChatMensajes ObtenerUltimoMensajeChat(string instancia, int idConversacion)
        {
            try
            {
                return BrimeTiaDao.ObtenerDatosUltimoMensajeChat(instancia, idConversacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el último mensaje");
            }
        }

        public ChatMensajes ObtenerUltimoMensajeLeidoConversacion(string instancia, int idConversacion, int codOpePropio)
        {
            try
            {
                return BrimeTiaDao.ObtenerUltimoMensajeLeidoConversacion(instancia, idConversacion, codOpePropio);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el último mensaje leído");
            }
        }
    }
}
