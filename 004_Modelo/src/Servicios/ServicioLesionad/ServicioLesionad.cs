/*
 * Wraps LesionadDaoSqlServer to create, list and delete injured persons of an expediente,
 * identified by expediente number, year and line. Every method logs the full exception as an ERROR
 * message and rethrows a plain Exception with a short text, so callers lose the original exception
 * type and stack.
 */
using Modelo.DAOs.LesionadDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioLesionad
{
    /// <summary>
    /// Servicio de lesionados.
    /// </summary>
    public class ServicioLesionad
    {
        /// <summary>
        /// Taken from FactoriaDAOs when the service is constructed and reused by every call on that
        /// instance.
        /// </summary>
        LesionadDaoSqlServer LesionadDao = FactoriaDAOs.LesionadDAO;

        public int crearLesionad(string instancia, int numEmpresa, lesionad lesionado)
        {
            try
            {
                return LesionadDao.Create(instancia, numEmpresa, lesionado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el lesionado");
            }
        }

        public System.Data.DataTable obtenerListaLesionados(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return LesionadDao.ObtenerLista(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los lesionados");
            }
        }

        public void eliminarLesionad(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // inumexp and iyear select the expediente, and linea selects the row within it.
                LesionadDao.Delete(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar el lesionado");
            }
        }
    }
}
