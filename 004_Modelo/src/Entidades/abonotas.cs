/*
 * Plain data row with an integer code, a date and a comment.
 */
using System;

namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class abonotas
    {
        public int codabo { get; set; }
        public DateTime fecha { get; set; }
        public string comentario { get; set; }
    }
}
