using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Auxiliar;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Citas de la agenda de una empresa para los usuarios y el periodo indicados.
        /// </summary>
        public DataTable ObtenerActuacionesAgendadas(string instancia, int numEmpresa, int[] codsSubUsu, DateTime fechaInicio, DateTime fechaFin)
        {
            return ConFechaReminder(instancia, HistorialExpedientesDao.ObtenerActuacionesAgendadas(instancia, numEmpresa, codsSubUsu, fechaInicio, fechaFin), fechaInicio, fechaFin);
        }

        /// <summary>
        /// Citas de la agenda de varias empresas para los usuarios (por nombre) y el periodo indicados.
        /// </summary>
        public DataTable ObtenerActuacionesAgendadas(string instancia, int[] numsEmpresa, string[] nomsSubUsu, DateTime fechaInicio, DateTime fechaFin)
        {
            return ConFechaReminder(instancia, HistorialExpedientesDao.ObtenerActuacionesAgendadas(instancia, numsEmpresa, nomsSubUsu, fechaInicio, fechaFin), fechaInicio, fechaFin);
        }

        /// <summary>
        /// Añade a cada cita la fecha de aviso guardada de su recordatorio (pospuesto); sin ella, la
        /// agenda calcula el aviso desde indexalven.
        /// </summary>
        private static DataTable ConFechaReminder(string instancia, DataTable datos, DateTime fechaInicio, DateTime fechaFin)
        {
            if (datos == null) return datos;
            if (!datos.Columns.Contains("fechaReminder"))
                datos.Columns.Add("fechaReminder", typeof(DateTime));

            foreach (var filasEmpresa in datos.AsEnumerable().GroupBy(f => Convert.ToInt32(f["empresaBD"])))
            {
                var fechas = new Dictionary<string, DateTime>();
                foreach (DataRow fila in AuxReminders.ObtenerFechasRecordatorio(instancia, filasEmpresa.Key, fechaInicio, fechaFin).Rows)
                    fechas[fila["origen"] + "-" + fila["id"]] = Convert.ToDateTime(fila["fechaReminder"]);
                if (fechas.Count == 0) continue;

                foreach (DataRow fila in filasEmpresa)
                {
                    if (fechas.TryGetValue(fila["origen"] + "-" + fila["id"], out DateTime fechaReminder))
                        fila["fechaReminder"] = fechaReminder;
                }
            }
            return datos;
        }
    }
}
