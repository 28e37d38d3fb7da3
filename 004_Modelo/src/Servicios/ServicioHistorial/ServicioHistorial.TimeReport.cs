/*
 * Adds up the time one user logged on activities during one calendar day, across client activities
 * (segcli) and expediente activities (segexp). It also holds the message text for the eight-hour
 * limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        public string LIMITE_8HORAS_TR => "El usuario supera el límite de 8 horas de actuaciones realizadas en el día.";

        /// <summary>
        /// Segundos de las actuaciones del usuario realizadas el día de fecha, en fichas y expedientes.
        /// </summary>
        public int obtenerActuacionesUsuario(string instancia, int numEmpresa, int codUsuario, DateTime fecha)
        {
            // Each subquery wraps sum in isnull, so a table with no matching rows adds 0 instead
            // of making the whole total null.
            string sql = "select (select isnull(sum(isnull(tiempo,0)),0) from segcli where subusu = @subusu and fecharealizacion >= @desde and fecharealizacion < @hasta) + " +
                         "(select isnull(sum(isnull(tiempo,0)),0) from segexp where subusu = @subusu and fecharealizacion >= @desde and fecharealizacion < @hasta)";
            // The day is a half-open range. A fecha at 15:30 gives desde at 00:00 that day and
            // hasta at 00:00 the next day, so the time part passed in never matters.
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "subusu", codUsuario),
                new Parametro(DbType.DateTime, "desde", fecha.Date),
                new Parametro(DbType.DateTime, "hasta", fecha.Date.AddDays(1))
            };
            object total = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // A null or DBNull scalar is still mapped to 0 before the Int32 conversion.
            return total == null || total == DBNull.Value ? 0 : Convert.ToInt32(total);
        }
    }
}
