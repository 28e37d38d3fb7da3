/*
 * Record of one integer point, posX and posY, carrying an idMedicion and its own id.
 */
using System;

namespace Modelo.Entidades
{
    public class gesimagMedicionPunto
    {
        public int id { get; set; }
        public int idMedicion { get; set; }
        public int posX { get; set; }
        public int posY { get; set; }
    }
}
