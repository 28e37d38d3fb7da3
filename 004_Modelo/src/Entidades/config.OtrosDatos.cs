/*
 * Holds, as one more piece of the partial config class, a large set of settable values and nothing
 * else: there are no methods, constructors or checks here, so every rule about what a value means
 * lives in the code that reads and writes it. Most members are nullable shorts, which keeps a
 * stored "not set" (null) apart from 0; a smaller number are nullable ints, plain strings,
 * non-nullable bools or non-nullable shorts. Many flags come in parallel families whose names
 * differ only by a suffix such as cli, pot, otro, otros, clipot, trab or tra. The System import is
 * needed by the Obsolete attribute on one member.
 */
using System;


namespace Modelo.Entidades
{
    public partial class config
    {
        #region Properties
        public string colorActuPen {get;set;}
        /// <summary>
        /// Like every short? flag in this class, a null value compares unequal to any number. With
        /// benviarActACuen null, benviarActACuen == 1 is false and benviarActACuen != 0 is true. A
        /// check written as "!= 0" therefore treats an unset flag as on, while "== 1" treats it as
        /// off, so readers of the same flag should use one form consistently.
        /// </summary>
        public short? benviarActACuen { get; set; }
        public short? bvervistapreviaexp { get; set; }
        /// <summary>
        /// Nullable int, so arithmetic on it is lifted: while it is null, ContFactSerie + 1
        /// evaluates to null, not 1. Code that counts from it needs GetValueOrDefault() or ??
        /// before adding.
        /// </summary>
        public int? ContFactSerie { get; set; }
        public short? bverproforma { get; set; }
        public short? bverNombreOrig { get; set; }
        /// <summary>
        /// Typed int? rather than short? like most of its neighbours. It is a plain auto-property,
        /// so no range or set of allowed values is enforced when it is assigned.
        /// </summary>
        public int? iBusqDupCli { get; set; }
        public int? iBusqDupExp { get; set; }
        public short? siGeneraHistExp { get; set; }
        public short? siBorraAgendaExp { get; set; }
        public short? bverlinkscli { get; set; }
        public short? bverlinksclipot { get; set; }
        public short? bverlinkstrab { get; set; }
        public short? bverlinksotros { get; set; }
        public short? bverlinksexp { get; set; }
        /// <summary>
        /// Plain string with no initializer, so it is null on a new instance until something
        /// assigns it.
        /// </summary>
        public string origentitulo { get; set; }
        public short? bverclasecuenta { get; set; }
        public short? bImppdf { get; set; }
        public short? bopcionCRM { get; set; }
        ///*******************PRESUPUESTOS********
        public short? bcontrolpresu { get; set; }
        //*****DESDE LOS BTNCOMPLEMENTOS de las tabs dentro del expediente y clientes(no de la pestaña)
        public short? bverfechaopor { get; set; }
        /// <summary>
        /// Together with bverfechaopor just above, this starts a run of sixteen bver...opor flags,
        /// followed by btraspasaopor. They are independent properties, so nothing here keeps them
        /// consistent with one another.
        /// </summary>
        public short? bverdesopor { get; set; }
        public short? bvertipoopor { get; set; }
        public short? bvercodigoopor { get; set; }
        public short? bverfuenteopor { get; set; }
        public short? bverunidadopor { get; set; }
        public short? bverpreviniopor { get; set; }
        public short? bverestadoopor { get; set; }
        public short? bveretapaopor { get; set; }
        public short? bverporprobaopor { get; set; }
        public short? bverfecierreopor { get; set; }
        public short? bverimporopor { get; set; }
        public short? bverdespleopor { get; set; }
        public short? bverconceptopor { get; set; }
        public short? bvernotaopor { get; set; }
        public short? bverusuopor { get; set; }
        public short? btraspasaopor { get; set; }
        ///*****verfase-verfecha-desde tabs
        public short? bverfaseexp { get; set; }
        public short? bvernigexp { get; set; }
        /// <summary>
        /// Stored separately from bverfaseexp just above and from bverfaseseg further down. Setting
        /// one of the three leaves the others unchanged.
        /// </summary>
        public short? bverfase { get; set; }
        public short? bvertipodoc { get; set; }
        public short? bverpaciente { get; set; }
        public short? bveralumno { get; set; }
        public short? bvermutua { get; set; }
        /// <summary>
        /// The attribute is given no error flag, so each read or write of bverproveedor raises a
        /// compiler warning, not an error. The property still stores and returns values normally,
        /// so existing callers keep compiling and working.
        /// </summary>
        [Obsolete("Usar config.VerProveedores pasándole el operador. Cuando sólo quede una referencia será private")]
        public short? bverproveedor { get; set; }
        public short? bvermascota { get; set; }
        public short? bvercompania { get; set; }
        public short? bverfaseseg { get; set; }        
        public short? bvertipexpcurso { get; set; }
        public short? bvertipexpproyecto { get; set; }
        public short? bvertipexpcentrotrabajo { get; set; }
        /// <summary>
        /// The cont... values are int?, like ContFactSerie, so the same null rule applies. For
        /// example, while contalumnos is null, contalumnos + 1 is also null.
        /// </summary>
        public int? contpacientes { get; set; }
        public int? contalumnos { get; set; }
        public int? contmutuas { get; set; }
        public int? contproveedor { get; set; }
        public int? contmascotas { get; set; }
        public int? contcompanias { get; set; }
        public short? bvertipexpbiblio { get; set; }
        public short? bverhonohoratrabajador { get; set; }
        public short? bvercostehoratrabajador { get; set; }
        public short? bverimportehojatrabajo { get; set; }
        public short? bverdesgloseexp { get; set; }
        public short? bvertipoasunto { get; set; }
        public short? bverprocedimiento { get; set; }
        /// <summary>
        /// A non-nullable bool, unlike the short? flags around it. It cannot be left unset and is
        /// false on a new instance.
        /// </summary>
        public bool bcobrospresu { get; set; }
        public short? bverrefpropia { get; set; }
        /// <summary>
        /// Also a plain bool, so it has only two states and defaults to false, with no null case to
        /// handle.
        /// </summary>
        public bool bResumenExpPersonalizado { get; set; }
        public short? bverrefcliente { get; set; }
        public short? bvertipologiaexpe { get; set; }
        //*******CORREO******BANDEJA
        public short? bvercorreonuevo { get; set; }
        public short? bverprevias { get; set; }//prevista inicio
        public short? bverprevias1 { get; set; }//prevista de entrega
        public short? bverprevias2 { get; set; }//prevista final
        public short? bverprevias3 { get; set; }//prevista fin
        //*******CORREO******
        public short? baplicatodosexp { get; set; }//aplicar a todos los expedientes
        public short? baplicatodoscli { get; set; }//aplicar a todos los clientes
        public short? baplicatodosotro { get; set; }//aplicar a todos los otros
        /// <summary>
        /// These verPerso...Cli flags are separate properties from the bverotrosdatosperso...cli
        /// flags declared later, even though some numbers overlap. Each one is read and written on
        /// its own.
        /// </summary>
        public short? verPerso88Cli { get; set; }
        public short? verPerso85Cli { get; set; }
        public short? verPerso86Cli { get; set; }
        public short? verPerso87Cli { get; set; }
        public short? verPerso80Cli { get; set; }
        public short? verPerso81Cli { get; set; }
        public short? verPerso82Cli { get; set; }
        public short? verPerso83Cli { get; set; }
        public short? verPerso84Cli { get; set; }
        public short? verPersoFecha1Cli { get; set; }
        public short? verPersoFecha2Cli { get; set; }
        public short? verPersoFecha3Cli { get; set; }
        public short? verPersoFecha4Cli { get; set; }
        public short? verPersoFecha5Cli { get; set; }
        /// <summary>
        /// This run has no cli, pot or otro suffix. It covers campo21 to campo34 and fecha13 to
        /// fecha19, and it is a separate set of properties from the suffixed families below that
        /// reuse some of the same numbers.
        /// </summary>
        public short? bverotrosdatoscampo21 { get; set; }
        public short? bverotrosdatoscampo22 { get; set; }
        public short? bverotrosdatoscampo23 { get; set; }
        public short? bverotrosdatoscampo24 { get; set; }
        public short? bverotrosdatoscampo25 { get; set; }
        public short? bverotrosdatoscampo26 { get; set; }
        public short? bverotrosdatoscampo27 { get; set; }
        public short? bverotrosdatoscampo28 { get; set; }
        public short? bverotrosdatoscampo29 { get; set; }
        public short? bverotrosdatoscampo30 { get; set; }
        public short? bverotrosdatoscampo31 { get; set; }
        public short? bverotrosdatoscampo32 { get; set; }
        public short? bverotrosdatoscampo33 { get; set; }
        public short? bverotrosdatoscampo34 { get; set; }
        public short? bverotrosdatosfecha13 { get; set; }
        public short? bverotrosdatosfecha14 { get; set; }
        public short? bverotrosdatosfecha15 { get; set; }
        public short? bverotrosdatosfecha16 { get; set; }
        public short? bverotrosdatosfecha17 { get; set; }
        public short? bverotrosdatosfecha18 { get; set; }
        public short? bverotrosdatosfecha19 { get; set; }
        //**CLI
        public short? bverotrosdatoscampo21cli { get; set; }
        public short? bverotrosdatoscampo22cli { get; set; }
        public short? bverotrosdatoscampo23cli { get; set; }
        public short? bverotrosdatoscampo24cli { get; set; }
        /// <summary>
        /// The cli block here declares the same field names as the pot block further down and in
        /// the same order. The otro block right after it uses the same names in a different order.
        /// </summary>
        public short? bverotrosdatosniecli { get; set; }
        public short? bverotrosdatospasaportecli { get; set; }
        public short? bverotrosdatostarjetaresidenciacli { get; set; }
        public short? bverotrosdatosorigencli { get; set; }
        public short? bverotrosdatoszonacli { get; set; }
        public short? bverotrosdatosempresacli { get; set; }
        public short? bverotrosdatosdepartamentocli { get; set; }
        public short? bverotrosdatoscargocli { get; set; }
        public short? bverotrosdatosnumempleadoscli { get; set; }
        public short? bverotrosdatossectorcli { get; set; }
        public short? bverotrosdatosfechanacimientocli { get; set; }
        public short? bverotrosdatosfechapermisocli { get; set; }
        public short? bverotrosdatosfecha9cli { get; set; }
        public short? bverotrosdatosfecha10cli { get; set; }
        public short? bverotrosdatosfecha11cli { get; set; }
        public short? bverotrosdatosfecha12cli { get; set; }
        public short? bverotrosdatosfecha13cli { get; set; }
        //**OTROS
        public short? bverotrosdatosfecha9otro { get; set; }
        public short? bverotrosdatosfecha10otro { get; set; }
        public short? bverotrosdatosfecha11otro { get; set; }
        public short? bverotrosdatosfecha12otro { get; set; }
        public short? bverotrosdatosfecha13otro { get; set; }
        public short? bverotrosdatoscampo21otro { get; set; }
        public short? bverotrosdatoscampo22otro { get; set; }
        public short? bverotrosdatoscampo23otro { get; set; }
        public short? bverotrosdatoscampo24otro { get; set; }
        public short? bverotrosdatosnieotro { get; set; }
        public short? bverotrosdatospasaporteotro { get; set; }
        public short? bverotrosdatostarjetaresidenciaotro { get; set; }
        public short? bverotrosdatoszonaotro { get; set; }
        public short? bverotrosdatosorigenotro { get; set; }
        public short? bverotrosdatosempresaotro { get; set; }
        public short? bverotrosdatosdepartamentootro { get; set; }
        public short? bverotrosdatoscargootro { get; set; }
        public short? bverotrosdatosnumempleadosotro { get; set; }
        public short? bverotrosdatossectorotro { get; set; }
        public short? bverotrosdatosfechanacimientootro { get; set; }
        public short? bverotrosdatosfechapermisootro { get; set; }
        public short? bbtncuenexp { get; set; } //botón de cuestionario en tabMain para ver la ficha del expediente (para muestrafamilias maquinaria eventos)
        public short? bbtnhistoexp { get; set; }//botón de historia en tabMain para ver la ficha del expediente (para muestrafamilias maquinaria eventos)
        //POTENCIALES
        public short? bverotrosdatoscampo21pot { get; set; }
        public short? bverotrosdatoscampo22pot { get; set; }
        public short? bverotrosdatoscampo23pot { get; set; }
        public short? bverotrosdatoscampo24pot { get; set; }
        public short? bverotrosdatosniepot { get; set; }
        public short? bverotrosdatospasaportepot { get; set; }
        public short? bverotrosdatostarjetaresidenciapot { get; set; }
        public short? bverotrosdatosorigenpot { get; set; }
        public short? bverotrosdatoszonapot { get; set; }
        public short? bverotrosdatosempresapot { get; set; }
        public short? bverotrosdatosdepartamentopot { get; set; }
        public short? bverotrosdatoscargopot { get; set; }
        public short? bverotrosdatosnumempleadospot { get; set; }
        public short? bverotrosdatossectorpot { get; set; }
        public short? bverotrosdatosfechanacimientopot { get; set; }
        public short? bverotrosdatosfechapermisopot { get; set; }
        public short? bverotrosdatosfecha9pot { get; set; }
        public short? bverotrosdatosfecha10pot { get; set; }
        public short? bverotrosdatosfecha11pot { get; set; }
        public short? bverotrosdatosfecha12pot { get; set; }
        public short? bverotrosdatosfecha13pot { get; set; }
        public short? baplicatodospot { get; set; } //aplicar a todos los potenciales


