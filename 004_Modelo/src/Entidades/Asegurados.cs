/*
 * Data holder for an insured party, with identity, address, several phone fields, email and web,
 * and free-form notes. It has no logic or validation, so any of its strings may be null or empty.
 */
using System;

namespace Modelo.Entidades
{
    public class Asegurados
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string nif { get; set; }
        public string direccion { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set; }
        public string codpostal { get; set; }
        public string nacionalidad { get; set; }
        public string telefono { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string movil { get; set; }
        public string fax { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string notas { get; set; }
        public string pais { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// campo1 to campo6 are untyped free text fields; their meaning is not set by this class.
        /// </summary>
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public string campo6 { get; set; }
        /// <summary>
        /// The three date fields are nullable, so an unset date stays null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? campofecha1 { get; set; }
        public DateTime? campofecha2 { get; set; }
        public DateTime? campofecha3 { get; set; }
    }
}
