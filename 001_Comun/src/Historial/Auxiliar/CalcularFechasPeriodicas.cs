using System;
using Modelo;

namespace Comun.Historial.Auxiliar
{
    public static class CalcularFechasPeriodicas
    {
        /// <summary>
        /// Indica si el día es laborable
        /// </summary>
        /// <param name="fecha">Fecha a verificar</param>
        /// <param name="esSabadoLaborable">Indica si el sábado se considera laborable</param>
        /// <returns>true/false</returns>
        public static bool EsLaborable(DateTime fecha, bool esSabadoLaborable = false)
        {
            if ((fecha.DayOfWeek == DayOfWeek.Saturday && !esSabadoLaborable) || fecha.DayOfWeek == DayOfWeek.Sunday)
                return false;
            return true;
        }

        /// <summary>
        /// Obtiene el día de la semana seleccionado dentro de la misma semana de la fecha indicada
        /// </summary>
        public static DateTime ObtenerDia(DateTime fecha, DayOfWeek diaSemana)
        {
            // DayOfWeek counts from Sunday = 0, so this steps back to the latest such weekday on
            // or before fecha. From a Wednesday, Monday gives 2 days back and Friday gives -2 + 7
            // = 5 days back.
            int dias = fecha.DayOfWeek - diaSemana;
            if (dias < 0)
            {
                dias += 7;
            }

            // The time of day is dropped here but kept by the other overloads.
            return fecha.AddDays(-1 * dias).Date;
        }

        /// <summary>
        /// Obtiene el día indicado dentro del mismo mes de la fecha indicada
        /// </summary>
        public static DateTime ObtenerDia(DateTime fecha, int diaMes)
        {
            // A day beyond the month's end spills into the next month: day 31 from 10 April gives
            // 1 May.
            int dias = diaMes - fecha.Day;
            return fecha.AddDays(dias);
        }

        public static DateTime ObtenerDia(DateTime fecha, int dia, int mes)
        {
            int meses = mes - fecha.Month;
            int dias = dia - fecha.Day;
            // Days are added before months, and AddMonths clamps to the month's end: 31 January
            // with dia 31 and mes 2 gives 28 or 29 February.
            return fecha.AddDays(dias).AddMonths(meses);
        }

        public static DateTime siguienteDia(string instancia, DateTime fecha, int periodo)
        {
            return siguienteDia(instancia, fecha, periodo, false);
        }
        public static DateTime siguienteDia(string instancia, DateTime fecha, int periodo, bool soloLaborales)
        {
            DateTime fechaPrevista = fecha.AddDays(periodo);

            if (soloLaborales)
            {
                var config = Modelo.Configuracion.GestJuri.Get(instancia);
                // Saturday counts as a working day only when holsat is set. Sunday never does.
                if (!CalcularFechasPeriodicas.EsLaborable(fechaPrevista, config.holsat))
                {
                    // This moves forward one day at a time and reads the settings again on each
                    // step. A Saturday that is not a working day moves at most two days, to
                    // Monday.
                    fechaPrevista = CalcularFechasPeriodicas.siguienteDia(instancia, fechaPrevista, 1, true);
                }
            }

            return fechaPrevista;
        }

    }
}
