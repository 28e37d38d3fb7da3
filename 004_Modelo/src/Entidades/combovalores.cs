/*
 * Holds one value row with no logic: text fields, an int id and several optional numbers, all
 * unvalidated.
 */
using System;

namespace Modelo.Entidades
{
    public class combovalores
    {
        public string campo { get; set; }
        public string color { get; set; }
        public int id { get; set; }
        public int? selec { get; set; }
        public int? selec2 { get; set; }
        public string tipo { get; set; }
        public long? idPrestashop { get; set; }
        public string tabla { get; set; }
        public string valor { get; set; }
        public string estado { get; set; }
        public short? mideTiempo { get; set; }
        /// <summary>
        /// pestañaDinamica contains ñ, so lookups by name need that exact spelling.
        /// </summary>
        public short? pestañaDinamica { get; set; }
    }
}
