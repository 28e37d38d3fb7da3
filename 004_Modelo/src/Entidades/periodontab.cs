/*
 * Record with only an int id and a nombre string.
 */
using System;

namespace Modelo.Entidades
{
    public class periodontab
    {
        public int id { get; set; }
        public string nombre { get; set; }
    }
}
