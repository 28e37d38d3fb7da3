/*
 * Record with idTarea and subusu, a descripcion, six notes strings (notas to notas6), a realizada
 * flag and a nullable fechaRealizada; nothing here keeps the flag and the date in step.
 */
using System;

namespace Modelo.Entidades
{
    public class gestortareadatos
    {
        public string descripcion { get; set; }
        public DateTime? fechaRealizada { get; set; }
        public int idTarea { get; set; }
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public bool realizada { get; set; }
        public int subusu { get; set; }
    }
}
