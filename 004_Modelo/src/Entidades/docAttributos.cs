/*
 * Descriptive attributes of a document: file name and extension, a date, four titles, four free
 * fields, fase, tipodocumento and clasificacion.
 */
using System;

namespace Modelo.Entidades
{
    public class docAttributos
    {
        public string nombrefichero { get; set; }
        public string extension { get; set; }
        /// <summary>
        /// fecha is non-nullable, so an unset value is DateTime.MinValue; principal, by contrast,
        /// may be null.
        /// </summary>
        public DateTime fecha { get; set; }
        public string titulo { get; set; }
        public string titulo2 { get; set; }
        public string titulo3 { get; set; }
        public string titulo4 { get; set; }
        public string fase { get; set; }
        public string tipodocumento { get; set; }
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public int clasificacion { get; set; }
        public short? principal { get; set; }
    }
}
