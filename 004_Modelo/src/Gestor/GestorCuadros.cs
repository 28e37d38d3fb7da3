/*
 * Manages dashboards: it creates, updates and deletes gestorcuadro records through
 * ServicioGestorConsultas, lists the modules a dashboard can show, computes up to four indicator
 * values per consulta, exports reports, and finds or creates the expediente that holds dashboard
 * reports. For indicators, ObtenerValoresIndicadoresConsulta resolves the cached context and
 * group, works out the date window, loads the data with CargarDatos and hands it to
 * CargarValoresIndicadores. That method fills the four slots, reading saved dashboard ids first
 * when none is set. The static equivalenciaModuloGrupo is filled while listing modules and maps
 * each TimeReport display title to its group id. The expediente number and year live in two
 * contador entries that are read on lookup and written back whenever a new expediente is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using static Modelo.Factorias.Servicios;
using Modelo.Documentos.Office;
using Modelo.Logs;


namespace Modelo.Gestor
{
    public class GestorCuadros
    {
        private const string DESCRIPCION = "Informes Cuadro de Mandos";
        /// <summary>
        /// Matched exactly against the tipoexp column when looking up the expediente type, and used
        /// as the name when the type is created; changing it makes the next lookup miss and create
        /// a new type.
        /// </summary>
        private const string DESCRIPCIONTIPOEXP = "Cuadro de Mandos";
        /// <summary>
        /// Contador keys for the dashboard expediente number and year; they are always read and
        /// written as a pair.
        /// </summary>
        private static readonly string CAMPOINUMEXPCM = "inumexpCM";
        private static readonly string CAMPOIYEARCM = "iyearCM";
        private const string TITULO_INFORME_UNIFICADO = "Cuadro de mandos";

        /// <summary>
        /// Public static and mutable; it is only added to, by AñadirElementosTimeReport, which
        /// keeps the first group id seen for each title and never removes entries.
        /// </summary>
        public static Dictionary<string, int> equivalenciaModuloGrupo = new Dictionary<string, int>();        
        /// <summary>
        /// The code below handles four indicator slots per consulta, ColumnaIndicador1Dashboard to
        /// ColumnaIndicador4Dashboard.
        /// </summary>
        public static readonly int NUM_INDICADORES_MODULO = 4;

        /// <summary>
        /// New dashboards are private and placed after the operator's highest existing order, e.g.
        /// a maximum of 3 gives orden 4; the id returned by the insert is written back before the
        /// object is returned.
        /// </summary>
        public static gestorcuadro CrearCuadroMando(string instancia, string nombre, int codope)
        {
            var cuadro = new gestorcuadro
            {
                nombre = nombre,
                publico = false,
                codOpe = codope,
                orden = ServicioGestorConsultas.ObtenerOrdenMaximoCuadroMandos(instancia, codope) + 1
            };
            cuadro.id = ServicioGestorConsultas.crearCuadroMando(instancia, cuadro);
            return cuadro;

        }

        public static void ModificarCuadroMandos(string instancia, gestorcuadro cuadroMandos)
        {
            ServicioGestorConsultas.actualizarCuadroMando(instancia, cuadroMandos);
        }

        /// <summary>
        /// Removes the dashboard's consultas first and then the dashboard itself, so no consulta is
        /// left pointing at a deleted dashboard id.
        /// </summary>
        public static void EliminarCuadroMandos(string instancia, int idCuadroMandos)
        {
            ServicioGestorConsultas.EliminarConsultasCuadroMandos(instancia, idCuadroMandos);
            ServicioGestorConsultas.borrarCuadroMando(instancia, idCuadroMandos);
            
        }

        /// <summary>
        /// Uses today's date as the reference for the week of send intervals.
        /// </summary>
        public static List<InformesCuadroMandos.IntervalosEnvio> ObtenerDatosEnvioSemana(string instancia, int numEmpresa)
        {
            return ServicioGestorConsultas.ObtenerDatosEnvioSemana(instancia, numEmpresa, DateTime.Today);
        }

        /// <summary>
        /// Keys are ModulosControl values derived as idtipogestor - 1 (idtipogestor 5 gives enum
        /// value 4); titles have "Control de" removed and are trimmed, and a repeated idtipogestor
        /// overwrites the same key.
        /// </summary>
        public static Dictionary<int, string> ObtenerModulosDisponibles(string instancia, config config)
        {
            var retorno = new Dictionary<int, string>();
            var grupos = ServicioGestorConsultas.obtenerGrupos(instancia);
            foreach (System.Data.DataRow row in grupos.Rows)
            {
                var idgrupo = Convert.ToInt32(row["idtipogestor"]);
                var tipoGestor = (ModulosControl)(idgrupo - 1);
                if (ObtenerVisibilidadModuloCuadroMandos(config, tipoGestor))
                {
                    retorno[(int) tipoGestor] = tipoGestor.GetTitulo(tipoGestor.ToDescription()).Replace("Control de", "").Trim();
                }
            }

            return retorno;
        }

        /// <summary>
        /// Inverts the module map into title to module value, sorted by title; two modules with the
        /// same title collide and the later one wins.
        /// </summary>
        public static SortedDictionary<string, int> ObtenerModulosDisponiblesOrdenadosPorNombre(string instancia, config config)
        {
            var grupos = ObtenerModulosDisponibles(instancia, config);
            var retorno = new SortedDictionary<string, int>();
            // TimeReport is expanded first into one entry per dashboard group; that call removes
            // TimeReport from grupos, so the loop below does not add a plain TimeReport title.
            if (grupos.Keys.Contains((int) ModulosControl.TimeReport)) AñadirElementosTimeReport(instancia, retorno, grupos);
            
            foreach (var grupo in grupos)
            {
                retorno[grupo.Value] = grupo.Key;
            }

            return retorno;
        }

        /// <summary>
        /// Mutates both the result and the caller's grupos map. With a base title T and a group
        /// named G, the entry "T (G)" maps to the TimeReport enum value, and the group id is kept
        /// separately in equivalenciaModuloGrupo.
        /// </summary>
        private static void AñadirElementosTimeReport(string instancia, SortedDictionary<string, int> retorno, Dictionary<int, string> grupos)
        {
            var TITULO_BASES = ModulosControl.TimeReport.GetTitulo(ModulosControl.TimeReport.ToDescription()).Replace("Control de", "").Trim();
            var grupoTimeReport = ServicioGestorConsultas.obtenerGrupos(instancia, 40);
            foreach (var idGrupo in GestorContextoSinCache.IDGRUPOS_VISTA_DASHBOARD)
            {
                // DataTable.Select with the filter "idgrupo = N"; only an exact single match is
                // used.
                var row = grupoTimeReport.Select("idgrupo = " + idGrupo);
                if (row == null || row.Length != 1) continue;
                
                var nombreGrupo = (string)row[0]["nombre"];
                var TITULO_MOSTRAR = TITULO_BASES + " (" + nombreGrupo + ")";
                retorno[TITULO_MOSTRAR] = (int)ModulosControl.TimeReport;
                if (!equivalenciaModuloGrupo.ContainsKey(TITULO_MOSTRAR)) equivalenciaModuloGrupo.Add(TITULO_MOSTRAR, idGrupo);
            }
            grupos.Remove((int)ModulosControl.TimeReport);
        }

        /// <summary>
        /// Whitelist of 30 modules; only these defer to the configured visibility, and every other
        /// module is hidden regardless of configuration.
        /// </summary>
        private static bool ObtenerVisibilidadModuloCuadroMandos(config config, ModulosControl modulo)
        {
            switch (modulo)
            {
                case ModulosControl.Historial:
                case ModulosControl.Oportunidades:
                case ModulosControl.Cuentas:
                case ModulosControl.Obligaciones:
                case ModulosControl.PrevisionCobros:
                case ModulosControl.Proyectos:
                case ModulosControl.Tratamientos:
                case ModulosControl.Ventas:
                case ModulosControl.Facturas:
                case ModulosControl.Proformas:
                case ModulosControl.Albaranes:
                case ModulosControl.Pedidos:
                case ModulosControl.Presupuestos:
                case ModulosControl.ControlPotenciales:
                case ModulosControl.ControlClientes:
                case ModulosControl.ControlExpedientes:
                case ModulosControl.ControlProveedores:
                case ModulosControl.ControlPacientes:
                case ModulosControl.ControlAlumnos:
                case ModulosControl.TimeReport:
                case ModulosControl.ControlTrabajadores:
                case ModulosControl.Terceros:
                case ModulosControl.Mutuas:
                case ModulosControl.Compañias:
                case ModulosControl.Voluntarios:
                case ModulosControl.ControlFinanciadores:
                case ModulosControl.Tutores:
                case ModulosControl.Valoraciones:
                case ModulosControl.FacturasRecibidas:
                case ModulosControl.AtencionCliente:
                    return GestorContextoSinCache.obtenerVisibilidad(config, modulo);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A positive idgrupo on the consulta wins; otherwise the per-module cache is used, and -1
        /// signals that no group could be resolved.
        /// </summary>
        private static int ObtenerGrupoActual(consulta consulta, Dictionary<int, int> cacheModuloGrupo)
        {
            if (consulta.idgrupo != null && consulta.idgrupo > 0) return consulta.idgrupo.Value;

            return cacheModuloGrupo.ContainsKey(consulta.idtipogestor) ? cacheModuloGrupo[consulta.idtipogestor] : -1;
        }

        public static List<consulta> ObtenerConsultasCuadroMandos(string instancia, int idGestorCuadro)
        {
            return ServicioGestorConsultas.ObtenerConsultasCuadroMandos(instancia, idGestorCuadro);
        }

        public static List<consulta> ObtenerConsultasInformesCuadroMandos(string instancia, int idInforme)
        {
            var informes = ServicioGestorConsultas.ObtenerConsultasEnvioInformes(instancia, idInforme);

            // Makes one buscarConsulta call per envio entry and keeps their order.
            return informes.Select((informe) => ServicioGestorConsultas.buscarConsulta(instancia, informe.IdConsulta)).ToList();
        }

        public static System.Data.DataTable ObtenerTodosIndicadoresCuadroMandos(string instancia, int codOpe)
        {
            return ServicioGestorConsultas.ObtenerIndicadoresCuadroMandos(instancia, codOpe);
        }

        /// <summary>
        /// Returns silently, leaving IndicadoresCargados untouched, when no context is cached for
        /// the module or no group resolves; exceptions from CargarDatos or CargarResumenes
        /// propagate.
        /// </summary>
        public static void ObtenerValoresIndicadoresConsulta(string instancia, int numEmpresa, int codusu, Operador operador, consulta consulta,
            Dictionary<int, GestorContextoSinCache> cacheGestor, Dictionary<int, int> cacheModuloGrupo)
        {
            if (!cacheGestor.ContainsKey(consulta.idtipogestor)) return;
            var gestorContexto = cacheGestor[consulta.idtipogestor];
            
            var idGrupoActual = ObtenerGrupoActual(consulta, cacheModuloGrupo);
            if (idGrupoActual == -1) return;
            
            // A null mantenerFecha counts as 0, so it is false; any nonzero value means true.
            var esPeriodicidadHistorica = Convert.ToBoolean(consulta.mantenerFecha ?? 0);
            DateTime desdeFechaActuacion;
            DateTime hastaFechaActuacion;
            // A null periodo becomes 0 and a null desde or hasta becomes today before the window
            // is computed.
            var tipoPeriodo = (consulta.TipoPeriodo) (consulta.periodo ?? 0);
            GestorContextoSinCache.ObtenerFechasPeriodicidad(tipoPeriodo, consulta.desde ?? DateTime.Today, consulta.hasta ?? DateTime.Today, out desdeFechaActuacion, out hastaFechaActuacion);
            
            var datos = gestorContexto.CargarDatos(consulta, idGrupoActual, codusu, desdeFechaActuacion,
                hastaFechaActuacion, esPeriodicidadHistorica);

            CargarValoresIndicadores(instancia, numEmpresa, codusu, operador, idGrupoActual, consulta, datos);
            // Set only after every step above has finished without throwing; a single failed
            // indicator does not prevent it, since those failures are caught inside.
            consulta.IndicadoresCargados = true;
        }

        
        /// <summary>
        /// Fills the slots in order from the saved id string, e.g. ids [12, 7] set slot 1 to 12 and
        /// slot 2 to 7 and leave slots 3 and 4 untouched; ids beyond the fourth are ignored.
        /// </summary>
        public static void CargarIndicadoresDashboard(string instancia, int numEmpresa, consulta consulta, int idGrupoActual)
        {
            var indicadoresGuardados = ServicioGestorConsultas.buscarDashboard(instancia, consulta.idconsulta, idGrupoActual);
            if (indicadoresGuardados == null) return;
            var idsIndicadores = GestorContextoSinCache.obtenerIdsPorCadena(indicadoresGuardados.indicadores);
            if (idsIndicadores.Count <= 0) return;
            consulta.ColumnaIndicador1Dashboard = idsIndicadores[0];
            if (idsIndicadores.Count <= 1) return;
            consulta.ColumnaIndicador2Dashboard = idsIndicadores[1];
            if (idsIndicadores.Count <= 2) return;
            consulta.ColumnaIndicador3Dashboard = idsIndicadores[2];
            if (idsIndicadores.Count > 3) consulta.ColumnaIndicador4Dashboard = idsIndicadores[3];
        }        
        
        public static void CargarValoresIndicadores(string instancia, int numEmpresa, int codusu, Operador operador, int idgrupo, consulta consulta, System.Data.DataTable datos)
        {
            // Saved ids are loaded only when all four slots are null, so a consulta with any slot
            // already set keeps its own selection.
            if (consulta.ColumnaIndicador1Dashboard == null && consulta.ColumnaIndicador2Dashboard == null && consulta.ColumnaIndicador3Dashboard == null && consulta.ColumnaIndicador4Dashboard == null) CargarIndicadoresDashboard(instancia, numEmpresa, consulta, idgrupo);
            // Summaries are computed once here and shared by the four slot calls, so
            // CargarValorIndicador does not recompute them.
            Dictionary<string, object> valoresResumen = GestorContextoSinCache.CargarResumenes(instancia, numEmpresa, consulta.idtipogestor, idgrupo, codusu, datos, operador);
            
            // Runs before any slot is evaluated, so the "Error" texts set below reflect only this
            // run.
            consulta.ReiniciarTextosErroresIndicadores();
            
            if (consulta.ColumnaIndicador1Dashboard != null)
            {
                // A failure in one slot sets its text to "Error", logs it and moves on to the next
                // slot; the previous value of that slot is kept.
                try
                {
                    consulta.ValorIndicador1Dashboard = CargarValorIndicador(instancia, numEmpresa, codusu, operador, idgrupo, consulta, datos, consulta.ColumnaIndicador1Dashboard.Value, valoresResumen);
                }
                catch (Exception e)
                {
                    consulta.ValorTextoIndicador1 = "Error";
                    LogManager.RecordError($"Error al obtener el indicador de la consulta {consulta.idconsulta} {e}");
                }
            }

            if (consulta.ColumnaIndicador2Dashboard != null)
            {
                try
                {
                    consulta.ValorIndicador2Dashboard = CargarValorIndicador(instancia, numEmpresa, codusu, operador, idgrupo, consulta, datos, consulta.ColumnaIndicador2Dashboard.Value, valoresResumen);
                }
                catch (Exception e)
                {
                    consulta.ValorTextoIndicador2 = "Error";
                    LogManager.RecordError($"Error al obtener el indicador de la consulta {consulta.idconsulta} {e}");
                }
            }

            if (consulta.ColumnaIndicador3Dashboard != null)
            {
                try
                {
                    consulta.ValorIndicador3Dashboard = CargarValorIndicador(instancia, numEmpresa, codusu, operador, idgrupo, consulta, datos, consulta.ColumnaIndicador3Dashboard.Value, valoresResumen);
                }
                catch (Exception e)
                {
                    consulta.ValorTextoIndicador3 = "Error";
                    LogManager.RecordError($"Error al obtener el indicador de la consulta {consulta.idconsulta} {e}");
                }
            }

            if (consulta.ColumnaIndicador4Dashboard != null)
            {
                try
                {
                    consulta.ValorIndicador4Dashboard = CargarValorIndicador(instancia, numEmpresa, codusu, operador, idgrupo, consulta, datos, consulta.ColumnaIndicador4Dashboard.Value, valoresResumen);
                }
                catch (Exception e)
                {
                    consulta.ValorTextoIndicador4 = "Error";
                    LogManager.RecordError($"Error al obtener el indicador de la consulta {consulta.idconsulta} {e}");
                }
            }
        }

        /// <summary>
        /// Looks up the resumen record for the indicator id and uses its texto as the key into the
        /// summaries. When none are given, they are computed restricted to this indicator. It
        /// returns null if that key is absent, otherwise the value with every "%" removed, e.g.
        /// "12,5%" gives "12,5".
        /// </summary>
        private static string CargarValorIndicador(string instancia, int numEmpresa, int codusu, Operador operador, int idgrupo, consulta consulta, System.Data.DataTable datos, int indicador, Dictionary<string, object> valoresResumen = null)
        {
            var texto = ServicioGestorConsultas.buscarResumen(instancia, indicador);

            if (valoresResumen == null) valoresResumen = GestorContextoSinCache.CargarResumenes(instancia, numEmpresa, consulta.idtipogestor,idgrupo, codusu, datos, operador, indicador);
            if (!valoresResumen.ContainsKey(texto.texto)) // si la columna no calcula valores de indicador
            {
                return null;
            }
            var val = valoresResumen[texto.texto].ToString().Replace("%", "");

            return val;
        }

        /// <summary>
        /// Returns the path of the final file. Excel keeps the input path, while Html and Pdf swap
        /// the extension (informe.xlsx becomes informe.pdf) and delete the source after conversion.
        /// Any other document type throws before the file is touched.
        /// </summary>
        public static string ExportarInforme(string archivo, TipoEnvioDocumento tipoDocumento, TipoEnvio tipoEnvio, bool esInformeUnificado = false)
        {
            var fileInfo = new FileInfo(archivo);
            string path = archivo; 
            string extension = "";
            switch (tipoDocumento)
            {
                case TipoEnvioDocumento.Html:
                    extension = ".html";
                    break;
                case TipoEnvioDocumento.Pdf:
                    extension = ".pdf";
                    break;
                case TipoEnvioDocumento.Excel:
                    path = archivo;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("tipoDocumento", tipoDocumento, null);
            }

            if (tipoEnvio == TipoEnvio.CuadroMandos)
            {
                // Formatting is applied to the spreadsheet before any conversion, so the converted
                // output carries it.
                FormatearInformeCuadroMandos(archivo, esInformeUnificado);
            }
            
            if( tipoDocumento != TipoEnvioDocumento.Excel)
            {
                path = archivo.Replace(fileInfo.Extension, extension);
            }

            switch (tipoDocumento)
            {
                case TipoEnvioDocumento.Html:
                    ExcelAux.ConvertExcelToHtml(archivo, path);
                    if (File.Exists(archivo)) File.Delete(archivo);
                    break;
                case TipoEnvioDocumento.Pdf:
                    ExcelAux.ConvertExcelToPdf(archivo, path);
                    if (File.Exists(archivo)) File.Delete(archivo);
                    break;
            }

            return path;
        }

        /// <summary>
        /// A unified report first gets a title row, so the counts shift by one. The non-unified
        /// case passes 1 to FormatearCeldas and FormatearColumna and 0 to FormatearFila, and the
        /// unified case passes 2 and 1.
        /// </summary>
        private static void FormatearInformeCuadroMandos(string path, bool esInformeUnificado)
        {
            if (esInformeUnificado) ExcelAux.AñadirTitulo(path, TITULO_INFORME_UNIFICADO);
            
            int numTitulosDescripcion = esInformeUnificado ? 1 : 0;

            var numDescripcionesConsulta = numTitulosDescripcion + 1;
            ExcelAux.FormatearCeldas(path, numDescripcionesConsulta);
            
            ExcelAux.FormatearColumna(path, 0, numDescripcionesConsulta);
            ExcelAux.FormatearFila(path, numTitulosDescripcion);
        }

        /// <summary>
        /// Reads both contadores and looks up the expediente they point to; if it is not found, it
        /// gets or creates the type and creates a new expediente, which also rewrites the
        /// contadores.
        /// </summary>
        public static expedien ObtenerExpedienteCuadroMandos(string instancia, int numEmpresa)
        {
            var num = ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, CAMPOINUMEXPCM);
            var year = ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, CAMPOIYEARCM);

            var exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, num.valor, year.valor);
            if (exp == null)
            {
                var tipoExp = ObtenerTipoExpedienteCuadroMandos(instancia, numEmpresa);
                exp = CrearExpedienteCuadroMandos(instancia, numEmpresa, tipoExp);
            }
            return exp;
        }

        /// <summary>
        /// Returns the codigo of the first type whose tipoexp equals the description exactly; if
        /// none matches, it creates that type and returns the id from crearTipoExpediente.
        /// </summary>
        private static int ObtenerTipoExpedienteCuadroMandos(string instancia, int numEmpresa)
        {
            var dtTipoExp = ServicioExpedientes.obtenerTiposExpedienteDataTable(instancia, numEmpresa);
            foreach (System.Data.DataRow rows in dtTipoExp.Rows)
            {
                var tipo = Convert.ToString(rows["tipoexp"]);
                if (tipo == DESCRIPCIONTIPOEXP) return Convert.ToInt32(rows["codigo"]);
            }

            var tipoExp = new tipoexp() {tipoexp1 = DESCRIPCIONTIPOEXP};
            return ServicioExpedientes.crearTipoExpediente(instancia, numEmpresa, tipoExp);
        }

        private static expedien CrearExpedienteCuadroMandos(string instancia, int numEmpresa, int tipoExp)
        {
            // Uses the current year and today's date, the state "Abierto" and privacy level 7; the
            // number comes back from crearExpediente.
            var exp = new expedien()
            {
                iyear = DateTime.Today.Year,
                descripcion = DESCRIPCION,
                estado = "Abierto",
                dfechaalta = DateTime.Today,
                itipoexp = tipoExp,
                inivelprivacidad = 7
            };
            exp.inumexp = ServicioExpedientes.crearExpediente(instancia, numEmpresa, exp);
            // Stores the new number and year so that the next ObtenerExpedienteCuadroMandos finds
            // this expediente instead of creating another.
            GuardarContadorCuadroMandos(instancia, numEmpresa, exp.inumexp, exp.iyear);
            return exp;
        }

        /// <summary>
        /// Each contador is read, changed and written separately, the number before the year; both
        /// entries must already exist, since the lookup result is used directly.
        /// </summary>
        public static void GuardarContadorCuadroMandos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            var configContadores = ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, CAMPOINUMEXPCM);
            configContadores.valor = inumexp;
            ServicioConfigContadores.actualizarConfigcontadores(instancia, numEmpresa, configContadores);

            configContadores = ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, CAMPOIYEARCM);
            configContadores.valor = iyear;
            ServicioConfigContadores.actualizarConfigcontadores(instancia, numEmpresa, configContadores);
        }
    }
}
