/*
 * Summary record for one inumexp and iyear, holding many optional counters, dates and amounts. All
 * are plain properties except two read-only values derived from plazasDisponibles and
 * plazasOcupadas. Nullable types let each figure be absent on its own. Both derived values return
 * null unless both seat counts are present and their sum is positive, which also keeps the
 * percentage from dividing by zero.
 */
using System;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class expedienteresumen
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        /// <summary>
        /// Counts and durations are int?, money figures are decimal?, and flags such as
        /// dormidoHistorial are short?, so a null figure stays distinct from zero.
        /// </summary>
        public int? diasAbierto { get; set; }
        public short? dormidoHistorial { get; set; }
        public int? numActuaciones { get; set; }
        public int? tiempoAct { get; set; }
        public decimal? totalCosteAct { get; set; }
        public int? diasSinAct { get; set; }
        public int? numActVencPend { get; set; }
        public int? numActPrioPend { get; set; }
        public int? numActRetrasadas { get; set; }
        public int? numExpRel { get; set; }
        public int? clasesPendientes { get; set; }
        public int? cobrosNoGenerados { get; set; }
        public int? matriculas { get; set; }
        public int? reservas { get; set; }
        public int? plazasDisponibles { get; set; }
        public int? plazasOcupadas { get; set; }
        
        /// <summary>
        /// Shows occupied seats over total seats as text. For example, 3 occupied and 5 available
        /// give "3 / 8".
        /// </summary>
        public string ocupacionCurso { get {
            if (plazasDisponibles.HasValue && plazasOcupadas.HasValue && plazasDisponibles.Value + plazasOcupadas.Value > 0)
               return plazasOcupadas.Value + " / " + (plazasDisponibles.Value + plazasOcupadas.Value);
                else return null;
        } }
        /// <summary>
        /// The division runs in int before conversion to decimal, so the result is a whole number
        /// truncated toward zero. For example, 3 occupied out of a total of 8 gives 300 / 8 = 37.
        /// </summary>
        public decimal? ocupacionCursoPorc { get {
            if (plazasDisponibles.HasValue && plazasOcupadas.HasValue && plazasDisponibles.Value + plazasOcupadas.Value > 0)
               return 100 * plazasOcupadas.Value / (plazasDisponibles.Value + plazasOcupadas.Value);
                else return null;
        } }
        /// <summary>
        /// fechaProximaClase and horaProximaClase are separate DateTime? values, so the date and
        /// the time can be set independently.
        /// </summary>
        public DateTime? fechaProximaClase { get; set; }
        public DateTime? horaProximaClase { get; set; }
        public short? dormidoEconomico { get; set; }
        public decimal? totalCobrado { get; set; }
        public decimal? saldoPendiente { get; set; }
        public decimal? saldoVencidoNoCobrado { get; set; }
        public DateTime? fechaProximoCobro { get; set; }
        public decimal? totalFacturacion { get; set; }
        public decimal? totalHonorarios { get; set; }
        public int? diasUltimoCobro { get; set; }
        public int? diasMorosidad { get; set; }
        public int? interesados { get; set; }
        public int? bajas { get; set; }
        public int? pendientescambio { get; set; }
        public int? matriculadosfincurso { get; set; }
        public decimal? saldovarios { get; set; }
        public decimal? preciototal { get; set; }
        public decimal? precioTotalRealiz { get; set; }
        public int? tiempoPrevisto { get; set; }
        public int? tiempoActTodas { get; set; }
        public decimal? cobrosproforma { get; set; }
        public decimal? saldofinal { get; set; }
        public DateTime? fecha { get; set; }
        public decimal? TotalProvSolicitadasPdtes { get; set; }
        public decimal? TotalProvSolicitadas { get; set; }
        public DateTime? fechaUltimaActuacion { get; set; }
        public string descripcionultimaactu { get; set; }
        public DateTime? fechaProximaActuacion { get; set; }
        public string descripcionproximaactu { get; set; }
        public decimal? totalBaseImponible { get;set;}
        /// <summary>
        /// The TR-prefixed members are stored values; the class derives none of them from the
        /// others.
        /// </summary>
        public decimal? TRmargenPrevisto { get; set; }
        public int? TRtiempoReal { get; set; }
        public decimal? TRmargenReal { get; set; }
        public decimal? TRporDesvioMargen { get;set;}
        public int? pendientesMatricular { get; set; }
        public int? tiempoActHorario { get; set; }
        public int? TRdesvTiempo { get; set; }
        public decimal? TRcosteReal { get; set; }
        public decimal? TRdesvCoste { get; set; }
        public decimal? TRprecioAct { get; set; }
        public decimal? TRdesvPresup { get; set; }
        public decimal? porFasesCompl { get; set; }
        public decimal? totalSuplidos { get; set; }
    }
}
