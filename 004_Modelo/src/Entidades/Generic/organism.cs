/*
 * Row for one organism keyed by codorgan, carrying nombre, cif, nacionalidad, address parts,
 * email, web page, three phone numbers, fax, estado and notas. exporgan has a codorgan column of
 * the same name.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class organism : IGenericEntity
    {
        /// <summary>
        /// The sole primary key. Like exporgan.linea, it is also flagged CampoLinea.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, CampoLinea = true)]
        public int codorgan { get; set; }
        public string nombre { get; set; }
        public string cif { get; set; }
        public string nacionalidad { get; set; }
        public string codpostal { get; set; }
        public string provincia { get; set; }
        public string poblacion { get; set; }
        public string domicilio { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string telefono { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string fax { get; set; }
        public string estado { get; set; }
        public string notas { get; set; }
    }
}
