/*
 * Holds a description and an optional date for one icodcli, with its own id; no behaviour.
 */
using System;

namespace Modelo.Entidades
{
    public class objetivosPersonales
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public string descripcion { get; set; }
        public DateTime? fecha { get; set; }
    }
}
