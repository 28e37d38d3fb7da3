/*
 * Describes a predefined bono template: its kind, reference and description, optional amount,
 * duration, commission, units, balance, discount and total, six free note fields, a state string
 * and the recargable and descatalogado flags. The class has no logic; every value is only set and
 * read through auto-properties.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class bonopredef
    {
        /// <summary>
        /// Kinds of bono as short codes 0, 1 and 2; these fields are static short values, while
        /// TipoBono itself is declared as int.
        /// </summary>
        public static short SERVICIO = 0;
        public static short MONETARIO = 1;
        public static short ACTUACIONES_AUTORIZADAS = 2;

        public int id { get; set; }
        public int TipoBono { get; set; }
        public string Referencia { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Importe through total are nullable, so a template can leave any of these figures unset
        /// instead of storing zero.
        /// </summary>
        public Nullable<decimal> Importe { get; set; }
        public Nullable<int> duracion { get; set; }
        public Nullable<decimal> comision { get; set; }
        public Nullable<int> unidades { get; set; }
        public Nullable<decimal> saldo { get; set; }
        public Nullable<decimal> descuento { get; set; }
        public Nullable<decimal> total { get; set; }
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public string Estado { get; set; }
        public bool recargable { get; set; }
        public bool descatalogado { get; set; }
    }
}
