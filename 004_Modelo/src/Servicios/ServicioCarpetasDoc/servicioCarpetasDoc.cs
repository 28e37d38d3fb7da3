using Modelo.DAOs.CarpetasDocDao;
using Modelo.Factorias;
using Modelo.Logs;
using System;

namespace Modelo.Servicios.ServicioCarpetasDoc
{
    /// <summary>
    /// Servicio de carpetas de documentos.
    /// </summary>
    public class servicioCarpetasDoc
    {
        CarpetasDocDaoSqlServer CarpetasDocDao = FactoriaDAOs.CarpetasDocDAO;

        public void EliminarCarpetasDoc(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                CarpetasDocDao.EliminarCarpetasDoc(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar las carpetas de documentos");
            }
        }
    }
}
