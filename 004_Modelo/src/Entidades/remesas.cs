/*
 * Plain record of one line keyed by idremesa and linea, with bank and account strings, company
 * data, a non-nullable fecha and an optional importe.
 */
using System;

namespace Modelo.Entidades
{
    public class remesas
    {
        public string banco { get; set; }
        public string comentario { get; set; }
        public string cuentacorriente { get; set; }
        public string empresa { get; set; }
        public DateTime fecha { get; set; }
        public string IBAN { get; set; }
        public int idremesa { get; set; }
        public decimal? importe { get; set; }
        public int linea { get; set; }
        public string nifempresa { get; set; }
    }
}
