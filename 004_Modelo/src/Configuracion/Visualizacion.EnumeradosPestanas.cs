/*
 * Defines the value sets that the display configuration uses. Tab kinds and per-screen tab ids are
 * given here, along with value units, attachment kinds, field input types, quick-create and agenda
 * entity kinds and the application type. The enums hold no state and call nothing, so the code
 * that uses them relies only on their numbers and names. Many members are aliases that share a
 * number with an earlier member. Comparing a value with any of its aliases is therefore equal, but
 * converting a number back to a name may not give the name that was written. Each tab enum keeps
 * its own numeric block, and the same member name can carry different numbers in different enums.
 */
namespace Modelo.Configuracion
{
    /// <summary>
    /// Static holder only; every display enum is nested here and referenced as Visualizacion.Name.
    /// Each tab enum keeps its ids in its own numeric block, so a raw id from one screen does not
    /// coincide with another screen's id.
    /// </summary>
    public static partial class Visualizacion
    {
        /// <summary>
        /// Values follow declaration order from 0 (Actuaciones = 0 … Economico = 7). Inserting a
        /// member mid-list shifts every later number.
        /// </summary>
        public enum TipoGestorPestaña
        {
            /// <summary>
            /// Each uppercase singular alias at the end shares a number with one of these members,
            /// for example ACTUACION == Actuaciones == 0. A switch cannot have case labels for both
            /// names, because C# rejects duplicate case values.
            /// </summary>
            Actuaciones,
            Clientes,
            Expedientes,
            Oportunidades,
            Facturas,
            Recibida,
            PrevCobros,
            Economico,

            /// <summary>
            /// The blank line does not restart numbering: Tratamientos is 8.
            /// </summary>
            Tratamientos,
            /// <summary>
            /// These continue implicitly from Tratamientos (8): REPRESENTANTE = 9, CONTACTO = 10,
            /// ARTICULOS = 11 and basico = 12.
            /// </summary>
            REPRESENTANTE,
            CONTACTO,
            ARTICULOS,
            basico,
            /// <summary>
            /// An implicit member takes the previous member's value plus one, even when that member
            /// is an alias. A member appended after ECONOMICO (7) without a value would become 8
            /// and share Tratamientos' number.
            /// </summary>
            ACTUACION = Actuaciones,
            CLIENTE = Clientes,
            EXPEDIENTE = Expedientes,
            OPORTUNIDAD = Oportunidades,
            FACTURA = Facturas,
            RECIBIDA = Recibida,
            PREVCOBRO = PrevCobros,
            ECONOMICO = Economico
        }


        /// <summary>
        /// default(Unidades) is Dias (0), not Ninguna (3). An unset unit therefore reads as days.
        /// </summary>
        public enum Unidades
        {
            /// <summary>
            /// The values run by position: Dias = 0, Euros = 1, SiNo = 2, Ninguna = 3, Horas = 4,
            /// Fecha = 5, Numero = 6, BooleanoSiNo = 7, Porcentual = 8, Dinero = 9.
            /// </summary>
            Dias,
            Euros,
            SiNo,
            Ninguna,
            Horas,
            Fecha,
            Numero,
            BooleanoSiNo,
            Porcentual,
            Dinero,
            /// <summary>
            /// Each alias here points back to an earlier member: Tiempo = 4, numero = 6, Moneda = 1
            /// and Entero = 6. A member appended after Entero without a value would be 7 and
            /// collide with BooleanoSiNo. numero and Numero differ only in case and are both 6.
            /// </summary>
            Tiempo = Horas,
            numero = Numero,
            Moneda = Euros,
            Entero = Numero
        }


        /// <summary>
        /// default(TipoObjetoAdjunto) is sinObjeto (0).
        /// </summary>
        public enum TipoObjetoAdjunto
        {
            /// <summary>
            /// These are 0, 1 and 2 by position. The trailing comma after boton is allowed and adds
            /// no member.
            /// </summary>
            sinObjeto,
            imagen,
            boton,
        }

