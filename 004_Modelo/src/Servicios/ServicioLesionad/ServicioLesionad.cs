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
    }
}
