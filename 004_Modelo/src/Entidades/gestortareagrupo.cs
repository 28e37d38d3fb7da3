/*
 * Record with id, nombre, orden and usuario, all set directly.
 */
using System;

namespace Modelo.Entidades
{
    public class gestortareagrupo
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public int orden { get; set; }
        public int usuario { get; set; }
    }
}