        /// <summary>
        /// default(TipoCampo) is texto (0), not undefined. Only an explicit -1 means no type.
        /// </summary>
        public enum TipoCampo
        {
            /// <summary>
            /// The real types run without gaps from 0 to 22, and undefined sits at -1. Everything
            /// after IBAN is an alias of one of them. To add a new type, give it 23 explicitly so
            /// it does not take an alias's position-based number.
            /// </summary>
            undefined = -1,
            texto = 0,
            contrasena = 1,
            url = 2,
            fecha = 3,
            combo = 4,
            color = 5,
            check = 6,
            textoGrande = 7,
            mask = 8,
            ComboseleccionMultiple = 9,
            tiempo = 10,
            numero = 11,
            money = 12,
            numeroNoEntero = 13,
            boton = 14,
            NIF = 15,
            autocompletado = 16,
            serie = 17,
            notas = 18,
            Separador = 19,
            DecimalNoEntero = 20,
            EnteroPositivo = 21,
            IBAN = 22,
            /// <summary>
            /// From here on, every member names an existing value. TipoCampo.Logico ==
            /// TipoCampo.check (6) and TipoCampo.Password == TipoCampo.contrasena (1).
            /// Enum.GetNames lists all of these aliases, so a list built from names shows each
            /// value many times.
            /// </summary>
            Texto = texto,
            Cryptochars = contrasena,
            URL = url,
            Fecha = fecha,
            ComboEditable = combo,
            Color = color,
            Check = check,
            TextoGrande = textoGrande,
            Etiqueta_Texto = mask,
            ComboSeleccionMultiple = ComboseleccionMultiple,
            Time = tiempo,
            Numero_entero = numero,
            Money = money,
            Numero_ha = numeroNoEntero,
            Nif = NIF,
            AutoCompletado = autocompletado,
            Notas = notas,
            Contraseña = contrasena,
            Entero = numero,
            Combo = combo,
            CampoCombo = combo,
            Boolean = check,
            Booleano = check,
            Logico = check,
            Cadena = texto,
            TextoCorto = texto,
            TextoLibre = texto,
            textBox = texto,
            CampoEntero = numero,
            CampoNumero = numero,
            Numero = numero,
            NumeroEntero = numero,
            NumeroNatural = numero,
            Numerico = numero,
            soloNumeros = numero,
            TEXTONUMERODIEZ = numeroNoEntero,
            CampoFecha = fecha,
            Decimal = numeroNoEntero,
            MDecimal = numeroNoEntero,
            NumeroNoEntero = numeroNoEntero,
            Porcentaje = numeroNoEntero,
            Dinero = money,
            Moneda = money,
            importe = money,
            Mascara = mask,
            MULTIPLES_OPCIONES = ComboseleccionMultiple,
            NifCif = NIF,
            Tiempo = tiempo,
            Textbox = texto,
            /// <summary>
            /// Ninguno and NONE further down are both -1, the same as undefined. They are not the
            /// same as default(TipoCampo), which is texto (0).
            /// </summary>
            Ninguno = undefined,
            Hora = tiempo,
            HORA = tiempo,
            _Hora = tiempo,
            TEXTO = texto,
            _Texto = texto,
            CADENA = texto,
            CadenaTexto = texto,
            FECHA = fecha,
            _Fecha = fecha,
            COMBO = combo,
            _ComboBox = combo,
            ComboValores = combo,
            NUMERO = numero,
            _Entero = numero,
            Entero32 = numero,
            TextoNumerico = numero,
            _CheckBox = check,
            Checkbox = check,
            TextoDecimal = numeroNoEntero,
            Num2 = numeroNoEntero,
            Multilinea = textoGrande,
            _TextoMultilinea = textoGrande,
            ComboValoresSeleccionMultiple = ComboseleccionMultiple,
            SelectorMultiple = ComboseleccionMultiple,
            /// <summary>
            /// MultipleSeleccion, TablaDatos, Listado and COMBOMASTABLA are all 4, the combo value.
            /// ComboSeleccionMultiple, MULTIPLES_OPCIONES, SelectorMultiple and
            /// COMBOSELECCIONMULTIPLE are 9.
            /// </summary>
            MultipleSeleccion = combo,
            TablaDatos = combo,
            TextBox = texto,
            Importe = money,
            autonumerico = numero,
            Desplegable = combo,
            Real = numeroNoEntero,
            MNTexto = texto,
            Password = contrasena,
            BOOLEANO = check,
            DECIMAL = numeroNoEntero,
            Dinero2 = money,
            TextoNumericoANO = numero,
            CIF_NIF_NIE = NIF,
            TextosLargo = textoGrande,
            MONEDA = money,
            CALENDARIO = fecha,
            NONE = undefined,
            COMBOMASTABLA = combo,
            COMBOSELECCIONMULTIPLE = ComboseleccionMultiple,
            Listado = combo
        }

