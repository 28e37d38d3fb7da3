/*
 * Plain mutable record of twelve auto-properties with no logic or validation; links to other
 * records only through idCarpetaPadre and idOrigen.
 */
using System;

namespace Modelo.Entidades
{
    public class plantillacarpeta
    {
        public int idCarpeta { get; set; }
        /// <summary>
        /// idCarpetaPadre is nullable, so a record can leave it null, while idCarpeta is a plain
        /// int that reads 0 on a new instance.
        /// </summary>
        public int? idCarpetaPadre { get; set; }
        public int idOrigen { get; set; }
        public string nombre { get; set; }
        public int? origentitulo { get; set; }
        public string permiso { get; set; }
        public bool predefinida { get; set; }
        public string rtf { get; set; }
        public string subtipo { get; set; }
        public string tablatitulo { get; set; }
        public string tipo { get; set; }
        public string titulo { get; set; }
    }
}
