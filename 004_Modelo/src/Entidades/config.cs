/*
 * Holds a large set of settings as mutable properties. Nearly all are nullable auto-properties
 * with no logic, so null on any of them means nothing was assigned, which is different from zero
 * or false. Three members add behaviour. digigrupo clamps its value to at least 3. digisubgrupo
 * keeps the sum of the two between 10 and 20 by substituting 10 minus digigrupo. bverficbanc is
 * computed on each read from bverrecibrem and the static Configuracion.EtiquetasIni values.
 * Because digisubgrupo checks against whatever digigrupo holds at that moment, assign digigrupo
 * first when loading both.
 */
using System;
using Modelo.Utilidades;
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    public partial class config
    {
        /// <summary>
        /// These int? values have no range check, so zero, negatives and null are all stored as
        /// given, and null stays distinct from 0 for every reader.
        /// </summary>
        public int? INumExp { get; set; }
        public int? INumExho { get; set; }
        public int? INumPoder { get; set; }
        public int? INumFactura { get; set; }
        public int? INumProforma { get; set; }
        public int? INumIgu { get; set; }
        public int? INumVario { get; set; }
        public int? INumFactComp { get; set; }
        /// <summary>
        /// decimal keeps base-10 fractions exact, unlike the Double values further down, and null
        /// still has to be handled before any arithmetic.
        /// </summary>
        public decimal? HonoHora { get; set; }

        /// <summary>
        /// Plain strings with no validation or trimming; each stays null until assigned, and
        /// nothing else in this class reads them.
        /// </summary>
        public String Host { get; set; }
        public String Login { get; set; }
        public String Password { get; set; }
        public String Basedatos { get; set; }

        /// <summary>
        /// Int16? values here accept any short or null with no domain check; the only comparison
        /// against such a value in this class is in bverficbanc, where only exactly 1 counts.
        /// </summary>
        public Int16? FacturarSEG { get; set; }
        /// <summary>
        /// Double values accept anything a double can hold, including negatives, NaN and
        /// infinities, since no setter here checks them.
        /// </summary>
        public Double? EtiColEsp  { get; set; }
        public int? EtiColNum  { get; set; }
        public Double? EtiMarInf  { get; set; }
        public Double? EtiMarDch  { get; set; }
        public Double? EtiMarIzq  { get; set; }
        public Double? EtiMarSup  { get; set; }
        public int? EtiLetTam  { get; set; }
        public int? EtiInter  { get; set; }
        public String EtiLetTipo  { get; set; }
        public Double? EtiAlto  { get; set; }
        public Int16? ComasNombres  { get; set; }
        public String IguGrupo1 { get; set; }
        public String IguGrupo2 { get; set; }
        public String IguGrupo3 { get; set; }
        public String IguGrupo4 { get; set; }
        public Int16? VerVarios { get; set; }
        /// <summary>
        /// The numbered siblings of INumFactura and INumExp are independent properties; setting one
        /// never changes another, so each must be read and written by its own name.
        /// </summary>
        public int? INumFactura2 { get; set; }
        public int? INumFactura3 { get; set; }
        public int? INumFactura4 { get; set; }
        public int? INumFactura5 { get; set; }
        public int? INumExp2 { get; set; }
        public int? INumExp3 { get; set; }
        public int? INumExp4 { get; set; }
        public int? INumExp5 { get; set; }

        public Int16? AgruparDctosCli { get; set; }
        /// <summary>
        /// Like the other int? members, these have no lower or upper bound, so a negative or null
        /// value reaches callers unchanged.
        /// </summary>
        public int? ContVar { get; set; }
        public int? ContExp { get; set; }
        public int? ContExh { get; set; }
        public int? DiasAlerta { get; set; }
        public int? DiasAlertaSeg { get; set; }
        public int? DiasAlertaPag { get; set; }
        public int? ContCli { get; set; }
        public Int16? RealizarSeg { get; set; }
        public int? DiasAlertaCue { get; set; }
        public int? DiasAlertaPrev { get; set; }
        public int? DiasAlertaPrev1 { get; set; }
        public int? DiasAlertaPrev2 { get; set; }
        public int? DiasAlertaPrev3 { get; set; }
        public int? AvisosHastaVen { get; set; }
        public Int16? NoFacturarCUE { get; set; }
        public Int16? contacue { get; set; }

        public String ctacliente { get; set; }
        public String ctaprovgast { get; set; }
        public Int16? usarctaprovgast { get; set; }
        public Int16? ContExph { get; set; }
        public Int16? ContExth { get; set; }
        public Int16? ContadoresAuto { get; set; }
        public Int16? NombreDctoPerso { get; set; }
        public String OrigenNombre { get; set; }
        public Int16? ContSeg { get; set; }

        ///Muestra al menos 3 digitos
        private int _digigrupo;
        /// <summary>
        /// Getter and setter both enforce a floor of 3 with no ceiling. Setting 1 stores 3, setting
        /// 5 stores 5, and setting 100 stores 100.
        /// </summary>
        public int digigrupo
        {
            get
            {
                // The floor is applied again on read so that a fresh instance, whose backing field
                // is still 0, reports 3 instead of 0.
                return (_digigrupo >= 3) ? _digigrupo : ((3));
            }
            set
            {
                // Anything below 3, zero and negatives included, is replaced with 3 before
                // storing, so after any set the field holds at least 3.
                int intvalue = (value >= 3) ? value : 3;
                _digigrupo = intvalue;
            }
        }
        /// <summary>
        /// Raw stored value. Read it through digisubgrupo, because the getter may return a
        /// different number when the current digigrupo no longer fits with it.
        /// </summary>
        private int _digisubgrupo;
        /// <summary>
        /// Keeps digigrupo plus digisubgrupo within 10 to 20 inclusive. When the sum falls outside
        /// that range, 10 minus digigrupo is used instead, which makes the sum exactly 10. For
        /// example, with digigrupo 4, setting 7 gives a sum of 11 and stores 7, while setting 2
        /// gives 6 and stores 6.
        /// </summary>
        public int digisubgrupo
        {
            get
            {
                // Reads digigrupo through its property, so the floor of 3 applies here too; on a
                // fresh instance the sum is 3 + 0 = 3.
                int sumagrupos = digigrupo + _digisubgrupo;
                // Checking again on read matters when digigrupo changed after this was set. With
                // digigrupo 3, setting 7 stores 7 (sum 10). Raising digigrupo to 15 then makes the
                // sum 22, so this returns 10 - 15 = -5. The fallback is negative whenever
                // digigrupo exceeds 10, and a fresh instance reads 7.
                return ((sumagrupos >= 10 && sumagrupos <= 20) ? _digisubgrupo : ((10 - digigrupo)));
            }
            set
            {
                // Validation uses the digigrupo in place at the moment of the set, so order
                // matters. Starting fresh, setting 6 here first gives a sum of 9 and stores 7;
                // setting digigrupo to 4 afterwards leaves this reading 7, not the intended 6.
                int sumagrupos = (digigrupo + value);
                // The fallback is stored as a fixed number computed now. If digigrupo later
                // changes, the getter checks that stored number again rather than the value
                // originally passed in.
                _digisubgrupo =  ((sumagrupos >= 10 && sumagrupos <= 20) ? value : ((10 - digigrupo)));
            }
        }

        /// <summary>
        /// Nullable DateTime; nothing here checks its range or its Kind, so callers get back
        /// exactly what was assigned.
        /// </summary>
        public DateTime? horainiactu { get; set; }
        public String persogast { get; set; }
        public String persohono { get; set; }
        public String persoprov { get; set; }
        public String persovari { get; set; }
        public Int16? logs { get; set; }
        public int? contperso1 { get; set; }
        public decimal? costehora { get; set; }
        public Int16? bventestado { get; set; }
        /// <summary>
        /// Unlike most neighbours this Boolean is not nullable, so it reads false until set and
        /// cannot express that no value was assigned.
        /// </summary>
        public Boolean bAlertaImplicadosExpediente { get; set; }
        /// <summary>
        /// The setter is internal: code outside this assembly can read the value but cannot change
        /// it, and it starts as false.
        /// </summary>
        public Boolean bAvisoSenalVenci { get; internal set; }
        public Int16? acturealiz { get; set; }
        public int? diasacturealiz { get; set; }
        public String dato { get; set; }
        public Int16? alertasdefecto { get; set; }

        /// <summary>
        /// Each of these is a separate Int16? with no check on its value; setting one has no effect
        /// on the similarly named groups declared later.
        /// </summary>
        public Int16? bnumcli { get; set; }
        public Int16? busucli { get; set; }
        public Int16? bfechaaltacli { get; set; }
        public Int16? bsociecli { get; set; }
        public Int16? bfiscli { get; set; }
        public Int16? bobligcli { get; set; }

        public Int16? bcuecontcli { get; set; }
        public Int16? becocli { get; set; }
        public Int16? bcuencli { get; set; }
        public Int16? bsegcli { get; set; }

        /// <summary>
        /// Any short or null is accepted; no setter here limits these to particular values.
        /// </summary>
        public Int16? diashabiles { get; set; }
        public Int16? alertashistorial { get; set; }
        public Int16? alertascuentas { get; set; }
        public Int16? alertasprevias { get; set; }
        public Int16? alertasprevias1 { get; set; }
        public Int16? alertasprevias2 { get; set; }
        public Int16? alertasprevias3 { get; set; }
        public Int16? alertasobligaciones { get; set; }
        public Int16? historialaviso { get; set; }
        public Int16? historialopciones { get; set; }
        public Int16? historialtiempo { get; set; }
        public Int16? historialprecio { get; set; }
        public Int16? historialarchivos { get; set; }
        public Int16? historialarea1 { get; set; }
        public Int16? historialarea2 { get; set; }
        public Int16? historialarea3 { get; set; }
        public Int16? historialarea4 { get; set; }
        public Int16? historialarea5 { get; set; }
        public Int16? historialarea6 { get; set; }

        public Int16? bvercobros { get; set; }
        public Int16? enlacehonorarios { get; set; }

        public Int16? bfactcont { get; set; }
        public Int16? bunidad { get; set; }
        
        /// <summary>
        /// Numbered series like this are separate properties, not a collection. Code that walks
        /// them by number must name each one, and extending a series means declaring another
        /// property.
        /// </summary>
        public Int16? vercampo1 { get; set; }
        public Int16? vercampo2 { get; set; }
        public Int16? vercampo3 { get; set; }
        public Int16? vercampo4 { get; set; }
        public Int16? vercampo5 { get; set; }
        public Int16? vercampofecha1 { get; set; }
        public Int16? vercampofecha2 { get; set; }
        public Int16? vercampofecha3 { get; set; }
        public Int16? verdescrip2 { get; set; }

        /// <summary>
        /// The seg series begins here; it continues further down with vercampo8seg and
        /// vercampofecha6seg, in a separate block of the file.
        /// </summary>
        public Int16? vercampo1seg { get; set; }
        public Int16? vercampo2seg { get; set; }
        public Int16? vercampo3seg { get; set; }
        public Int16? vercampo4seg { get; set; }
        public Int16? vercampo5seg { get; set; }
        public Int16? vercampo6seg { get; set; }
        public Int16? vercampo7seg { get; set; }
        public Int16? vercampofecha1seg { get; set; }
        public Int16? vercampofecha2seg { get; set; }
        public Int16? vercampofecha3seg { get; set; }
        public Int16? vercampofecha4seg { get; set; }
        public Int16? vercampofecha5seg { get; set; }

        public Int16? verinformarseg { get; set; }
        public Int16? verindicadorestiemposseg { get; set; }
        public Int16? verbusqrapidaseg { get; set; }
        public Int16? verrefseg { get; set; }
        public Int16? vertipoplazoseg { get; set; }
        public Int16? verfechaavisoseg { get; set; }
        public Int16? veralarmaseg { get; set; }
        public Int16? verrealizadaseg { get; set; }
        public Int16? verfacturacionseg { get; set; }
        public Int16? vertipoactuseg { get; set; }
        public Int16? verhorasseg { get; set; }
        public Int16? vertiemposseg { get; set; }
        public Int16? verbtntiemposseg { get; set; }
        public Int16? verprecioseg { get; set; }

        public Int16? vernotasseg { get; set; }
        public Int16? verdocuseg { get; set; }
        public Int16? veradjseg { get; set; }
        public Int16? verususeg { get; set; }
        public Int16? vercliseg { get; set; }

        /// <summary>
        /// Twenty numbered cli properties followed by eight date-numbered ones, each independent,
        /// with no array or indexer behind them.
        /// </summary>
        public Int16? vercampo1cli { get; set; }
        public Int16? vercampo2cli { get; set; }
        public Int16? vercampo3cli { get; set; }
        public Int16? vercampo4cli { get; set; }
        public Int16? vercampo5cli { get; set; }
        public Int16? vercampo6cli { get; set; }
        public Int16? vercampo7cli { get; set; }
        public Int16? vercampo8cli { get; set; }
        public Int16? vercampo9cli { get; set; }
        public Int16? vercampo10cli { get; set; }
        public Int16? vercampo11cli { get; set; }
        public Int16? vercampo12cli { get; set; }
        public Int16? vercampo13cli { get; set; }
        public Int16? vercampo14cli { get; set; }
        public Int16? vercampo15cli { get; set; }
        public Int16? vercampo16cli { get; set; }
        public Int16? vercampo17cli { get; set; }
        public Int16? vercampo18cli { get; set; }
        public Int16? vercampo19cli { get; set; }
        public Int16? vercampo20cli { get; set; }

        public Int16? vercampofecha1cli { get; set; }
        public Int16? vercampofecha2cli { get; set; }
        public Int16? vercampofecha3cli { get; set; }
        public Int16? vercampofecha4cli { get; set; }
        public Int16? vercampofecha5cli { get; set; }
        public Int16? vercampofecha6cli { get; set; }
        public Int16? vercampofecha7cli { get; set; }
        public Int16? vercampofecha8cli { get; set; }

        /// <summary>
        /// Mirrors the cli series in count, but the two are unrelated properties, and nothing
        /// copies values between them.
        /// </summary>
        public Int16? vercampo1exp { get; set; }
        public Int16? vercampo2exp { get; set; }
        public Int16? vercampo3exp { get; set; }
        public Int16? vercampo4exp { get; set; }
        public Int16? vercampo5exp { get; set; }
        public Int16? vercampo6exp { get; set; }
        public Int16? vercampo7exp { get; set; }
        public Int16? vercampo8exp { get; set; }
        public Int16? vercampo9exp { get; set; }
        public Int16? vercampo10exp { get; set; }
        public Int16? vercampo11exp { get; set; }
        public Int16? vercampo12exp { get; set; }
        public Int16? vercampo13exp { get; set; }
        public Int16? vercampo14exp { get; set; }
        public Int16? vercampo15exp { get; set; }
        public Int16? vercampo16exp { get; set; }
        public Int16? vercampo17exp { get; set; }
        public Int16? vercampo18exp { get; set; }
        public Int16? vercampo19exp { get; set; }
        public Int16? vercampo20exp { get; set; }

        public Int16? vercampofecha1exp { get; set; }
        public Int16? vercampofecha2exp { get; set; }
        public Int16? vercampofecha3exp { get; set; }
        public Int16? vercampofecha4exp { get; set; }
        public Int16? vercampofecha5exp { get; set; }
        public Int16? vercampofecha6exp { get; set; }
        public Int16? vercampofecha7exp { get; set; }
        public Int16? vercampofecha8exp { get; set; }

        public Int16? vermonedaext { get; set; }
        /// <summary>
        /// ftipocambio is decimal?, so null must be handled before arithmetic; nothing here rejects
        /// zero or negatives, which would matter to any division.
        /// </summary>
        public decimal? ftipocambio { get; set; }
        /// <summary>
        /// Free text with no format check; it stays null until assigned.
        /// </summary>
        public string signomonedaext { get; set; }

        public Int16? vernotasactu { get; set; }

        public Int16? verfichaampliada { get; set; }
        public Int16? bmoveragenda { get; set; }
        public Int16? bveraltaperiodica { get; set; }
        public Int16? bverencadenar { get; set; }
        public Int16? bverrentabilidades { get; set; }
        //Aqui pongo estas dos variables ya que verlinearejilla solo es para expedientes, y este campo es para el resto
        public Int16? bverlinearejilla { get; set; }
        /// <summary>
        /// Independent of bverlinearejilla; no code links the two values.
        /// </summary>
        public Int16? bverlineaexpcli { get; set; }

        /// <summary>
        /// The opor series is not a clean sequence. The CampoFecha entries sit between
        /// verCampo6opor and verCampo7opor, and there is no verCampoFecha1opor, so any code that
        /// maps these by number must not assume a complete 1-based run.
        /// </summary>
        public Int16? verCampoNum1opor { get; set; }
        public Int16? verCampoNum2opor { get; set; }
        public Int16? verCampoNum3opor { get; set; }
        public Int16? verCampoNum4opor { get; set; }
        public Int16? verCampoNum5opor { get; set; }
        public Int16? verCampo1opor { get; set; }
        public Int16? verCampo2opor { get; set; }
        public Int16? verCampo3opor { get; set; }
        public Int16? verCampo4opor { get; set; }
        public Int16? verCampo5opor { get; set; }
        public Int16? verCampo6opor { get; set; }
        public Int16? verCampoFecha2opor { get; set; }
        public Int16? verCampoFecha3opor { get; set; }
        public Int16? verCampoFecha4opor { get; set; }
        public Int16? verCampoFecha5opor { get; set; }
        public Int16? verCampoFecha6opor { get; set; }
        public Int16? verCampoFecha7opor { get; set; }
        public Int16? verCampoFecha8opor { get; set; }
        public Int16? verCampo7opor { get; set; }
        public Int16? verCampo8opor { get; set; }
        public Int16? verCampo9opor { get; set; }
        public Int16? verCampo10opor { get; set; }
        public Int16? verCampo11opor { get; set; }
        public Int16? verCampo12opor { get; set; }
        public Int16? verCampo13opor { get; set; }
        public Int16? verCampo14opor { get; set; }
        public Int16? verCampo15opor { get; set; }
        public Int16? verCampo16opor { get; set; }
        public Int16? verCampo17opor { get; set; }
        public Int16? verCampo18opor { get; set; }
        public Int16? verCampo19opor { get; set; }
        public Int16? verCampo20opor { get; set; }
        public Int16? verCampo21opor { get; set; }

        /// <summary>
        /// Numbering here starts at 2, as it also does for the trayotr, hist and exp notes groups,
        /// so there is no member numbered 1 in these groups.
        /// </summary>
        public Int16? vernotas2cliypot { get; set; }
        public Int16? vernotas3cliypot { get; set; }
        public Int16? vernotas4cliypot { get; set; }
        public Int16? vernotas5cliypot { get; set; }
        public Int16? vernotas6cliypot { get; set; }

        public Int16? vernotas2trayotr { get; set; }
        public Int16? vernotas3trayotr { get; set; }
        public Int16? vernotas4trayotr { get; set; }
        public Int16? vernotas5trayotr { get; set; }
        public Int16? vernotas6trayotr { get; set; }

        public Int16? bvertipoexpediente { get; set; }

        /// <summary>
        /// Plain int? values with no bounds or null handling here.
        /// </summary>
        public int? conttrabajador { get; set; }
        public int? contpotencial { get; set; }
        public int? contotros { get; set; }

        public Int16? vernumexpcli { get; set; }

        public Int16? verfraccionseg { get; set; }

        public Int16? verbtnmult6 { get; set; }
        public Int16? verTarifaUsu { get; set; }

        public Int16? vernotas2hist { get; set; }
        public Int16? vernotas3hist { get; set; }
        public Int16? vernotas4hist { get; set; }
        public Int16? vernotas5hist { get; set; }
        public Int16? vernotas6hist { get; set; }

        public Int16? bverlineaclipot { get; set; }
        public Int16? bverlineatrab { get; set; }
        public Int16? bverlineaotros { get; set; }

        /// <summary>
        /// From here the properties come in threes with the suffixes clipot, trab and otros. Each
        /// is set on its own; nothing copies a value from one to its siblings or from the
        /// unsuffixed property of the same stem.
        /// </summary>
        public Int16? bnumclipot { get; set; }
        public Int16? bnumtrab { get; set; }
        public Int16? bnumotros { get; set; }

        public Int16? busuclipot { get; set; }
        public Int16? busutrab { get; set; }
        public Int16? busuotros { get; set; }

        public Int16? bfechaaltaclipot { get; set; }
        public Int16? bfechaaltatrab { get; set; }
        public Int16? bfechaaltaotros { get; set; }

        public Int16? bcuecontclipot { get; set; }
        public Int16? bcueconttrab { get; set; }
        public Int16? bcuecontotros { get; set; }

        public Int16? bsocieclipot { get; set; }
        public Int16? bsocietrab { get; set; }
        public Int16? bsocieotros { get; set; }

        public Int16? bfisclipot { get; set; }
        public Int16? bfistrab { get; set; }
        public Int16? bfisotros { get; set; }

        public Int16? bobligclipot { get; set; }
        public Int16? bobligtrab { get; set; }
        public Int16? bobligotros { get; set; }

        public Int16? becoclipot { get; set; }
        public Int16? becotrab { get; set; }
        public Int16? becootros { get; set; }

        public Int16? verFichaAmpliadaclipot { get; set; }
        public Int16? verFichaAmpliadatrab { get; set; }
        public Int16? verFichaAmpliadaotros { get; set; }

        public Int16? bvercobrosclipot { get; set; }
        public Int16? bvercobrostrab { get; set; }
        public Int16? bvercobrosotros { get; set; }

        /// <summary>
        /// These suffixed historialarea groups start at 2, while the unsuffixed series declared
        /// earlier starts at historialarea1.
        /// </summary>
        public Int16? historialarea2clipot { get; set; }
        public Int16? historialarea2trab { get; set; }
        public Int16? historialarea2otros { get; set; }
        public Int16? historialarea3clipot { get; set; }
        public Int16? historialarea3trab { get; set; }
        public Int16? historialarea3otros { get; set; }
        public Int16? historialarea4clipot { get; set; }
        public Int16? historialarea4trab { get; set; }
        public Int16? historialarea4otros { get; set; }
        public Int16? historialarea5clipot { get; set; }
        public Int16? historialarea5trab { get; set; }
        public Int16? historialarea5otros { get; set; }
        public Int16? historialarea6clipot { get; set; }
        public Int16? historialarea6trab { get; set; }
        public Int16? historialarea6otros { get; set; }

        public Int16? bverrentabilidadesclipot { get; set; }
        public Int16? bverrentabilidadestrab { get; set; }
        public Int16? bverrentabilidadesotros { get; set; }

        public Int16? bcuenclipot { get; set; }
        public Int16? bcuentrab { get; set; }
        public Int16? bcuenotros { get; set; }

        public Int16? bsegclipot { get; set; }
        public Int16? bsegtrab { get; set; }
        public Int16? bsegotros { get; set; }


        /// <summary>
        /// Same numbering as the other notes groups, from 2 to 6, with no member numbered 1.
        /// </summary>
        public Int16? vernotas2exp { get; set; }
        public Int16? vernotas3exp { get; set; }
        public Int16? vernotas4exp { get; set; }
        public Int16? vernotas5exp { get; set; }
        public Int16? vernotas6exp { get; set; }

        public Int16? vernumexpanhocliexp { get; set; }

        /// <summary>
        /// Continues the seg series from vercampo7seg up to vercampo18seg; these members sit apart
        /// in the file but are the same kind of independent Int16? property.
        /// </summary>
        public Int16? vercampo8seg { get; set; }
        public Int16? vercampo9seg { get; set; }
        public Int16? vercampo10seg { get; set; }
        public Int16? vercampo11seg { get; set; }
        public Int16? vercampo12seg { get; set; }
        public Int16? vercampo13seg { get; set; }
        public Int16? vercampo14seg { get; set; }
        public Int16? vercampo15seg { get; set; }
        public Int16? vercampo16seg { get; set; }
        public Int16? vercampo17seg { get; set; }
        public Int16? vercampo18seg { get; set; }
        
        /// <summary>
        /// Continues the seg date series after vercampofecha5seg, up to vercampofecha12seg.
        /// </summary>
        public Int16? vercampofecha6seg { get; set; }
        public Int16? vercampofecha7seg { get; set; }
        public Int16? vercampofecha8seg { get; set; }
        public Int16? vercampofecha9seg { get; set; }
        public Int16? vercampofecha10seg { get; set; }
        public Int16? vercampofecha11seg { get; set; }
        public Int16? vercampofecha12seg { get; set; }

        public Int16? verfechaaltaact { get; set; }
        public Int16? verMenuTipoExp { get; set; }

        public Int16? verpresupuestohist { get; set; }
        public Int16? altaAutomActu { get; set; }
        /// <summary>
        /// Plain bool with an internal setter; it reads false until code in the same assembly
        /// assigns it.
        /// </summary>
        public bool MarcarActuRzdDefecto_AltaExp { get; internal set; }

        public Int16? bverTraspaso { get; set; }
        /// <summary>
        /// Nullable int with no bounds, like the other int? members.
        /// </summary>
        public int? ContBI { get; set; }
        public Int16? breshisto { get; set; }
        public Int16? breshistoclipot { get; set; }
        public Int16? breshistotrab { get; set; }
        public Int16? breshistootros { get; set; }
        public Int16? bvernotasagenda { get; set; }
        public Int16? bverimgcli { get; set; }

        /// <summary>
        /// Any short or null is accepted; these are only stored and returned.
        /// </summary>
        public Int16? bverrescuen { get; set; }
        public Int16? bverressaldcuen { get; set; }
        public Int16? bverresprovsupl { get; set; }

        public Int16? bverContPGC { get; set; }
        public Int16? bverContAut { get; set; }
        public Int16? bGenAsientosAuto { get; set; }

        /// <summary>
        /// int? values set independently of INumFactura and the other int? members; no code here
        /// keeps them in step.
        /// </summary>
        public int? INumPresupuesto { get; set; }
        public int? INumAlbaran { get; set; }


        /// <summary>
        /// Int16? values with no check on their contents.
        /// </summary>
        public Int16? bverArticulos { get; set; }
        public Int16? bverStock { get; set; }
        public Int16? bverAlbaran { get; set; }
        public Int16? bverPresupuesto { get; set; }
        /// <summary>
        /// Free text, null until assigned, and not read elsewhere in this class.
        /// </summary>
        public String persoArt { get; set; }

        public Int16? bverEmplaza { get; set; }

        public Int16? bverficcont { get; set; }
        public Int16? bverficabog { get; set; }
        public Int16? bverficproc { get; set; }
        public Int16? bverficconta { get; set; }
        public Int16? bverficcontasinc { get; set; }
        public Int16? bverficcolab { get; set; }
        /// <summary>
        /// Computed on every read and has no setter, so it cannot be loaded or assigned. It is true
        /// only when bverrecibrem equals 1, when EtiquetasIni.ver_factu equals "1" by ordinal
        /// string comparison, and when EtiquetasIni.ver6dat is anything but "1", null included. A
        /// null bverrecibrem compares unequal to 1 and so gives false. The &amp;&amp; checks run
        /// left to right and stop at the first false. Because the last two values are read from
        /// static state, the result can change between reads even when this object does not.
        /// </summary>
        public Boolean bverficbanc { get { return (bverrecibrem == 1) && Configuracion.EtiquetasIni.ver_factu == "1" && Configuracion.EtiquetasIni.ver6dat != "1"; } }
        public Int16? bverficpode { get; set; }
        public Int16? bverficjuzga { get; set; }
        public Int16? bverficorg { get; set; }
        public Int16? bverficper1 { get; set; }
        public Int16? bverficper2 { get; set; }
        public Int16? bverficper3 { get; set; }
        public Int16? bverficper4 { get; set; }
        public Int16? bverficper5 { get; set; }
        public Int16? bverficper6 { get; set; }
        public Int16? bverficper7 { get; set; }
        public Int16? bverficper8 { get; set; }
        public Int16? bverficper9 { get; set; }
        public Int16? bverficper10 { get; set; }
        public Int16? bverficperit { get; set; }
        public Int16? bverfictalle { get; set; }
        /// <summary>
        /// Like the other Int16? members, any short or null is accepted.
        /// </summary>
        public Int16? bverficobligaciones { get; set; }

        public Int16? bvercuennotas { get; set; }

        /// <summary>
        /// Free text with no validation; it is stored and returned unchanged.
        /// </summary>
        public String orignomcarpetadctoadj { get; set; }

        /// <summary>
        /// Int16? values with no check, each independent of its neighbours.
        /// </summary>
        public Int16? verfichaampliadaexp { get; set; }
        public Int16? bvercampoexp { get; set; }
        public Int16? bvertipohisto { get; set; }
        public Int16? bverpanelmov { get; set; }
        public Int16? bvercamposdesglosado { get; set; }

        /// <summary>
        /// Three numbered members with no shared storage.
        /// </summary>
        public Int16? bvertipologia1 { get; set; }
        public Int16? bvertipologia2 { get; set; }
        public Int16? bvertipologia3 { get; set; }

        /// <summary>
        /// Stored as an unchecked string; no colour format is enforced here.
        /// </summary>
        public string colorActuRea { get; set; }

        /// <summary>
        /// A const with no access modifier is private, so only code inside this class can use it,
        /// and its value cannot change at run time.
        /// </summary>
        const string PrefijoOtrosDatosExpediente = "VerOtrosDatosExpedienteOtros";
    }
}
