/*
 * Record with idarticulo, linea, lote text, a fecha, a nullable fechacaducidad and nullable double
 * unidades.
 */
using System;

namespace Modelo.Entidades
{
    public class lotes
    {
        public DateTime fecha { get; set; }
        public DateTime? fechacaducidad { get; set; }
        public int idarticulo { get; set; }
        public int linea { get; set; }
        public string lote { get; set; }
        public double? unidades { get; set; }
    }
}