        public short? bverficvencimientos { get; set; }//ficheros vencimiento en tabmain
       
        /// <summary>
        /// Only the numbers 2 and 3 exist here, once for each of cli, clipot, trab and otros. This
        /// family spells the potential suffix clipot, while the bverotrosdatos families spell it
        /// pot, so name-based lookups must use each family's own spelling.
        /// </summary>
        public short? verotrosdatos2cli { get; set; }
        public short? verotrosdatos3cli { get; set; }
        
        public short? verotrosdatos2clipot { get; set; }
        public short? verotrosdatos3clipot { get; set; }
       
        public short? verotrosdatos2trab { get; set; }
        public short? verotrosdatos3trab { get; set; }
       
        public short? verotrosdatos2otros { get; set; }
        public short? verotrosdatos3otros { get; set; }
        //datos bancarios
        public short? bverdatosbancarioscli { get; set; }
        public short? bverdatosbancariospot { get; set; }
        public short? bverdatosbancariostra { get; set; }
        public short? bverdatosbancariosotro { get; set; }
        public short? bAltaCtaCliente { get; set; }
        public short? bAltaCtaProvSupl { get; set; }
        public short? bAltaCtaVentas { get; set; }
        public short? bAltaCtaBancoCaja { get; set; }
        public short? bAltaCtaImpagado { get; set; }
        public short? bverantconfcontable { get; set; }
        //otros datos de cada operador edadcli,...paraver historia
        public short? bverotrosdatosedadcli { get; set; }
        public short? bverotrosdatosedadpot { get; set; }
        public short? bverotrosdatosedadotro { get; set; }
        public short? baltaexpdesdecli { get; set; }
        /// <summary>
        /// These four strings, like prefijomailexpedientes below, have no initializer and start as
        /// null.
        /// </summary>
        public string prefijorecibidos { get; set; }
        public string prefijoenviados { get; set; }
        public string tiporecibidos { get; set; }
        public string tipoenviados { get; set; }
        /// <summary>
        /// Both mail flags are non-nullable bools that start as false, unlike the short? flags that
        /// make up most of the class.
        /// </summary>
        public bool actumailrealizada { get; set; }
        public bool actumailagenda { get; set; }
        public string prefijomailexpedientes { get; set; }//para generar expediente de mail a otros
        /// <summary>
        /// A plain short, not short?, so it cannot hold null and is 0 on a new instance. Code that
        /// treats 0 as a valid choice cannot tell it apart from a value that was never assigned.
        /// </summary>
        public short mailcampo1expedientes { get; set; }
        public short mailcampo2expedientes { get; set; }
        public short? bnotificaraperexp { get; set; } //notificar apertura expediente
        public short? bsinasiendobleprovision { get; set; }
        public short? bcambiarrefrec { get; set; }//no cambiar ref edicion
        /// <summary>
        /// Each template id is int?, so null stays distinct from an id of 0. Every one of these ids
        /// is stored independently.
        /// </summary>
        public int? idplantillafactofiexp { get; set; }//idplantilla de la factura de oficio  por expedientres
        public int? idplantillafactoficli { get; set; }//idplantilla de la factura de oficio elegida por cliiente
        public int? idplantillafactprofexp { get; set; }//idplantilla de la factura de proforma por expedientres
        public int? idplantillafactprofcli { get; set; }//idplantilla de la factura de proforma elegida por cliiente
        public int? idplantillafactprescli { get; set; }// "    " preesupuesto
        public int? idplantillafactalbcli { get; set; }// "    " albaran
        //variables para imprimir pdf
        public short? bImpDocpdf { get; set; }
        /// <summary>
        /// Another string with no initializer, null until assigned.
        /// </summary>
        public string ctaimpagados { get; set; }
        
