/*
 * Plain record pairing html text and a fichero name with id, idOrigen and an optional idCarpeta.
 */
using System;

namespace Modelo.Entidades
{
    public class plantillahtml
    {
        public string fichero { get; set; }
        public string html { get; set; }
        public int id { get; set; }
        public int? idCarpeta { get; set; }
        public int idOrigen { get; set; }
        public string titulo { get; set; }
    }
}