        /// <summary>
        /// All ids sit in 900001–900050. default(IdPestañas) is 0, which matches no member.
        /// Desconocido is -1, so an unset value is neither a tab nor Desconocido.
        /// </summary>
        public enum IdPestañas
        {
            /// <summary>
            /// The ids 900001 to 900050 are all taken with no gaps, so the next new tab would be
            /// 900051.
            /// </summary>
            Desconocido = -1,
            pgNotas = 900001,
            pgOtrosDatos = 900002,
            pgDocumentacion = 900003,
            pgLinks = 900004,
            pgClientes = 900005,
            pgDatosBancarios = 900006,
            pgTrabajadores = 900007,
            pgContactos = 900008,
            pgExpedientes = 900009,
            pgColaboradores = 900010,
            pgOtrosDatos2 = 900011,
            pgOtrosDatos3 = 900012,
            pgTerceros = 900013,
            pgAlumnos = 900014,
            pgPacientes = 900015,
            pgPerfil = 900016,
            pgHistorial = 900017,
            pgMutuas = 900018,
            pgPotenciales = 900019,
            pgNotas2 = 900020,
            pgNotas3 = 900021,
            pgNotas4 = 900022,
            pgNotas5 = 900023,
            pgNotas6 = 900024,
            pgPerso5 = 900025,
            tabHistorialRelacionado = 900026,
            tabDatosActualizacion = 900027,
            tabOportunidades = 900028,
            pgObligaciones = 900029,
            pgBonos = 900030,
            tabDatosSoc = 900031,
            tabDatosFis = 900032,
            pgDirecciones = 900033,
            tabVenPolizas = 900034,
            tabFormacionBonificada = 900035,
            tabSubClientes = 900036,
            tabFinanciadores = 900037,
            tabMedicacion = 900038,
            tabDiagnosticos = 900039,
            tabTutores = 900040,
            tabCentros = 900041,
            tabVoluntarios = 900042,
            tabHorarioLaboral = 900043,
            tabAtencionCliente = 900044,
            tabRecetas = 900045,
            tabResumenTR = 900046,
            tabCorreos = 900047,
            tabResumenEconomico = 900048,
            /// <summary>
            /// The name tabPedidos also appears in IdPestañaExpedientes as 72 and in
            /// IdPestañasEconomico as 77004. A shared name does not mean a shared number across
            /// these enums.
            /// </summary>
            tabPedidos=900049,
            tabRecobros=900050
        }


