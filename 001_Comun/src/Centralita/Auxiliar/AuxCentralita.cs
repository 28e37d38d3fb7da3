using System;

namespace Comun.Centralita.Auxiliar
{
    /// <summary>
    /// Auxiliares de la centralita virtual: tipos de secuencia de los agentes y formato de tiempos
    /// </summary>
    public static class AuxCentralita
    {
        /// <summary>
        /// Tipo de evento de una secuencia de agente (columna tipoSecuencia)
        /// </summary>
        public enum tipoEvento
        {
            login = 1,
            logoff = 2,
            pausaIniciada = 3,
            pausaFinalizada = 4,
            inicioLlamada = 5,
            finLlamadaDisponible = 6,
            finLlamadaPausa = 7,
            finDisponibilidad = 8,
            inicioTiempoAdmin = 9,
            finTiempoAdmin = 10
        }

        /// <summary>
        /// Horas totales, minutos y segundos: 26 h 5 min 3 s se muestra como 26:05:03
        /// </summary>
        public static string timeSpanAFormatoLegible(TimeSpan tiempo)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)tiempo.TotalHours, tiempo.Minutes, tiempo.Seconds);
        }
    }
}
