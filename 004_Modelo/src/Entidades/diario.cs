/*
 * Flat data row of mostly nullable columns whose only behaviour is a nested two-value enum,
 * TipoDiario, and a static GetTipo that maps text back to it. The non-nullable columns asiento,
 * fecha, linea, codsubusu and asiver hold 0 or DateTime.MinValue until assigned, so an unset
 * instance still carries values for them.
 */
using System;

namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class diario {
        /// <summary>
        /// The Description texts on these members are what GetTipo compares against through
        /// ToDescription, so changing the COBRO text changes which inputs count as a cobro.
        /// </summary>
        public enum TipoDiario {
            [System.ComponentModel.Description("Cobro")] COBRO,
            [System.ComponentModel.Description("Pago")] PAGO
        }

        /// <summary>
        /// Tipo del apunte por su texto; cualquier texto que no sea el de cobro cuenta como pago.
        /// </summary>
        public static TipoDiario GetTipo(string tipo) {
            // String equality here is ordinal and case-sensitive, so a null tipo, or text that
            // differs from the COBRO description only in case or surrounding spaces, returns PAGO.
            return tipo == Conversores.ExtensionMethods.ToDescription(TipoDiario.COBRO) ? TipoDiario.COBRO : TipoDiario.PAGO;
        }

        public Int32 asiento { get; set; }
        public DateTime fecha { get; set; }
        public Int32 linea { get; set; }
        public String cuentadebe { get; set; }
        public String cuentahaber { get; set; }
        public String comentario { get; set; }
        public Decimal? importe { get; set; }
        public String observaciones { get; set; }
        /// <summary>
        /// Stored as text rather than as TipoDiario; GetTipo converts such text to the enum.
        /// </summary>
        public String tipo { get; set; }
        public String apertura { get; set; }
        public Int32? inumexp { get; set; }
        public Int32? inumexh { get; set; }
        public Int32? inumigu { get; set; }
        public Int32? inumvar { get; set; }
        public Int32? iyear { get; set; }
        public Decimal? importeeuro { get; set; }
        public Int32 codsubusu { get; set; }
        public Int32 asiver { get; set; }
        public String documento { get; set; }
        public Decimal? porimpuesto { get; set; }
        public Decimal? porrecargo { get; set; }
        public String contrapartida { get; set; }
        public Decimal? baseimp { get; set; }
        public Int32? numfactura { get; set; }
        public String serie { get; set; }
        public String tipofact { get; set; }
        public Int32? icodcli { get; set; }
        public String tipoBs { get; set; }
        public String ctahonorario { get; set; }
        public Int16? punteo { get; set; }
        public Int16? bcobroremesa { get; set; }
        public Int32? idremesa { get; set; }
        public Int32? ccaja { get; set; }
        public Int16? itipocp { get; set; }
        public DateTime? ffactura { get; set; }
        public String formacp { get; set; }
        public String cuentacp { get; set; }
        public DateTime? fechaabonada { get; set; }
        public String refabonada { get; set; }
        public Int32? icodemisor { get; set; }
        public Int32? idtipofact { get; set; }
        public Int32? idtiporect { get; set; }

    }
}
