/*
 * Injured-person row keyed by non-nullable inumexp, iyear and linea. It holds the insurer, the
 * ciapropia value, identity, phone and address fields, and an optional birth date. It has no
 * behaviour.
 */
using System;

namespace Modelo.Entidades
{
    public class lesionad
    {
        public Int32 inumexp { get; set; }
        public Int32 iyear { get; set; }
        public Int32 linea { get; set; }
        public string ciaseguros { get; set; }
        public Int16? ciapropia { get; set; }
        public string lesionado { get; set; }
        public string dni { get; set; }
        public string telefono { get; set; }
        public DateTime? fechanac { get; set; }
        public string domicilio { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set; }
        public string cpostal { get; set; }
    }
}