        /// <summary>
        /// Values are positional, 0–72, and default(IdPestañaExpedientes) is CLIEPROP. The
        /// Description text is the tab name associated with each member. Members without the
        /// attribute carry none, so code reading it must handle its absence.
        /// </summary>
        public enum IdPestañaExpedientes
        {
            /// <summary>
            /// Desconocido has no Description attribute. Several Description texts are names from
            /// IdPestañas: CLIEPROP carries "pgClientes", which is the name of
            /// IdPestañas.pgClientes (900005), and tsAdjuntos carries "pgDocumentacion". Others,
            /// such as "pgContrarios", have no IdPestañas member.
            /// </summary>
            Desconocido = -1,
            [System.ComponentModel.Description("pgClientes")]
            CLIEPROP = 0,
            [System.ComponentModel.Description("pgPotenciales")]
            CLIPOTEN = 1,
            [System.ComponentModel.Description("pgTrabajadores")]
            TRABAJADORES = 2,
            [System.ComponentModel.Description("pgTerceros")]
            CLIOTROS = 3,
            [System.ComponentModel.Description("pgContrarios")]
            CLIECONT = 4,
            [System.ComponentModel.Description("pgProcuradoresPropios")]
            PROCPRO = 5,
            [System.ComponentModel.Description("pgAbogadosContrarios")]
            ABOGCONT = 6,
            [System.ComponentModel.Description("pgAbogadosPropios")]
            ABOGPROP = 7,
            [System.ComponentModel.Description("pgProcuradoresContrarios")]
            PROCCONT = 8,
            [System.ComponentModel.Description("pgOrganismos")]
            ORGANISMO = 9,
            [System.ComponentModel.Description("pgJuzgados")]
            JUZGADOS = 10,
            [System.ComponentModel.Description("pgColaboradores")]
            COLABORA = 11,
            [System.ComponentModel.Description("pgExpRelacionados")]
            OTROS = 12,
            [System.ComponentModel.Description("pgDocumentacion")]
            tsAdjuntos = 13,
            [System.ComponentModel.Description("pgPacientesRelacionados")]
            tspacientes=14,
            [System.ComponentModel.Description("pgAlumnos")]
            tsALUMNOS=15,
            /// <summary>
            /// No Description attribute, unlike its neighbours.
            /// </summary>
            tsMUTUAS=16,
            [System.ComponentModel.Description("pgProveedores")]
            tsPROVEEDOR=17,
            [System.ComponentModel.Description("pgMascotas")]
            tsMASCOTAs=18,
            [System.ComponentModel.Description("pgCompañias")]
            tsCOMPANIAs=19,
            [System.ComponentModel.Description("pgCompaniasSeguros")]
            tsCOMPANIAsSEGUROS=20,
            [System.ComponentModel.Description("pgHistorialSesionesFormativas")]
            tsSesionesFormativas=21,
            [System.ComponentModel.Description("pgVoluntarios")]
            tsVOLUNTARIOS=22,
            [System.ComponentModel.Description("pgFinanciadores")]
            tsFinancieras = 23,
            /// <summary>
            /// tsterceraedad (24) also has no Description attribute, the same as tsMUTUAS.
            /// </summary>
            tsterceraedad=24,
            [System.ComponentModel.Description("pgContactos")]
            CONTACTOS = 25,
            [System.ComponentModel.Description("pgGeneralInmuebles")]
            INMUEBLES = 26,
            /// <summary>
            /// The members from here to TSFase carry no Description attribute except PERSOD3.
            /// </summary>
            GENSEGUROS=27,
            /// <summary>
            /// PERSO1 to PERSO5 take 28–32, and PERSOD1 to PERSOD10 take 33–42. Only PERSOD3 among
            /// them carries a Description.
            /// </summary>
            PERSO1=28,
            PERSO2=29,
            PERSO3=30,
            PERSO4=31,
            PERSO5=32,
            PERSOD1=33,
            PERSOD2=34,
            [System.ComponentModel.Description("pgPromotoras")]
            PERSOD3=35,
            PERSOD4=36,
            PERSOD5=37,
            PERSOD6=38,
            PERSOD7=39,
            PERSOD8=40,
            PERSOD9=41,
            PERSOD10=42,
            SEGUROS=43,
            RECOBROS=44,
            GENEXTRAJUDICIALES=45,
            TSPERITOS=46,
            TSTALLERES=47,      
            BANCOS=48,
            tscampos1=49,
            tscampos2=50,
            /// <summary>
            /// Ampliada (51) and the members around it carry no Description, so a Description read
            /// on them finds none.
            /// </summary>
            Ampliada=51,
            TSGASNATURAL=52,
            TSEXPSUBUSU=53,
            tsLinks=54,
            tsEmplazamientos=55,
            TSFase=56,
            /// <summary>
            /// pgTR (57) also has no Description, although every member from pgEmbargos to
            /// pgHistorialExpediente has one.
            /// </summary>
            pgTR=57,
            [System.ComponentModel.Description("pgEmbargos")]
            pgEmbargos=58,
            [System.ComponentModel.Description("pgColitigantes")]
            pgColitigantes=59,
            /// <summary>
            /// pgNotas1's Description is "pgNotas", matching IdPestañas.pgNotas. pgNotas2 to
            /// pgNotas6 carry their own member names.
            /// </summary>
            [System.ComponentModel.Description("pgNotas")]
            pgNotas1 = 60, 
            [System.ComponentModel.Description("pgNotas2")]
            pgNotas2 = 61,
            [System.ComponentModel.Description("pgNotas3")]
            pgNotas3 = 62, 
            [System.ComponentModel.Description("pgNotas4")]
            pgNotas4 = 63,
            [System.ComponentModel.Description("pgNotas5")]
            pgNotas5 = 64,
            [System.ComponentModel.Description("pgNotas6")]
            pgNotas6 = 65, 
            [System.ComponentModel.Description("pgFormacionBonificada")]
            pgFormacionBonificada = 66, 
            [System.ComponentModel.Description("pgHistorialExpediente")]
            pgHistorialExpediente=67,
            /// <summary>
            /// These four reuse member names from other tab enums but have values only within this
            /// enum's 0–72 range.
            /// </summary>
            tabCorreos=68,
            tabResumenEconomico=69,
            tabAtencionCliente=70,
            tabOportunidades=71,
            /// <summary>
            /// The values are consecutive from 0 to 72, so a member appended without a value after
            /// tabPedidos would become 73.
            /// </summary>
            tabPedidos = 72,
        }


