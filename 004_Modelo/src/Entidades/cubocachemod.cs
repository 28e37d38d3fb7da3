/*
 * Property-only record holding an id, a descmod text and an update time.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class cubocachemod
    {
        public int id { get; set; }
        public string descmod { get; set; }
        public DateTime fechaact { get; set; }
    }
}
