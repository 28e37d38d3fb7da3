/*
 * Describes one client as a dimension row keyed by idCliente, keeping icodcli, an optional
 * icodcliPrincipal, the empresa number, an activo flag with creation and deactivation dates, ten
 * optional decimal campo values and five optional fecha values. It only stores values and derives
 * nothing.
 */
using System;

namespace Modelo.Entidades.CuadroMando
{
    public class dimClientes
    {
        public dimClientes()
        {

        }

        public int idCliente { get; set; }

        public int icodcli { get; set; }

        public Nullable<int> icodcliPrincipal { get; set; }

        public int empresa { get; set; }

        public bool activo { get; set; }

        public DateTime fechaCreacion { get; set; }

        /// <summary>
        /// Null while no deactivation date is set; nothing in this class ties it to activo.
        /// </summary>
        public Nullable<DateTime> fechaDesactivacion { get; set; }

        public string nombre { get; set; }

        public string codigo { get; set; }

        public Nullable<int> idFormaPago { get; set; }

        /// <summary>
        /// fechaAlta and fechaBaja are nullable ints, unlike fechaCreacion and fechaDesactivacion,
        /// which hold DateTime values; fecha1 to fecha5 use the same int typing.
        /// </summary>
        public Nullable<int> fechaAlta { get; set; }

        public Nullable<int> fechaBaja { get; set; }

        public int idDireccion { get; set; }

        public int idAtributos { get; set; }

        public Nullable<decimal> campo1 { get; set; }

        public Nullable<decimal> campo2 { get; set; }

        public Nullable<decimal> campo3 { get; set; }

        public Nullable<decimal> campo4 { get; set; }

        public Nullable<decimal> campo5 { get; set; }

        public Nullable<decimal> campo6 { get; set; }

        public Nullable<decimal> campo7 { get; set; }

        public Nullable<decimal> campo8 { get; set; }

        public Nullable<decimal> campo9 { get; set; }

        public Nullable<decimal> campo10 { get; set; }

        public Nullable<int> fecha1 { get; set; }

        public Nullable<int> fecha2 { get; set; }

        public Nullable<int> fecha3 { get; set; }

        public Nullable<int> fecha4 { get; set; }

        public Nullable<int> fecha5 { get; set; }
    }
}
