/*
 * Checks whether a user already has work booked that overlaps a requested time range on one day.
 * It reads the start and end times of every client activity (segcli) and case activity (segexp)
 * for that user on that date, then compares only their times of day against the range.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Si el usuario tiene alguna actuación (de cliente o de expediente) ese día cuyo horario se solapa
        /// con el intervalo dado.
        /// </summary>
        public bool hayActuacionesEnIntervalo(string instancia, int numEmpresa, int subusu, DateTime fecha, DateTime horaIni, DateTime horaFin)
        {
            string consulta = @"SELECT horainiact, horafinact FROM segcli WHERE subusu = @subusu AND dfechaact = @fecha
                                UNION ALL
                                SELECT horainiact, horafinact FROM segexp WHERE subusu = @subusu AND dfechaact = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", subusu));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            TimeSpan ini = horaIni.TimeOfDay;
            TimeSpan fin = horaFin.TimeOfDay;
            // Two ranges overlap when each one starts before the other ends. For example, an
            // activity from 09:00 to 10:00 checked against 10:00 to 11:00 gives 10:00 > 10:00,
            // which is false, so ranges that only touch at the end do not count. Rows with a null
            // start or end time are ignored.
            return tabla.Rows.Cast<DataRow>().Any(f => f["horainiact"] != DBNull.Value && f["horafinact"] != DBNull.Value
                && Convert.ToDateTime(f["horainiact"]).TimeOfDay < fin && Convert.ToDateTime(f["horafinact"]).TimeOfDay > ini);
        }
    }
}