        /// <summary>
        /// Block 76000–76009 with no Desconocido and no zero member. default(IdPestañasPrevCobros)
        /// matches no tab.
        /// </summary>
        public enum IdPestañasPrevCobros
        {
            /// <summary>
            /// The values are consecutive from 76000 to 76009, so the next free id is 76010. This
            /// block sits just below IdPestañasEconomico, which starts at 77000.
            /// </summary>
            tabNotas = 76000,
            tabOportunidades = 76001,
            tabFacturasOportunidad = 76002,
            tabPrevisionesCobroOportunidad = 76003,
            tabOtrosDatos = 76004,
            tabHistorialCliente = 76005,
            tabPerfil = 76006,
            tabContable = 76007,
            tabCliente = 76008,
            tbConceptos = 76009,
        }

        /// <summary>
        /// Block 800001 upward. default(IdPestañasOpor) is 0, which matches no member; Desconocido
        /// is -1.
        /// </summary>
        public enum IdPestañasOpor
        {
            /// <summary>
            /// Desconocido (-1) is the only member outside the 8000xx block, and it is also the
            /// only member that is not positive.
            /// </summary>
            Desconocido = -1,
            tabConceptos=800001,
            tabNotas=800002,
            tabNotas2=800003,
            tabNotas3=800004,
            tabNotas4=800005,
            tabNotas5=800006,
            tabNotas6=800007,
            tabUsuarios=800008,
            tabContactos=800009,
            tabOtrosDatos=800010,
            tabOtrosDatos2=800011,
            tabActuacion=800012,
            tabDocumentos=800013,
            tabContable=800014,
            tabFormaCobro=800015,
            /// <summary>
            /// The Description gives the display text "Datos de Uso" instead of the member name.
            /// </summary>
            [System.ComponentModel.Description("Datos de Uso")]
            tabDatosActualizacion=800016,
            tabTerceros=800017,
            tabFacturas=800018,
            tabPrevisiones=800019,
            tabTrabajadores=800020,
            tabAtencionCliente=800021,
            tabOporRelacionadas=800022,
            tabPerfil=800023,
            tabActuacionCliente=800024,
            tabOportunidades=800025,
            tabProveedores=800026,
            /// <summary>
            /// No explicit value, so it continues from tabProveedores: tabSaldosRecobros = 800027
            /// and tabResumenEconomico = 800028. Inserting a member before these shifts both.
            /// </summary>
            tabSaldosRecobros,
            tabResumenEconomico,
            /// <summary>
            /// tabDisenyo is pinned at 800029, right after the implicit tabResumenEconomico
            /// (800028). If a member were inserted among the implicit ones, tabResumenEconomico
            /// would become 800029 and share tabDisenyo's number, and the compiler would accept it.
            /// </summary>
            tabDisenyo = 800029,
            tabContactosOportunidad = 800030,
            tabDocumentacion = 800031,
            tabMasInformacion = 800032,
            /// <summary>
            /// The highest id is 800033, so the next free id is 800034.
            /// </summary>
            tabHistorial = 800033


        }

