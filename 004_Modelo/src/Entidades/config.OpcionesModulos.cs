/*
 * Declares one part of the partial config class: a long list of auto-properties holding
 * configuration values, with no methods and no validation. The members mix nullable Int16 flags,
 * plain Booleans, nullable and plain ints, a nullable double and strings, so what an unassigned
 * setting reads as depends on its declared type. All parts compile into one class, so every name
 * here shares a scope with the members of the other config files and must not repeat one of them.
 * Some setters are public and others internal, which decides whether code outside this assembly
 * may assign a member.
 */
using System;

namespace Modelo.Entidades
{
    public partial class config
    {

        /// <summary>
        /// This partial class holds only auto-properties with no logic, so every rule comes from
        /// the types. Nullable&lt;Int16&gt; flags have three states: null, zero and any other
        /// value. Readers must check HasValue or use GetValueOrDefault before comparing, because
        /// comparing a null flag to a number is always false.
        /// </summary>
        public Nullable<Int16> bverotrosajadorotros { get; set; }

        /// <summary>
        /// bvercontactootros and the flags after it through bverdocotros are separate
        /// auto-properties. Assigning one never changes another, because no accessor here has
        /// custom code.
        /// </summary>
        public Nullable<Int16> bvercontactootros { get; set; }

        public Nullable<Int16> bvercolaboraotros { get; set; }

        public Nullable<Int16> bverdireccionesotros { get; set; }

        public Nullable<Int16> bverexpedienotros { get; set; }

        public Nullable<Int16> bverdocotros { get; set; }

        /// <summary>
        /// When bverconfcontable is null, bverconfcontable == 1 and bverconfcontable &gt; 0 are
        /// both false, while bverconfcontable != 1 is true.
        /// </summary>
        public Nullable<Int16> bverconfcontable { get; set; }

        /// <summary>
        /// GetValueOrDefault() on a null bvertrabajador returns 0, so it reads the same as an
        /// explicit zero. Only HasValue tells the two apart.
        /// </summary>
        public Nullable<Int16> bvertrabajador { get; set; }

        /// <summary>
        /// bvercampobd1opor, bvercampobd2opor and bvercampofecha1opor are unrelated
        /// auto-properties. The digits are part of each name, not an index.
        /// </summary>
        public Nullable<Int16> bvercampobd1opor { get; set; }

        public Nullable<Int16> bvercampobd2opor { get; set; }

        public Nullable<Int16> bvercampofecha1opor { get; set; }

        /// <summary>
        /// bocultperm and bocultpersmenu store any Int16, so a value such as 2 or -1 is kept as is.
        /// Reading them as on or off is up to the caller.
        /// </summary>
        public Nullable<Int16> bocultperm { get; set; }

        public Nullable<Int16> bocultpersmenu { get; set; }

        public Nullable<Int16> bpassop { get; set; }

        public Nullable<Int16> bcrearcarpetaformulario { get; set; }

        /// <summary>
        /// bverpolizas, bverpolizaspot, bverpolizasotros and bverpolizastrab are four independent
        /// flags. A null in one says nothing about the others.
        /// </summary>
        public Nullable<Int16> bverpolizas { get; set; }

        public Nullable<Int16> bverpolizaspot { get; set; }

        public Nullable<Int16> bverpolizasotros { get; set; }

        public Nullable<Int16> bverpolizastrab { get; set; }

        /// <summary>
        /// The bverbtnformulario flags repeat the cli, pot, otros and trab suffixes. Each of the
        /// four holds its own value.
        /// </summary>
        public Nullable<Int16> bverbtnformulariocli { get; set; }

        public Nullable<Int16> bverbtnformulariopot { get; set; }

        public Nullable<Int16> bverbtnformulariootros { get; set; }

        public Nullable<Int16> bverbtnformulariotrab { get; set; }

        public Nullable<Int16> bverbtnpoderotros { get; set; }

        public Nullable<Int16> bversegven { get; set; }

        /// <summary>
        /// The bverotrosdatosperso flags come in cli, pot and otro triples for the numbers 79 down
        /// to 74, which makes eighteen separately stored properties.
        /// </summary>
        public Nullable<Int16> bverotrosdatosperso79cli { get; set; }

        public Nullable<Int16> bverotrosdatosperso79pot { get; set; }

        /// <summary>
        /// The suffix here is otro, not the otros of the earlier flags, so any lookup by name must
        /// use the exact spelling.
        /// </summary>
        public Nullable<Int16> bverotrosdatosperso79otro { get; set; }

        public Nullable<Int16> bverotrosdatosperso78cli { get; set; }

        public Nullable<Int16> bverotrosdatosperso78pot { get; set; }

        public Nullable<Int16> bverotrosdatosperso78otro { get; set; }

        public Nullable<Int16> bverotrosdatosperso77cli { get; set; }

        public Nullable<Int16> bverotrosdatosperso77pot { get; set; }

        public Nullable<Int16> bverotrosdatosperso77otro { get; set; }

        public Nullable<Int16> bverotrosdatosperso76cli { get; set; }

        public Nullable<Int16> bverotrosdatosperso76pot { get; set; }

        public Nullable<Int16> bverotrosdatosperso76otro { get; set; }

        public Nullable<Int16> bverotrosdatosperso75cli { get; set; }

        public Nullable<Int16> bverotrosdatosperso75pot { get; set; }

        public Nullable<Int16> bverotrosdatosperso75otro { get; set; }

        public Nullable<Int16> bverotrosdatosperso74cli { get; set; }

        public Nullable<Int16> bverotrosdatosperso74pot { get; set; }

        public Nullable<Int16> bverotrosdatosperso74otro { get; set; }

