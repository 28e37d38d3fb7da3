/*
 * Holds the shared constants, static lookup tables and enums of the partial GestorContextoSinCache
 * class, plus two helpers that choose indicator column names for a module. The integer arrays are
 * group id lists, and GestorCuadros reads IDGRUPOS_VISTA_DASHBOARD to build one dashboard entry
 * per TimeReport group. The two private helpers overwrite the instance lists indicadoresHistorial
 * and indicadoresTimeReport only for the modules they recognise. For any other module they leave
 * the previous value in place.
 */
using Modelo.Entidades;
using System.Collections.Generic;
using System.Web;
using Modelo.Entidades.Generic;

namespace Modelo.Gestor
{
    public partial class GestorContextoSinCache
    {

        /// <summary>
        /// Group id lists; readonly fixes only the array reference, so element values can still be
        /// changed by code holding the array, and the change is seen by every user of it.
        /// </summary>
        public static readonly int[] IDGRUPOS_TIMEREPORT_DATOS = {73, 76, 87, 93,};
        public static readonly int[] IDGRUPOS_TIMEREPORT_INFORMES = {88, 89, 90, 91,};
        /// <summary>
        /// GestorCuadros.AñadirElementosTimeReport walks these ids in order and looks each one up
        /// among the TimeReport groups; an id that does not match exactly one row is skipped.
        /// </summary>
        public static readonly int[] IDGRUPOS_VISTA_DASHBOARD = {88, 89, 90, 91,};


        /// <summary>
        /// Static, so one instance of each dictionary is shared by every GestorContextoSinCache
        /// object in the process, keyed by string.
        /// </summary>
        private static Dictionary<string, int> cacheEjercicios = new Dictionary<string, int>();
        private static Dictionary<string, Dictionary<int, string>> listaEmpresas = new Dictionary<string, Dictionary<int, string>>();
        /// <summary>
        /// Fixed set of 29 modules; the order of the initializer is the order of the array.
        /// </summary>
        private static readonly ModulosControl[] MODULOS_PESTAÑATODOS = { ModulosControl.ControlClientes, ModulosControl.ControlPacientes,
                                ModulosControl.ControlAlumnos, ModulosControl.ControlPotenciales, ModulosControl.ControlProveedores,  ModulosControl.ControlTrabajadores,
                                ModulosControl.Terceros, ModulosControl.ControlFinanciadores, ModulosControl.Mutuas, ModulosControl.Compañias,
                                ModulosControl.Voluntarios, ModulosControl.Tutores, ModulosControl.ControlExpedientes,  ModulosControl.ControlStock,
                                ModulosControl.FacturasRecibidas, ModulosControl.Facturas, ModulosControl.Proformas, ModulosControl.Pedidos, ModulosControl.Presupuestos,
                                ModulosControl.OrdenesTrabajo, ModulosControl.Albaranes, ModulosControl.Oportunidades, ModulosControl.AtencionCliente,
                                ModulosControl.Historial, ModulosControl.Obligaciones, ModulosControl.PrevisionCobros, ModulosControl.Compras, ModulosControl.Comisiones,
                                ModulosControl.Tratamientos};
        /// <summary>
        /// Holds a single element, default(ModulosControl), which is the enum member with value 0;
        /// GestorCuadros maps idtipogestor to idtipogestor - 1, so this corresponds to idtipogestor
        /// 1.
        /// </summary>
        private static readonly ModulosControl[] MODULOS_PESTAÑATR = { default(ModulosControl) };


        #region CONFIGURACION

        /// <summary>
        /// Configuration key strings; the string values, not the field names, are the identifiers.
        /// They are mutable static fields rather than const, so each is one shared value for the
        /// process.
        /// </summary>
        public static string VERSION_PROGRAMA = "VersionActual";
        public static string ULTIMA_ACTUALIZACION = "UltimaActualizacion";
        public static string CONFIGURACION_GENERAL = "config";
        public static string CONFIGURACION_PERSONAL = "DatosPersonales";
        public static string RANGO_COLORES = "RangoEdad";
        public static string CONSULTA_GENERAL = "ConsultaGeneral";
        public static string CONSULTA_PERSONAL = "ConsultaPersonal";
        public static string COLUMNA_CONFIG = "ColoumnaConfig";
        public static string FILTRO_CONFIG = "FiltroConfig";
        public static string FILTRO_CONFIG_PERSONAL = "FiltroConfigPersonal";
        public static string USER_DEFAULT_COLUMNA_CONFIG = "UserDefaultColumnasConfig";
        public static string SYSTEM_DEFAULT_COLUMNA_CONFIG = "SystemDefaultColumnasConfig";
        public static string SYSTEM_DEFAULT_OPORTUNIDADES = "OporDefecto";
        public static string TAB_ORDER = "TabOrder";
        public static string RANGO_STOCK = "RangoStock";
        public static string ULTIMA_ACTUALIZACION_INDICADORES = "UltimaActualizacionIndicadores";