        /// <summary>
        /// Expedientes = 0, Clientes = 1 by position.
        /// </summary>
        public enum TipoEntidadAgenda
        {
            /// <summary>
            /// default(TipoEntidadAgenda) is Expedientes (0). An unset value therefore reads as
            /// Expedientes, not Clientes.
            /// </summary>
            Expedientes,
            Clientes
        }


        /// <summary>
        /// Cliente = 0, Oportunidad = 1 and Tarea = 2 by position, but Expediente is pinned to 99.
        /// A member added after Tarea becomes 3; one added after Expediente becomes 100.
        /// </summary>
        public enum TipoEntidadAltaRapida
        {
            /// <summary>
            /// default(TipoEntidadAltaRapida) is Cliente (0). Casting 3 to this type gives a number
            /// with no member, since the values go 0, 1, 2 and then 99.
            /// </summary>
            Cliente,
            Oportunidad,
            Tarea,
            Expediente=99
        }


        /// <summary>
        /// Block 1000001–1000027. Each Description repeats the member name, so renaming a member
        /// without its attribute makes the two differ. default(IdPestañasActu) is 0, which is not a
        /// member.
        /// </summary>
        public enum IdPestañasActu
        {            
            /// <summary>
            /// Desconocido (-1) has no Description attribute, so a Description lookup on it finds
            /// none. Every other member's text equals its name, from tabClientes (1000001) to
            /// tabPerfil (1000027). The next free id is 1000028.
            /// </summary>
            Desconocido=-1,
            [System.ComponentModel.Description("tabClientes")]
            tabClientes=1000001,
            [System.ComponentModel.Description("tabAdjuntos")]
            tabAdjuntos=1000002,
            [System.ComponentModel.Description("tabOportunidad")]
            tabOportunidad=1000003,
            [System.ComponentModel.Description("tabOtrosDatos")]
            tabOtrosDatos=1000004,
            [System.ComponentModel.Description("tabOtrosDatos2")]
            tabOtrosDatos2=1000005,
            [System.ComponentModel.Description("tabOtrosDatos3")]
            tabOtrosDatos3=1000006,
            [System.ComponentModel.Description("tabCostes")]
            tabCostes=1000007,
            [System.ComponentModel.Description("tabContactos")]
            tabContactos=1000008,
            [System.ComponentModel.Description("tabConceptos")]
            tabConceptos=1000009,
            [System.ComponentModel.Description("tabAlumnos")]
            tabAlumnos=1000010,
            [System.ComponentModel.Description("tabPacientes")]
            tabPacientes=1000011,
            [System.ComponentModel.Description("tabTerceros")]
            tabTerceros=1000012,
            [System.ComponentModel.Description("tabPlazos")]
            tabPlazos=1000013,
            [System.ComponentModel.Description("tabExpRelacionados")]
            tabExpRelacionados=1000014,
            [System.ComponentModel.Description("tabPerso1")]
            tabPerso1=1000015,
            [System.ComponentModel.Description("tabEnviosAutomaticos")]
            tabEnviosAutomaticos=1000016,
            [System.ComponentModel.Description("tabRecordatorios")]
            tabRecordatorios=1000017,
            [System.ComponentModel.Description("tabValoraciones")]
            tabValoraciones=1000018,
            [System.ComponentModel.Description("tabNotas1")]
            tabNotas1=1000019,
            [System.ComponentModel.Description("tabNotas2")]
            tabNotas2=1000020,
            [System.ComponentModel.Description("tabNotas3")]
            tabNotas3=1000021,
            [System.ComponentModel.Description("tabNotas4")]
            tabNotas4=1000022,
            [System.ComponentModel.Description("tabNotas5")]
            tabNotas5=1000023,
            [System.ComponentModel.Description("tabNotas6")]
            tabNotas6=1000024,
            [System.ComponentModel.Description("tabAudiometria")]
            tabAudiometria = 1000025,
            [System.ComponentModel.Description("tabDatosGenerales")]
            tabDatosGenerales=1000026,
            [System.ComponentModel.Description("tabPerfil")]
            tabPerfil=1000027,

        }

