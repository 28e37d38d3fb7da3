/*
 * Records one call made for a consulta: who made it, its outcome stored as a short, a description,
 * the next call date and time, and a possibly scheduled actuación. Estado exposes the stored short
 * as the EstadoLlamada enum.
 */
using System;
using System.ComponentModel;
namespace Modelo.Entidades
{
    public class consultaLlamada
    {
        public int id { get; set; }
        public int idconsulta { get; set; }
        public Nullable<int> codusu { get; set; }
        public short estadollamada { get; set; }
        public string descripcion { get; set; }
        public DateTime? fechaproxllamada { get; set; }
        public DateTime? horaproxllamada { get; set; }
        public int numempresa { get; set; }
        public int icodcli { get; set; }
        public DateTime? dfechaactuagendada { get; set; }
        public int? lineaactuagendada { get; set; }
        /// <summary>
        /// The cast does no checking: a stored value outside 0 to 3 yields an unnamed enum value
        /// instead of an exception.
        /// </summary>
        public EstadoLlamada Estado { get { return (EstadoLlamada)estadollamada; } }

        public enum EstadoLlamada : int
        {
            [Description("No llamado")]
            NoLlamado = 0,
            [Description("Volver a llamar")]
            VolverALlamar = 1,
            [Description("Interesa")]
            Interesa = 2,
            [Description("No interesa")]
            NoInteresa = 3,
            /// <summary>
            /// Volver is an alias with the same value 1 as VolverALlamar, so both names compare
            /// equal and a value of 1 matches either.
            /// </summary>
            Volver = VolverALlamar,
        }
    }
}