        //16-01-15
        //otros campos de todos los gestores
        //otroscampos16-20 cli pot otro
        public short? bverotrosdatoscampo1cli { get; set; }
        /// <summary>
        /// From campo1 on, the flags come in triplets with the cli, pot and otro suffixes, one
        /// triplet per field number. Each number from 1 to 10 is declared once for each suffix.
        /// </summary>
        public short? bverotrosdatoscampo1pot { get; set; }
        public short? bverotrosdatoscampo1otro { get; set; }
        public short? bverotrosdatoscampo2cli { get; set; }
        public short? bverotrosdatoscampo2pot { get; set; }
        public short? bverotrosdatoscampo2otro { get; set; }

        public short? bverotrosdatoscampo3cli { get; set; }
        public short? bverotrosdatoscampo3pot { get; set; }
        public short? bverotrosdatoscampo3otro { get; set; }

        public short? bverotrosdatoscampo4cli { get; set; }
        public short? bverotrosdatoscampo4pot { get; set; }
        public short? bverotrosdatoscampo4otro { get; set; }

        public short? bverotrosdatoscampo5cli { get; set; }
        public short? bverotrosdatoscampo5pot { get; set; }
        public short? bverotrosdatoscampo5otro { get; set; }

        public short? bverotrosdatoscampo6cli { get; set; }
        public short? bverotrosdatoscampo6pot { get; set; }
        public short? bverotrosdatoscampo6otro { get; set; }

