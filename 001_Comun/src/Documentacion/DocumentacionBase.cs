/*
 * Abstract base for document storage back ends, declaring the file operations each subclass must
 * supply and giving shared helpers that work on the local disk with System.IO. The instance,
 * company number and operator passed to the constructor decide whether access and deletion are
 * written to the data-protection log, and which attachment types the operator may use. The public
 * Abrir and Renombrar methods are built on the abstract ObtenerFichero, Existe, Copiar and
 * Eliminar, so they act on whatever storage the subclass provides. Helpers report problems through
 * LogError, which leaves the latest message in _ErrorMsg.
 */
using Comun.Auxiliar;
using Modelo.Clases;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Adjuntos;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.LOPD;
using Modelo.Logs;
using Modelo.Servicios.ServicioAdjuntos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Comun.Documentacion
{
    public abstract class DocumentacionBase
    {
        public const string CARPETA_DOCPLANT = "DocPlant";
        public const string PTRN_FICHEROS_TODOS = "*.*";
        /// <summary>
        /// User-facing messages passed to LogError as the recorded text and as the value left in
        /// _ErrorMsg.
        /// </summary>
        protected struct Error
        {
            public const string TIMEOUT = "Error al acceder a OneDrive. Tiempo de espera agotado";
            public const string ABRIR_FICHERO = "Ha habido un error al intentar abrir el archivo";
            public const string ABRIR_DIRECTORIO = "Ha habido un error al intentar listar el directorio de OneDrive";
            public const string NO_EXISTE_FICHERO = "El archivo seleccionado no existe";
            public const string SUBIR_FICHERO = "Ha habido un error al intentar subir el archivo a OneDrive";
            public const string TAREA_ONEDRIVE = "Ha habido un error al sincronizar los datos con OneDrive";
            public const string DESCARGAR_FICHERO = "Error al acceder al fichero de OneDrive";
            public const string CREAR_FICHERO = "Ha habido un error al intentar guardar el archivo";
            public const string SINCRONIZAR_FICHERO = "Ha ocurrido un error al intentar sincronizar el archivo";
        }
                                                                                            
        protected string _instancia;
        protected int _numEmpresa;
        protected Operador _operador;
        protected configgenerales _configgenerales;

        public Directorio Directorio;

        /// <summary>
        /// Fixed once in the constructor, and checked before each data-protection log entry for
        /// opening or deleting.
        /// </summary>
        protected bool logsActivados;

        /// <summary>
        /// Holds the message from the most recent LogError call; it is cleared when the user
        /// cancels a deletion.
        /// </summary>
        protected string _ErrorMsg = "";
        public abstract FileInfo ObtenerFichero(string ruta);
        public abstract string Crear(string ruta, byte[] contenido, bool reemplazar = false, bool silent = false);
        public abstract bool Verificar();
        public abstract string SetRutaFicheroLocal(string rutaFinal);
        public abstract bool Copiar(string rutaOrigen, string rutaDestino = null, bool reemplazar = true);
        public abstract bool Eliminar(string rutaOrigen, bool silent = false, bool backup = false);
        public abstract bool Existe(string ruta, bool forzarRecarga = true, bool silent = false);
        public abstract string CalcularNombreFichero(string ruta);

        private ServicioAdjuntos SvcAdjuntos { get => Modelo.Factorias.Servicios.ServicioAdjuntos; }

        private List<tiposAdjun> _tiposPermitidos = null;
        /// <summary>
        /// Loaded lazily on first read and reused until ResetearCacheTipos clears it. It returns
        /// null without calling the service when there is no company, no operator, or the operator
        /// is a supervisor. In those cases nothing is cached, so a later read repeats the same
        /// checks.
        /// </summary>
        public List<tiposAdjun> CacheTiposPermitidos {
            get {
                if (_numEmpresa <= 0 || (object)_operador == null || _operador.EsSupervisor) return null;
                if (_tiposPermitidos == null) _tiposPermitidos = SvcAdjuntos.ObtenerTiposPermitidosOperador(_instancia, _numEmpresa, ((OperadorLogin)_operador).CodOpe);
                return _tiposPermitidos;
            }
        }

        public DocumentacionBase(string instancia, int numEmpresa, Operador operador)
        {
            _instancia = instancia;     
            _numEmpresa = numEmpresa;
            _operador = operador;

            // Logging is only looked up for a positive company number; zero or negative always
            // turns it off.
            if (numEmpresa > 0) logsActivados = GestorLopd.GestionLogsActivada(instancia, numEmpresa);
            else logsActivados = false;
        }

        /// <summary>
        /// Always overwrites _ErrorMsg, even with an empty string. Something is recorded only if
        /// mensaje or log has text, and when both are given they are joined as "mensaje: log".
        /// </summary>
        protected void LogError(string mensaje, string log = null, LogManager.MessageType tipoMensaje = LogManager.MessageType.Error)
        {
            _ErrorMsg = mensaje;
            if (!string.IsNullOrEmpty(mensaje) || !string.IsNullOrEmpty(log))
            {
                string mensajeAGrabar = string.IsNullOrEmpty(log) ? mensaje : string.Format("{0}: {1}", mensaje, log);
                LogManager.RecordMessage(mensajeAGrabar, tipoMensaje);
            }
        }

        /// <summary>
        /// Writes the bytes to ruta, or, when replacing is off and the file exists, calls itself
        /// again with a larger count so the name gets a numeric suffix before the extension.
        /// Returns the path actually written, or null on any exception.
        /// </summary>
        protected string CopiarFichero(string ruta, byte[] contenido, bool reemplazar = true, int? count = null)
        {
            try
            {
                // With no count or a count of zero the path is used unchanged; otherwise
                // "report.pdf" becomes "report_N.pdf" in the same folder.
                var rutaFichero = (count ?? 0) > 0 ? Path.Combine(Path.GetDirectoryName(ruta), string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(ruta), count, Path.GetExtension(ruta))) : ruta;
                // Si no se desea reemplazar el fichero en caso de que exista
                if (!reemplazar && File.Exists(rutaFichero))
                {
                    count = (count ?? 0) + 1;
                    return CopiarFichero(ruta, contenido, reemplazar, count + 1);
                }
                File.WriteAllBytes(rutaFichero, contenido);
                return rutaFichero;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Excepcion no contemplada: " + ex);
                return null;
            }
        }

        protected void CrearDirectorio(string dir)
        {
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }

        public bool Abrir(string ruta)
        {
            string mensaje = "";
            return Abrir(ruta, out mensaje);
        }

        public virtual bool Abrir(string ruta, out string mensaje)
        {
            mensaje = "";
            var fichero = ObtenerFichero(ruta);
            if (fichero == null)
            {
                mensaje = string.Format("No se ha encontrado el fichero en la ruta {0}", ruta);
                return false;
            }

            try
            {
                System.Diagnostics.Process.Start(fichero.FullName);
                if (logsActivados)
                    RegistroAccionesLopd.RegistrarAccesoDocumento(_instancia, _numEmpresa, fichero.FullName, _operador);
            }
            catch (Exception ex)
            {
                mensaje = "Ha habido un error al intentar abrir el archivo";
                LogManager.RecordError(string.Format("{0}: {1}", "Ha habido un error al intentar abrir el archivo", ex.ToString()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true without copying when no destination is given or it equals the source. When
        /// overwriting is off and the destination exists, it returns false without logging.
        /// </summary>
        protected bool CopiarFichero(string rutaOrigen, string rutaDestino, bool ow = false)
        {
            try
            {
                if (rutaDestino != null && rutaOrigen != rutaDestino)
                {
                    if (File.Exists(rutaDestino) && !ow) return false;
                    // When overwriting into a path that does not exist yet, the parent folder is
                    // created first.
                    if (ow && !File.Exists(rutaDestino))
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(rutaDestino)))
                            Directory.CreateDirectory(Path.GetDirectoryName(rutaDestino));
                        File.Create(rutaDestino).Dispose();
                    }

                    File.Copy(rutaOrigen, rutaDestino, ow);
                }
            }
            catch(Exception ex)
            {
                LogError(Error.CREAR_FICHERO, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing file is logged and returns false. Unless silent, the user must confirm with
        /// Yes. A refusal clears _ErrorMsg so callers do not show an error for a cancellation.
        /// </summary>
        protected bool EliminarFichero(string rutaOrigen, bool silent = false)
        {
            if (!File.Exists(rutaOrigen))
            {
                LogError("El archivo seleccionado no existe", Path.GetFileName(rutaOrigen));
                return false;
            }
            if (!silent)
            {
                var result = MessageBoxHelper.ShowQuestion("¿Estás seguro de que quieres eliminar el archivo {0}?", Path.GetFileName(rutaOrigen));
                if (result != DialogResult.Yes)
                {
                    _ErrorMsg = "";
                    return false;
                }
            }
            File.Delete(rutaOrigen);
            // The deletion is logged only after File.Delete has returned.
            if (logsActivados)
                RegistroAccionesLopd.RegistrarBorradoDocumento(_instancia, _numEmpresa, rutaOrigen, _operador);
            return true;
        }

        /// <summary>
        /// GetAttributes works for both files and folders. Only not-found exceptions mean the path
        /// is absent; any other exception, such as access denied, propagates.
        /// </summary>
        protected bool ExisteRutaOFichero(string ruta)
        {
            try
            {
                FileAttributes at = File.GetAttributes(ruta);
            }
            catch (Exception ex)
            {
                if (ex is FileNotFoundException || ex is DirectoryNotFoundException) return false;
                throw;
            }
            return true;
        }

        public virtual string[] ObtenerFicherosDirectorio(string rutaDirectorio, string patronFicheros = PTRN_FICHEROS_TODOS, bool recursivo = true)
        {
            return Directory.GetFiles(rutaDirectorio, patronFicheros, recursivo ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// True only if the folder exists and its last backslash-separated segment is DocPlant,
        /// compared without case. For example, "C:\Docs\DocPlant\" loses its trailing backslash and
        /// its last segment is "DocPlant".
        /// </summary>
        protected bool esDirectorioPlantillas(string directorio)
        {
            string directorioF = directorio;
            if (string.IsNullOrWhiteSpace(directorio)) return false;
            directorioF = RutaSinBarraFinal(directorioF);
            var split = directorioF.Split('\\');
            return Directory.Exists(directorio) && split[split.Length - 1].ToUpper() == CARPETA_DOCPLANT.ToUpper();
        }

        protected string RutaSinBarraFinal(string directorio)
        {
            // Removes a single trailing backslash. Null passes through unchanged.
            if ((directorio ?? string.Empty).EndsWith("\\")) directorio = directorio.Substring(0, directorio.Length - 1);
            return directorio;
        }

        /// <summary>
        /// Renaming is done as copy then delete through the subclass operations. The source is
        /// deleted silently, and its result is ignored once the copy has succeeded.
        /// </summary>
        public bool Renombrar(string origen, string destino, out string mensaje)
        {
            mensaje = "";
            if (Existe(destino))
            {
                mensaje = "No se puede renombrar. El archivo de destino ya existe";
                return false;
            }
            if (Copiar(origen, destino))
            {
                Eliminar(origen, true);
                return true;
            }
            return false;
        }

        public void ResetearCacheTipos() { _tiposPermitidos = null; }
    }
}
