/*
 * Builds a set of on/off switches that say which sections and extra fields a history view shows. A
 * single static call reads the main configuration, the optional general configuration, the
 * operator and an optional dictionary of context flags. It writes each answer into a fresh
 * visibilidadHisto, which the method returns. Some switches come straight from one setting, and
 * others combine several settings with context flags read through a helper. Three summary switches
 * are built from fields already set, so they depend on the order of the assignments.
 */
using Modelo.Entidades;
using System.Collections.Generic;

namespace Modelo.Visibilidad
{
    /// <summary>
    /// Stateless holder for the visibility calculation; nothing is cached, so each call builds a
    /// new result.
    /// </summary>
    public static class  VisibilidadHistorial
    {
        /// <summary>
        /// Every property of the result is set from the arguments on each call. configuracion and
        /// operador are dereferenced without a null check, so they must not be null. configgen and
        /// condicionalesAuxiliares may be null, and each has its own fallback.
        /// </summary>
        public static visibilidadHisto ObtenerVisibilidad(string instancia, config configuracion, configgenerales configgen, Operador operador, Dictionary<string, bool>condicionalesAuxiliares)
        {
            visibilidadHisto visibilidad=new visibilidadHisto();
            // Integer settings count as on only when they equal exactly 1, so a stored 2 or -1
            // gives false here and in the other "== 1" lines below.
            visibilidad.verNotas1 = configuracion.vernotasactu == 1 ? true : false;
            visibilidad.verNotas2 = configuracion.vernotas2hist == 1 ? true : false;
            visibilidad.verNotas3 = configuracion.vernotas3hist == 1 ? true : false;
            visibilidad.verNotas4 = configuracion.vernotas4hist == 1 ? true : false;
            visibilidad.verNotas5 = configuracion.vernotas5hist == 1 ? true : false;
            visibilidad.verNotas6 = configuracion.vernotas6hist == 1 ? true : false;
            // Deadlines appear only when the setting allows them and the context flag
            // "esExpediente" is true. A dictionary without that key gives false, which hides them.
            visibilidad.verPlazos = configuracion.bmostrarplazos && GetValorDict(condicionalesAuxiliares, "esExpediente");
            // The operator flag hides costs, so its negation is used: an operator with
            // bOcultarCosteHist set to true gets verCostes false.
            visibilidad.verCostes = !operador.bOcultarCosteHist;
            visibilidad.verConceptos = configuracion.bversegclider;
            // A missing general configuration turns reminders off instead of throwing. Otherwise
            // the same exact-1 rule applies.
            visibilidad.verRecordatorios = configgen==null?false:configgen.bverrecordatorios == 1 ? true : false;
            visibilidad.verValoraciones = configuracion.VerValoracionesServicio(operador);
            visibilidad.verExpRelacionados = configuracion.bversegexprelexp && GetValorDict(condicionalesAuxiliares, "esExpediente");
            visibilidad.verPersoX1 = configuracion.bversegexprelexpperD1 && GetValorDict(condicionalesAuxiliares, "esExpediente");
            // Clients need four things at once: the running program version equal to CRMONG, both
            // settings on, "actuAsistenciaIndiv" true, and "soloUnExpediente" not true. With a
            // null dictionary both lookups return true, so the negated one makes the result false.
            visibilidad.verClientes = Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRMONG && configuracion.bVerBaseDatosClientes && configuracion.bvergestionclases &&
                GetValorDict(condicionalesAuxiliares, "actuAsistenciaIndiv")
                && !GetValorDict(condicionalesAuxiliares, "soloUnExpediente");
            // This is the reverse of the deadline rule: third parties appear when the context is
            // not a case file. A missing "esExpediente" key gives false, so the switch then
            // follows the setting alone. A null dictionary returns true, which turns it off.
            visibilidad.verTerceros = configuracion.bverterceroshisto && !GetValorDict(condicionalesAuxiliares, "esExpediente");
            // This is a non-zero test rather than the exact-1 rule, so any non-zero stored value
            // enables it. The context conditions match the client rule above.
            visibilidad.verAlumnos = (configuracion.bveralumno != 0) && configuracion.bvergestionclases &&
                GetValorDict(condicionalesAuxiliares, "actuAsistenciaIndiv")
                && !GetValorDict(condicionalesAuxiliares, "soloUnExpediente");
            visibilidad.verPacientes = (configuracion.bverpaciente != 0) && configuracion.bvergestionclases &&
                GetValorDict(condicionalesAuxiliares, "actuAsistenciaIndiv")
                && !GetValorDict(condicionalesAuxiliares, "soloUnExpediente");
            // Contacts require both context flags and a configured label value other than the text
            // "0". With a null dictionary, only the label check decides.
            visibilidad.verContactos = GetValorDict(condicionalesAuxiliares, "verContactos") && GetValorDict(condicionalesAuxiliares, "esFichaUnica") && Modelo.Configuracion.EtiquetasIni.expe_con != "0";
            // Opportunities depend only on the context flag: false when the key is missing and
            // true when the dictionary is null.
            visibilidad.verOportunidades = (GetValorDict(condicionalesAuxiliares, "verOportunidad"));
            // Field switches in this block use the exact-1 rule, one setting per field.
            visibilidad.verCampo1 = configuracion.vercampo1seg == 1 ? true : false;
            visibilidad.verCampo2 = configuracion.vercampo2seg == 1 ? true : false;
            visibilidad.verCampo3 = configuracion.vercampo3seg == 1 ? true : false;
            visibilidad.verCampo4 = configuracion.vercampo4seg == 1 ? true : false;
            visibilidad.verCampo5 = configuracion.vercampo5seg == 1 ? true : false;
            visibilidad.verCampo6 = configuracion.vercampo6seg == 1 ? true : false;
            visibilidad.verCampo7 = configuracion.vercampo7seg == 1 ? true : false;
            visibilidad.verCampo8 = configuracion.vercampo8seg == 1 ? true : false;
            visibilidad.verCampo9 = configuracion.vercampo9seg == 1 ? true : false;
            visibilidad.verCampoFecha1 = configuracion.vercampofecha1seg == 1 ? true : false;
            visibilidad.verCampoFecha2 = configuracion.vercampofecha2seg == 1 ? true : false;
            visibilidad.verCampoFecha3 = configuracion.vercampofecha3seg == 1 ? true : false;
            visibilidad.verCampoFecha4 = configuracion.vercampofecha4seg == 1 ? true : false;
            visibilidad.verCampoFecha5 = configuracion.vercampofecha5seg == 1 ? true : false;
            visibilidad.verCampoFecha6 = configuracion.vercampofecha6seg == 1 ? true : false;
            // The first summary switch ORs the field and date switches assigned just above. It
            // reads the result's own properties, so it must stay after those assignments. Moving
            // it earlier would read their default false values.
            visibilidad.verOtrosDatos = visibilidad.verCampo1 || visibilidad.verCampo2 || visibilidad.verCampo3 || visibilidad.verCampo4 ||
                visibilidad.verCampo5 || visibilidad.verCampo6 || visibilidad.verCampo7  || visibilidad.verCampo8 ||
                visibilidad.verCampo9 || visibilidad.verCampoFecha1 || visibilidad.verCampoFecha2 || visibilidad.verCampoFecha3 || visibilidad.verCampoFecha4 || visibilidad.verCampoFecha5 || visibilidad.verCampoFecha6;
            visibilidad.verCampo10 = configuracion.vercampo10seg == 1 ? true : false;
            visibilidad.verCampo11 = configuracion.vercampo11seg == 1 ? true : false;
            visibilidad.verCampo12 = configuracion.vercampo12seg == 1 ? true : false;
            visibilidad.verCampo13 = configuracion.vercampo13seg == 1 ? true : false;
            visibilidad.verCampo14 = configuracion.vercampo14seg == 1 ? true : false;
            visibilidad.verCampo15 = configuracion.vercampo15seg == 1 ? true : false;
            visibilidad.verCampo16 = configuracion.vercampo16seg == 1 ? true : false;
            visibilidad.verCampo17 = configuracion.vercampo17seg == 1 ? true : false;
            visibilidad.verCampo18 = configuracion.vercampo18seg == 1 ? true : false;
            visibilidad.verCampoFecha7 = configuracion.vercampofecha7seg == 1 ? true : false;
            visibilidad.verCampoFecha8 = configuracion.vercampofecha8seg == 1 ? true : false;
            visibilidad.verCampoFecha9 = configuracion.vercampofecha9seg == 1 ? true : false;
            visibilidad.verCampoFecha10 = configuracion.vercampofecha10seg == 1 ? true : false;
            visibilidad.verCampoFecha11 = configuracion.vercampofecha11seg == 1 ? true : false;
            visibilidad.verCampoFecha12 = configuracion.vercampofecha12seg == 1 ? true : false;
            // The second summary switch, with the same ordering rule: it must follow the
            // assignments of the switches it combines.
            visibilidad.verOtrosDatos2 = visibilidad.verCampo10 || visibilidad.verCampo11 || visibilidad.verCampo12 || visibilidad.verCampo13 ||
                visibilidad.verCampo14 || visibilidad.verCampo15 || visibilidad.verCampo16 || visibilidad.verCampo17 ||
                visibilidad.verCampo18 || visibilidad.verCampo9 || visibilidad.verCampoFecha7 || visibilidad.verCampoFecha8 || visibilidad.verCampoFecha9 || visibilidad.verCampoFecha10 || visibilidad.verCampoFecha11 || visibilidad.verCampoFecha12;
            // These settings are copied as they are, with no exact-1 conversion.
            visibilidad.verCampo19 = configuracion.vercampo19seg;
            visibilidad.verCampo20 = configuracion.vercampo20seg;
            visibilidad.verCampo21 = configuracion.vercampo21seg;
            visibilidad.verCampo22 = configuracion.vercampo22seg;
            visibilidad.verCampo23 = configuracion.vercampo23seg;
            visibilidad.verCampo24 = configuracion.vercampo24seg;
            visibilidad.verCampo25 = configuracion.vercampo25seg;
            visibilidad.verCampo26 = configuracion.vercampo26seg;
            visibilidad.verCampo27 = configuracion.vercampo27seg;
            visibilidad.verCampoFecha13 = configuracion.vercampofecha13seg;
            visibilidad.verCampoFecha14 = configuracion.vercampofecha14seg;
            visibilidad.verCampoFecha15 = configuracion.vercampofecha15seg;
            visibilidad.verCampoFecha16 = configuracion.vercampofecha16seg;
            visibilidad.verCampoFecha17 = configuracion.vercampofecha17seg;
            visibilidad.verCampoFecha18 = configuracion.vercampofecha18seg;
            // The third summary switch is true when any switch of this last group is on, so it
            // must follow all of their assignments.
            visibilidad.verOtrosDatos3 = visibilidad.verCampo19 || visibilidad.verCampo20 || visibilidad.verCampo21 || visibilidad.verCampo22 ||
                visibilidad.verCampo23 || visibilidad.verCampo24 || visibilidad.verCampo25 || visibilidad.verCampo26 ||
                visibilidad.verCampo27 || visibilidad.verCampoFecha13 || visibilidad.verCampoFecha14 || visibilidad.verCampoFecha15 || visibilidad.verCampoFecha16 || visibilidad.verCampoFecha17 || visibilidad.verCampoFecha18;
            visibilidad.verJuzgados = configuracion.bVerJuzgadoSeg;

            return visibilidad;
        }
        /// <summary>
        /// Looks up a context flag and hides the dictionary's absence from callers. A null
        /// dictionary means "no restrictions" and yields true for every key. A missing key yields
        /// false. A present key yields its stored value.
        /// </summary>
        static bool GetValorDict(Dictionary<string, bool> condicionalesAuxiliares, string key)
        {
            // This null case returns true even for keys that callers negate, so for the null
            // dictionary "!GetValorDict(..., \"soloUnExpediente\")" evaluates to false.
            if (condicionalesAuxiliares == null)
                return true;
            // The membership check comes before the indexer, which would throw
            // KeyNotFoundException for an absent key.
            if (!condicionalesAuxiliares.ContainsKey(key))
                return false;
            return condicionalesAuxiliares[key];
        }
    }
    /// <summary>
    /// Plain result object with one boolean per section or field of the history view. Every
    /// property starts false and is filled only by ObtenerVisibilidad, which sets them all.
    /// </summary>
    public class visibilidadHisto
    {
        public bool verPlazos { get; set; }
        public bool verCostes { get; set; }
        public bool verConceptos { get; set; }
        public bool verRecordatorios { get; set; }
        public bool verValoraciones { get; set; }
        public bool verExpRelacionados { get; set; }
        public bool verPersoX1 { get; set; }
        public bool verClientes { get; set; }
        public bool verTerceros { get; set; }
        public bool verAlumnos { get; set; }      
        public bool verPacientes { get; set; }                
        public bool verContactos { get; set; }
        public bool verOportunidades { get; set; }
        public bool verJuzgados { get; set; }
        public bool verNotas1 { get; set; }
        public bool verNotas2 { get; set; }
        public bool verNotas3 { get; set; }
        public bool verNotas4 { get; set; }
        public bool verNotas5 { get; set; }
        public bool verNotas6 { get; set; }
        /// <summary>
        /// The summary switches are set from the field and date switches below them, so changing a
        /// field switch afterwards does not update them.
        /// </summary>
        public bool verOtrosDatos { get; set; }
        public bool verOtrosDatos2 { get; set; }
        public bool verOtrosDatos3 { get; set; }
        public bool verCampo1 { get; set; }
        public bool verCampo2 { get; set; }
        public bool verCampo3 { get; set; }
        public bool verCampo4 { get; set; }
        public bool verCampo5 { get; set; }
        public bool verCampo6 { get; set; }
        public bool verCampo7 { get; set; }
        public bool verCampo8 { get; set; }
        public bool verCampo9 { get; set; }
        public bool verCampo10 { get; set; }
        public bool verCampo11 { get; set; }
        public bool verCampo12 { get; set; }
        public bool verCampo13 { get; set; }
        public bool verCampo14 { get; set; }
        public bool verCampo15 { get; set; }
        public bool verCampo16 { get; set; }
        public bool verCampo17 { get; set; }
        public bool verCampo18 { get; set; }
        public bool verCampo19 { get; set; }
        public bool verCampo20 { get; set; }
        public bool verCampo21 { get; set; }
        public bool verCampo22 { get; set; }
        public bool verCampo23 { get; set; }
        public bool verCampo24 { get; set; }
        public bool verCampo25 { get; set; }
        public bool verCampo26 { get; set; }
        public bool verCampo27 { get; set; }
        public bool verCampoFecha1 { get; set; }
        public bool verCampoFecha2 { get; set; }
        public bool verCampoFecha3 { get; set; }
        public bool verCampoFecha4 { get; set; }
        public bool verCampoFecha5 { get; set; }
        public bool verCampoFecha6 { get; set; }
        public bool verCampoFecha7 { get; set; }
        public bool verCampoFecha8 { get; set; }
        public bool verCampoFecha9 { get; set; }
        public bool verCampoFecha10 { get; set; }
        public bool verCampoFecha11 { get; set; }
        public bool verCampoFecha12 { get; set; }
        public bool verCampoFecha13 { get; set; }
        public bool verCampoFecha14 { get; set; }
        public bool verCampoFecha15 { get; set; }
        public bool verCampoFecha16 { get; set; }
        public bool verCampoFecha17 { get; set; }
        public bool verCampoFecha18 { get; set; }


    }
}
