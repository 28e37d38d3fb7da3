using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.OporResumenDao
{
    public partial class OporResumenDaoSqlServer
    {
        /// <summary>
        /// Escribe un valor del resumen de la oportunidad; si la oportunidad aún no tiene fila de
        /// resumen, la crea. columna es siempre uno de los nombres fijos de quien llama.
        /// </summary>
        public void actualizarValorResumen(string instancia, int numEmpresa, int icodopor, string columna, decimal valor)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            parametros.Add(new Parametro(DbType.Decimal, "valor", valor));

            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE oporresumen SET " + columna + " = @valor WHERE icodopor = @icodopor", parametros);
            if (filas == 0)
            {
                List<Parametro> alta = new List<Parametro>();
                alta.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                alta.Add(new Parametro(DbType.Decimal, "valor", valor));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "INSERT INTO oporresumen (icodopor, " + columna + ") VALUES (@icodopor, @valor)", alta);
            }
        }
    }
}
