/*
 * Holds one row as plain properties with no validation: three ints, six estado strings, a nullable
 * short facturar and a progenitor string.
 */
using System;

namespace Modelo.Entidades
{
    public class clialumnos
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public int icodalumnos { get; set; }
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }
        public string estado4 { get; set; }
        public string estado5 { get; set; }
        public string estado6 { get; set; }
        /// <summary>
        /// facturar is nullable, so null and 0 stay distinct.
        /// </summary>
        public short? facturar { get; set; }
        public string progenitor { get; set; }
    }
}
