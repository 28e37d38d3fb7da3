/*
 * Defines the numeric identifiers that the display configuration uses for panels, indicator
 * colouring modes and the fields of clients, indicators, activities, agenda, opportunities,
 * expedientes and invoices, all as enums nested in the static partial class Visualizacion. Some
 * enums build their members from other enums' members, so IdCamposComunes and
 * VisualizacionCamposAltaRapida.CamposAltaRapida carry the same integer values as members of
 * IdCamposExp, IdCampos and IdCamposOpor and change with them. VisualizacionCamposAltaRapida pairs
 * a subset of those ids with CampoFicha descriptors in a shared static dictionary. Its
 * CargarEtiquetas method fetches a label table through ServicioComun and stores it in
 * VisualizacionFichaOportunidad.cacheetiexcel. It then overwrites, in place, the labels of four
 * date and time entries, so the dictionary holds its built-in texts until that call runs.
 */
using DevExpress.XtraEditors.Repository;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        /// <summary>
        /// IDs de los paneles a mostrar en la presentación de datos y orden de los mismos
        /// </summary>
        public enum IdPaneles
        {
            /// <summary>
            /// Values are grouped in numeric blocks: 1000–1130 for dashboard, ficha and tab panels,
            /// 1400–1503 for invoice, opportunity and economic panels, 1601–1650 for list panels,
            /// then 1701–1704, 1800–1801, 1900, 2000–2300 and 2400–2404. The int value is the
            /// identity, so renumbering a member changes which panel any stored or compared number
            /// refers to. No member has value 0, so default(IdPaneles) has no name and prints as
            /// "0".
            /// </summary>
            dashboardFicha = 1000,
            dashboardOtrosDatos = 1010,
            dashboardIndicadores = 1020,
            dashboardHistorial = 1030,
            dashboardPerfil = 1040,
            PerfilDatos = 1041,
            camposficha = 1050,
            /// <summary>
            /// Menu_Clientes (1053) is declared ahead of camposFichaWeb (1051) and tituloFichaWeb
            /// (1052), so declaration order and numeric order differ here; sorting these ids by
            /// value puts it after both.
            /// </summary>
            Menu_Clientes = 1053,
            camposFichaWeb = 1051,
            tituloFichaWeb = 1052,
            indicadoresFicha = 1060,
            camposFichaExp = 1070,
            camposFichaWebExp = 1071,
            tituloFichaWebExp = 1072,
            camposFichaPersonalizadosExp = 1073,
            camposResumenPersonalizadosExp = 1074,
            indicadoresFichaExp = 1080,
            pestañasClientes = 1090,
            pestañasOportunidades = 1100,
            pestañasAtencionCliente = 1101,
            pestañasPedidos = 1102,
            pestañasActuaciones = 1110,
            pestañasExpedientes = 1120,
            pestañasTratamientos = 1130,
            pestañasArticulos = 1131,
            /// <summary>
            /// camposFactura opens the 1400 block; IndicadoresFacturaRecibida is 1403, so 1402 has
            /// no member.
            /// </summary>
            camposFactura = 1400,
            IndicadoresFacturaEmitida = 1401,
            IndicadoresFacturaRecibida = 1403,
            pestañasFacturas = 1404,
            camposFichaOportunidad = 1405,
            pestañasPrevcobros = 1500,
            camposDatosClienteOportunidad = 1501,
            pestañasEconomicoCli = 1502,
            pestañasEconomicoExp = 1503,
            historial = 1601,
            oportunidades = 1602,
            cuentas = 1603,
            obligaciones = 1604,
            vencimientos = 1605,
            previsionCobros = 1606,
            pIAS = 1607,
            cobroMutuas = 1608,
            rentabilidadClientes = 1609,
            rentabilidadExpedientes = 1610,
            rentabilidadTrabajadores = 1611,
            medicacion = 1612,
            stock = 1613,
            cobrosPólizas = 1614,
            camas = 1615,
            proyectos = 1616,
            tratamientos = 1617,
            controlPeticiones = 1618,
            controlesMedicos = 1619,
            controlStock = 1620,
            ventas = 1621,
            facturas = 1622,
            proformas = 1625,
            albaranes = 1626,
            pedidos = 1627,
            presupuestos = 1628,
            ordenesTrabajo = 1629,
            controlPotenciales = 1630,
            controlClientes = 1631,
            controlExpedientes = 1632,
            controlServiciosArticulos = 1633,
            controlBonos_2 = 1634,
            controlProveedores = 1635,
            controlCompras = 1636,
            controlCorreos = 1637,
            controlPacientes = 1638,
            controlAlumnos = 1639,
            timeReport = 1640,
            controlTrabajadores = 1641,
            terceros = 1642,
            mutuas = 1643,
            compañias = 1644,
            voluntarios = 1645,
            controlFinanciadores = 1646,
            tutores = 1647,
            valoraciones = 1648,
            facturasRecibidas = 1649,
            atencionCliente = 1650,
            frmListaActuaciones = 1701,
            pnlPestañaDocumentacion = 1702,
            frmAgenda = 1703,
            ACTIVIDADES__MTO_ = 1704,
            camposAgenda = 1800,
            indicadoresAgenda = 1801,
            camposAltaRapida = 1900,
            pnlHistorial = 2000,
            formulariosClientes = 2100,
            pnlCobros = 2200,
            pnlFacturas = 2300,
            /// <summary>
            /// These three are aliases, not new panels: ExpDatosgenerales is 1070,
            /// PANELES_EXPEDIENTES is 1080 and panelDatosPersonalizadosExpediente is 1073. Because
            /// each shares a value with an earlier member, ToString on that value may return either
            /// name, and a switch cannot have a case label for both.
            /// </summary>
            ExpDatosgenerales = camposFichaExp,
            PANELES_EXPEDIENTES = indicadoresFichaExp,
            panelDatosPersonalizadosExpediente = camposFichaPersonalizadosExp,
            /// <summary>
            /// Final block, 2400–2404, numbered above every other panel id.
            /// </summary>
            P_PEST_CLI_PERFIL = 2400,
            COMUN_ARTICULO_FICHA = 2401,
            FILTROSDATOSGENERALES = 2402,
            OficinaContable_PnlDatosGenerales = 2403,
            ExpedientesPaginaDatosGenerales = 2404
        }


        /// <summary>
        /// Enumeración para identificar si un indicador se deber coloreas según su valor (No Colorear; Colorear con Rojo cuando Valor es Negativo y el resto en Gris; Colorear en Verde cuando el Valor es Positivo y el resto gris o colorear según el valor bien en verde o rojo.
        /// </summary>
        public enum Coloreado
        {
            /// <summary>
            /// The first six members have no explicit values, so they are numbered 0 to 5 in
            /// declaration order: Gris 0, Rojo 1, Verde 2, VariableNegativo 3, VariablePositivo 4,
            /// Negro 5. Inserting or reordering one of them shifts every later value. Gris being 0
            /// also makes it the value of default(Coloreado) and of any unset field of this type.
            /// </summary>
            Gris,
            Rojo,
            Verde, 
            VariableNegativo, 
            VariablePositivo,
            Negro,
            /// <summary>
            /// Everything below is an alias of one of the six base values, and only the value
            /// counts: Nunca, Ninguno, PrimerosColores, NO, NoColoreado and SinColorear equal Gris
            /// (0), Nocivos is 1, Saludables is 2, SiempreVariable is 3, SiempreNegro and
            /// ClaseSiNegXxxVerdRoji are 4 (VariablePositivo) and SiempreGrisClaro is 5 (Negro),
            /// whatever the name suggests. With seven names on 0, converting the value back to text
            /// may give any of them, so compare values rather than names.
            /// </summary>
            Nunca = Gris,
            Nocivos = Rojo,
            Saludables = Verde,
            SiempreVariable = VariableNegativo,
            SiempreNegro = VariablePositivo,
            SiempreGrisClaro = Negro,
            Ninguno = Gris,
            ClaseSiNegXxxVerdRoji = VariablePositivo,
            PrimerosColores = Gris,
            NO = Gris,
            NoColoreado = Gris,
            SinColorear = Gris
        }


        /// <summary>
        /// IDs de los campos a mostrar en la presentación de datos
        /// </summary>
        public enum IdCampos
        {
            /// <summary>
            /// Desconocido (-1), with None as its alias, is the only negative id; no member has 0,
            /// so default(IdCampos) is an unnamed value distinct from Desconocido.
            /// </summary>
            Desconocido = -1,
            None = Desconocido,

            /// <summary>
            /// CLIENTES
            /// </summary>
            cliCodigo = 200000,
            cliNombre = 200001,
            cliNif = 200002,
            cliCorreo = 200003,
            cliTelefono1 = 200004,
            cliTelefono2 = 200005,
            cliTelefono3 = 200006,
            cliFax = 200007,
            cliMovil = 200008,
            cliDomicilio = 200009,
            cliPoblacion = 200010,
            cliCodPostal = 200011,
            cliProvincia = 200012,
            cliNacionalidad = 200013,
            cliUsuario = 200014,
            cliEstado = 200015,
            cliFechaAlta = 200016,
            cliFechaBaja = 200017,
            cliTipo = 200018,
            cliNombreComercial = 200019,
            cliPais = 200020,
            cliFechaNacimiento = 200021,
            cliEdad = 200022,
            cliWeb = 200023,
            cliColor = 200024,
            cliHonoTipoExp = 200025,
			cliCosteHora = 200026,
            cliHonohora2 = 200027,
            cliNumColegiado = 200028,
            cliEspecialidad = 200029,
            cliNaturalezaJuridica = 200030,
            cliFoto = 200031,
            /// <summary>
            /// idcentros and idnivelIntranetFicha continue the 2000xx sequence without the cli
            /// prefix; IdCamposExp has its own idcentros with a different value (600031), so the
            /// enum type decides which one is meant.
            /// </summary>
            idcentros = 200032,
            idnivelIntranetFicha = 200033,
            cliTextoAlerta = 200034,
            /// <summary>
            /// cliCodigoContacto leaves the 2000xx block and takes 600032, the same number as
            /// IdCamposExp.expContacto; once reduced to int the two cannot be told apart, so code
            /// holding only the number must also know which enum it came from.
            /// </summary>
            cliCodigoContacto = 600032,
            /// <summary>
            /// codcliotro takes its value from IdPestañaExpedientes.CLIOTROS through an int cast,
            /// so it follows that member if it is renumbered; the cast is needed because members of
            /// different enum types do not convert implicitly.
            /// </summary>
            codcliotro = (int)IdPestañaExpedientes.CLIOTROS,
            /// <summary>
            /// Second client block, 201000–201029, with no member at 201002.
            /// </summary>
            cliPasaporte = 201000,
            cliOrigen = 201001,
            cliNie = 201003,
            cliZona = 201004,
            cliSector = 201005,
            cliCampoFecha1 = 201006,
            cliCampoLibre1 = 201007,
            cliEmpresa = 201008,
            cliCampoLibre2 = 201009,
            cliDepartamento = 201010,
            cliCampofecha3 = 201011,
            cliCampoLibre3 = 201012,
            cliCargo = 201013,
            cliCampoFecha4 = 201014,
            cliCampoLibre5 = 201015,
            cliNumEmpleados = 201016,
            cliCampoFecha5 = 201017,
            cliFechaPermiso = 201018,
            cliCampoFecha9 = 201019,
            cliCampo21 = 201020,
            cliCampo22 = 201021,
            cliCampoFecha11 = 201022,
            cliCampo23 = 201023,
            cliCampoFecha12 = 201024,
            cliCampo24 = 201025,
            cliCampoFecha13 = 201026,
            cliTarjetaResidencia = 201027,
            cliCampoFecha2 = 201028,
            cliCampoFecha10 = 201029,

            /// <summary>
            /// Third client block, 202001–202025. The numbers do not follow the digits in the names
            /// (cliCampo7 is 202005, cliCampo5 is 202010), so map these fields by value, never by
            /// parsing the name.
            /// </summary>
            cliCampo1 = 202001,
            cliCampo2 = 202002,
            cliCampo3 = 202003,
            cliCampo4 = 202004,
            cliCampo7 = 202005,
            cliCampo8 = 202006,
            cliCampo9 = 202007,
            cliCampo10 = 202008,
            cliCampo6 = 202009,
            cliCampo5 = 202010,
            cliPerso88 = 202011,
            cliPerso85 = 202012,
            cliPerso86 = 202013,
            cliPerso87 = 202014,
            cliPerso83 = 202015,
            cliPerso84 = 202016,
            /// <summary>
            /// cliCampofecha1, cliCampofecha2 and cliCampofecha4 differ from cliCampoFecha1
            /// (201006), cliCampoFecha2 (201028) and cliCampoFecha4 (201014) only in letter case,
            /// yet carry different values; only case-sensitive name matching, which is what
            /// Enum.Parse does by default, tells them apart.
            /// </summary>
            cliCampofecha1 = 202017,
            cliCampofecha2 = 202018,
            cliCampofecha4 = 202019,
            cliPersofecha2 = 202020,
            cliPersofecha3 = 202021,
            cliPersofecha4 = 202022,
            cliPersofecha5 = 202023,
            cliEdadMeses = 202024,
            cliDpto = 202025,            
            /// <summary>
            /// INDICADORES
            /// </summary>

            indiActuRealizadas = 299000,
            /// <summary>
            /// Client indicators run from indiActuRealizadas at 299000 to indiNumCursosBaja at
            /// 299039 without gaps, leaving 299040–299099 with no member below the usage block.
            /// </summary>
            indiActuRetrasadas = 299001,
            indiDiasSinActu = 299002,
            indiDormidoHistorial = 299003,
            indiFacturacion = 299004,
            indiTotalCobrado = 299005,
            indiSaldoPendiente = 299006,
            indiSaldoVencidoNoCobrado = 299007,
            indiDiasDeMorosidad = 299008,
            indiDiasDesdeUltimoCobro = 299009,
            indiFechaProximoCobro = 299010,
            indiDormidoEconomico = 299011,
            indiUltimaActualizacion = 299012,
            indiTotalTratamientos = 299013,
            indiTotalCobrosTratamientos = 299014,
            indiSaldoTratamientos = 299015,
            indiperCancelada = 299016,
            indiActCanceladas = 299017,
            indiTotalCobrosMutuaTratamentos = 299018,
            indiTiempoAct = 299019,
            indiTotalBeneficio = 299020,
            indiTotalCosteAct = 299021,
            indiTotalCosteExp = 299022,
            indiTotalCobradoExp = 299023,
            indiDiasActivo = 299024,
            indiNumExpedientes = 299025,
            indiNumExpedientesAbiertos = 299026,
            inditotalFacturacionExp = 299027,
            indisaldoVencidoNoCobradoExp = 299028,
            indiTotalCobrosMutuaTratamientos = 299029,
            indiTotalFacturacion = 299030,
            indiDiasMorosidad = 299031,
            inditotalCobrosMutua = 299032,
            indiTotalBaseImponible = 299033,
            indiimporteTarifa = 299034,
            indiimporteRenovacionUlt = 299035,
            indTRtiempoReal = 299036,
            indiNumCursosMatriculado = 299037,
            indiNumCursosInteresado = 299038,
            indiNumCursosBaja = 299039,

            /// <summary>
            /// INDICADORES BLOQUE DE USO
            /// </summary>
            indiDatosUso = 299100,
            /// <summary>
            /// indiDatosUso (299100) heads the usage block, and its sub-items follow at
            /// 299101–299106.
            /// </summary>
            indiDatosUsoAcceso = 299101,
            indiDatosUsoCorreo = 299102,
            indiDatosUsoArchivo = 299103,
            indiDatosUsoFichas = 299104,
            indiDatosUsoHistorial = 299105,
            indiDatosUsoEconomico = 299106,
            /// <summary>
            /// CAMPOS COMPLEMENTARIOS
            /// </summary>
            campoPerfil1 = 500001,
            /// <summary>
            /// Complementary profile fields map directly to 500001–500045, so campoPerfilN equals
            /// 500000 + N; for example campoPerfil12 is 500012.
            /// </summary>
            campoPerfil2 = 500002,
            campoPerfil3 = 500003,
            campoPerfil4 = 500004,
            campoPerfil5 = 500005,
            campoPerfil6 = 500006,
            campoPerfil7 = 500007,
            campoPerfil8 = 500008,
            campoPerfil9 = 500009,
            campoPerfil10 = 500010,
            campoPerfil11 = 500011,
            campoPerfil12 = 500012,
            campoPerfil13 = 500013,
            campoPerfil14 = 500014,
            campoPerfil15 = 500015,
            campoPerfil16 = 500016,
            campoPerfil17 = 500017,
            campoPerfil18 = 500018,
            campoPerfil19 = 500019,
            campoPerfil20 = 500020,
            campoPerfil21 = 500021,
            campoPerfil22 = 500022,
            campoPerfil23 = 500023,
            campoPerfil24 = 500024,
            campoPerfil25 = 500025,
            campoPerfil26 = 500026,
            campoPerfil27 = 500027,
            campoPerfil28 = 500028,
            campoPerfil29 = 500029,
            campoPerfil30 = 500030,
            campoPerfil31 = 500031,
            campoPerfil32 = 500032,
            campoPerfil33 = 500033,
            campoPerfil34 = 500034,
            campoPerfil35 = 500035,
            campoPerfil36 = 500036,
            campoPerfil37 = 500037,
            campoPerfil38 = 500038,
            campoPerfil39 = 500039,
            campoPerfil40 = 500040,
            campoPerfil41 = 500041,
            campoPerfil42 = 500042,
            campoPerfil43 = 500043,
            campoPerfil44 = 500044,
            campoPerfil45 = 500045,
            /// <summary>
            /// persoCampo (1,000,000,000) and pestDinam (1,100,000,000) lie far above every other
            /// id and still fit in the int underlying type, whose maximum is 2,147,483,647.
            /// </summary>
            persoCampo = 1000000000,
            pestDinam = 1100000000,


        }


        /// <summary>
        /// IDs de los campos de las Actuaciones a mostrar en la presentación de datos
        /// </summary>
        public enum IdCamposActuacion
        {
            /// <summary>
            /// Activity field ids run consecutively from 1200001 to 1200016; the member tiempo here
            /// (1200008) is a separate id from IdCamposOpor.tiempo (1100030).
            /// </summary>
            sactuacion = 1200001,
            tipo = 1200002,
            tipoactu = 1200003,
            fechaaltar = 1200004,
            dfechaact = 1200005,
            horainiact = 1200006,
            horafinact = 1200007,
            tiempo = 1200008,
            tiempoprevisto = 1200009,
            subusu = 1200010,
            sdescripcion2 = 1200011,
            precio = 1200012,
            fase = 1200013,
            codjuzga = 1200014,
            dfechaavi = 1200015,
            thoraavi = 1200016,

        }


        /// <summary>
        /// IDs de los campos de las AGENDA a mostrar en la presentación de datos
        /// </summary>
        public enum IdCamposAgenda
        {
            /// <summary>
            /// Agenda field ids run consecutively from 1300001 to 1300013.
            /// </summary>
            clifoto = 1300001,
            codmutua = 1300002,
            codcontacto = 1300003,
            idcentrosCli = 1300004,
            codabocon = 1300005,
            codprocon = 1300006,
            codcolitiga = 1300007,
            sdirArq = 1300008,
            spobArq = 1300009,
            smuniArq = 1300010,
            scpArq = 1300011,
            sprovArq = 1300012,
            spaisArq = 1300013
        }



        /// <summary>
        /// IDs de los campos OPORTUNIDADES a mostrar en la presentación de datos
        /// </summary>
        public enum IdCamposOpor
        {
            /// <summary>
            /// Opportunity field ids start at 1100000 with oporFechaAlta and run consecutively
            /// through oporTiempoPrev at 1100037.
            /// </summary>
            oporFechaAlta = 1100000,
            oporHoraOpor = 1100001,
            oporReferencia = 1100002,
            oporDescripcion = 1100003,
            oporCampo7 = 1100004,
            oporTipo = 1100005,
            oporFuente = 1100006,
            oporCampo17 = 1100007,
            oporUsuario = 1100008,
            oporCampo18 = 1100009,
            oporUsuarioApoyo = 1100010,
            /// <summary>
            /// oporCampoFecha1 (1100011) is the id that CamposAltaRapida exposes as
            /// FechaPresupuesto, paired with oporHoraPresupuesto (1100012) as HoraPresupuesto.
            /// </summary>
            oporCampoFecha1 = 1100011,
            oporHoraPresupuesto = 1100012,            
            oporFechaSeguimiento = 1100013,
            oporHoraSeguimiento = 1100014,
            oporEstado = 1100015,
            oporEtapa = 1100016,
            oporFechaCierre = 1100017,
            oporHoraCierre = 1100018,
            oporUnidades = 1100019,
            oporDcto = 1100020,
            oporImportePrevisto = 1100021,
            oporImporteVenta = 1100022,
            oporImpagado = 1100023,
            oporProbabilidad = 1100024,
            oporCampoBDLibre1 = 1100025,
            oporPorIva = 1100026,
            oporEconomico = 1100027,
            oporColor = 1100028,
            oporCreadoPor = 1100029,
            tiempo = 1100030,
            oporFechaProximaActu = 1100031,
            oporHoraProximaActu = 1100032,
            oporNumOpor = 1100033,
            oporNumTarea = 1100034,
            oporFechaIniPrev=1100035,
            oporFechaFinPrev=1100036,
            oporTiempoPrev=1100037,
            oporSumTiempoTR=110038,
            oporDesviacionTiempo=110039,
            oporTiempoPendiente=110040,
            oporOrdenPrioridad=110041,
            oporPorProgreso = 110042,
            puntos = 110044,
            serie = 110045,
            clase = 110046,
            sprint = 110047,
            /// <summary>
            /// icodcliRelacionado through saldoRecobros take 1100048–1100052.
            /// </summary>
            icodcliRelacionado = 1100048,
            oporNumPedido = 1100049,
            entradasRecobros = 1100050,
            salidasRecobros = 1100051,
            saldoRecobros = 1100052
        }



        /// <summary>
        /// IDs de los campos de los Expedientes a mostrar en la presentación de datos
        /// </summary>
        public enum IdCamposExp
        {
            /// <summary>
            /// Expediente field ids 600001–600048 run consecutively; custom fields start at 600501,
            /// typed personalised fields at 600800 and indicators at 601001.
            /// </summary>
            expNumero = 600001,
            expAño = 600002,
            expFechaAlta = 600003,
            expUsuario = 600004,
            expDescripcion = 600005,
            expTipoExpediente = 600006,
            expTipoAsunto = 600007,
            expTipoProcedi = 600008,
            expRefPropia = 600009,
            expRefExpediente = 600010,
            expCuantiaP = 600011,
            expIntereses = 600012,
            expCostas = 600013,
            expCuantiaTotal = 600014,
            expIndet = 600015,
            expEstado = 600016,
            expFechacierre = 600017,
            expRefHistórica = 600018,
            expColor = 600019,
            expWeb = 600020,
            expClientePrincipal = 600021,
            expContrarioPrincipal = 600022,
            expProcuradorPropioPrincipal = 600023,
            expJuzgadoPrincipal = 600024,
            expAbogadoContrarioPrincipal = 600025,
            expNIG = 600026,
            expNumAutos = 600027,
            expAbogadoPropioPrincipal = 600028,
            expUltActuFechaAct = 600029,
            expUltActu = 600030,
            idcentros = 600031,
            expContacto = 600032,
            expNumAsunto = 600033,
            expRefProcurador = 600034,
            expTiempo = 600035,
            expInteresesReconocidos = 600036,
            expCuantiareconocida = 600037,
            expCuantiaTotalreconocida = 600038,
            expEmpDireccion=600039,
            expEmpPoblacion=600040,
            expFaseproc=600041,
            expfencargo=600042,
            expfvisado=600043,
            expflicencia=600044,
            expfcomienzo=600045,
            expffinal=600046,
            expfcierre=600047,
            expcostefinArq=600048,



            /// <summary>
            /// expCampo21–expCampo34 take 600501–600514 and expCampoFecha13–expCampoFecha19
            /// continue at 600515–600521, so the number does not follow the name's digits:
            /// expCampo21 is 600501 and expCampoFecha13 is 600515.
            /// </summary>
            expCampo21= 600501,
            expCampo22= 600502,
            expCampo23= 600503,
            expCampo24= 600504,
            expCampo25= 600505,
            expCampo26= 600506,
            expCampo27= 600507,
            expCampo28= 600508,
            expCampo29= 600509,
            expCampo30= 600510,
            expCampo31= 600511,
            expCampo32= 600512,
            expCampo33= 600513,
            expCampo34= 600514,
            expCampoFecha13= 600515,
            expCampoFecha14= 600516,
            expCampoFecha15= 600517,
            expCampoFecha16= 600518,
            expCampoFecha17= 600519,
            expCampoFecha18= 600520,
            expCampoFecha19= 600521,

            /// <summary>
            /// Personalised typed fields take 600800–600809, seven plain ones then three date ones,
            /// followed by the two course fields at 600810 and 600811.
            /// </summary>
            expPersoCampotipo1=600800,
            expPersoCampotipo2=600801,
            expPersoCampotipo3=600802,
            expPersoCampotipo4=600803,
            expPersoCampotipo5=600804,
            expPersoCampotipo6=600805,
            expPersoCampotipo7=600806,
            expPersoCampoFechaTipo1 = 600807,
            expPersoCampoFechaTipo2 = 600808,
            expPersoCampoFechaTipo3 = 600809,

            expPersodiasCurso=600810,
            expPersohorasCurso=600811,

            /// <summary>
            /// INDICADORES
            /// </summary>
            indiDiasAbierto =601001,
            /// <summary>
            /// Expediente indicators run from indiDiasAbierto at 601001 to indiTotalSuplidos at
            /// 601054 without gaps.
            /// </summary>
            indiDiasSinAct = 601002,
            indiDormidoHistorial = 601003,
            indiDormidoEconomico = 601004,
            indiTotalFacturacion = 601005,
            indiTotalCobrado = 601006,
            indiTotalCosteAct = 601007,
            indiSaldoPendiente = 601008,
            indiSaldoVencidoNoCobrado = 601009,
            indiBeneficio = 601010,
            indiPorcentajeBeneficio = 601011,
            indiFechaProximoCobro = 601012,
            indiDiasMorosidad = 601013,
            indiTotalProvSolicitadasPdtes=601014,
            indiNumActuacionesRetrasadas = 601015,
            indiNumActuaciones = 601016,
            indiTiempoAct = 601017,
            indiNumActVencPend=601018,
            indiNumActPrioPend=601019,
            indiNumExpRel=601020,
            indiClasesPendientes = 601021,
            indiCobrosNoGenerados = 601022,
            indiMatriculas = 601023,
            indiReservas = 601024,
            indiPlazasDisponibles = 601025,
            indiPlazasOcupadas = 601026,
            indiFechaProximaClase = 601027,
            indiHoraProximaClase = 601028,
            indiDiasUltimoCobro = 601029,
            indiInteresados = 601030,
            indiBajas = 601031,
            indiPendientescambio = 601032,
            indiMatriculadosfincurso = 601033,
            indiSaldovarios = 601034,
            indiPreciototal=601035,
            indiPrecioTotalRealiz = 601036,
            indiTiempoPrevisto = 601037,
            indiTiempoActTodas = 601038,
            indiCobrosproforma=601039,
            indiSaldofinal=601040,
            indiFecha =601041,
            indiFechaUltimaActuacion = 601042,
            indiDescripcionultimaactu = 601043,
            indiFechaProximaActuacion= 601044,
            indiDescripcionproximaactu = 601045,
            indiTotalBaseImponible=601046,
            indiOcupacion = 601047,
            indiOcupacionPorc = 601048,
            indiTiempoActHorario = 601049,
            /// <summary>
            /// indiSaldoFinal (601050) and indiSaldofinal (601040) differ only in letter case, as
            /// do indidiasultimocobro (601052) and indiDiasUltimoCobro (601029); each pair carries
            /// two distinct ids, so a case-insensitive lookup by name can land on either one.
            /// </summary>
            indiSaldoFinal = 601050,
            indiporFasesCompl = 601051,
            indidiasultimocobro=601052,
            indiTotalProvSolicitadas = 601053,
            indiTotalSuplidos = 601054

        }

        /// <summary>
        /// Fields shared across entity kinds, expressed with the expediente ids: campoFechaAlta is
        /// 600003, campoEstado 600016 and campoFechaCierre 600017. Because the values are borrowed,
        /// converting through int keeps the meaning, e.g.
        /// (IdCamposExp)(int)IdCamposComunes.campoEstado is expEstado.
        /// </summary>
        public enum IdCamposComunes
        {
            campoFechaAlta = IdCamposExp.expFechaAlta,
            campoEstado = IdCamposExp.expEstado,
            campoFechaCierre = IdCamposExp.expFechacierre
        }



        /// <summary>
        /// IDs de los campos de las FACTURAS a mostrar en la presentación de datos
        /// </summary>
        public enum IdCamposFactura
        {
            /// <summary>
            /// Each invoice field carries a DescriptionAttribute with its display text, read by
            /// reflection on the member's field; the fields take 700001–700023. factDescripcion and
            /// factDescripOpor both carry "Descripción", so a lookup from text back to member
            /// cannot tell them apart.
            /// </summary>
            [Description("Fecha")]
            factFecha = 700001,
            [Description("Serie")]
            factSerie = 700002,
            [Description("Número")]
            factNumero = 700003,
            [Description("Nombre")]
            factNombre = 700004,
            [Description("NIF")]
            factNif = 700005,
            [Description("Usuario")]
            factUsuario = 700006,
            [Description("% Descuento")]
            factDescuento = 700007,
            [Description("Dirección")]
            factDomicilio = 700008,
            [Description("Cod. Postal")]
            factCodPostal = 700009,
            [Description("Población")]
            factPoblacion = 700010,
            [Description("Provincia")]
            factProvincia = 700011,
            [Description("% IVA")]
            factIVA = 700012,
            [Description("% IRPF")]
            factIRPF = 700013,
            [Description("Ref. Factura")]
            factRefFactura = 700014,
            [Description("Ref. Factura Abonada")]
            factRefAbonada = 700015,
            [Description("Ref. Fecha Abonada")]
            factFechaAbonada = 700016,
            [Description("Número de Documento")]
            factNumDoc = 700017,
            [Description("Descripción")]
            factDescripcion = 700018,
            [Description("Concepto")]
            factConcepto = 700019,
            [Description("Centro")]
            factCentro = 700020,
            [Description("Color")]
            factColor = 700021,
            [Description("Descripción")]
            factDescripOpor = 700022,
            [Description("Estado")]
            factEstado = 700023,
            

            /// <summary>
            /// INDICADORES
            /// </summary>

            [Description("Total Factura")]
            indiTotal = 701001,
            /// <summary>
            /// Invoice indicators take 701001–701007 and keep one description per member, with
            /// indiTotal heading the block at 701001.
            /// </summary>
            [Description("Total Cobrado")]
            indiCobrado = 701002,
            [Description("Total Pendiente")]
            indiPendiente = 701003,
            [Description("Total Vencido")]
            indiVencido= 701004,
            [Description("Fecha de Vencimiento")]
            indiFechaVenc = 701005,
            [Description("Total Pagado")]
            indiPagado = 701006,
            [Description("Total Base Imponible")]
            indiBaseImp = 701007
        }

        public partial class VisualizacionCamposAltaRapida
        {
            /// <summary>
            /// Quick-entry fields reuse the client and opportunity ids through int casts, so Correo
            /// is 200003, Telefono1 200004, Movil 200008, Etapa 1100016 and FechaPresupuesto
            /// 1100011 (oporCampoFecha1). A value converts back to its source enum by casting
            /// through int, e.g. (IdCamposOpor)(int)CamposAltaRapida.Etapa is oporEtapa.
            /// </summary>
            public enum CamposAltaRapida
            { 
                Correo= (int)IdCampos.cliCorreo,
                Telefono1= (int)IdCampos.cliTelefono1,
                Movil= (int)IdCampos.cliMovil,
                Etapa = (int)IdCamposOpor.oporEtapa,
                FechaSeguimiento=(int)IdCamposOpor.oporFechaSeguimiento,
                HoraSeguimiento=(int)IdCamposOpor.oporHoraSeguimiento,
                FechaPresupuesto=(int)IdCamposOpor.oporCampoFecha1,
                HoraPresupuesto=(int)IdCamposOpor.oporHoraPresupuesto,
                FechaCierre=(int)IdCamposOpor.oporFechaCierre,
                HoraCierre=(int)IdCamposOpor.oporHoraCierre,
                Progreso=(int)IdCamposOpor.oporPorProgreso
            }
            /// <summary>
            /// Five opportunity-side fields: Etapa, FechaSeguimiento, HoraSeguimiento,
            /// FechaPresupuesto and HoraPresupuesto; the three contact fields and FechaCierre,
            /// HoraCierre and Progreso are left out. It is a public static mutable list shared by
            /// all callers, so any Add or Remove is seen by every later reader.
            /// </summary>
            public static List<CamposAltaRapida> CamposOportunidad = new List<CamposAltaRapida>
            {
                CamposAltaRapida.Etapa,
                CamposAltaRapida.FechaSeguimiento,
                CamposAltaRapida.HoraSeguimiento,
                CamposAltaRapida.FechaPresupuesto,
                CamposAltaRapida.HoraPresupuesto
            };
            /// <summary>
            /// Catalogue of eight quick-entry fields keyed by CamposAltaRapida, each built with a
            /// display text such as "Fecha Seguimiento" and a TipoCampo: texto for the three
            /// contact fields, combo for Etapa, fecha and tiempo for the date and hour pairs.
            /// FechaCierre, HoraCierre and Progreso have no entry, so indexing with them throws
            /// KeyNotFoundException. The CampoFicha objects are shared, and CargarEtiquetas
            /// rewrites their etiqueta in place.
            /// </summary>
            public static Dictionary<CamposAltaRapida, CampoFicha> DatosGenerales = new Dictionary<CamposAltaRapida, CampoFicha>
            {
                {CamposAltaRapida.Correo, new CampoFicha("Correo",TipoCampo.texto,8,1,true)},
                {CamposAltaRapida.Telefono1, new CampoFicha("Telefono 1",TipoCampo.texto,8,2,false)},
                {CamposAltaRapida.Movil, new CampoFicha("Movil",TipoCampo.texto,8,3,false)},
                {CamposAltaRapida.Etapa, new CampoFicha("Etapa",TipoCampo.combo,8,4,true)},
                {CamposAltaRapida.FechaSeguimiento, new CampoFicha("Fecha Seguimiento",TipoCampo.fecha,5,5,true)},
                {CamposAltaRapida.HoraSeguimiento, new CampoFicha("Hora Seguimiento",TipoCampo.tiempo,3,6,true)},
                {CamposAltaRapida.FechaPresupuesto, new CampoFicha("Fecha Presupuesto",TipoCampo.fecha,5,7,false)},
                {CamposAltaRapida.HoraPresupuesto, new CampoFicha("Hora Presupuesto",TipoCampo.tiempo,3,8,false)}
            };
            /// <summary>
            /// Loads the label table for the opportunity form and applies it to the four date and
            /// time entries of DatosGenerales. _instancia is passed through unchanged. tipo selects
            /// the source: exactly "1" gives "oporcliserv", and anything else, including null or
            /// "01", gives "oporcli". Correo, Telefono1, Movil and Etapa keep their labels.
            /// </summary>
            public static void CargarEtiquetas(string _instancia,string tipo)
            {
                // The fetched table replaces the static
                // VisualizacionFichaOportunidad.cacheetiexcel, so anything reading that field
                // afterwards sees the new table. It must be non-null and have string columns
                // "campo" and "etiqueta": AsEnumerable throws on a null table, and Field throws if
                // a column is missing or holds another type.
                VisualizacionFichaOportunidad.cacheetiexcel = ServicioComun.obtenerCamposEtiquetaExcel(_instancia, tipo=="1"?"oporcliserv":"oporcli");
                // DatosGenerales is public and mutable, so an entry may have been removed; this
                // guard skips it instead of throwing KeyNotFoundException.
                if(DatosGenerales.ContainsKey(CamposAltaRapida.FechaSeguimiento))
                {
                    // Takes the first row whose campo equals the member name under a
                    // current-culture, case-insensitive comparison, so a row with campo
                    // "fechaseguimiento" matches FechaSeguimiento. If no row matches, ?. yields
                    // null; if the matching row's etiqueta is DBNull, Field returns null. In both
                    // cases ?? keeps the existing label, which may come from an earlier call
                    // rather than the constructor.
                    DatosGenerales[CamposAltaRapida.FechaSeguimiento].etiqueta = VisualizacionFichaOportunidad.cacheetiexcel.AsEnumerable().FirstOrDefault(x => String.Equals(x.Field<String>("campo"), CamposAltaRapida.FechaSeguimiento.ToString(), StringComparison.CurrentCultureIgnoreCase))?.Field<String>("etiqueta") ?? DatosGenerales[CamposAltaRapida.FechaSeguimiento].etiqueta;                  
                }
                if (DatosGenerales.ContainsKey(CamposAltaRapida.HoraSeguimiento))
                {
                    // Same lookup for HoraSeguimiento; each block makes its own pass over the
                    // table, so one call does four linear scans.
                    DatosGenerales[CamposAltaRapida.HoraSeguimiento].etiqueta = VisualizacionFichaOportunidad.cacheetiexcel.AsEnumerable().FirstOrDefault(x => String.Equals(x.Field<String>("campo"), CamposAltaRapida.HoraSeguimiento.ToString(), StringComparison.CurrentCultureIgnoreCase))?.Field<String>("etiqueta") ?? DatosGenerales[CamposAltaRapida.HoraSeguimiento].etiqueta;                  
                }
                if (DatosGenerales.ContainsKey(CamposAltaRapida.FechaPresupuesto))
                {
                    // FechaPresupuesto is matched by its enum name, not by oporCampoFecha1, so the
                    // table row must be keyed "FechaPresupuesto" in any letter case.
                    DatosGenerales[CamposAltaRapida.FechaPresupuesto].etiqueta = VisualizacionFichaOportunidad.cacheetiexcel.AsEnumerable().FirstOrDefault(x => String.Equals(x.Field<String>("campo"), CamposAltaRapida.FechaPresupuesto.ToString(), StringComparison.CurrentCultureIgnoreCase))?.Field<String>("etiqueta") ?? DatosGenerales[CamposAltaRapida.FechaPresupuesto].etiqueta;                  
                }
                if (DatosGenerales.ContainsKey(CamposAltaRapida.HoraPresupuesto))
                {
                    // Last of the four refreshes. Nothing is reset beforehand, so a repeated call
                    // with a different tipo changes only the labels the new table provides.
                    DatosGenerales[CamposAltaRapida.HoraPresupuesto].etiqueta = VisualizacionFichaOportunidad.cacheetiexcel.AsEnumerable().FirstOrDefault(x => String.Equals(x.Field<String>("campo"), CamposAltaRapida.HoraPresupuesto.ToString(), StringComparison.CurrentCultureIgnoreCase))?.Field<String>("etiqueta") ?? DatosGenerales[CamposAltaRapida.HoraPresupuesto].etiqueta;                  
                }

            }

        }

    }
}
