/*
 * Plain data holder with an id, an sdescripcion text and three nullable decimals (fnota,
 * notaInicio and notaFin). It has no mapping methods.
 */
using System;

namespace Modelo.Entidades
{
    public class CalificacionesPredef
    {
        public int id { get; set; }
        public string sdescripcion { get; set; }
        public Decimal? fnota { get; set; }
        public Decimal? notaInicio { get; set; }
        public Decimal? notaFin { get; set; }
    }
}
