using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// There are no comments for clientesresumen in the schema.
    /// </summary>
    /// 
    public class clientesresumen
    {
        public enum _Fields { icodcli }


        /// <summary>
        /// There are no comments for the clientesresumen constructor in the schema.
        /// </summary>
        public clientesresumen()
        {
        }

        /// <summary>
        /// There are no comments for icodcli in the schema.
        /// </summary>
        public int icodcli
        {
            // Client key for the summary row. All other members are nullable figures.
            get;
            set;
        }

        /// <summary>
        /// There are no comments for tipobd in the schema.
        /// </summary>
        public int? tipobd
        {
            // Nullable database type for the client.
            get;
            set;
        }

        /// <summary>
        /// There are no comments for baja in the schema.
        /// </summary>
        public short? baja
        {
            // Removal flag stored as short. Null means not set.
            get;
            set;
        }

        /// <summary>
        /// There are no comments for dormidoHistorial in the schema.
        /// </summary>
        public short? dormidoHistorial
        {
            // Flag stored as short, as are the other dormido fields.
            get;
            set;
        }

        /// <summary>
        /// There are no comments for dormidoEconomico in the schema.
        /// </summary>
        public short? dormidoEconomico
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalCobrado in the schema.
        /// </summary>
        public decimal? totalCobrado
        {
            // Money totals use decimal? throughout. Null means no value, not zero.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalCobradoExp in the schema.
        /// </summary>
        public decimal? totalCobradoExp
        {
            // The Exp suffix marks the case-level counterpart of the client-level total.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalCosteExp in the schema.
        /// </summary>
        public decimal? totalCosteExp
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalProvisionesExp in the schema.
        /// </summary>
        public decimal? totalProvisionesExp
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for saldoPendiente in the schema.
        /// </summary>
        public decimal? saldoPendiente
        {
            // Outstanding balance. It may be null when nothing is computed.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for saldoVencidoNoCobrado in the schema.
        /// </summary>
        public decimal? saldoVencidoNoCobrado
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for fechaProximoCobro in the schema.
        /// </summary>
        public DateTime? fechaProximoCobro
        {
            // Dates are nullable. Null means no such event exists.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalFacturacion in the schema.
        /// </summary>
        public decimal? totalFacturacion
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numActuaciones in the schema.
        /// </summary>
        public int? numActuaciones
        {
            // Counts use int?. Callers must handle null before doing arithmetic.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for tiempoAct in the schema.
        /// </summary>
        public int? tiempoAct
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalCosteAct in the schema.
        /// </summary>
        public decimal? totalCosteAct
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for diasSinAct in the schema.
        /// </summary>
        public int? diasSinAct
        {
            // Day counts. Null means no reference event to count from.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for diasUltimoCobro in the schema.
        /// </summary>
        public int? diasUltimoCobro
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for diasMorosidad in the schema.
        /// </summary>
        public int? diasMorosidad
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numActRetrasadas in the schema.
        /// </summary>
        public int? numActRetrasadas
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for oportunidadesAbiertas in the schema.
        /// </summary>
        public int? oportunidadesAbiertas
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for dormidoOportunidad in the schema.
        /// </summary>
        public short? dormidoOportunidad
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for proximoVencimiento in the schema.
        /// </summary>
        public DateTime? proximoVencimiento
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for fechaUltimaActuacion in the schema.
        /// </summary>
        public DateTime? fechaUltimaActuacion
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for diasActivo in the schema.
        /// </summary>
        public int? diasActivo
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numExpedientes in the schema.
        /// </summary>
        public int? numExpedientes
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numClientes in the schema.
        /// </summary>
        public int? numClientes
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for satisfaccion in the schema.
        /// </summary>
        public decimal? satisfaccion
        {
            // Rating values are kept as decimal, so fractional scores are preserved.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for ultimaValoracion in the schema.
        /// </summary>
        public decimal? ultimaValoracion
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for participacionEncuestas in the schema.
        /// </summary>
        public decimal? participacionEncuestas
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for reclamacion in the schema.
        /// </summary>
        public int? reclamacion
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for incidencias in the schema.
        /// </summary>
        public int? incidencias
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for comunicaciones in the schema.
        /// </summary>
        public int? comunicaciones
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for informesPendientes in the schema.
        /// </summary>
        public int? informesPendientes
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for fechaProximaActuacion in the schema.
        /// </summary>
        public DateTime? fechaProximaActuacion
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for ausencias in the schema.
        /// </summary>
        public int? ausencias
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for asistencias in the schema.
        /// </summary>
        public int? asistencias
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for materialPendiente in the schema.
        /// </summary>
        public int? materialPendiente
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for matriculas in the schema.
        /// </summary>
        public int? matriculas
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for reservas in the schema.
        /// </summary>
        public int? reservas
        {
            get;
            set;
        }

        /// <summary>
        /// There are no comments for fecha in the schema.
        /// </summary>
        public DateTime? fecha
        {
            // Nullable date of the summary record.
            get;
            set;
        }

        /// <summary>
        /// There are no comments for totalTratamientos in the schema.
        /// </summary>
        public decimal? totalTratamientos
        {
            // Treatment totals are separate from the general totals.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalCobrosTratamientos in the schema.
        /// </summary>
        public decimal? totalCobrosTratamientos
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numCanceladas in the schema.
        /// </summary>
        public int? numCanceladas
        {
            // Cancellation counts split by kind: with notice, without notice and postponed.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numCancelConAviso in the schema.
        /// </summary>
        public int? numCancelConAviso
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numCancelSinAviso in the schema.
        /// </summary>
        public int? numCancelSinAviso
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numCancelAplazada in the schema.
        /// </summary>
        public int? numCancelAplazada
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for numTotalActuaciones in the schema.
        /// </summary>
        public int? numTotalActuaciones
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for obligacionesPendientes in the schema.
        /// </summary>
        public int? obligacionesPendientes
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for obligacionesRealizadas in the schema.
        /// </summary>
        public int? obligacionesRealizadas
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for descripcionultimaactu in the schema.
        /// </summary>
        public string descripcionultimaactu
        {
            // Free text taken from the last and next actions. Either may be null.
            get;
            set;
        }
        /// <summary>
        /// There are no comments for descripcionproximaactu in the schema.
        /// </summary>
        public string descripcionproximaactu
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalCobrosMutua in the schema.
        /// </summary>
        public decimal? totalCobrosMutua
        {
            get;
            set;
        }
        /// <summary>
        /// Count of open cases. Null means no figure was computed, which is not the same as zero.
        /// </summary>
        public int? numexpedientesabiertos
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for saldoVencidoNoCobradoExp in the schema.
        /// </summary>
        public decimal? saldoVencidoNoCobradoExp
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalFacturacionExp in the schema.
        /// </summary>
        public decimal? totalFacturacionExp
        {
            get;
            set;
        }
        /// <summary>
        /// There are no comments for totalBaseImponible in the schema.
        /// </summary>
        public decimal? totalBaseImponible
        {
            // Tax-base totals at client level and at case level.
            get;
            set;
        }

        /// <summary>
        /// There are no comments for totalBaseImponibleExp in the schema.
        /// </summary>
        public decimal? totalBaseImponibleExp
        {
            get;
            set;
        }

        /// <summary>
        /// Time total. The unit is not defined here.
        /// </summary>
        public int? TRtiempoReal
        {
            get;
            set;
        }

        /// <summary>
        /// Importe de la última tarifa efectiva seleccionada en el cliente
        /// </summary>
        public decimal? importeTarifa
        {
            get;
            set;
        }

        /// <summary>
        /// Importe de la última renovación realizada
        /// </summary>
        public decimal? importeRenovacionUlt
        {
            get;
            set;
        }

        /// <summary>
        /// Counts of courses the client is interested in or has left.
        /// </summary>
        public int? numCursosInteresado
        {
            get;
            set;
        }

        public int? numCursosBaja
        {
            get;
            set;
        }

        /// <summary>
        /// Date of the most recent open opportunity. Null when there is none.
        /// </summary>
        public DateTime? fechaUltimaOporAbierta
        {
            get;
            set;
        }
    }
}
