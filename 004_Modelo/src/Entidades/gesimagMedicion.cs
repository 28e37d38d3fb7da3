/*
 * Record with an idImagen integer, a decimal distancia and its unidadmedida, an int color, a
 * descripcion and a visible flag.
 */
using System;

namespace Modelo.Entidades
{
    public class gesimagMedicion
    {
        public int color { get; set; }
        public string descripcion { get; set; }
        public decimal distancia { get; set; }
        public int id { get; set; }
        public int idImagen { get; set; }
        public string unidadmedida { get; set; }
        public bool visible { get; set; }
    }
}
