/*
 * Record holding a ruta and codigo string, an optional id, two nullable coordinate pairs
 * (posX1/posY1 and posX2/posY2) and a decimal distancia with its unidadmedida.
 */
using System;

namespace Modelo.Entidades
{
    public class gesimagImagen
    {
        public string codigo { get; set; }
        public decimal? distancia { get; set; }
        public int? id { get; set; }
        public int? posX1 { get; set; }
        public int? posX2 { get; set; }
        public int? posY1 { get; set; }
        public int? posY2 { get; set; }
        public string ruta { get; set; }
        public string unidadmedida { get; set; }
    }
}
