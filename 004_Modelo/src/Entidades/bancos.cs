/*
 * Data holder for a bank account record. It holds bank and account identifiers, the issuing
 * company and its tax id, postal and contact details, SEPA and BIC/IBAN codes, and a block of
 * generic custom fields. It has no behaviour of its own.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;
    using System;

    public class bancos
    {

        public int id { get; set; }
        public string banco { get; set; }
        public string cuenta { get; set; }
        /// <summary>
        /// sufijo19 and sufijo58 are two independent suffix strings kept side by side.
        /// </summary>
        public string sufijo19 { get; set; }
        public string sufijo58 { get; set; }
        public string empresa { get; set; }
        public string nifcif { get; set; }
        /// <summary>
        /// perso1 to perso10 are ten generic string fields whose meaning this class does not fix.
        /// </summary>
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
        /// The custom block continues with three dates, five doubles and five shorts, all nullable,
        /// so unused slots stay null.
        /// </summary>
        public Nullable<System.DateTime> persofecha1 { get; set; }
        public Nullable<System.DateTime> persofecha2 { get; set; }
        public Nullable<System.DateTime> persofecha3 { get; set; }
        public Nullable<double> personum1 { get; set; }
        public Nullable<double> personum2 { get; set; }
        public Nullable<double> personum3 { get; set; }
        public Nullable<double> personum4 { get; set; }
        public Nullable<double> personum5 { get; set; }
        /// <summary>
        /// The persologic fields are shorts rather than bools, so any short value fits, not only 0
        /// and 1.
        /// </summary>
        public Nullable<short> persologic1 { get; set; }
        public Nullable<short> persologic2 { get; set; }
        public Nullable<short> persologic3 { get; set; }
        public Nullable<short> persologic4 { get; set; }
        public Nullable<short> persologic5 { get; set; }
        public string direccion { get; set; }
        public string poblacion { get; set; }
        public string codpostal { get; set; }
        public string provincia { get; set; }
        public string nacionalidad { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string telefono1 { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string fax { get; set; }
        public string notas { get; set; }
        public string sufvenord { get; set; }
        public string sufdescord { get; set; }
        /// <summary>
        /// sincronizar is also a nullable short rather than a bool.
        /// </summary>
        public Nullable<short> sincronizar { get; set; }
        /// <summary>
        /// The SEPA fields are plain strings, and their format is not checked here.
        /// </summary>
        public string sepapre { get; set; }
        public string sepaacr { get; set; }
        public string BicSwift { get; set; }
        /// <summary>
        /// BicSwift and IBAN are unvalidated strings, so content of any length is accepted.
        /// </summary>
        public string IBAN { get; set; }
        public string sepadtopre { get; set; }
        public string sepadtoacr { get; set; }



    }
}
