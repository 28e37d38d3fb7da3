/*
 * Plain data holder for a dated entry with an enabled flag, a name and a text, with no mapping
 * logic.
 */
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using System;

namespace Modelo.Entidades
{
    public class noticias
    {
        public int icodnot { get; set; }
        public DateTime fecha { get; set; }
        public bool habilitada { get; set; }
        public string nombre { get; set; }
        public string texto { get; set; } 
    }
}
