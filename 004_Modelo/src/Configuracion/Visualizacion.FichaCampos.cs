/*
 * Defines the fixed catalogue behind the client card: which data fields and which indicators
 * exist, how each is labelled and typed, and how indicators are grouped. Two enums give every
 * field and indicator a numeric identifier. datosGenerales and indicadores map those identifiers
 * to CampoFicha and IndicadorFicha descriptors, built once when the class is initialised. The
 * lists at the end pick subsets of IndicadoresFicha: by the client types named trabajadores and
 * mutuas, by theme (económicos, historial, expedientes, CRM interno), and for the formación
 * version. NUMEXPABIERTOS and NUMEXP depend on ObtenerConfiguracion.versionPrograma and must be
 * initialised before indicadores reads them.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlTypes;
using System.Data.Sql;
using System.Data.SqlClient;
using Modelo.Entidades;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;

namespace Modelo.Configuracion
{
    /*La visualizacion tendrá la primera variable del diccionario o sublistas las marcas por defecto, que siempre tienen que estar y sus atributos fijos, 
     como el orden, etc. Luego se cargarán las marcas que tiene en BD cada usuario, y al cargarse, de mostraran las que tienen, y el resto del diccionario, 
     para que pueda añadirlas
     Cada actualización de la visualización de cada cliente llamará a un método de actualización de marcas por defecto para añadir las nuevas pero no sobreescribirá lo que tiene
     */


    public static partial class Visualizacion{
        public static partial class VisualizacionFicha {
            /// <summary>
            /// Read once, when the class is first initialised. If versionPrograma equals
            /// CRMformacion the label is "Cursos abiertos", otherwise "Expedientes abiertos", and a
            /// later change of versionPrograma does not update it. It must stay above indicadores:
            /// static initialisers in a file run in textual order, and indicadores passes this
            /// value into the numexpedientesabiertos entry. Declared below it, that entry would
            /// receive null.
            /// </summary>
            public static string NUMEXPABIERTOS = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMformacion ? "Cursos abiertos" : "Expedientes abiertos";
            /// <summary>
            /// Same rule as the line above, giving "Cursos" or "Expedientes" as the numExpedientes
            /// label; it too must be initialised before indicadores.
            /// </summary>
            public static string NUMEXP = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMformacion ? "Cursos" : "Expedientes";


            #region Creacion del diccionario visualizacion de la ficha cliente contacto
            //La primera variable define el tipo enum del campo y el segundo la marca con sus atributos. Si un campo no está en el diccionario o no se carga de la BD, no se muestra
            //El enum especifica los identificadores de los campos visibles, el resto de atributos están fijos en el diccionario
            public enum CamposFicha
            {
                /// <summary>
                /// The numbers are the field identifiers; declaration order plays no part. For
                /// example, codigo is 200000 but is listed third. Members can be rearranged without
                /// effect, but changing a value changes the identifier that field carries.
                /// </summary>
                snombrecli = 200001,
                snifcli = 200002,
                codigo = 200000,
                sdomiciliocli = 200009,
                spoblacioncli = 200010,
                scodpostalcli = 200011,
                sprovinciacli = 200012,
                sNombrePais = 200020,
                Nacionalidad = 200013,
                fechanacimiento = 200021,
                edad = 200022,
                /// <summary>
                /// meses and dpto sit in the 202xxx block, apart from the 2000xx values of the
                /// other general fields, yet both have entries in datosGenerales.
                /// </summary>
                meses = 202024,
                email = 200003,
                stelefonocli = 200004,
                telefono2 = 200005,
                telefono3 = 200006,
                smovilcli = 200008,
                sfaxcli = 200007,
                estadoCli = 200015,
                fechaalta = 200016,
                fechaBaja = 200017,
                backcolor = 200024,
                snombreclicomercial = 200019,
                tipofichero = 200018,
                honohora = 200025,
                costehora = 200026,
                CodSubUSu = 200014,
                honohora2 = 200027,
                especialidad = 200029,
                numcolegiado = 200028,
                naturjuridica = 200030,
                dpto = 202025,
                pagweb = 200023,
                /// <summary>
                /// In datosGenerales, foto is the only field typed TipoCampo.undefined.
                /// </summary>
                foto = 200031,
                idcentros = 200032,
                idIntranetArbolNivelFicha = 200033,
                /// <summary>
                /// From here to the end of the enum, the 201xxx and 203xxx members have no entry in
                /// datosGenerales, so under the rule stated above they are not shown through that
                /// dictionary. An indexer lookup on one of them throws KeyNotFoundException.
                /// </summary>
                cliDepartamento = 201010,
                cliRefExterna = 203001,
                cliContacto = 203002,
                cliEmail1 = 203003,
                cliEmail2 = 203004,
                gestorcuadRendimiento = 203005,
                cliLinkedin = 203006,
                indicaalsaTraDeuso = 203007,
                cliDocPdteFirma = 203008,
                cliTieneCobrosPdte = 203009,
                cliLoginDA = 203010,
                cliComent = 203011,
                cliNumCliPasaporte = 201000,
                cliDocumentoIdentidadAlternativo = 201003,
                gestorcuadPuntuacion = 203014,
                gestorcuadContacContratado = 203015,
                gestorcuadContacOfrecimCompr = 203016
        }


            //El enum especifica los identificadores de los indicadores, el resto de atributos están fijos en el diccionario
            public enum IndicadoresFicha // Rango de 299000 a 299049
        {
                /// <summary>
                /// Values run from 299000 to 299039 with gaps (299012, 299016 to 299018, 299027,
                /// 299028 and 299030 to 299032 are unused), and then from 299200 to 299204.
                /// </summary>
                numActuaciones = 299000,
                numActRetrasadas = 299001,
                diasSinAct = 299002,
                dormidoHistorial = 299003,
                totalFacturacion = 299004,
                totalCobrado = 299005,
                saldoPendiente = 299006,
                saldoVencidoNoCobrado = 299007,
                diasMorosidad = 299008,
                diasUltimoCobro = 299009,
                fechaProximoCobro = 299010,
                dormidoEconomico = 299011,
                /// <summary>
                /// totalTratamientos, totalCobrosTratamientos, saldoTratamientos and
                /// totalCobrosMutua are the entries in indicadores that pass
                /// ObtenerConfiguracion.version.CRModontólogos as their sixth argument.
                /// </summary>
                totalTratamientos = 299013,
                totalCobrosTratamientos = 299014,
                saldoTratamientos = 299015,
                totalCobrosMutua = 299029,
                /// <summary>
                /// totalCosteAct, totalBeneficio, totalCosteExp and totalCobradoExp appear in
                /// indicadoresEconomicos but have no entry in indicadores.
                /// </summary>
                totalCosteAct = 299021,
                totalBeneficio = 299020,
                totalCosteExp = 299022,
                tiempoAct = 299019,
                totalCobradoExp = 299023,
                /// <summary>
                /// diasActivo is the only member of indiDisponiblesTrabajadores and also appears in
                /// indiDisponiblesMutuas and indicadoresFormacion.
                /// </summary>
                diasActivo = 299024,
                numExpedientes = 299025,
                numexpedientesabiertos = 299026,
                totalBaseImponible = 299033,
                importeTarifa = 299034,
                importeRenovacionUlt = 299035,
                TRtiempoReal = 299036,
                /// <summary>
                /// matriculas, numCursosInteresado and numCursosBaja pass
                /// ObtenerConfiguracion.version.CRMformacion in indicadores and appear in no list
                /// except indicadoresFormacion.
                /// </summary>
                matriculas = 299037,
                numCursosInteresado = 299038,
                numCursosBaja = 299039,
                /// <summary>
                /// No entry in indicadores and no list in this file uses any member of the 299200
                /// block.
                /// </summary>
                NumeroHorasTimeReportingFacturadas = 299200,
                ClienteNecesitaRepresentanteLegal = 299201,
                ClienteTieneRepComer = 299202,
                Factus_Import = 299203,
                /// <summary>
                /// C# allows the ü in this identifier, and Enum.ToString and Enum.Parse use that
                /// exact spelling.
                /// </summary>
                AntigüedadRelación = 299204
        }

            /// <summary>
            /// Fixed attributes of each general field, keyed by its CamposFicha identifier, 36
            /// entries in all. The first 23 pass five arguments: the fourth rises by one from 0 for
            /// Nombre to 22 for Centro, and the flag is true except for naturjuridica and
            /// idcentros. The remaining 13 pass only the label, the TipoCampo and one number. The
            /// third argument is 2 for Nombre, Dirección, Correo Electrónico, Página Web and Nombre
            /// Comercial, and 1 elsewhere. A duplicate key here would make type initialisation
            /// fail, since the initialiser calls Add.
            /// </summary>
            public static Dictionary<CamposFicha, CampoFicha> datosGenerales=new Dictionary<CamposFicha,CampoFicha>
            {
                {CamposFicha.snombrecli,new CampoFicha("Nombre", TipoCampo.texto,2,0,true)},
                {CamposFicha.snifcli,new CampoFicha("NIF/CIF", TipoCampo.NIF,1,1,true)},
                {CamposFicha.codigo,new CampoFicha("Número", TipoCampo.texto,1,2,true)},
                {CamposFicha.sdomiciliocli,new CampoFicha("Dirección", TipoCampo.texto,2,3,true)},
                {CamposFicha.spoblacioncli,new CampoFicha("Población", TipoCampo.combo,1,4,true)},
                {CamposFicha.scodpostalcli,new CampoFicha("Código Postal", TipoCampo.texto,1,5,true)},
                {CamposFicha.sprovinciacli,new CampoFicha("Provincia", TipoCampo.combo,1,6,true)},
                {CamposFicha.fechanacimiento,new CampoFicha("Fecha de Nacimiento", TipoCampo.fecha,1,7,true)},
                {CamposFicha.edad,new CampoFicha("Edad", TipoCampo.texto,1,8,true)},
                {CamposFicha.meses,new CampoFicha("Edad (Meses)", TipoCampo.texto,1,9,true)},
                {CamposFicha.email,new CampoFicha("Correo Electrónico", TipoCampo.texto,2,10,true)},
                {CamposFicha.stelefonocli,new CampoFicha("Teléfono 1", TipoCampo.texto,1,11,true)},
                {CamposFicha.telefono2,new CampoFicha("Teléfono 2", TipoCampo.texto,1,12,true)},
                {CamposFicha.smovilcli,new CampoFicha("Móvil", TipoCampo.texto,1,13,true)},
                {CamposFicha.sfaxcli,new CampoFicha("Fax", TipoCampo.texto,1,14,true)},
                {CamposFicha.tipofichero,new CampoFicha("Tipo Cliente", TipoCampo.combo,1,15,true)},
                {CamposFicha.estadoCli,new CampoFicha("Estado", TipoCampo.combo,1,16,true)},
                {CamposFicha.fechaalta,new CampoFicha("Fecha Alta Cliente", TipoCampo.fecha,1,17,true)},
                {CamposFicha.fechaBaja,new CampoFicha("Fecha Baja Cliente", TipoCampo.fecha,1,18,true)},
                {CamposFicha.naturjuridica,new CampoFicha("Naturaleza Jurídica", TipoCampo.combo,1,19,false)},
                {CamposFicha.foto,new CampoFicha("Foto", TipoCampo.undefined,1,20,true)},
                {CamposFicha.pagweb,new CampoFicha("Página Web", TipoCampo.url,2,21,true)},
                {CamposFicha.idcentros,new CampoFicha("Centro", TipoCampo.texto,1,22,false)},
                {CamposFicha.sNombrePais,new CampoFicha("País", TipoCampo.combo,1)},
                {CamposFicha.snombreclicomercial,new CampoFicha("Nombre Comercial", TipoCampo.texto,2)},
                {CamposFicha.telefono3,new CampoFicha("Teléfono 3", TipoCampo.texto,1)},
                {CamposFicha.backcolor,new CampoFicha("Color", TipoCampo.color,1)},
                {CamposFicha.Nacionalidad,new CampoFicha("Nacionalidad", TipoCampo.combo,1)},
                {CamposFicha.honohora,new CampoFicha("Honorario/Hora", TipoCampo.texto,1)},
                {CamposFicha.costehora,new CampoFicha("Coste/Hora", TipoCampo.texto,1)},
                {CamposFicha.honohora2,new CampoFicha("Honorario/Hora 2", TipoCampo.texto,1)},
                {CamposFicha.CodSubUSu,new CampoFicha("Usuario", TipoCampo.texto,1)},
                {CamposFicha.especialidad,new CampoFicha("Especialidad", TipoCampo.texto,1)},
                {CamposFicha.numcolegiado,new CampoFicha("Núm. Colegiado", TipoCampo.texto,1)},
                {CamposFicha.idIntranetArbolNivelFicha,new CampoFicha("Nivel Documentación Acceso Cliente", TipoCampo.combo,1)},
                {CamposFicha.dpto,new CampoFicha("Departamento", TipoCampo.combo,1)},
            };
            

            /// <summary>
            /// Each entry holds a label, Coloreado, Unidades, an integer, a flag, an optional
            /// program version and a tooltip. The integer is -1 except for four entries: diasSinAct
            /// 0, numActRetrasadas 1, saldoPendiente 2 and totalFacturacion 4. The flag is true
            /// only for diasSinAct, numActRetrasadas, tiempoAct, totalFacturacion, totalCobrado and
            /// TRtiempoReal. Tooltips keep brace tokens such as {ConfigTipocliente},
            /// {ConfigFechas}, {MarcaDiasEconomico} and {MarcaDiasHistorial} exactly as written;
            /// nothing in this class replaces them.
            /// </summary>
            public static Dictionary<IndicadoresFicha,IndicadorFicha> indicadores=new Dictionary<IndicadoresFicha,IndicadorFicha>
            {
                { IndicadoresFicha.diasSinAct, new IndicadorFicha("Días sin actuaciones", Coloreado.VariableNegativo, Unidades.Dias,0,true,null,"Nº de días sin actuaciones realizadas \r\nen el {ConfigTipocliente}") },
                { IndicadoresFicha.numActRetrasadas, new IndicadorFicha("Actuaciones atrasadas", Coloreado.VariableNegativo, Unidades.Numero,1,true,null,"Nº de actuaciones del {ConfigTipocliente} con fecha de actuación anterior a hoy") },
                { IndicadoresFicha.tiempoAct, new IndicadorFicha("Tiempo act. realizadas", Coloreado.Gris, Unidades.Horas,-1,true,null,"Tiempo total de las actuaciones realizadas\r\ndel {ConfigTipocliente} {ConfigFechas}") },
                { IndicadoresFicha.totalFacturacion, new IndicadorFicha("Total facturado", Coloreado.Gris, Unidades.Euros,4,true,null,"Importe total de las facturas \r\ndel {ConfigTipocliente} y sus expedientes\r\n{ConfigFechas}") },
                { IndicadoresFicha.totalCobrado, new IndicadorFicha("Total cobrado", Coloreado.Gris, Unidades.Euros,-1,true,null,"Importe total cobrado en el {ConfigTipocliente} y sus expedientes {ConfigFechas}") },
                { IndicadoresFicha.totalBaseImponible, new IndicadorFicha("Total facturado (b.i)", Coloreado.Gris, Unidades.Euros,-1,false,null,"base imponible de las facturas del {ConfigTipocliente} y sus expedientes {ConfigFechas}") },
                { IndicadoresFicha.diasMorosidad, new IndicadorFicha("Días morosidad", Coloreado.VariableNegativo, Unidades.Dias,-1,false,null,"Nº de días de retraso de un cobro vencido") },
                { IndicadoresFicha.diasUltimoCobro, new IndicadorFicha("Días último cobro", Coloreado.Gris, Unidades.Dias,-1,false,null,"Fecha de vencimiento\r\ndel cobro más cercano") },
                { IndicadoresFicha.dormidoEconomico, new IndicadorFicha("Dormido económico", Coloreado.VariableNegativo, Unidades.SiNo,-1,false,null,"Indica que no hay entradas económicas\r\nen el {ConfigTipocliente}  \r\nen los últimos {MarcaDiasEconomico} días") },
                { IndicadoresFicha.dormidoHistorial, new IndicadorFicha("Dormido historial", Coloreado.VariableNegativo, Unidades.SiNo,-1,false,null,"Indica que no hay actuaciones\r\nen el {ConfigTipocliente} en los últimos {MarcaDiasHistorial} días") },
                { IndicadoresFicha.saldoVencidoNoCobrado, new IndicadorFicha("Saldo vencido", Coloreado.VariableNegativo, Unidades.Euros,-1,false,null,"Importe total de las previsiones de cobro \r\npendientes del {ConfigTipocliente} y sus expedientes\r\ncon fecha de vencimiento anterior a hoy")},
                { IndicadoresFicha.numActuaciones, new IndicadorFicha("Actuaciones realizadas", Coloreado.Gris, Unidades.Numero,-1,false,null,"Nº de actuaciones realizadas del {ConfigTipocliente} {ConfigFechas}") },
                { IndicadoresFicha.saldoPendiente, new IndicadorFicha("Saldo pendiente", Coloreado.VariableNegativo, Unidades.Euros,2,false,null,"Importe total de las previsiones de cobro pendientes\r\ndel {ConfigTipocliente} y sus expedientes") },
                { IndicadoresFicha.fechaProximoCobro, new IndicadorFicha("Fecha próximo cobro", Coloreado.VariablePositivo, Unidades.Fecha,-1,false,null,"Fecha de vencimiento del cobro pendiente más próximo") },
                { IndicadoresFicha.totalTratamientos, new IndicadorFicha("Total tratamientos", Coloreado.Gris, Unidades.Euros,-1,false,ObtenerConfiguracion.version.CRModontólogos,"Importe total de los tratamientos, con marca de saldo, del paciente ") },
                { IndicadoresFicha.saldoTratamientos, new IndicadorFicha("Total saldo paciente", Coloreado.VariablePositivo, Unidades.Euros,-1,false,ObtenerConfiguracion.version.CRModontólogos,"Se calcula sumando \"total cobros tratatamientos\" \r\nmás \"total cobrado aseguradora\" menos \"total tratamientos\" ") },
                { IndicadoresFicha.totalCobrosMutua, new IndicadorFicha("Total cobros aseguradora", Coloreado.Gris, Unidades.Euros,-1,false,ObtenerConfiguracion.version.CRModontólogos, "Importe total de los cobros a la aseguradora, con marca de saldo, del paciente") },
                { IndicadoresFicha.diasActivo, new IndicadorFicha("Antigüedad", Coloreado.Gris, Unidades.Dias,-1,false,null,"Nº de días desde la fecha de alta del {ConfigTipocliente} hasta hoy") },
                { IndicadoresFicha.numexpedientesabiertos, new IndicadorFicha(NUMEXPABIERTOS, Coloreado.Gris, Unidades.Numero,-1,false,null,"Nº total de expedientes \r\nabiertos del {ConfigTipocliente}") },
                { IndicadoresFicha.numExpedientes, new IndicadorFicha(NUMEXP, Coloreado.Gris, Unidades.Numero,-1,false,null,"Nº total de expedientes del {ConfigTipocliente}") },
                { IndicadoresFicha.totalCobrosTratamientos, new IndicadorFicha("Total cobros tratamientos", Coloreado.Gris, Unidades.Euros,-1,false,ObtenerConfiguracion.version.CRModontólogos,"Importe total de los cobros, con marca de saldo, del paciente") },
                { IndicadoresFicha.importeTarifa, new IndicadorFicha("Importe Tarifa", Coloreado.Gris, Unidades.Euros, -1,false,null,"Importe resultante del cálculo que relaciona los productos contratados en el Perfil con la bbdd de Honorarios predefinidos") },
                { IndicadoresFicha.importeRenovacionUlt, new IndicadorFicha("Importe Renovación Último", Coloreado.Gris, Unidades.Euros, -1,false,null,"“Importe Venta de la última oportunidad con tipo Renovación y etapa Cerrada. Venta/Cerrada. Venta adelantada/Cerrada. Venta Administración/Cerrada. Venta bonificada")},
                { IndicadoresFicha.TRtiempoReal, new IndicadorFicha("Tiempo real (TR)", Coloreado.Gris, Unidades.Horas,-1,true,null,"Suma del tiempo de las actuaciones de tipo Time Report sobre el cliente") },
                { IndicadoresFicha.matriculas, new IndicadorFicha("Matriculado", Coloreado.Gris, Unidades.Numero,-1,false,ObtenerConfiguracion.version.CRMformacion,"Nº de cursos abiertos en los que el alumno está matriculado") },
                { IndicadoresFicha.numCursosInteresado, new IndicadorFicha("Interesado", Coloreado.Gris, Unidades.Numero,-1,false,ObtenerConfiguracion.version.CRMformacion,"Nº de cursos abiertos en los que el alumno está interesado") },
                { IndicadoresFicha.numCursosBaja, new IndicadorFicha("Baja", Coloreado.Gris, Unidades.Numero,-1,false,ObtenerConfiguracion.version.CRMformacion,"Nº de cursos abiertos en los que el alumno está de baja") }
            };


            #region Indicadores disponibles para los tipos de cliente
            //los indicadores disponibles para los trabajadores
            public static List<IndicadoresFicha> indiDisponiblesTrabajadores = new List<IndicadoresFicha>() { IndicadoresFicha.diasActivo };
            //los indicadores disponibles para las mutuas
            public static List<IndicadoresFicha> indiDisponiblesMutuas = new List<IndicadoresFicha>() { IndicadoresFicha.diasActivo, IndicadoresFicha.totalFacturacion, IndicadoresFicha.totalCobrado, IndicadoresFicha.saldoVencidoNoCobrado, IndicadoresFicha.saldoPendiente, IndicadoresFicha.dormidoEconomico, IndicadoresFicha.fechaProximoCobro };
            #endregion
            //para la lista marcas globales
            public static List<IndicadoresFicha> indicadoresEconomicos = new List<IndicadoresFicha>() { IndicadoresFicha.totalBeneficio, IndicadoresFicha.totalFacturacion, IndicadoresFicha.diasMorosidad, IndicadoresFicha.diasUltimoCobro, IndicadoresFicha.dormidoEconomico, IndicadoresFicha.saldoPendiente, IndicadoresFicha.saldoVencidoNoCobrado, IndicadoresFicha.totalCobrado, IndicadoresFicha.totalCosteAct, IndicadoresFicha.totalCosteExp, IndicadoresFicha.fechaProximoCobro, IndicadoresFicha.totalTratamientos, IndicadoresFicha.totalCobradoExp, IndicadoresFicha.saldoTratamientos, IndicadoresFicha.totalCobrosMutua, IndicadoresFicha.totalBaseImponible };
            /// <summary>
            /// All five members have entries in indicadores, so indexer lookups over this list
            /// succeed. By contrast, indicadoresEconomicos holds four keys that indicadores lacks.
            /// </summary>
            public static List<IndicadoresFicha> indicadoresHistorial = new List<IndicadoresFicha>() { IndicadoresFicha.diasSinAct, IndicadoresFicha.numActRetrasadas, IndicadoresFicha.dormidoHistorial, IndicadoresFicha.numActuaciones, IndicadoresFicha.tiempoAct };
            /// <summary>
            /// Both members take their labels from NUMEXPABIERTOS and NUMEXP, so this group reads
            /// as cursos or expedientes according to versionPrograma when the class was
            /// initialised.
            /// </summary>
            public static List<IndicadoresFicha> indicadoresExpedientes = new List<IndicadoresFicha>() { IndicadoresFicha.numexpedientesabiertos, IndicadoresFicha.numExpedientes };
            /// <summary>
            /// Both entries pass null as version and false as flag in indicadores. Their tooltips
            /// refer to the Perfil and to renovación opportunities and carry no brace tokens.
            /// </summary>
            public static List<IndicadoresFicha> indicadoresCRMInterno = new List<IndicadoresFicha>() { IndicadoresFicha.importeTarifa,IndicadoresFicha.importeRenovacionUlt };

            /// <summary>
            /// Indicator set for the formación version. It mixes activity, history, collection and
            /// course indicators, and every member has an entry in indicadores.
            /// </summary>
            public static List<IndicadoresFicha> indicadoresFormacion = new List<IndicadoresFicha>() { IndicadoresFicha.diasActivo, IndicadoresFicha.numExpedientes, IndicadoresFicha.numActuaciones,
                    IndicadoresFicha.tiempoAct, IndicadoresFicha.dormidoHistorial, IndicadoresFicha.diasSinAct, IndicadoresFicha.numActRetrasadas, IndicadoresFicha.numActuaciones,
                IndicadoresFicha.totalCobrado, IndicadoresFicha.saldoPendiente, IndicadoresFicha.saldoVencidoNoCobrado, IndicadoresFicha.diasMorosidad,
                    IndicadoresFicha.diasUltimoCobro, IndicadoresFicha.fechaProximoCobro, IndicadoresFicha.dormidoEconomico,IndicadoresFicha.totalFacturacion,IndicadoresFicha.diasUltimoCobro
                    ,IndicadoresFicha.matriculas,IndicadoresFicha.numCursosInteresado,IndicadoresFicha.numCursosBaja

            };
            #endregion
        }
    }



}