        /// <summary>
        /// The fecha variants run 6 to 9 in the same cli, pot and otro triples, twelve nullable
        /// Int16 properties in all.
        /// </summary>
        public Nullable<Int16> bverotrosdatospersofecha6cli { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha6pot { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha6otro { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha7cli { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha7pot { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha7otro { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha8cli { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha8pot { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha8otro { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha9cli { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha9pot { get; set; }

        public Nullable<Int16> bverotrosdatospersofecha9otro { get; set; }

        /// <summary>
        /// Plain Boolean members can never be null and start as false, unlike the nullable Int16
        /// flags around them. Moving a setting between the two kinds changes what an unset value
        /// means.
        /// </summary>
        public Boolean bVerPaisCliente { get; set; }

        // facturar
        public Nullable<Int16> bverimpagadosfact { get; set; }

        public Nullable<Int16> bverrecibosfact { get; set; }

        public Nullable<Int16> bocultarmsjctacliente { get; set; }
        /// <summary>
        /// This string is null until assigned, and the type does not check its format. Code that
        /// turns it into a colour must handle null, empty and unparsable text.
        /// </summary>
        public String colorSeleccionGrid { get; set; }

        /// <summary>
        /// bVerPlanesTrabajo is a Boolean with a public setter, so any assembly can switch it, and
        /// a new config reads it as false.
        /// </summary>
        public Boolean bVerPlanesTrabajo { get; set; }

        public Nullable<Int16> bverpestanacuentas { get; set; }

        /// <summary>
        /// bverfactnotas2 to bverfactnotas6 are five separate nullable flags. Nothing here links
        /// them or sets them together.
        /// </summary>
        public Nullable<Int16> bverfactnotas2 { get; set; }

        public Nullable<Int16> bverfactnotas3 { get; set; }

        public Nullable<Int16> bverfactnotas4 { get; set; }

        public Nullable<Int16> bverfactnotas5 { get; set; }

        public Nullable<Int16> bverfactnotas6 { get; set; }

        /// <summary>
        /// The name starts like the on/off flags, but the type is a nullable Int16 like them, so
        /// any non-null number can be stored, not just zero or one.
        /// </summary>
        public Nullable<Int16> bnombreplantilla { get; set; }

        /// <summary>
        /// bnombredctoexp has the same type as bnombreplantilla, so it also accepts null or any
        /// value from -32768 to 32767.
        /// </summary>
        public Nullable<Int16> bnombredctoexp { get; set; }

        /// <summary>
        /// bvertiempoprevisto is a nullable Int16, while bCalculaTiempoPrevisto further down is a
        /// separate Boolean. The two are stored independently.
        /// </summary>
        public Nullable<Int16> bvertiempoprevisto { get; set; }

        /// <summary>
        /// Template ids are nullable Int32, so null can mean no template is set, and zero is a
        /// separate value. Code that looks up a template must not treat null and zero as the same.
        /// </summary>
        public Nullable<Int32> idplantillacli { get; set; }

        /// <summary>
        /// idplantillaexp is a nullable Int32 like idplantillacli. The two ids are independent and
        /// may hold the same number.
        /// </summary>
        public Nullable<Int32> idplantillaexp { get; set; }

        /// <summary>
        /// bvervoluntarios sits next to contvoluntarios, but nothing ties them: a null flag can
        /// coexist with a non-null count.
        /// </summary>
        public Nullable<Int16> bvervoluntarios { get; set; }

        /// <summary>
        /// This counter is nullable, so a missing value and zero stay apart. Code that increments
        /// it must decide how to start from null, because adding to a null Nullable&lt;int&gt;
        /// gives null.
        /// </summary>
        public Nullable<int> contvoluntarios { get; set; }

        /// <summary>
        /// This is a nullable Boolean, not a nullable Int16 like the nearby flags. Code that tests
        /// it needs == true or GetValueOrDefault, since a plain if does not compile on bool?.
        /// </summary>
        public Nullable<Boolean> bvernoticiasweb { get; set; }

        //actuaciones
        public Nullable<Int16> bverestadoplantra { get; set; }

        /// <summary>
        /// Together with bverestadoplantra just above, bverestado2plantra through
        /// bverestado12plantra make twelve flags, each its own nullable Int16.
        /// </summary>
        public Nullable<Int16> bverestado2plantra { get; set; }

        public Nullable<Int16> bverestado3plantra { get; set; }

        public Nullable<Int16> bverestado4plantra { get; set; }

        public Nullable<Int16> bverestado5plantra { get; set; }

        public Nullable<Int16> bverestado6plantra { get; set; }

        public Nullable<Int16> bverestado7plantra { get; set; }

        public Nullable<Int16> bverestado8plantra { get; set; }

        public Nullable<Int16> bverestado9plantra { get; set; }

        public Nullable<Int16> bverestado10plantra { get; set; }

        public Nullable<Int16> bverestado11plantra { get; set; }

        public Nullable<Int16> bverestado12plantra { get; set; }

        public Nullable<Int16> bverconceptoscuentas { get; set; }

        /// <summary>
        /// bverfactirpf, bverfactigic and bverfactrecequi are independent flags. The type does not
        /// stop several of them from being set at once.
        /// </summary>
        public Nullable<Int16> bverfactirpf { get; set; }

        public Nullable<Int16> bverfactigic { get; set; }

        public Nullable<Int16> bverfactrecequi { get; set; }

        public Nullable<Int16> bverclaseiva { get; set; }

        public Nullable<Int16> bverctassoloiva { get; set; }

        public Nullable<Int16> bverrecibrem { get; set; }

        public Nullable<Int16> bvertipoivavigente { get; set; }

        public Nullable<Int16> bverfactrecibida { get; set; }

        public Nullable<Int16> bcccerroneo { get; set; }

        /// <summary>
        /// bAbrirPictogramaAuto is a plain Boolean, whereas bverpictograma further down is a
        /// nullable Int16, and the two are stored apart.
        /// </summary>
        public Boolean bAbrirPictogramaAuto { get; set; }

        public Nullable<Int16> bverprovsup { get; set; }

        /// <summary>
        /// bVerFinancieras is a Boolean and contfinancieras is a plain int, so a new instance
        /// already reads false and 0 for them.
        /// </summary>
        public Boolean bVerFinancieras { get; set; }

        /// <summary>
        /// Unlike contvoluntarios, contterceraedad and contReceta, this counter is a plain int that
        /// can never be null and starts at zero.
        /// </summary>
        public int contfinancieras { get; set; }

        public Nullable<Int16> bverterceraedad { get; set; }

        /// <summary>
        /// contterceraedad.GetValueOrDefault() + 1 turns a null count into 1, while contterceraedad
        /// + 1 stays null.
        /// </summary>
        public Nullable<int> contterceraedad { get; set; }

        //Cobros Ventas
        public Nullable<Int16> bvercobrosrealizados { get; set; }
        public Nullable<Int16> bverventanaimporteactu { get; set; }

        /// <summary>
        /// vermodcuentas and vermodconsultas lack the leading b used by most flags, yet they have
        /// the same nullable Int16 type.
        /// </summary>
        public Nullable<Int16> vermodcuentas { get; set; }
        public Nullable<Int16> vermodconsultas { get; set; }
        public Nullable<Int16> bverbtncobraractu { get; set; }
        /// <summary>
        /// This is a plain bool among nullable Int16 flags, so it has no unset state and defaults
        /// to false.
        /// </summary>
        public bool bNoAnhadirUsuAPestanhaTrab { get; set; }


        /// <summary>
        /// bvertipologiarecibo is distinct from bvertipologia1Recibo to bvertipologia3Recibo
        /// further down. All four are independent nullable Int16 properties.
        /// </summary>
        public Nullable<Int16> bvertipologiarecibo { get; set; }

        //disponibilidad
        public Nullable<Int32> verDisponibilidad { get; set; }

        //medicacion
        public Nullable<Int16> bvermedicacioncli { get; set; }
        /// <summary>
        /// bvermedicaciontra and bvermedicacionpot are stored apart from bvermedicacioncli and from
        /// bverControlMedicacion further down.
        /// </summary>
        public Nullable<Int16> bvermedicaciontra { get; set; }
        public Nullable<Int16> bvermedicacionpot { get; set; }

        //plan Individual
        public Nullable<Int16> bverplanindividualcli { get; set; }
        /// <summary>
        /// The planindividual flags use five suffixes: cli, pot, tra, ter and exp. Each is a
        /// separate nullable Int16 that starts null.
        /// </summary>
        public Nullable<Int16> bverplanindividualpot { get; set; }
        public Nullable<Int16> bverplanindividualtra { get; set; }
        public Nullable<Int16> bverplanindividualter { get; set; }
        public Nullable<Int16> bverplanindividualexp { get; set; }

        /// <summary>
        /// Both mail field settings are non-nullable Int16. A new instance holds zero here, not
        /// null.
        /// </summary>
        public Int16 mailcampo3expedientes { get; set; }

        /// <summary>
        /// Any value from -32768 to 32767 fits here. Assigning an int needs an explicit cast, and
        /// an unchecked (short)40000 gives -25536.
        /// </summary>
        public Int16 mailcampo4expedientes { get; set; }

        //edad en meses
        public Nullable<Int16> bcalcularedadmescli { get; set; }
        /// <summary>
        /// bcalcularedadmescli, bcalcularedadmespot and bcalcularedadmesotro are separate flags,
        /// and the last one again uses the singular otro.
        /// </summary>
        public Nullable<Int16> bcalcularedadmespot { get; set; }
        public Nullable<Int16> bcalcularedadmesotro { get; set; }


        public Nullable<Int16> bverpictograma { get; set; }

        public Nullable<Int16> bverodontograma { get; set; }

        public Nullable<Int16> bverpestercerocli { get; set; }

        /// <summary>
        /// short is the C# alias for Int16, so Nullable&lt;short&gt; is the same type as
        /// Nullable&lt;Int16&gt;, and bverBonificacion and bverReceta behave like the flags above.
        /// </summary>
        public Nullable<short> bverBonificacion { get; set; }
        public Nullable<short> bverReceta { get; set; }

        /// <summary>
        /// contReceta is a nullable int like contvoluntarios. Nothing here keeps it non-negative or
        /// in step with bverReceta.
        /// </summary>
        public Nullable<int> contReceta { get; set; }

        /// <summary>
        /// Free-text setting that stays null until assigned. Consumers must allow for null and
        /// empty values.
        /// </summary>
        public String persofrgasto { get; set; }
        public Nullable<short> bverImpctasafichas { get; set; }
        public Nullable<short> bvermargenencuadernacion { get; set; }
        /// <summary>
        /// Nullable double that goes with the bvermargenencuadernacion flag above. The type does
        /// not enforce any range, so negative or zero margins are accepted.
        /// </summary>
        public Nullable<double> margenencuadernacion { get; set; }

        public Nullable<short> bverhonohorausu { get; set; }
        public Nullable<short> bverControlMedicacion { get; set; }



        //documentos del gasto
        public Nullable<Int32> INumPedido { get; set; }
        /// <summary>
        /// INumFRPedido, INumFRAlbaran and INumFRPresupuesto, like INumPedido above, are nullable
        /// Int32, so null and 0 stay distinct and the largest value is 2147483647.
        /// </summary>
        public Nullable<Int32> INumFRPedido { get; set; }
        public Nullable<Int32> INumFRAlbaran { get; set; }
        public Nullable<Int32> INumFRPresupuesto { get; set; }
        /// <summary>
        /// Account codes are kept as strings, so leading zeros survive. Any format check falls to
        /// the code that uses them.
        /// </summary>
        public String ctaproveedor { get; set; }
        /// <summary>
        /// ctaacreedor is a string like ctaproveedor. Nothing compares the two, so they may hold
        /// the same text.
        /// </summary>
        public String ctaacreedor { get; set; }


        /// <summary>
        /// bverPedido and the bverParteTrab and bverFR flags below are nullable Int16, with no type
        /// link to the INum numbers beside them.
        /// </summary>
        public Nullable<Int16> bverPedido { get; set; }
        /// <summary>
        /// INumParteTrab sits among flags but is a nullable Int32 number, not a flag.
        /// </summary>
        public Nullable<Int32> INumParteTrab { get; set; }
        public Nullable<Int16> bverParteTrab { get; set; }
        public Nullable<Int16> bvernumcolegiado { get; set; }
        public Nullable<Int16> bverespecialidad { get; set; }
        public Nullable<Int16> bverFRPresupuesto { get; set; }
        public Nullable<Int16> bverFRAlbaran { get; set; }
        public Nullable<Int16> bverFRPedido { get; set; }

        /// <summary>
        /// idplantillafactpedcli and idplantillafactpartecli are nullable Int32 ids, where null
        /// differs from 0 as it does for idplantillacli.
        /// </summary>
        public Nullable<Int32> idplantillafactpedcli { get; set; }
        public Nullable<Int32> idplantillafactpartecli { get; set; }

        public Nullable<Int16> bvergesttarfodont { get; set; }
        public Nullable<Int16> bvercentros { get; set; }

        public Nullable<Int16> bimptarjetasocio { get; set; }
        public Nullable<Int16> bveractuopor { get; set; }

        public Nullable<Int16> bvertipounidadhono { get; set; }
        /// <summary>
        /// bvercampolibre1 to bvercampolibre5 are five independent flags. The trailing digit is
        /// part of each name, not an index.
        /// </summary>
        public Nullable<Int16> bvercampolibre1 { get; set; }
        public Nullable<Int16> bvercampolibre2 { get; set; }
        public Nullable<Int16> bvercampolibre3 { get; set; }
        public Nullable<Int16> bvercampolibre4 { get; set; }
        public Nullable<Int16> bvercampolibre5 { get; set; }
        public Nullable<Int16> bverdatossiniestro { get; set; }
        public Nullable<Int16> bverestadosatisfaccion { get; set; }

        public Nullable<Int16> bverdanosasociados { get; set; }
        public Nullable<Int16> bverpestanacostes { get; set; }

        public Nullable<Int16> bverkits { get; set; }
        /// <summary>
        /// bmargenporventa is declared with short but has the same nullable Int16 type as bverkits.
        /// </summary>
        public Nullable<short> bmargenporventa { get; set; }
        /// <summary>
        /// persokit is free text that starts null, like persofrgasto.
        /// </summary>
        public String persokit { get; set; }

        /// <summary>
        /// bselloteauto is stored apart from iloteauto1 and iloteauto2 below, and a null flag does
        /// not clear them.
        /// </summary>
        public Nullable<Int16> bselloteauto { get; set; }
        /// <summary>
        /// Both lot values are nullable ints and have no link to each other in the type. Any order
        /// or range between them is not enforced here.
        /// </summary>
        public Nullable<int> iloteauto1 { get; set; }
        public Nullable<int> iloteauto2 { get; set; }

        public Boolean bVerDocsMnTodos { get; set; }

        /// <summary>
        /// bvertipologia1Recibo to bvertipologia3Recibo use a capital R, unlike
        /// bvertipologiarecibo. C# names are case-sensitive, so reflection and binding must match
        /// the case exactly.
        /// </summary>
        public Nullable<Int16> bvertipologia1Recibo { get; set; }
        public Nullable<Int16> bvertipologia2Recibo { get; set; }

        public Nullable<Int16> bvertipologia3Recibo { get; set; }



        public Nullable<Int16> bverimagentra { get; set; }

        public Boolean bVerGasNatural { get; set; }


        public Nullable<Int16> bverclirelcli { get; set; }
        /// <summary>
        /// basientocobroremesa and bremesar are independent nullable flags, and either can be set
        /// without the other.
        /// </summary>
        public Nullable<Int16> basientocobroremesa { get; set; }
        public Nullable<Int16> bremesar { get; set; }

        /// <summary>
        /// idplantillapaciente and idplantillaalumno follow the nullable Int32 template-id pattern,
        /// where null differs from id 0.
        /// </summary>
        public Nullable<Int32> idplantillapaciente { get; set; }
        public Nullable<Int32> idplantillaalumno { get; set; }

        public Nullable<Int16> bvercalendario { get; set; }
        public Nullable<Int16> bveravirecursos { get; set; }

        /// <summary>
        /// From bverprimatotalsplmtos down to bverdifcomision run twenty independent nullable Int16
        /// flags, none derived from another.
        /// </summary>
        public Nullable<Int16> bverprimatotalsplmtos { get; set; }
        public Nullable<Int16> bverprimaanterior { get; set; }
        public Nullable<Int16> bverprimaanteriorsplmtos { get; set; }
        public Nullable<Int16> bverprimaneta { get; set; }
        public Nullable<Int16> bverprimanetasplmentos { get; set; }
        public Nullable<Int16> bverprimanetaanterior { get; set; }
        public Nullable<Int16> bverprimanetaanteriorsplmtos { get; set; }
        public Nullable<Int16> bverdiferencia { get; set; }
        public Nullable<Int16> bverporvariacion { get; set; }
        public Nullable<Int16> bverliquido { get; set; }
        public Nullable<Int16> bverconsorcio { get; set; }
        public Nullable<Int16> bveriva { get; set; }
        public Nullable<Int16> bverirpf { get; set; }
        /// <summary>
        /// bverirpfaux is separate from bverirpf above and from bverfactirpf earlier, and each
        /// holds its own value.
        /// </summary>
        public Nullable<Int16> bverirpfaux { get; set; }
        public Nullable<Int16> bverbonificacionpol { get; set; }
        public Nullable<Int16> bverporcomision { get; set; }
        public Nullable<Int16> bvertotalcomision { get; set; }
        public Nullable<Int16> bvercomauxiliar { get; set; }
        public Nullable<Int16> bvercomliqauxiliar { get; set; }
        public Nullable<Int16> bverdifcomision { get; set; }


        /// <summary>
        /// ContNumMandato is a plain int that starts at zero, and ModoNumMandato is a plain Int16.
        /// Neither can be null, unlike most counters in this class.
        /// </summary>
        public int ContNumMandato { get; set; }
        /// <summary>
        /// No list of allowed modes is enforced here, so any value from -32768 to 32767 is stored
        /// as given.
        /// </summary>
        public Int16 ModoNumMandato { get; set; }


        public bool bMostrarRefServSupGast { get; set; }

        /// <summary>
        /// bversalaespera is a nullable flag. colorensalaespera and colorenconsulta below keep
        /// their values whether or not it is set.
        /// </summary>
        public Nullable<Int16> bversalaespera { get; set; }
        /// <summary>
        /// Colour values are stored as free text with no format check, like colorSeleccionGrid.
        /// </summary>
        public string colorensalaespera { get; set; }
        /// <summary>
        /// colorenconsulta starts null and may equal colorensalaespera or be empty.
        /// </summary>
        public string colorenconsulta { get; set; }


        /// <summary>
        /// bVerPeriodontograma is a Boolean, while bverodontograma above is a nullable Int16, so a
        /// new instance reads false and null for them.
        /// </summary>
        public Boolean bVerPeriodontograma { get; set; }


        public Nullable<Int16> bsinasiendoblesuplido { get; set; }


        /// <summary>
        /// bVerPestanhaDocsPorTipo is spelled with nh, while the MostrarPestañasConTipo names use
        /// ñ, and both spellings are fixed parts of the names.
        /// </summary>
        public Boolean bVerPestanhaDocsPorTipo { get; set; }


        public Boolean bCopiarNotasCloud { get; set; }


        /// <summary>
        /// btarifPorTipoTra is a nullable Int16 among plain Booleans, so unlike its neighbours it
        /// can be null.
        /// </summary>
        public Nullable<Int16> btarifPorTipoTra { get; set; }

        /// <summary>
        /// bUltimasActuaciones, bVerCuadroMandos and bVerJuzgadoSeg have public setters, unlike the
        /// MostrarPestañasConTipo members that follow.
        /// </summary>
        public Boolean bUltimasActuaciones { get; set; }

        public Boolean bVerCuadroMandos { get; set; }

        public Boolean bVerJuzgadoSeg { get; set; }

        /// <summary>
        /// Members declared with internal set can only be assigned from code in this assembly.
        /// Other assemblies can read them but cannot change them. Making the setter public would
        /// let any caller change these values.
        /// </summary>
        public Boolean MostrarPestañasConTipoActu { get; internal set; }
        /// <summary>
        /// The identifiers contain ñ, which is a legal C# identifier character. Renaming them to
        /// ASCII breaks anything that finds these properties by name, such as reflection or data
        /// binding.
        /// </summary>
        public Boolean MostrarPestañasConTipoCli { get; internal set; }

        /// <summary>
        /// Like MostrarPestañasConTipoActu, every member down to bMostrarPestMasInf has an internal
        /// setter. Public setters resume at bInsertCabeceraExpDocsLexnet.
        /// </summary>
        public Boolean MostrarPestañasConTipoPot { get; internal set; }
        public Boolean MostrarPestañasConTipoPro { get; internal set; }
        public Boolean MostrarPestañasConTipoAlu { get; internal set; }
        public Boolean MostrarPestañasConTipoMutua { get; internal set; }
        public Boolean MostrarPestañasConTipoTrab { get; internal set; }
        public Boolean MostrarPestañasConTipoTerc { get; internal set; }
        public Boolean MostrarPestañasConTipoPac { get; internal set; }
        public Boolean MostrarPestañasConTipoComp { get; internal set; }
        public Boolean MostrarPestañasConTipoMascTutor { get; internal set; }
        public Boolean MostrarPestañasConTipoVolun { get; internal set; }
        public Boolean MostrarPestañasConTipoFinan { get; internal set; }
        public Boolean MostrarPestañasConTipoTerEdad { get; internal set; }
        public Boolean MostrarPestañasConTipoOpor { get; internal set; }
        public Boolean bMostrarPestMasInf { get; internal set; }
        /// <summary>
        /// bInsertCabeceraExpDocsLexnet, bInsertCabeceraExpPlantillas, bInsertCabeceraExpEscaneos,
        /// bVerVistaAntigua and bNoModPestFavorita have public setters, so any assembly can assign
        /// these five.
        /// </summary>
        public Boolean bInsertCabeceraExpDocsLexnet { get; set; }
        public Boolean bInsertCabeceraExpPlantillas { get; set; }
        public Boolean bInsertCabeceraExpEscaneos { get; set; }
        public Boolean bVerVistaAntigua { get; set; }
        public Boolean bNoModPestFavorita { get; set; }
        /// <summary>
        /// MostrarPestañasConTipoTarea, MostrarPestañasConTipoExp and MostrarPestañasConTipoFactura
        /// go back to internal setters, like the tab flags above.
        /// </summary>
        public Boolean MostrarPestañasConTipoTarea { get; internal set; }
        public Boolean MostrarPestañasConTipoExp { get; internal set; }
        public Boolean MostrarPestañasConTipoFactura { get; internal set; }
        /// <summary>
        /// bvernotas2art to bvernotas6art are public Booleans, whereas bverfactnotas2 to
        /// bverfactnotas6 are nullable Int16. The two sets share no values.
        /// </summary>
        public Boolean bvernotas2art { get; set; }
        public Boolean bvernotas3art { get; set; }
        public Boolean bvernotas4art { get; set; }
        public Boolean bvernotas5art { get; set; }
        public Boolean bvernotas6art { get; set; }
        /// <summary>
        /// From here on, public and internal setters are mixed. Check a member's setter before
        /// assigning it from another assembly, or the code will not compile.
        /// </summary>
        public Boolean bCobroDesCon { get; internal set; }
        public Boolean bAltaFactUsu { get; internal set; }
        /// <summary>
        /// bVerPediatria is the only public setter between bAltaFactUsu and bverTerceros.
        /// </summary>
        public Boolean bVerPediatria { get; set; }
        public Boolean bVerLexnet { get; internal set; }
        public Boolean bVerAvantius { get; internal set; }
        public Boolean bVerVereda { get; internal set; }
        public Boolean bVerJustiziaSIP { get; internal set; }
        public Boolean bVerNombreGrupoPredefinida { get; internal set; }
        public Boolean bvercalculartotalesfact { get; internal set; }
        public Boolean bmarcarfactacli { get; internal set; }
        public Boolean bverTerceros { get; internal set; }
        /// <summary>
        /// These two are nullable Int16 in a block of Booleans, so a missing value is possible here
        /// while the members around them default to false.
        /// </summary>
        public Nullable<Int16> bverrefhonocobro { get; set; }
        public Nullable<Int16> bnumfactcsepa { get; set; }
        /// <summary>
        /// bsepaconceplineas and bEcoUltCobVen are public here. Every other member from this one
        /// through breltiposerie has an internal setter.
        /// </summary>
        public Boolean bUsarVentanaActuacionAntigua { get; internal set; }
        public Boolean bverotrosdatoscontacto { get; internal set; }
        public Boolean bverotrosdatoscontrarios { get; internal set; }
        public Boolean bverOrdenActuacion { get; internal set; }
        public Boolean bsepaconceplineas { get; set; }
        public Boolean bEcoUltCobVen { get; set; }
        public Boolean bUsarEstadosVentanaActuacion { get; internal set; }
        public Boolean bUsarOrdenAlfabeticoCombos { get; internal set; }
        public Boolean bRegistrarWordColectivo { get; internal set; }
        public Boolean bSincronizarAdjuntosCarpeta { get; internal set; }
        public Boolean VerFirmaTablet { get; internal set; }
        public Boolean bverMarcaWeb { get; internal set; }
        /// <summary>
        /// bVerDiagnosticos, bVerDiagnosticos_Alumno, bVerDiagnosticos_Paciente and
        /// bverdiagnosticosexp are four separate properties, and the general one does not switch
        /// the others.
        /// </summary>
        public Boolean bVerDiagnosticos { get; internal set; }
        public Boolean bVerDiagnosticos_Alumno { get; internal set; }
        public Boolean bVerDiagnosticos_Paciente { get; internal set; }
        public Boolean bverdiagnosticosexp { get; internal set; }
        /// <summary>
        /// bverformacobroopor, bverpescontableopor and bverfeclimcobopor are separate Booleans that
        /// only this assembly can assign.
        /// </summary>
        public Boolean bverformacobroopor { get; internal set; }
        public Boolean bverpescontableopor { get; internal set; }
        public Boolean bverfeclimcobopor { get; internal set; }
        public Boolean bevolucionpia { get; internal set; }
        public Boolean bVerSoloUsuariosConTurno { get; internal set; }
        public Boolean bMostrarBotonesNavegacionCita { get; internal set; }
        /// <summary>
        /// VerFax is separate from bVerFaxCliente and the other per-type fax flags, and each holds
        /// its own value.
        /// </summary>
        public Boolean VerFax { get; internal set; }
        public Boolean mostrarConfigurarComunicaciones { get; internal set; }
        /// <summary>
        /// The Fax, Telefono2, Telefono3 and Web flags repeat for thirteen types, 52 Booleans in
        /// all. Only the Cliente group here has internal setters.
        /// </summary>
        public Boolean bVerFaxCliente { get; internal set; }
        public Boolean bVerTelefono2Cliente { get; internal set; }
        public Boolean bVerTelefono3Cliente { get; internal set; }
        public Boolean bVerWebCliente { get; internal set; }
        public Boolean breltiposerie { get; internal set; }
        /// <summary>
        /// bVerFaxTrabajador starts the per-type contact flags with public setters, so unlike the
        /// Cliente group, other assemblies can assign them.
        /// </summary>
        public Boolean bVerFaxTrabajador { get; set; }
        public Boolean bVerTelefono2Trabajador { get; set; }
        public Boolean bVerTelefono3Trabajador { get; set; }
        public Boolean bVerWebTrabajador { get; set; }
        public Boolean bVerFaxPotencial { get; set; }
        public Boolean bVerTelefono2Potencial { get; set; }
        public Boolean bVerTelefono3Potencial { get; set; }
        public Boolean bVerWebPotencial { get; set; }
        public Boolean bVerFaxTercero { get; set; }
        public Boolean bVerTelefono2Tercero { get; set; }
        public Boolean bVerTelefono3Tercero { get; set; }
        public Boolean bVerWebTercero { get; set; }
        public Boolean bVerFaxPaciente { get; set; }
        public Boolean bVerTelefono2Paciente { get; set; }
        public Boolean bVerTelefono3Paciente { get; set; }
        public Boolean bVerWebPaciente { get; set; }
        public Boolean bVerFaxAlumno { get; set; }
        public Boolean bVerTelefono2Alumno { get; set; }
        public Boolean bVerTelefono3Alumno { get; set; }
        public Boolean bVerWebAlumno { get; set; }
        /// <summary>
        /// The Compañía identifiers contain ñ too. Lookups by name must use exactly the same
        /// spelling.
        /// </summary>
        public Boolean bVerFaxCompañía { get; set; }
        public Boolean bVerTelefono2Compañía { get; set; }
        public Boolean bVerTelefono3Compañía { get; set; }
        public Boolean bVerWebCompañía { get; set; }
        public Boolean bVerFaxMascotaTutor { get; set; }
        public Boolean bVerTelefono2MascotaTutor { get; set; }
        public Boolean bVerTelefono3MascotaTutor { get; set; }
        public Boolean bVerWebMascotaTutor { get; set; }
        public Boolean bVerFaxMutua { get; set; }
        public Boolean bVerTelefono2Mutua { get; set; }
        public Boolean bVerTelefono3Mutua { get; set; }
        public Boolean bVerWebMutua { get; set; }
        public Boolean bVerFaxProveedor { get; set; }
        public Boolean bVerTelefono2Proveedor { get; set; }
        public Boolean bVerTelefono3Proveedor { get; set; }
        public Boolean bVerWebProveedor { get; set; }
        public Boolean bVerFaxVoluntario { get; set; }
        public Boolean bVerTelefono2Voluntario { get; set; }
        public Boolean bVerTelefono3Voluntario { get; set; }
        public Boolean bVerWebVoluntario { get; set; }
        public Boolean bVerFaxFinanciador { get; set; }
        public Boolean bVerTelefono2Financiador { get; set; }
        public Boolean bVerTelefono3Financiador { get; set; }
        public Boolean bVerWebFinanciador { get; set; }
        /// <summary>
        /// The TerceraEdad contact flags are Booleans, while bverterceraedad earlier is a nullable
        /// Int16, and the code does not relate them.
        /// </summary>
        public Boolean bVerFaxTerceraEdad { get; set; }
        public Boolean bVerTelefono2TerceraEdad { get; set; }
        public Boolean bVerTelefono3TerceraEdad { get; set; }
        public Boolean bVerWebTerceraEdad { get; set; }
        /// <summary>
        /// Every member from here to the end of the class has an internal setter. Only this
        /// assembly can change these values.
        /// </summary>
        public Boolean bvergestionproyectos { get; internal set; }
        /// <summary>
        /// vercampo19seg to vercampo27seg and vercampofecha13seg to vercampofecha18seg are fifteen
        /// Booleans. The numbers are part of the names.
        /// </summary>
        public Boolean vercampo19seg { get; internal set; }
        public Boolean vercampo20seg { get; internal set; }
        public Boolean vercampo21seg { get; internal set; }
        public Boolean vercampo22seg { get; internal set; }
        public Boolean vercampo23seg { get; internal set; }
        public Boolean vercampo24seg { get; internal set; }
        public Boolean vercampo25seg { get; internal set; }
        public Boolean vercampo26seg { get; internal set; }
        public Boolean vercampo27seg { get; internal set; }
        public Boolean vercampofecha13seg { get; internal set; }
        public Boolean vercampofecha14seg { get; internal set; }
        public Boolean vercampofecha15seg { get; internal set; }
        public Boolean vercampofecha16seg { get; internal set; }
        public Boolean vercampofecha17seg { get; internal set; }
        public Boolean vercampofecha18seg { get; internal set; }
        /// <summary>
        /// verCampo22opor uses a capital C, unlike the vercampo names above, so lookups by name
        /// must match that case.
        /// </summary>
        public Boolean verCampo22opor { get; internal set; }
        /// <summary>
        /// bPreciosArt, bTarifasArt and baplicartarifacliente are separate Booleans, and enabling
        /// one does not change the others.
        /// </summary>
        public Boolean bPreciosArt { get; internal set; }
        public Boolean bTarifasArt { get; internal set; }
        public Boolean baplicartarifacliente { get; internal set; }
        public Boolean bvericocobroage { get; internal set; }
        public Boolean verContadorHistorial { get; internal set; }
        /// <summary>
        /// vertelefonoage, vericotratage, vernumeroage, verdescripage and vermovilage are five
        /// independent Booleans, all false until this assembly sets them.
        /// </summary>
        public Boolean vertelefonoage { get; internal set; }
        public Boolean vericotratage { get; internal set; }
        public Boolean vernumeroage { get; internal set; }
        public Boolean verdescripage { get; internal set; }
        public Boolean vermovilage { get; internal set; }
        public Boolean VerTotalesFicherosExp { get; internal set; }
        /// <summary>
        /// bverControlesMedicos is a Boolean, while bverControlMedicacion earlier is a
        /// Nullable&lt;short&gt;, and they are stored apart.
        /// </summary>
        public Boolean bverControlesMedicos { get; internal set; }
        public Boolean bVerImagenes { get; internal set; }
        public Boolean bveropcionesira { get; internal set; }
        public Boolean bvertpv { get; internal set; }
        public Boolean bvercamposobligatorios { get; internal set; }
        public Boolean bverstockporresidente { get; internal set; }
        public Boolean bveralmacenesporresidente { get; internal set; }
        public Boolean bverimpcita { get; internal set; }
        /// <summary>
        /// bvernumcobro and basignarnumcobrado are independent, so either can be true while the
        /// other is false.
        /// </summary>
        public Boolean bvernumcobro { get; internal set; }
        public Boolean basignarnumcobrado { get; internal set; }
        public Boolean bmostrartarifacoste { get; internal set; }
        public Boolean bverseriecli { get; internal set; }
        public Boolean bcontindividualcobro { get; internal set; }
        public Boolean verImgDeudaAgd { get; internal set; }
        public Boolean bversofas { get; internal set; }
        public Boolean bverhorariolab { get; internal set; }
        public Boolean bfactodontdef { get; internal set; }
        public Boolean bagenmulticobro { get; internal set; }
        public Boolean bverexpmaterial { get; internal set; }
        public Boolean bverlopd { get; internal set; }
        public Boolean bimphistorialportotales { get; internal set; }
        public Boolean bversegclider { get; internal set; }
        public Boolean bverterceroshisto { get; internal set; }
        public Boolean VerTabArticulosSegCli { get; internal set; }
        public Boolean agendaseg { get; internal set; }
        public Boolean avisoarrastraragenda { get; internal set; }
        public Boolean bVerComunicaciones { get; internal set; }
        public Boolean bvertrasladar { get; internal set; }
        public Boolean bverimporcobrospolizas { get; internal set; }
        /// <summary>
        /// bvercampo1oblig to bvercampo6oblig are six separate Booleans, apart from
        /// bvercamposobligatorios above.
        /// </summary>
        public Boolean bvercampo1oblig { get; internal set; }
        public Boolean bvercampo2oblig { get; internal set; }
        public Boolean bvercampo3oblig { get; internal set; }
        public Boolean bvercampo4oblig { get; internal set; }
        public Boolean bvercampo5oblig { get; internal set; }
        public Boolean bvercampo6oblig { get; internal set; }
        public Boolean bverpestcobrospolizas { get; internal set; }
        /// <summary>
        /// Nine bvercontrol Booleans run from bvercontrolventas to bvercontrolcompras, with
        /// bfactsinmarcaagen declared among them, and each is stored on its own.
        /// </summary>
        public Boolean bvercontrolventas { get; internal set; }
        public Boolean bvercontroloportunidad { get; internal set; }
        public Boolean bvercontrolserviciosarticulos { get; internal set; }
        public Boolean bfactsinmarcaagen { get; internal set; }
        public Boolean bvercontrolfacturas { get; internal set; }
        public Boolean bvercontrolproformas { get; internal set; }
        public Boolean bvercontrolpedidos { get; internal set; }
        public Boolean bvercontrolalbaranes { get; internal set; }
        public Boolean bvercontrolpresupuestos { get; internal set; }
        public Boolean bvercontrolcompras { get; internal set; }
        public Boolean bvervisordocumental { get; internal set; }
        public Boolean bcobrartrat { get; internal set; }
        /// <summary>
        /// bvertitulo2, bvertitulo3 and bvertitulo4 are three independent Booleans.
        /// </summary>
        public Boolean bvertitulo2 { get; internal set; }
        public Boolean bvertitulo3 { get; internal set; }
        public Boolean bvertitulo4 { get; internal set; }
        /// <summary>
        /// VerSistemaBonos is stored apart from the three VerPestanaBonos flags, so a true per-type
        /// flag does not set it.
        /// </summary>
        public Boolean VerSistemaBonos { get; internal set; }
        public Boolean VerPestanaBonos_Cliente { get; internal set; }
        public Boolean VerPestanaBonos_Paciente { get; internal set; }
        public Boolean VerPestanaBonos_Alumno { get; internal set; }
        public Boolean bverDocsWelleToa { get; internal set; }
        public Boolean bverfichacampocombinado { get; internal set; }
        public Boolean bveractupredef { get; internal set; }
        public Boolean bcobrarconceptos { get; internal set; }
        public Boolean bverdashboardcliente { get; internal set; }
        public Boolean bverinumordenseg { get; internal set; }
        public Boolean bcontrolcursocompleto { get; internal set; }
        /// <summary>
        /// The baltaactumodif flags use underscore suffixes for Alumno, Cliente, Potencial and
        /// Paciente, and each is its own Boolean.
        /// </summary>
        public Boolean baltaactumodif_Alumno { get; internal set; }
        public Boolean baltaactumodif_Cliente { get; internal set; }
        public Boolean baltaactumodif_Potencial { get; internal set; }
        public Boolean baltaactumodif_Paciente { get; internal set; }
        public Boolean bverpterenclipot { get; internal set; }
        public Boolean bverppotenotros_Tercero { get; internal set; }
        /// <summary>
        /// bvercolorgridhistorial is separate from the five bvercolorbd_ flags and from the
        /// colorSeleccionGrid string.
        /// </summary>
        public Boolean bvercolorgridhistorial { get; internal set; }
        public Boolean bvercolorbd_Cliente { get; internal set; }
        public Boolean bvercolorbd_Potencial { get; internal set; }
        public Boolean bvercolorbd_Proveedor { get; internal set; }
        public Boolean bvercolorbd_Alumno { get; internal set; }
        public Boolean bvercolorbd_Aseguradora { get; internal set; }
        /// <summary>
        /// The bool keyword names the same type as Boolean, so these members behave exactly like
        /// the Boolean ones above. VerPestañaDatosObligacion also contains ñ.
        /// </summary>
        public bool bVerTipoObligacion { get; internal set; }
        public bool VerPestañaDatosObligacion { get; internal set; }
        public bool bVerDniObligacion { get; internal set; }
        public bool bVerFechaEnvioObligacion { get; internal set; }
        public bool bverpestportipo { get; internal set; }
        public bool bVerMensajesInternos { get; internal set; }
        /// <summary>
        /// VerMailAccept and bVerMailAccept below are two distinct properties that can hold
        /// different values, so code must read the one it means.
        /// </summary>
        public bool VerMailAccept { get; internal set; }
        public bool bVerLeidoSeg { get; internal set; }
        public bool bverAudiometria { get; internal set; }
        public bool bVerMailAccept { get; internal set; }
        public bool bverareaconcepto { get; internal set; }
        public bool bmostrarareafactu { get; internal set; }
        public bool VerDorneTec { get; internal set; }
        public bool MostrarGestionTarifas { get; internal set; }
        public bool VerAdjuntosActuPredef { get; internal set; }
        public bool bVerHistorialExpedienteCliente { get; internal set; }
        public bool bVerRegistrosConNivelPrivacidad { get; internal set; }
        public bool bValidarPrivacidadAgenda { get; internal set; }
        /// <summary>
        /// bMostrarUltimaVistaHistorial and bMostrarVistaClasicaHistorial are separate Booleans,
        /// and nothing here stops both from being true.
        /// </summary>
        public bool bMostrarUltimaVistaHistorial { get; internal set; }
        public bool bNoContarSaldoTratamientos { get; internal set; }
        public bool bDesglosarCostes { get; internal set; }
        public bool bPreviaActuCobroContrario { get; internal set; }
        public bool bPreviaLiquidacionCobros { get; internal set; }
        public bool bMostrarVentanaTareasActu { get; internal set; }
        public bool bVersionadoDocumentos { get; internal set; }
        public bool CapturaArticulosActivada { get; internal set; }
        public bool bMostrarVistaClasicaHistorial { get; internal set; }
        public bool bSupervisorControlHoras { get; internal set; }
        public bool bAutoGuardarActu { get; internal set; }
        public bool bPermitirAgruparPorAula { get; internal set; }
        public bool bDarDeBajaActuConservaFichero { get; internal set; }
        public bool bActuDisponibilidad { get; internal set; }
        public bool bsaldopreviarealizada { get; internal set; }
        public bool bTareasRelacionadasExp { get; internal set; }
        public bool bMostrarConceptosEnTareas { get; internal set; }
        public bool bEstadoCursoPorTipo { get; internal set; }
        public bool bTotalCobradoExpIndividual { get; internal set; }
        public bool bIntervinientesPorFase { get; internal set; }
        public bool bconfcontableexp { get; internal set; }
        public bool bCamposObligatoriosExpPorTipo { get; internal set; }
        /// <summary>
        /// bPermitirGuardarExpSinDatosObl and bPermitirGuardarClienteSinDatosObl are set
        /// independently of each other and of bCamposObligatoriosExpPorTipo.
        /// </summary>
        public bool bPermitirGuardarExpSinDatosObl { get; internal set; }
        public bool bPermitirGuardarClienteSinDatosObl { get; internal set; }
        /// <summary>
        /// bCalculaTiempoPrevisto, bCalculaIngresosReales and bCalculaIngresosRealesCob are
        /// internal Booleans, each independent of the others.
        /// </summary>
        public bool bCalculaTiempoPrevisto { get; internal set; }
        public bool bCalculaIngresosReales { get; internal set; }
        public bool bCalculaIngresosRealesCob { get; internal set; }
        /// <summary>
        /// bCrearActuAlCobrar and the three members after it have public setters, so any assembly
        /// can assign them, unlike the internal members just above.
        /// </summary>
        public bool bCrearActuAlCobrar { get; set; }
        public bool bCrearActuaAlCobrarRzda { get; set; }
        public bool bVerCampoEstadoCita { get; set; }
        /// <summary>
        /// bVerCampoEstadoCita_Expediente is separate from bVerCampoEstadoCita, so a false general
        /// flag does not force it to false.
        /// </summary>
        public bool bVerCampoEstadoCita_Expediente { get; set; }
    }
}