        public short? bverotrosdatoscampo7cli { get; set; }
        public short? bverotrosdatoscampo7pot { get; set; }
        public short? bverotrosdatoscampo7otro { get; set; }

        public short? bverotrosdatoscampo8cli { get; set; }
        public short? bverotrosdatoscampo8pot { get; set; }
        public short? bverotrosdatoscampo8otro { get; set; }

        public short? bverotrosdatoscampo9cli { get; set; }
        public short? bverotrosdatoscampo9pot { get; set; }
        public short? bverotrosdatoscampo9otro { get; set; }

        public short? bverotrosdatoscampo10cli { get; set; }
        public short? bverotrosdatoscampo10pot { get; set; }
        public short? bverotrosdatoscampo10otro { get; set; }

        //155
        public short? bverotrosdatoscampofecha1cli { get; set; }//155
        /// <summary>
        /// The campofecha flags follow the same cli, pot and otro triplet pattern. Numbers 1 to 4
        /// are declared here and 5 to 8 further down.
        /// </summary>
        public short? bverotrosdatoscampofecha1pot { get; set; }//155
        public short? bverotrosdatoscampofecha1otro { get; set; }//155
        public short? bverotrosdatoscampofecha2cli { get; set; }//155
        public short? bverotrosdatoscampofecha2pot { get; set; }//155
        public short? bverotrosdatoscampofecha2otro { get; set; }//155
        public short? bverotrosdatoscampofecha3cli { get; set; }//155
        public short? bverotrosdatoscampofecha3pot { get; set; }//155
        public short? bverotrosdatoscampofecha3otro { get; set; }//155
        public short? bverotrosdatoscampofecha4cli { get; set; }//155
        public short? bverotrosdatoscampofecha4pot { get; set; }//155
        public short? bverotrosdatoscampofecha4otro { get; set; }//155
        //bperso83algo hecho ver mantclies       
        public short? bverotrosdatosperso83cli { get; set; }
        /// <summary>
        /// The perso83 to perso88 flags each come as a cli, pot and otro triplet. The cli member of
        /// each triplet sits directly under its heading comment.
        /// </summary>
        public short? bverotrosdatosperso83pot { get; set; }
        public short? bverotrosdatosperso83otro { get; set; }
        //bperso84textarea algo hecho ver mantclies
        public short? bverotrosdatosperso84cli { get; set; }
        public short? bverotrosdatosperso84pot { get; set; }
        public short? bverotrosdatosperso84otro { get; set; }
        //bperso85listaitem algo hecho ver mantclie
        public short? bverotrosdatosperso85cli { get; set; }
        public short? bverotrosdatosperso85pot { get; set; }
        public short? bverotrosdatosperso85otro { get; set; }
        //bperso86listaitem mil variables( distrito madrid 21 de products) mantcli
        public short? bverotrosdatosperso86cli { get; set; }
        public short? bverotrosdatosperso86pot { get; set; }
        public short? bverotrosdatosperso86otro { get; set; }
        //bperso87listaitem idem items basados en otra 
        public short? bverotrosdatosperso87cli { get; set; }
        public short? bverotrosdatosperso87pot { get; set; }
        public short? bverotrosdatosperso87otro { get; set; }
        //bperso88listaitem idem items basados en otra
        public short? bverotrosdatosperso88cli { get; set; }
        public short? bverotrosdatosperso88pot { get; set; }
        public short? bverotrosdatosperso88otro { get; set; }
        //personalizado fecha 2
        public short? bverotrosdatospersofecha2cli { get; set; }
        /// <summary>
        /// The personalised date flags here run only from 2 to 5 for each suffix. No
        /// bverotrosdatospersofecha1 triplet is declared in this class.
        /// </summary>
        public short? bverotrosdatospersofecha2pot { get; set; }
        public short? bverotrosdatospersofecha2otro { get; set; }
        //personalizado fecha 3
        public short? bverotrosdatospersofecha3cli { get; set; }
        public short? bverotrosdatospersofecha3pot { get; set; }
        public short? bverotrosdatospersofecha3otro { get; set; }
        //personalizado fecha 4
        public short? bverotrosdatospersofecha4cli { get; set; }
        public short? bverotrosdatospersofecha4pot { get; set; }
        public short? bverotrosdatospersofecha4otro { get; set; }
        //personalizado fecha 5
        public short? bverotrosdatospersofecha5cli { get; set; }
        public short? bverotrosdatospersofecha5pot { get; set; }
        public short? bverotrosdatospersofecha5otro { get; set; }
        /// <summary>
        /// A single flag with no cli, pot or otro siblings.
        /// </summary>
        public short? bactivarpnlnotasseg { get; set; }

        
        /***********
         * 29-11-17 variables comunes a todos los gestores*************/
        public short? bverotrosdatoscampo11cli { get; set; }
        /// <summary>
        /// Campo11 to campo18 continue the triplets. With campo1–10 above, campo19–20 below and
        /// campo21–24 declared earlier, each of cli, pot and otro ends up with every campo number
        /// from 1 to 24.
        /// </summary>
        public short? bverotrosdatoscampo11pot { get; set; }
        public short? bverotrosdatoscampo11otro { get; set; }
        public short? bverotrosdatoscampo12cli { get; set; }
        public short? bverotrosdatoscampo12pot { get; set; }
        public short? bverotrosdatoscampo12otro { get; set; }
        public short? bverotrosdatoscampo13cli { get; set; }
        public short? bverotrosdatoscampo13pot { get; set; }
        public short? bverotrosdatoscampo13otro { get; set; }
        public short? bverotrosdatoscampo14cli { get; set; }
        public short? bverotrosdatoscampo14pot { get; set; }
        public short? bverotrosdatoscampo14otro { get; set; }
        public short? bverotrosdatoscampo15cli { get; set; }
        public short? bverotrosdatoscampo15pot { get; set; }
        public short? bverotrosdatoscampo15otro { get; set; }
        public short? bverotrosdatoscampo16cli { get; set; }
        public short? bverotrosdatoscampo16pot { get; set; }
        public short? bverotrosdatoscampo16otro { get; set; }
        public short? bverotrosdatoscampo17cli { get; set; }
        public short? bverotrosdatoscampo17pot { get; set; }
        public short? bverotrosdatoscampo17otro { get; set; }
        public short? bverotrosdatoscampo18cli { get; set; }
        public short? bverotrosdatoscampo18pot { get; set; }
        public short? bverotrosdatoscampo18otro { get; set; }

