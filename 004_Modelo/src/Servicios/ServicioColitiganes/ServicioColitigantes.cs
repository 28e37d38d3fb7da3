using Modelo.DAOs.ColitigantesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioColitiganes
{
    /// <summary>
    /// Servicio de colitigantes (colitiga).
    /// </summary>
    public class ServicioColitigantes
    {
        ColitigantesDaoEntityFrameWork ColitigantesDao = FactoriaDAOs.ColitigantesDAO;

        public int crearColitiga(string instancia, int numEmpresa, colitiga colitiga)
        {
            try
            {
                return ColitigantesDao.crearColitiga(instancia, numEmpresa, colitiga);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear colitigante");
            }
        }

        public void actualizarColitiga(string instancia, int numEmpresa, colitiga colitiga)
        {
            try
            {
                ColitigantesDao.actualizarColitiga(instancia, numEmpresa, colitiga);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar colitigante");
            }
        }

        public colitiga buscarColitiga(string instancia, int numEmpresa, int codcolit)
        {
            try
            {
                return ColitigantesDao.buscarColitiga(instancia, numEmpresa, codcolit);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar colitigante");
            }
        }
    }
}