        /// <summary>
        /// Block 750001–750010 with no Desconocido. default(IdPestañasFact) matches no tab.
        /// </summary>
        public enum IdPestañasFact
        {
            /// <summary>
            /// NumFactura and NumNuevaFactura continue the block as 750011 and 750012. The numbers
            /// actually in use therefore run from 750001 to 750012, and the next free id is 750013.
            /// </summary>
            tabConceptos=750001,
            tabNotas=750002,
            tabPrevCobro=750003,
            tabFormaCobro=750004,
            tabOtrosDatos=750005,
            tabDocRel=750006,
            tabContable=750007,
            tabPagos=750008,
            tabOporVinculada=750009,
            tabOportunidades=750010,
            NumFactura=750011,
            NumNuevaFactura=750012
        }

        /// <summary>
        /// Block 77000–77015. The first member is 77000 itself, unlike the x00001 starts of the
        /// larger blocks.
        /// </summary>
        public enum IdPestañasEconomico
        {
            /// <summary>
            /// The values are consecutive from 77000 to 77015, so the next free id is 77016. Names
            /// such as tabFacturas and tabResumenEconomico carry different numbers in the other tab
            /// enums.
            /// </summary>
            tabCobros = 77000,
            tabFacturas = 77001,
            tabProformas = 77002,
            tabPresupuestos = 77003,
            tabPedidos = 77004,
            tabOrdenesTrabajo = 77005,
            tabAlbaranes = 77006,
            tabPrevias = 77007,
            tabPrevias1 = 77008,
            tabPrevias2 = 77009,
            tabPrevias3 = 77010,
            tabPendientes = 77011,
            tabSaldos = 77012,
            tabResumenEconomico = 77013,
            tabComisiones = 77014,
            tabSaldosRecobrosEconomico = 77015
        }


        /// <summary>
        /// default(tipoApp) is escritorio (0).
        /// </summary>
        public enum tipoApp
        {
            /// <summary>
            /// The values are escritorio = 0, web = 1 and cloud = 2 by position. Inserting a member
            /// before cloud would renumber cloud.
            /// </summary>
            escritorio,
            web,
            cloud
        }
    }
}
