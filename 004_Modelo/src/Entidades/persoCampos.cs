/*
 * Describes a configurable field: tab id, type code, label, column, order and a fixed-field code.
 * EsCampoFijo and Tipo are typed views that cast the stored ints to TipoCampoFijo and to
 * ServicioPerso.TipoPersoCampo. EsCampoFijo carries Campo(Ignore = true), so mapping driven by
 * that attribute skips it. PERSOCAMPOS_CONTRATOS collects fixed codes 1 to 7, leaving out NO_FIJO,
 * Nap and Accion.
 */
using Modelo.DAOs.Attributes;
using Modelo.Servicios.ServicioPerso;

namespace Modelo.Entidades
{
    public class persoCampos


    {
        public static string TABLA_COMBOVALORES = "PersoCampos";

        public int id { get; set; }
        public int idPestana { get; set; }
        public int tipoCampo { get; set; }
        public string etiqueta { get; set; }
        public int columna { get; set; }
        public short? visualizar { get; set; }
        public string valor { get; set; }
        public short? marcaControl { get; set; }
        public string info { get; set; }
        public int orden { get; set; }
        public int esCampoFijo { get; set; }

        [Campo(Ignore = true)]
        public TipoCampoFijo EsCampoFijo
        {
            get
            {
                // The enum cast never throws; a stored number outside 0 to 9 simply yields an
                // unnamed TipoCampoFijo value.
                return (TipoCampoFijo)esCampoFijo;
            }
        }
        /// <summary>
        /// readonly fixes only the array reference; the elements inside it can still be changed.
        /// </summary>
        public readonly static int[] PERSOCAMPOS_CONTRATOS =
            { (int)TipoCampoFijo.CONTRATOS_FECHA_VENCIMIENTO,
              (int)TipoCampoFijo.CONTRATOS_DESCRIPCION,
              (int)TipoCampoFijo.CONTRATOS_PERIOCIDAD_RENOVACION,
              (int)TipoCampoFijo.CONTRATOS_IMPORTE,
              (int)TipoCampoFijo.CONTRATOS_CONCEPTO,
              (int)TipoCampoFijo.CONTRATOS_PERIOCIDAD_COBRO,
              (int)TipoCampoFijo.CONTRATOS_INCREMENTO,
        };

        public enum TipoCampoFijo
        {
            NO_FIJO = 0,
            CONTRATOS_FECHA_VENCIMIENTO = 1,
            CONTRATOS_DESCRIPCION = 2,
            CONTRATOS_PERIOCIDAD_RENOVACION = 3,
            CONTRATOS_IMPORTE = 4,
            CONTRATOS_CONCEPTO = 5,
            CONTRATOS_PERIOCIDAD_COBRO = 6,
            CONTRATOS_INCREMENTO = 7,
            Nap = 8,
            Accion = 9
        }

        public ServicioPerso.TipoPersoCampo Tipo
        {
            get
            {
                // Like EsCampoFijo, a plain cast, so any stored int passes through without a
                // check.
                return (ServicioPerso.TipoPersoCampo)this.tipoCampo;
            }
        }

        public string Nombre
        {
            get
            {
                // Built from id alone. For example, id 42 gives "42".
                return $"{id}";
            }
        }

        public override bool Equals(object obj)
        {
            // Two entries match only when both id and idPestana are equal.
            return (this.id == ((persoCampos)obj).id) && (this.idPestana == ((persoCampos)obj).idPestana);
        }
    }
}
