/*
 * Search criteria for files. Most criteria are a chk boolean beside the value it goes with, and
 * ranges use Desde/Hasta pairs for names, numbers and dates. The class only stores these values,
 * so whatever reads it decides how each flag gates its value. Non-nullable int criteria read 0
 * when unset, while nullable ids, dates and strings read null.
 */
using System;

namespace Modelo.Entidades
{
    public class expbusc
    {
        /// <summary>
        /// These are three independent booleans; nothing here stops several of them being true at
        /// once.
        /// </summary>
        public bool bclipoten { get; set; }
        public bool bclitrabajador { get; set; }
        public bool bcliotro { get; set; }
        public int? icodcli { get; set; }
        public bool chkUsuario { get; set; }
        public bool chkAbogadoPropio { get; set; }
        public int? idAbogadoPropio { get; set; }
        public bool chkProcuradorPropio { get; set; }
        public int? idProcuradorPropio { get; set; }
        public bool chkContrario { get; set; }
        public int? idContrario { get; set; }
        public bool chkJuzgado { get; set; }
        public int? codJuzga { get; set; }
        public bool chkTercero { get; set; }
        public int? idTercero { get; set; }
        public bool chknombre { get; set; }
        public string nombre { get; set; }
        /// <summary>
        /// The bounds are independent strings, and nothing here checks that nombreDesde sorts
        /// before nombreHasta or that either is set.
        /// </summary>
        public string nombreDesde { get; set; }
        public string nombreHasta { get; set; }
        public bool chknombreComercial { get; set; }
        public string nombreComercial { get; set; }
        public bool chkDescripcionExpediente { get; set; }
        public string txtDescripcionExpediente { get; set; }
        public bool chknumero { get; set; }
        /// <summary>
        /// The number bounds are kept as text, so any numeric comparison is left to the code that
        /// reads this object.
        /// </summary>
        public string numeroDesde { get; set; }
        public string numeroHasta { get; set; }
        /// <summary>
        /// Each date bound is nullable, so a one-sided range, such as only fechaAltaDesde, can be
        /// expressed.
        /// </summary>
        public DateTime? fechaAltaDesde { get; set; }
        public DateTime? fechaAltaHasta { get; set; }
        public DateTime? fechaCierreDesde { get; set; }
        public DateTime? fechaCierreHasta { get; set; }
        public bool chkestado { get; set; }
        public string estado { get; set; }
        public bool chktipoCliente { get; set; }
        public string tipoCliente { get; set; }
        public bool chkTipoAsunto { get; set; }
        /// <summary>
        /// Unlike the nullable ids above, these codes are plain ints that read 0 when never
        /// assigned, which cannot be told apart from a stored 0.
        /// </summary>
        public int tipoAsunto { get; set; }
        public bool chkTipoProcedimiento { get; set; }
        public int tipoProcedimiento { get; set; }
        public bool chkTipoExpediente { get; set; }
        public int tipoExpediente { get; set; }
        public bool chkCliente { get; set; }
        public int cliente { get; set; }
        public bool chkClientesPotenciales { get; set; }
        public int clientesPotenciales { get; set; }
        public bool chknif { get; set; }
        public string nif { get; set; }
        public bool chkNIG { get; set; }
        public string txtNIG { get; set; }
        public bool chkAutos { get; set; }
        public string txtAutos { get; set; }
        public bool chkColaboradores { get; set; }
        public int colaboradores { get; set; }
        public bool chkTrabajador { get; set; }
        public int idcodsubusuTrabajador { get; set; }
        /// <summary>
        /// Generic text slots numbered 21 through 34; nothing in this class gives them a meaning.
        /// </summary>
        public string Campo21 { get; set; }
        public string Campo22 { get; set; }
        public string Campo23 { get; set; }
        public string Campo24 { get; set; }
        public string Campo25 { get; set; }
        public string Campo26 { get; set; }
        public string Campo27 { get; set; }
        public string Campo28 { get; set; }
        public string Campo29 { get; set; }
        public string Campo30 { get; set; }
        public string Campo31 { get; set; }
        public string Campo32 { get; set; }
        public string Campo33 { get; set; }
        public string Campo34 { get; set; }
        /// <summary>
        /// Generic nullable date slots numbered 13 through 19.
        /// </summary>
        public DateTime? Campofecha13 { get; set; }
        public DateTime? Campofecha14 { get; set; }
        public DateTime? Campofecha15 { get; set; }
        public DateTime? Campofecha16 { get; set; }
        public DateTime? Campofecha17 { get; set; }
        public DateTime? Campofecha18 { get; set; }
        public DateTime? Campofecha19 { get; set; }
    }
}
