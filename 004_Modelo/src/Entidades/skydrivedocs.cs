/*
 * Plain record of a stored document reference with its skydriveid, titulo, dates and linking
 * numbers.
 */
using System;

namespace Modelo.Entidades
{
    public class skydrivedocs
    {
        public int? ano { get; set; }
        public int? dcto { get; set; }
        public DateTime? dfechaact { get; set; }
        public DateTime? fecha { get; set; }
        public int id { get; set; }
        public int? linea { get; set; }
        public int origen { get; set; }
        public string skydriveid { get; set; }
        public short tipoDocumento { get; set; }
        public string titulo { get; set; }

        /// <summary>
        /// origen is stored as an int; a new instance holds 0, which equals OTROS_DOCUMENTOS, and 1
        /// equals WEBCONTA.
        /// </summary>
        public enum eOrigenes
        {
            OTROS_DOCUMENTOS = 0,
            WEBCONTA = 1
        }
    }
}
