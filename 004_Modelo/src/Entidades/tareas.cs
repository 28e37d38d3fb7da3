/*
 * Plain record with a fecha, a hora, tarea text, optional reminder settings and a completion
 * marker.
 */
using System;

namespace Modelo.Entidades
{
    public class tareas
    {
        public decimal? backcolor { get; set; }
        public int? codsubusu { get; set; }
        /// <summary>
        /// completada is an int?, not a bool, and backcolor is a decimal? here.
        /// </summary>
        public int? completada { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fechaaviso { get; set; }
        public DateTime hora { get; set; }
        public int id { get; set; }
        public int linea { get; set; }
        public string notas { get; set; }
        public string tarea { get; set; }
        public string tipoaviso { get; set; }
        public string uuidRecordatorio { get; set; }
    }
}
