/*
 * Plain record of an id, a nombre and an integer valor, with no logic.
 */
using System;

namespace Modelo.Entidades.Plantillas
{
    public class configplantillas
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public int valor { get; set; }
    }
}
