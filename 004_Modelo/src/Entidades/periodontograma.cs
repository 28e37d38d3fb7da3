/*
 * Record with required id, idPaciente, fecha and tipo, optional codusu and tiempo, and
 * configuracion, descripcion and notas strings.
 */
using System;

namespace Modelo.Entidades
{
    public class periodontograma
    {
        public int? codusu { get; set; }
        public string configuracion { get; set; }
        public string descripcion { get; set; }
        public DateTime fecha { get; set; }
        /// <summary>
        /// horaInicio and horaFinal are full DateTime? values; nothing here checks that horaFinal
        /// comes after horaInicio.
        /// </summary>
        public DateTime? horaFinal { get; set; }
        public DateTime? horaInicio { get; set; }
        public int id { get; set; }
        public int idPaciente { get; set; }
        public string notas { get; set; }
        /// <summary>
        /// notasAnamnesis comes in four numbered strings and notasDiagnostico in three, each stored
        /// separately.
        /// </summary>
        public string notasAnamnesis1 { get; set; }
        public string notasAnamnesis2 { get; set; }
        public string notasAnamnesis3 { get; set; }
        public string notasAnamnesis4 { get; set; }
        public string notasDiagnostico1 { get; set; }
        public string notasDiagnostico2 { get; set; }
        public string notasDiagnostico3 { get; set; }
        public int? tiempo { get; set; }
        public int tipo { get; set; }
    }
}
