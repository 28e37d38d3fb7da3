/*
 * Holds one contact record as plain auto-properties with no logic: identity, address, three phones
 * plus fax and mobile, five email slots, company and position, and several groups of custom
 * values. The custom groups are ten text perso fields, three dates, five doubles and six
 * persologic shorts. Dates, numbers and shorts are nullable, so a missing value stays null instead
 * of falling back to a type default.
 */
using System;

namespace Modelo.Entidades
{
    // tabla contact
    public class contacto
    {
        /// <summary>
        /// The nested _Fields enum has one member, named exactly like the codcontacto property
        /// below, so its name text equals the key property's name.
        /// </summary>
        public enum _Fields { codcontacto }

        /// <summary>
        /// codcontacto is a non-nullable int, so a fresh instance starts at 0 until a key is
        /// assigned.
        /// </summary>
        public int codcontacto { get; set; }
        public string nombre { get; set; }
        public string domicilio { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set; }
        public string codpostal { get; set; }
        public string telefono1 { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string fax { get; set; }
        public string movil { get; set; }
        public string nif { get; set; }
        public string email1 { get; set; }
        public string email2 { get; set; }
        public string email3 { get; set; }
        public string email4 { get; set; }
        public string email5 { get; set; }
        public string pagweb { get; set; }
        public string notas { get; set; }
        public string Nacionalidad { get; set; }
        public string perso1 { get; set; }
        public string perso2 { get; set; }
        public string perso3 { get; set; }
        public string perso4 { get; set; }
        public string perso5 { get; set; }
        public string perso6 { get; set; }
        public string perso7 { get; set; }
        public string perso8 { get; set; }
        public string perso9 { get; set; }
        public string perso10 { get; set; }
        /// <summary>
        /// The persofecha, personum and persologic groups are separate slots by type; their names
        /// alone do not say what each one stores.
        /// </summary>
        public DateTime? persofecha1 { get; set; }
        public DateTime? persofecha2 { get; set; }
        public DateTime? persofecha3 { get; set; }
        public double? personum1 { get; set; }
        public double? personum2 { get; set; }
        public double? personum3 { get; set; }
        public double? personum4 { get; set; }
        public double? personum5 { get; set; }
        /// <summary>
        /// persologic values are short? rather than bool, so they can hold null or any number, not
        /// only two states.
        /// </summary>
        public short? persologic1 { get; set; }
        public short? persologic2 { get; set; }
        public short? persologic3 { get; set; }
        public short? persologic4 { get; set; }
        public short? persologic5 { get; set; }
        public short? persologic6 { get; set; }
        /// <summary>
        /// codsubusu, idcentros and ident_app are nullable ints, so a contact can exist without any
        /// of them set.
        /// </summary>
        public int? codsubusu { get; set; }
        public short? sincronizar { get; set; }
        public string tipo { get; set; }
        public string sNombrePais { get; set; }
        public int? idcentros { get; set; }
        public int? ident_app { get; set; }
        public string idDispositivo { get; set; }
        public string empresa { get; set; }
        public string cargo { get; set; }
        /// <summary>
        /// The campoN series has gaps: campo6, campo7, campo13 and campo14 have no property here.
        /// campo1 to campo12 are strings, while campo15 to campo19 are nullable dates.
        /// </summary>
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public string campo8 { get; set; }
        public string campo9 { get; set; }
        public string campo10 { get; set; }
        public string campo11 { get; set; }
        public string campo12 { get; set; }
        public DateTime? campo15 { get; set; }
        public DateTime? campo16 { get; set; }
        public DateTime? campo17 { get; set; }
        public DateTime? campo18 { get; set; }
        public DateTime? campo19 { get; set; }
        public string estado { get; set; }
    }
}
