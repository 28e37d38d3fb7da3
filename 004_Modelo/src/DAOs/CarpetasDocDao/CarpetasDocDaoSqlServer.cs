using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.CarpetasDocDao
{
    public class CarpetasDocDaoSqlServer
    {
        public void EliminarCarpetasDoc(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = " DELETE FROM [carpetasDoc] WHERE inumexp = @inumexp AND iyear = @iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
