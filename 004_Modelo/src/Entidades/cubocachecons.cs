/*
 * Property-only record holding an id, an idmod link, a query text, an update time and a short
 * active flag.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class cubocachecons
    {
        public int id { get; set; }
        public int idmod { get; set; }
        public string consulta { get; set; }
        public DateTime fechaact { get; set; }
        public short active { get; set; }
    }
}
