using Modelo.DAOs.BancosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBancos
{
    /// <summary>
    /// Servicio de bancos.
    /// </summary>
    public class ServicioBancos
    {
        BancosDaoSqlServer BancosDao = FactoriaDAOs.BancosDAO;

        public DataTable obtenerListaBancosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return BancosDao.obtenerListaBancosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de bancos");
            }
        }
    }
}
