/*
 * Holds one boolean per section of the expediente card, each readable and writable by any caller.
 * Nothing in the class sets them, so every flag starts as false until code that fills the object
 * sets it. Callers that build this object must therefore set every section they want shown
 * explicitly. A flag left out stays hidden rather than falling back to some default.
 */
using System;

namespace Modelo.Visibilidad
{
    public class visibilidadExp
    {
        /// <summary>
        /// Unlike the other members this one carries the b prefix, matching bvercuencli of
        /// visibilidadcli, and is an accounts flag rather than a section name.
        /// </summary>
        public Boolean bvercuenexp { get; set; }
        public Boolean verAboContrario { get; set; }
        public Boolean verAboPropio { get; set; }
        public Boolean verAlumnos { get; set; }
        public Boolean verAseguradoras { get; set; }
        public Boolean verBancos { get; set; }
        public Boolean verClientes { get; set; }
        public Boolean verColaboradores { get; set; }
        public Boolean verColitigantes { get; set; }
        public Boolean verCompañias { get; set; }
        public Boolean verCompañiasSeguros { get; set; }
        public Boolean verContactos { get; set; }
        public Boolean verContrarios { get; set; }
        public Boolean verDocumentacion { get; set; }
        public Boolean verEmbargos { get; set; }
        public Boolean verEmplazamientos { get; set; }
        public Boolean verExpRelacionados { get; set; }
        public Boolean verFases { get; set; }
        public Boolean verFinanciadores { get; set; }
        public Boolean verFormacionBonificada { get; set; }
        public Boolean verGasNatural { get; set; }
        public Boolean verGenExtraJudicial { get; set; }
        public Boolean verGenSeguros { get; set; }
        public Boolean verGeneralInmuebles { get; set; }
        public Boolean verJuzgados { get; set; }
        public Boolean verLinks { get; set; }
        public Boolean verMascotas { get; set; }
        /// <summary>
        /// The six notes flags are independent; setting one does not affect the others.
        /// </summary>
        public Boolean verNotas1 { get; set; }
        public Boolean verNotas2 { get; set; }
        public Boolean verNotas3 { get; set; }
        public Boolean verNotas4 { get; set; }
        public Boolean verNotas5 { get; set; }
        public Boolean verNotas6 { get; set; }
        public Boolean verOrganismos { get; set; }
        /// <summary>
        /// verOtrosDatos, verOtrosDatos1 and verOtrosDatos2 are three separate flags, so code that
        /// handles one must be updated for each.
        /// </summary>
        public Boolean verOtrosDatos { get; set; }
        public Boolean verOtrosDatos1 { get; set; }
        public Boolean verOtrosDatos2 { get; set; }
        public Boolean verPacientes { get; set; }
        public Boolean verPeritos { get; set; }
        /// <summary>
        /// verPerso1 to verPerso5 and verPersoD1 to verPersoD10 form two separate numbered series.
        /// The properties are listed alphabetically, which places D10 right after D1; order of
        /// declaration has no effect on their values.
        /// </summary>
        public Boolean verPerso1 { get; set; }
        public Boolean verPerso2 { get; set; }
        public Boolean verPerso3 { get; set; }
        public Boolean verPerso4 { get; set; }
        public Boolean verPerso5 { get; set; }
        public Boolean verPersoD1 { get; set; }
        public Boolean verPersoD10 { get; set; }
        public Boolean verPersoD2 { get; set; }
        public Boolean verPersoD3 { get; set; }
        public Boolean verPersoD4 { get; set; }
        public Boolean verPersoD5 { get; set; }
        public Boolean verPersoD6 { get; set; }
        public Boolean verPersoD7 { get; set; }
        public Boolean verPersoD8 { get; set; }
        public Boolean verPersoD9 { get; set; }
        /// <summary>
        /// Each related-party section, such as potenciales, proveedores or terceros, has its own
        /// flag here, set separately from the client card's flags.
        /// </summary>
        public Boolean verPotenciales { get; set; }
        public Boolean verProcuContrario { get; set; }
        public Boolean verProcuPropio { get; set; }
        public Boolean verProveedores { get; set; }
        public Boolean verRecobros { get; set; }
        public Boolean verSeguros { get; set; }
        public Boolean verSesionesFormativas { get; set; }
        public Boolean verTalleres { get; set; }
        public Boolean verTerceraEdad { get; set; }
        public Boolean verTerceros { get; set; }
        public Boolean verTimeReport { get; set; }
        public Boolean verTrabajadores { get; set; }
        public Boolean verUsuarios { get; set; }
        public Boolean verVoluntarios { get; set; }
    }
}
