/*
 * Plain record of one entry tied to idprevcobro, with a fecha, a non-nullable importe and
 * formacobro and ctacaja strings. idsegodont and identrada are optional links.
 */
using System;

namespace Modelo.Entidades
{
    public class segodontentrada
    {
        public int? codusu { get; set; }
        public string ctacaja { get; set; }
        public string descripcion { get; set; }
        public DateTime fecha { get; set; }
        public string formacobro { get; set; }
        public int id { get; set; }
        public int? identrada { get; set; }
        public int idprevcobro { get; set; }
        public int? idsegodont { get; set; }
        public decimal importe { get; set; }
        public string usuario { get; set; }
    }
}