        /// <summary>
        /// Campofecha5 to campofecha8 extend the earlier 1–4 triplets, so each of cli, pot and otro
        /// has campofecha1 through campofecha8.
        /// </summary>
        public short? bverotrosdatoscampofecha5cli { get; set; }//155
        public short? bverotrosdatoscampofecha5pot { get; set; }//155
        public short? bverotrosdatoscampofecha5otro { get; set; }//155
        public short? bverotrosdatoscampofecha6cli { get; set; }//155
        public short? bverotrosdatoscampofecha6pot { get; set; }//155
        public short? bverotrosdatoscampofecha6otro { get; set; }//155
        public short? bverotrosdatoscampofecha7cli { get; set; }//155
        public short? bverotrosdatoscampofecha7pot { get; set; }//155
        public short? bverotrosdatoscampofecha7otro { get; set; }//155
        public short? bverotrosdatoscampofecha8cli { get; set; }//155
        public short? bverotrosdatoscampofecha8pot { get; set; }//155
        public short? bverotrosdatoscampofecha8otro { get; set; }//155
     
        public short? bverotrosdatoscampo19cli { get; set; }
        public short? bverotrosdatoscampo19pot { get; set; }
        public short? bverotrosdatoscampo19otro { get; set; }
        public short? bverotrosdatoscampo20cli { get; set; }
        public short? bverotrosdatoscampo20pot { get; set; }
        public short? bverotrosdatoscampo20otro { get; set; }
        /// <summary>
        /// The cli block holds twelve flags, and the clipot block below mirrors it exactly. The
        /// trab block lacks nomcomercial and trabajador, and the otros block stops after
        /// tipofichero, so not every flag exists for every family.
        /// </summary>
        public short? bvernomcomercialcli { get; set; }
        public short? bvernacionalidadcli { get; set; }
        public short? bverestadocli { get; set; }
        public short? bverfechabajacli { get; set; }
        public short? bvernatjuridicacli { get; set; }
        public short? bvertipoficherocli { get; set; }
        public short? bvertrabajadorcli { get; set; }
        public short? bvercontactocli { get; set; }
        public short? bvercolaboracli { get; set; }
        public short? bverdireccionescli { get; set; }
        public short? bverexpediencli { get; set; }
        public short? bverdoccli { get; set; }
        //potenciales
        public short? bvernomcomercialclipot { get; set; }
        public short? bvernacionalidadclipot { get; set; }
        public short? bverestadoclipot { get; set; }
        public short? bverfechabajaclipot { get; set; }
        public short? bvernatjuridicaclipot { get; set; }
        public short? bvertipoficheroclipot { get; set; }
        public short? bvertrabajadorclipot { get; set; }
        public short? bvercontactoclipot { get; set; }
        public short? bvercolaboraclipot { get; set; }
        public short? bverdireccionesclipot{ get; set; }
        public short? bverexpedienclipot { get; set; }
        public short? bverdocclipot { get; set; }
        //trabajadores
        public short? bvernacionalidadtrab { get; set; }
        public short? bverestadotrab { get; set; }
        public short? bverfechabajatrab { get; set; }
        public short? bvernatjuridicatrab { get; set; }
        public short? bvertipoficherotrab { get; set; }
        public short? bvercontactotrab { get; set; }
        public short? bvercolaboratrab { get; set; }
        public short? bverdireccionestrab { get; set; }
        public short? bverexpedientrab { get; set; }
        public short? bverdoctrab { get; set; }
        //otros
        public short? bvernomcomercialotros { get; set; }
        public short? bvernacionalidadotros { get; set; }
        public short? bverestadootros { get; set; }
        public short? bverfechabajaotros { get; set; }
        public short? bvernatjuridicaotros { get; set; }
        public short? bvertipoficherootros { get; set; }
        #endregion
    }
}