        /// <summary>
        /// Keys for the personal group and the profile group and field; COLUMNA_COMBOVALORES names
        /// the column that holds combo values.
        /// </summary>
        public static string GRUPO_PERSO = "Perso";
        public static string GRUPO_PERFIL = "Perfil";
        public static string CAMPO_PERFIL = "CampoPerfil";
        public static string COLUMNA_COMBOVALORES = "valor";

        /// <summary>
        /// Static set shared by all instances in the process.
        /// </summary>
        private static HashSet<string> comprobado = new HashSet<string>();
        

        #region ENUMS

        /// <summary>
        /// Members take implicit values 0 to 9 in declaration order, so inserting a member
        /// renumbers every member after it.
        /// </summary>
        public enum ConfiguracionGlobal
        {
            DiasDormidoHistorial,
            DiasDormidoEconomico,
            DiasDormidoOportunidad,
            FechasIndicadoresDesde,
            FechasIndicadoresHasta,
            TiempoEsperaConsulta,
            COMUN_TXT_ETIQUETA_CONTACTOLEGAL_1,
            COMUN_TXT_ETIQUETA_ALTAEXP_SEGUNDOCONTACTOLEGAL_2,
            COMUN_TXT_ETIQUETA_CONTACTOCLIENTE,
            COMUN_TXT_ETIQUETA_ALTAEXP_SEGUNDOCONTACTOCLIENTE
        }

        /// <summary>
        /// Four query styles with implicit values 0 to 3.
        /// </summary>
        internal enum EEstiloConsultaPerfil
        {
            Case,
            Pivot,
            Marcas,
            Lateral
        }
        
        /// <summary>
        /// Explicit values 0 to 4, so reordering the members does not change their numbers.
        /// </summary>
        public enum origenScript
        {
            gestor = 0,
            gestorGeneral = 1,
            sugerencias = 2,
            sugerenciasGeneral = 3,
            cuadroMandos = 4
        }
        
        //Items del combo pestaña OPORTUNIDADES
        public enum pestanhasOpor
        {
            /// <summary>
            /// Explicit values 0 to 4 tie each member to a fixed combo position, independent of
            /// declaration order.
            /// </summary>
            oportunidadesAbiertas = 0,
            cierresDia = 1,
            presupuestosAbiertos = 2,
            ventas = 3,
            oportunidadesPerdidas = 4
        }

        #endregion

        /// <summary>
        /// For the six listed modules it replaces indicadoresHistorial with a new list of 14 column
        /// names; for any other module the field keeps whatever it held before and is not cleared.
        /// </summary>
        private void obtenerCamposIndicadoresHistorial(ModulosControl modulo)
        {
            if (modulo == ModulosControl.ControlClientes ||
                modulo == ModulosControl.ControlAlumnos ||
                modulo == ModulosControl.ControlPacientes ||
                modulo == ModulosControl.ControlPotenciales ||
                modulo == ModulosControl.ControlProveedores ||
                modulo == ModulosControl.ControlExpedientes)
                indicadoresHistorial = new List<string>()
                {
                    "tiempoact",
                    "tiempoacttodas",
                    "numtotalactuaciones",
                    "diassinact",
                    "dormidohistorial",
                    "numactuaciones",
                    "numactretrasadas",
                    "numactpriopend",
                    "preciototal",
                    "fpreciopresupuesto",
                    "difhoras",
                    "difpresupuesto",
                    "itiempopresupuesto",
                    "numactvencpend"
                };
        }


        /// <summary>
        /// Expedientes gets the "tr"-prefixed cost, margin and time columns and Historial gets only
        /// "tipohistotr"; any other module leaves indicadoresTimeReport unchanged.
        /// </summary>
        private void obtenerCamposIndicadoresTimeReport(ModulosControl modulo)
        {
            if (modulo == ModulosControl.ControlExpedientes)
                indicadoresTimeReport = new List<string>()
                {
                        "trtiemporeal",
                        "trmargenprevisto",
                        "trmargenreal",
                        "trdesvmargen",
                        "trpordesviomargen",
                        "trtiemporeal",
                        "trdesvtiempo",
                        "trcostereal",
                        "trdesvcoste",
                        "trprecioact",
                        "trdesvpresup",
                };
            else if (modulo == ModulosControl.Historial) indicadoresTimeReport = new List<string>()
            {
                    "tipohistotr",
            };
        }
        #endregion



    }
}
