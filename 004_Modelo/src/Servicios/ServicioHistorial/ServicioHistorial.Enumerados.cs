/*
 * Holds constants for ServicioHistorial: kinds of deadline and sort directions as enums with
 * Description text, plus two history-type strings.
 */
using System;
using System.ComponentModel;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        public enum TipoPlazoAct
        {
            [Description("Actuación")]
            Actuacion = 0,
            [Description("Vencimiento")]
            Vencimiento,
            [Description("Señalamiento")]
            Señalamiento
        }

        /// <summary>
        /// Descendente is 0, so a default Orden value means DESC.
        /// </summary>
        public enum Orden
        {
            [Description("DESC")]
            Descendente = 0,
            [Description("ASC")]
            Ascendente = 1
        }

        public static class TipoHisto
        {
            public const String tiempoTR = "tiempo tr";
            public const String gastoTR = "gasto tr";
        }
    }
}
