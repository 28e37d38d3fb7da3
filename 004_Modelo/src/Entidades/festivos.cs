/*
 * Plain record with an id, a DateTime fecha, a descripcion and an idpoblacion that may be null.
 */
using System;

namespace Modelo.Entidades
{
    public class festivos
    {
        public int id { get; set; }
        public DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public int? idpoblacion { get; set; }
    }
}
