using System;

namespace Modelo.Entidades
{
    public class clipersod1
    {
        public int codigo { get; set; }
        public int linea { get; set; }
    }
}
