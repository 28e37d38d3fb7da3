/*
 * Plain data holder with no methods; fecha is nullable, so a record can lack a date.
 */
using System;

namespace Modelo.Entidades
{
    public class campanaemailer
    {
        public int id { get; set; }
        public int usuario { get; set; }
        public DateTime? fecha { get; set; }
        public string nombre { get; set; }
        public string notas { get; set; }
    }
}
