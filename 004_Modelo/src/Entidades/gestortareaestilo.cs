/*
 * Record of style values: fuente, nullable letra, colorfondo and colorletra ints, alineacion, and
 * negrita, cursiva and subrayado flags, with a required usuario; both idLista and idTarea may be
 * null.
 */
using System;

namespace Modelo.Entidades
{
    public class gestortareaestilo
    {
        public string alineacion { get; set; }
        public int? colorfondo { get; set; }
        public int? colorletra { get; set; }
        public string columna { get; set; }
        public bool cursiva { get; set; }
        public string fuente { get; set; }
        public int id { get; set; }
        public int? idLista { get; set; }
        public int? idTarea { get; set; }
        public int? letra { get; set; }
        public bool negrita { get; set; }
        public bool subrayado { get; set; }
        public int usuario { get; set; }
    }
}
