using Modelo.DAOs.BicBancosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBicBancos
{
    /// <summary>
    /// Servicio de códigos BIC de las entidades bancarias.
    /// </summary>
    public class ServicioBicBancos
    {
        BicBancosDaoSqlServer BicBancosDao = FactoriaDAOs.BicBancosDAO;

        public bicbancos buscarBicBancoPorNrbe(string instancia, string nrbe)
        {
            try
            {
                return BicBancosDao.buscarPorNrbe(instancia, nrbe);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el banco");
            }
        }
    }
}
