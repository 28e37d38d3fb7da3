/*
 * Static helpers for the template module. They fill WinForms TreeViews from Arbol trees obtained
 * through GestorPlantilla. They generate documents by resolving a template file, finding the
 * origin for its template type and passing the opened file to GestorPlantilla. They open files in
 * Word or through the application's document manager. They also create or update the module's
 * database from SQL scripts. The generation overloads form a chain: the shortest picks Rtf2Pdf as
 * the format, the next resolves the path from the template id, and the last does the work.
 * VerificarTablas runs the creation scripts only when the main table is absent. VerificarDatos
 * reruns an update script only when its file is newer than the time stored in EstadoApp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Comun.AppContext;
using Modelo.Plantillas;
using System.IO;
using Modelo;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Configuracion;
using Microsoft.Office.Interop.Word;
using System.Reflection;

using Modelo.Contexto;

namespace Comun.PlantillasRTF
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Clase auxiliar para la gestion de plantillas
    /// </summary>
    public class PlantillasHelper
    {
        private const string NUEVA_CARPETA = "Nueva Carpeta";
        private const string NUEVO_FICHERO = "Nueva Plantilla";
        /// <summary>
        /// The presence of this table is taken as proof that the module is installed; see
        /// VerificarTablas.
        /// </summary>
        private const string TABLA_PRINCIPAL = "plantillahtml";
        /// <summary>
        /// Script names passed to ServicioPlantillasHtml.actualizarDatos when the main table is
        /// missing.
        /// </summary>
        private const string SCRIPT_CREAR_TABLAS = "Modelo.Plantillas.crear_tablas.sql";
        private const string SCRIPT_INICIALIZAR_DATOS = "Modelo.Plantillas.datos_iniciales.sql";
        /// <summary>
        /// File names looked up in the Scripts folder beside the entry assembly by VerificarDatos.
        /// </summary>
        private const string SCRIPT_ACTUALIZAR_TABLAS = "actu_tablas.sql";
        private const string SCRIPT_ACTUALIZAR_DATOS = "actu_datos.sql";
        




        /// <summary>
        /// Carga las carpetas de plantillas en el control específico
        /// </summary>
        /// <param name="tree">Control donde se pretende cargar el árbol de carpetas</param>
        public static void cargarCarpetasPlantilla(string instancia, int numEmpresa, tipoPlantilla TipoPlantilla, System.Windows.Forms.TreeView tree)
        {
            // Folder tree for the given template type, fetched with its last flag false.
            Arbol a = GestorPlantilla.obtenerArbolCarpetasPlantilla(instancia, numEmpresa, TipoPlantilla, false);
            cargarArbol(tree, a);
        }

        public static void cargarArbolCarpetas(string instancia, int numEmpresa, System.Windows.Forms.TreeView treeCampos, int idOrigen)
        {
            // Non-admin view: forwards with admin set to false.
            cargarArbolCarpetas(instancia, numEmpresa, treeCampos, idOrigen, false);

        }

        public static void cargarArbolCarpetas(string instancia, int numEmpresa, System.Windows.Forms.TreeView treeCampos, int idOrigen, bool admin)
        {
            Arbol a = new Arbol();
            GestorPlantilla.cargarArbolCarpetas(instancia, numEmpresa, a, idOrigen, admin, false);
            cargarArbol(treeCampos, a);
        }

        public static void cargarArbolCampos(string instancia, int numEmpresa, System.Windows.Forms.TreeView treeCampos, int idOrigen)
        {
            Arbol a = new Arbol();
            GestorPlantilla.cargarArbolCampos(instancia, numEmpresa, a, idOrigen, false);
            cargarArbol(treeCampos, a);
        }

        /// <summary>
        /// Works in two passes, so a child may come before its parent in obtenerTodos. The first
        /// pass creates a TreeNode for every node and adds roots directly. The second pass attaches
        /// each child under its parent's TreeNode. Every Padre must be in the list, or the
        /// dictionary lookup throws KeyNotFoundException, and a node listed twice makes Add throw.
        /// Existing nodes in the TreeView are not removed, so calling this again appends.
        /// </summary>
        public static void cargarArbol(System.Windows.Forms.TreeView tree, Arbol arbol)
        {
            List<NodoArbol> nodosArbol = arbol.obtenerTodos();
            Dictionary<NodoArbol, TreeNode> nodos = new Dictionary<NodoArbol, TreeNode>();
            foreach (NodoArbol na in nodosArbol)
            {
                TreeNode tn = new TreeNode(na.Texto);
                // The node value becomes the key, so callers can find nodes by Name, for example
                // via Nodes.Find.
                tn.Name = na.Valor.ToString();
                tn.Tag = na.Tag;
                if (na.Padre == null)
                    tree.Nodes.Add(tn);
                nodos.Add(na, tn);
            }
            foreach (NodoArbol na in nodosArbol)
            {
                if (na.Padre != null)
                {
                    TreeNode node = nodos[na];
                    TreeNode padre_node = nodos[na.Padre];
                    padre_node.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Uses Rtf2Pdf as the output format.
        /// </summary>
        public static Stream generarDocumentoDesdePlantilla(ContextoUsu contexto, tipoPlantilla TipoPlantilla, Dictionary<string, object> Llaves, int idPlantilla, out string error)
        {
            return generarDocumentoDesdePlantilla(contexto, TipoPlantilla, Llaves, idPlantilla, formatoPlantilla.Rtf2Pdf, out error);
        }

        public static Stream generarDocumentoDesdePlantilla(ContextoUsu contexto, tipoPlantilla TipoPlantilla, Dictionary<string, object> Llaves, int idPlantilla, formatoPlantilla formato, out string error)
        {
            // The template file path is derived from the id; see obtenerRutaPlantilla.
            string ruta = PlantillasHelper.obtenerRutaPlantilla(contexto.instancia, idPlantilla);
            return generarDocumentoDesdePlantilla(contexto, ruta, TipoPlantilla, Llaves, idPlantilla, formato, out error);
        }

        public static Stream generarDocumentoDesdePlantilla(ContextoUsu contexto, string ruta, tipoPlantilla TipoPlantilla, Dictionary<string, object> Llaves, int idPlantilla, formatoPlantilla formato, out string error)
        {

            // The origin is looked up by the enum member's name, so a renamed member no longer
            // matches its stored origin.
            plantillaorigen origen = ServicioPlantillasHtml.buscarOrigenPorTipo(contexto.instancia, TipoPlantilla.ToString());
            // error is reset only after the lookup, and stays empty on success and in the
            // exception path below.
            error = "";
            if (origen == null)
            {
                error = "No existe un origen asociado a este tipo de plantilla.";
                LogManager.RecordError("No existe la ruta a la plantilla: " + TipoPlantilla.ToString());
                return null;
            }

            GestorPlantilla gestor = new GestorPlantilla(contexto.instancia, contexto.numEmpresa, origen.id);
            

            // Checked before opening, so a missing file produces a readable message instead of an
            // exception.
            if (!File.Exists(ruta))
            {
                error = "No existe el fichero de la plantilla: " + ruta;
                LogManager.RecordError("No existe el fichero de la plantilla: " + ruta);
                return null;
            }
            try
            {
                // The file is opened read-only and closed when the using block ends, right after
                // transformarPlantilla returns.
                using (FileStream fs = File.Open(ruta, FileMode.Open, FileAccess.Read))
                {


                    return gestor.transformarPlantilla(fs, Llaves, formato);
                }

            }
            catch (Exception ex)
            {
                // Any transformation failure is logged and null is returned while error stays
                // empty, so callers must test the stream for null, not only the message.
                LogManager.RecordError("Error al transformar la plantilla automáticamente. " + ex.Message);
                return null;
            }
        }

        public static Stream generarDocumentoUnificadoDesdePlantilla(ContextoUsu contexto, tipoPlantilla TipoPlantilla, List<Dictionary<string, object>> Llaves, int idPlantilla, out string error)
        {
            return generarDocumentoUnificadoDesdePlantilla(contexto, TipoPlantilla, Llaves, idPlantilla, formatoPlantilla.Rtf2Pdf, out error);
        }

        /// <summary>
        /// Uses the same chain and checks as generarDocumentoDesdePlantilla, but takes a list of
        /// key dictionaries and calls transformarPlantillaUnificada.
        /// </summary>
        public static Stream generarDocumentoUnificadoDesdePlantilla(ContextoUsu contexto, tipoPlantilla TipoPlantilla, List<Dictionary<string, object>> Llaves, int idPlantilla, formatoPlantilla formato, out string error)
        {
            string ruta = PlantillasHelper.obtenerRutaPlantilla(contexto.instancia, idPlantilla);
            return generarDocumentoUnificadoDesdePlantilla(contexto, ruta, TipoPlantilla, Llaves, idPlantilla, formato, out error);
        }

        public static Stream generarDocumentoUnificadoDesdePlantilla(ContextoUsu contexto, string ruta, tipoPlantilla TipoPlantilla, List<Dictionary<string, object>> Llaves, int idPlantilla, formatoPlantilla formato, out string error)
        {

            plantillaorigen origen = ServicioPlantillasHtml.buscarOrigenPorTipo(contexto.instancia, TipoPlantilla.ToString());
            error = "";
            if (origen == null)
            {
                error = "No existe un origen asociado a este tipo de plantilla.";
                LogManager.RecordError("No existe la ruta a la plantilla: " + TipoPlantilla.ToString());
                return null;
            }

            GestorPlantilla gestor = new GestorPlantilla(contexto.instancia, contexto.numEmpresa, origen.id);

            if (!File.Exists(ruta))
            {
                error = "No existe la ruta a la plantilla.";
                LogManager.RecordError("No existe la ruta a la plantilla: " + ruta);
                return null;
            }

            try
            {
                using (FileStream fs = File.Open(ruta, FileMode.Open, FileAccess.Read))
                {


                    return gestor.transformarPlantillaUnificada(fs, Llaves, formato);
                }

            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al transformar la plantilla automáticamente. " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Joins the configured template folder with the stored relative path for the id. If the
        /// stored path is absolute, Path.Combine returns it unchanged.
        /// </summary>
        public static string obtenerRutaPlantilla(string instancia, int idPlantilla)
        {
            return Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.directorioPlantillasRTF(instancia), ServicioPlantillasHtml.obtenerRutaPlantilla(instancia, idPlantilla));
        }

        /// <summary>
        /// Starts a new Word instance, makes it visible and opens the file in it. Word stays open
        /// for the user, because nothing closes it here.
        /// </summary>
        public static void AbrirDocumentoPlantilla(string rutaDocumento)
        {
            object ruta = rutaDocumento;
            // Type.Missing fills each of the fifteen optional Open parameters, which COM interop
            // requires to be passed by ref.
            object missingValue = Type.Missing;
            try
            {
              
                Microsoft.Office.Interop.Word.Application appWord = new Microsoft.Office.Interop.Word.Application();
                appWord.Visible = true;
                Microsoft.Office.Interop.Word.Document wordDocument =appWord.Documents.Open(ref ruta, ref missingValue, ref missingValue, ref missingValue,
                  ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                  ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An empty or null path returns silently; a path to a missing file shows a warning instead
        /// of opening anything.
        /// </summary>
        public static void AbrirDocumento(string ruta)
        {
            if (string.IsNullOrEmpty(ruta))
                return;
            if (File.Exists(ruta))
                AppContext.AppContext.GestorDocumentacion.Abrir(ruta);
                    
            else
                MessageBox.Show(string.Format("Fichero '{0}' no encontrado", ruta),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    
        }

        /// <summary>
        /// Returns at once when the main table exists; otherwise it runs the creation script and
        /// then the initial-data script.
        /// </summary>
        public static void VerificarTablas(string instancia, int numEmpresa)
        {
            bool existeTabla = ServicioGestorConsultas.ExisteTabla(instancia, TABLA_PRINCIPAL);
            if (existeTabla)
                return;
            //Todo correcto, tablas instaladas
            try
            {
                //Crear tablas y esquemas
                try
                {
                    ServicioPlantillasHtml.actualizarDatos(instancia, SCRIPT_CREAR_TABLAS);
                }
                finally
                {
                    //Insertar datos iniciales
                    ServicioPlantillasHtml.actualizarDatos(instancia, SCRIPT_INICIALIZAR_DATOS);
                }
            }
            catch
            {
                MessageBox.Show("Ha ocurrido un error en la inicialización del módulo. La aplicación deberá cerrarse.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit asks the message loop to close, and this method then returns
                // normally to its caller.
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Reruns each update script when its file's write time is later than the time saved in
        /// EstadoApp. Without a Scripts folder it does nothing, and every exception is only logged.
        /// </summary>
        public static void VerificarDatos(string instancia, int numEmpresa)
        {
            try
            {

                string ruta = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string rutaScripts = Path.Combine(ruta, "Scripts");
                if (!Directory.Exists(rutaScripts))
                    return;

                //Consulta de actualizacion de tablas
                string pathTablas = Path.Combine(rutaScripts, SCRIPT_ACTUALIZAR_TABLAS);
                DateTime f_scriptTablas = File.GetLastWriteTime(pathTablas);
                // Milliseconds are dropped because the stored value keeps whole seconds. For
                // example, 10:15:30.700 becomes 10:15:30, which equals the value parsed back after
                // saving, so the script is not rerun on every start.
                f_scriptTablas = new DateTime(f_scriptTablas.Year, f_scriptTablas.Month, f_scriptTablas.Day, f_scriptTablas.Hour, f_scriptTablas.Minute, f_scriptTablas.Second);

                DateTime f_estadoTablas = DateTime.MinValue;
                // With no stored value, or one that does not parse, TryParse yields
                // DateTime.MinValue, so the script counts as newer and runs.
                DateTime.TryParse(EstadoApp.obtenerEstado(claveEstadoApp.FechaActualizacionTablas), out f_estadoTablas);
                if (f_scriptTablas > f_estadoTablas)
                {
                    // The time is saved only when the script succeeds, so a failed or missing
                    // script is retried on the next call.
                    if (ejecutarFicheroConsulta(instancia, numEmpresa, pathTablas))
                        EstadoApp.salvarEstado(claveEstadoApp.FechaActualizacionTablas, f_scriptTablas.ToString());
                }

                //Consulta de actualizacion de datos
                string pathDatos = Path.Combine(rutaScripts, SCRIPT_ACTUALIZAR_DATOS);
                f_scriptTablas = File.GetLastWriteTime(pathDatos);
                f_scriptTablas = new DateTime(f_scriptTablas.Year, f_scriptTablas.Month, f_scriptTablas.Day, f_scriptTablas.Hour, f_scriptTablas.Minute, f_scriptTablas.Second);
                // The variable is reused, but TryParse overwrites it with MinValue on failure, so
                // the tables' time does not leak into this comparison.
                DateTime.TryParse(EstadoApp.obtenerEstado(claveEstadoApp.FechaActualizacionDatos), out f_estadoTablas);
                if (f_scriptTablas > f_estadoTablas)
                {
                    if (ejecutarFicheroConsulta(instancia, numEmpresa, pathDatos))
                        EstadoApp.salvarEstado(claveEstadoApp.FechaActualizacionDatos, f_scriptTablas.ToString());
                }

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.Message + " Trace: " + ex.StackTrace, LogManager.MessageType.Error);
            }

        }

        /// <summary>
        /// Reads the whole file, decodes it with Encoding.Default and runs it as a single command
        /// through ServicioGestorConsultas.modificarDatos. It returns false without a message when
        /// the file is missing. Any exception is logged and also shown to the user.
        /// </summary>
        public static bool ejecutarFicheroConsulta(string instancia, int numEmpresa, string path)
        {
            try
            {
                if (!File.Exists(path))
                    return false;

                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                // Convert.ToInt32 throws OverflowException for files over int.MaxValue bytes, and
                // the catch below handles it.
                int num = Convert.ToInt32(fs.Length);
                byte[] bytes = new byte[num];
                fs.Read(bytes, 0, num);
                string consulta = System.Text.Encoding.Default.GetString(bytes);
                fs.Close();
                ServicioGestorConsultas.modificarDatos(instancia, true, numEmpresa, consulta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage( ex.Message + " Trace: " + ex.StackTrace, LogManager.MessageType.Error);
                MessageBox.Show("Ha ocurrido un error en la ejecución automática de la actualización del programa.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        
    }
}
