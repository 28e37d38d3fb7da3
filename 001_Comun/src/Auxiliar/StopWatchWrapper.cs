/*
 * Elapsed time is the starting offset plus whatever the inner Stopwatch has measured, so stopping
 * and restarting keeps adding to the same total.
 */
using System;
using System.Diagnostics;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Cronómetro que empieza a contar desde un tiempo ya transcurrido
    /// </summary>
    public class StopWatchWrapper
    {
        private readonly Stopwatch cronometro = new Stopwatch();
        private readonly TimeSpan tiempoInicial;

        public StopWatchWrapper(TimeSpan tiempoInicial)
        {
            this.tiempoInicial = tiempoInicial;
        }

        public bool IsRunning => cronometro.IsRunning;

        /// <summary>
        /// With an offset of 90 s and 30 s counted, this reports 2 minutes.
        /// </summary>
        public TimeSpan ElapsedTimeSpan => tiempoInicial + cronometro.Elapsed;

        public void Start()
        {
            cronometro.Start();
        }

        public void Stop()
        {
            cronometro.Stop();
        }
    }
}
