/*
 * Holds Boolean flags exposed as public auto-properties, with no constructor, initialisers or
 * logic. Whatever code fills an instance decides every value, and any flag it leaves unset reads
 * false.
 */
using System;

namespace Modelo.Visibilidad
{
    /// <summary>
    /// Adding a flag only needs another auto-property here, because nothing in this class lists,
    /// checks or ties the flags to each other. Every value is independent and can be set in any
    /// order.
    /// </summary>
    public class visibilidadcli
    {
        public Boolean verPerfil { get; set; }
        public Boolean verTrab { get; set; }
        public Boolean verCli { get; set; }
        public Boolean verPac { get; set; }
        public Boolean verAlum { get; set; }
        public Boolean verTerc { get; set; }
        public Boolean verExp { get; set; }
        public Boolean verOtrosDatos { get; set; }
        public Boolean verOtrosDatos2 { get; set; }
        public Boolean verOtrosDatos3 { get; set; }
        public Boolean verLinks { get; set; }
        public Boolean verColab { get; set; }
        public Boolean verContact { get; set; }
        public Boolean verDocu { get; set; }
        public Boolean verNotas { get; set; }
        public Boolean verDatosBancarios { get; set; }
        public Boolean verMutuas { get; set; }
        public Boolean verPotenciales { get; set; }
        public Boolean verFinanciadores { get; set; }
        /// <summary>
        /// This member and bvercuencli, bobligcli and bvercontroloportunidad carry a b prefix,
        /// while the others start with ver. Code that reads or sets them must use these exact
        /// names.
        /// </summary>
        public Boolean bverClipers5 { get; set; }
        public Boolean bvercuencli { get; set; }
        public Boolean verHistorial { get; set; }
        public Boolean bobligcli { get; set; }
        public Boolean verDatosSoc { get; set; }
        public Boolean verDatosFis { get; set; }
        public Boolean verVenPolizas { get; set; }
        public Boolean verDirecciones { get; set; }
        public Boolean verBonos { get; set; }
        public Boolean verFormacionBonificada { get; set; }
        public Boolean verSubClientes { get; set; }
        public Boolean verMedicacion { get; set; }
        public Boolean verDiagnosticos { get; set; }
        public Boolean verMascotasTutores { get; set; }
        public Boolean verCentros { get; set; }
        public Boolean verVoluntarios { get; set; }
        public Boolean verHorarioLaboral { get; set; }
        public Boolean verAtencionCliente { get; set; }
        public Boolean verOportunidades { get; set; }
        public Boolean verRecetas { get; set; }
        public Boolean verResumenTR { get; set; }
        public Boolean bvercontroloportunidad { get; set; }
        public Boolean verPedidos { get; set; }
        public Boolean verRecobros { get; set; }
    }
}
