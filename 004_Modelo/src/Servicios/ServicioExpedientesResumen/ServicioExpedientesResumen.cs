using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Entidades.Generic;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioExpedientesResumen
{
    /// <summary>
    /// Servicio de resúmenes de expedientes.
    /// </summary>
    public class ServicioExpedientesResumen
    {
        /// <summary> Resumen calculado del expediente; null si no tiene </summary>
        public expedienteresumen buscarExpedienteresumen(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                string consulta = "SELECT * FROM expedienteresumen WHERE inumexp = @inumexp AND iyear = @iyear";
                List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", iyear) };
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                return tabla.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<expedienteresumen>(tabla.Rows[0]) : null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el resumen del expediente");
            }
        }
    }
}
