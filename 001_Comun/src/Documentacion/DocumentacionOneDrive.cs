/*
 * Keeps a local mirror of documents stored in OneDrive and syncs it through Graph drive calls,
 * each wrapped in a task. DoTarea waits on every such task, either on the caller's thread or
 * behind a progress dialog, and turns timeouts and exceptions into a logged false. Reads reuse the
 * local copy while it is younger than the configured expiry; otherwise they back it up and
 * download it again. Writes save the local file first and then upload it. Abrir launches the local
 * file and, when that process exits, uploads the file again if its last-write time moved forward.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Microsoft.Graph;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.LOPD;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Auxiliar;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using Modelo.OneDrive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace Comun.Documentacion
{
    public class DocumentacionOneDrive : DocumentacionBase
    {
        private const bool COMPROBAR_SERVICIO = true;
        public const string SETTINGS_TOUT = "TimeOutOneDrive_MS";
        public const string SETTINGS_TOUT_RFRSH = "TimeOutReloadOneDrive_MS";
        private const string WINDOW_AUTOSYNC = "Sincronizador de Documentación";
        private const string BGW_LISTARDIRECTORIOS = "Sincronizando directorio con OneDrive...";
        private const string BGW_SUBIRFICHERO = "Subiendo fichero a OneDrive...";
        private const string BGW_BAJARFICHERO = "Descargando fichero de OneDrive...";
        private const int TIMEOUT_ABRIR_SVC_SEG = 20;
        private const string MSG_SERVICIO = "A continuación se iniciará en segundo plano el servicio de sincronización automática de OneDrive, necesario para el correcto funcionamiento de la documentación.";

        /// <summary>
        /// Read from the shared AppContext on every access, so every instance works on the same
        /// Graph context and configuration; ConfigOneDrive throws InvalidCastException if that
        /// configuration is of another type.
        /// </summary>
        protected MNGraphContext Context { get { return Comun.AppContext.AppContext.GraphContext; } }
        public ConfiguracionOneDrive ConfigOneDrive { get { return (ConfiguracionOneDrive) Context.config; } }
        public ServicioDocsCloudCfg ConfigServicio { get { return ConfigOneDrive.CfgSinc; } }
        public string CarpetaOneDrive { get { return ConfigOneDrive.CarpetaMn; } }
        public string CarpetaTmpOneDrive { get { return ConfigOneDrive.CarpetaTemp; } }

        /// <summary>
        /// Set after the first successful template listing in this instance. Together with
        /// FechaActuPlantillas it lets template listings be served from disk.
        /// </summary>
        private bool carpetaPlantillasIniciada = false;
        private ConfiguracionOneDrive _configOneDrive = null;
        /// <summary>
        /// Maps the key built by getIdProceso to the file's last-write time at launch;
        /// EsperarPorFichero reads the entry and removes it.
        /// </summary>
        private Dictionary<string, DateTime> cacheFecha = new Dictionary<string, DateTime>();

        public DocumentacionOneDrive(string instancia, int numEmpresa, Operador operador) : base(instancia, numEmpresa, operador)
        {
            // The first two paths are joined under DirectorioCarpetaOneDrive; the third is passed
            // exactly as it is returned.
            Directorio = new Directorio(Path.Combine(ConfiguracionOneDrive.DirectorioCarpetaOneDrive, Modelo.Configuracion.ObtenerConfiguracion.directorioPlantillasCRM(_instancia)),
                            Path.Combine(ConfiguracionOneDrive.DirectorioCarpetaOneDrive, Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(_instancia, _numEmpresa)),
                            Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico());
        }

        #region Metodos Públicos

        public Fichero DescargarArchivo(string ruta, bool silent = false)
        {
            // GetRutaFichero with (false, false) gives the remote form of a path and (false, true)
            // gives the local mirror form; this class uses both pairs throughout.
            var t = Modelo.MicrosoftGraph.Drive.OneDrive.ObtenerFichero(Context, ConfigOneDrive.GetRutaFichero(ruta, false, false));
            // Null covers a timeout, a faulted task or a cancelled progress dialog; a finished
            // task can still yield a null Result.
            if (!DoTarea(t, silent, BGW_BAJARFICHERO)) return null;

            return t.Result;
        }

        /// <summary>
        /// Writes a placeholder whose body is BODY_MOCK_FICHERO wrapped in BODY_MACRO tags, so a
        /// remote file can be listed locally without its content being downloaded. FileMode.Create
        /// truncates any file already at that path.
        /// </summary>
        private bool FicheroTemporal(string ruta)
        {
            try
            {
                using (FileStream fs = new FileStream(ruta, FileMode.Create))
                {
                    Byte[] contenidoFichero = new UTF8Encoding(true).GetBytes(string.Format("[{0}]{1}[/{2}]", Modelo.MicrosoftGraph.Drive.OneDrive.BODY_MACRO, Modelo.MicrosoftGraph.Drive.OneDrive.BODY_MOCK_FICHERO, Modelo.MicrosoftGraph.Drive.OneDrive.BODY_MACRO));
                    fs.Write(contenidoFichero, 0, contenidoFichero.Length);
                    // The path is recorded in the registry cache with the current time; an
                    // exception here is caught below, so the method returns false even though the
                    // placeholder was already written.
                    Registro.modificarClave("OneDrive\\Cache\\Ficheros", ruta, ConfiguracionOneDrive.GetValorFicheroCache(DateTime.Now));
                }
            }
            catch (Exception e)
            {
                LogManager.RecordWarning(string.Format("Excepción no contemplada: {0}", e.ToString()));
                return false;
            }

            return File.Exists(ruta);
        }

        public bool DoTarea(Task t, bool silent = false, string titulo = null, int? customTimeout = null)
        {
            // Task.Wait takes milliseconds, so every timeout here is in milliseconds; without an
            // override, TimeOutServicio is used.
            int timeout = customTimeout ?? ConfigServicio.TimeOutServicio;
            bool exito = true;

            try
            {
                // Wait returns false on a timeout without stopping the task, and a faulted task
                // makes Wait throw. In both cases exito becomes false.
                ProgressForm.DoWorkEventHandler d = (f, e) =>
                {
                    try { exito = t.Wait(timeout); }
                    catch (Exception ex)
                    {
                        LogManager.RecordError(string.Format("Excepción no contemplada: {0}", ex));
                        exito = false;
                    }
                };

                // In silent mode the wait blocks the calling thread with no dialog.
                if (silent) d.Invoke(null, null);
                else
                {
                    var f = new ProgressForm(titulo ?? string.Empty);
                    f.DoWork += d;
                    // Any dialog result other than OK, such as the user closing the dialog, goes
                    // through the same logged error path as an exception.
                    if (f.ShowDialog() != DialogResult.OK) throw new Exception();
                }
            }
            catch (Exception e)
            {
                LogError("Ha habido un error al sincronizar los datos con OneDrive", e.ToString());
                return false;
            }

            // A faulted task also reaches this point, so it is reported with the timeout message
            // as well as the error logged above.
            if (!exito)
            {
                LogError("Ha habido un error al sincronizar los datos con OneDrive", "Error al acceder a OneDrive. Tiempo de espera agotado");
                return false;
            }

            return true;
        }

        private bool AuxSubirArchivo(string ruta, bool silent = false)
        {
            // The local copy is opened for reading with read sharing and stays open until DoTarea
            // returns, because the wait runs inside the using block.
            using (FileStream fs = new FileStream(ConfigOneDrive.GetRutaFichero(ruta, false, true), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int fsz = (int) fs.Length;
                if (fs.CanSeek) fs.Position = 0;
                var t = Modelo.MicrosoftGraph.Drive.OneDrive.SubirFichero(Context, ConfigOneDrive.GetRutaFichero(ruta, false, false), fs);

                int? customTimeout = null;
                // Files above 4194304 bytes get a scaled timeout. With TimeOutServicio 30000, a
                // 10485760-byte file gives 10485760/4194304 = 2 (integer division), 2*30000 =
                // 60000. A 41943040-byte file gives 10*30000 = 300000, capped to 180000. The Max
                // keeps the base timeout if it exceeds the cap.
                if (fsz > 4194304)
                {
                    int part = (fsz / 4194304 * ConfigServicio.TimeOutServicio);
                    customTimeout = Math.Max(Math.Min(part, 180000), ConfigServicio.TimeOutServicio);
                }

                if (!DoTarea(t, silent, BGW_SUBIRFICHERO, customTimeout)) return false;
            }

            return true;
        }

        private bool SubirArchivo(string ruta, bool silent = false)
        {
            // The interactive path returns the real upload result. The silent path starts a
            // background task and returns true at once, so a failure there is only logged.
            if (!silent) return AuxSubirArchivo(ruta);
            else
            {
                Task.Run(() =>
                {
                    try { AuxSubirArchivo(ruta, silent); }
                    catch (Exception ex) { LogManager.RecordError(ex); }
                });

                return true;
            }
        }

        /// <summary>
        /// Returns null for an empty pattern or PTRN_FICHEROS_TODOS. For "*.docx", the part from
        /// the last dot becomes "\.docx\z" and each "*" becomes LOCALPART.
        /// </summary>
        private static string PatronFicheroToRegex(string patron)
        {
            string patronRegex = patron;
            if (string.IsNullOrEmpty(patron) || patron.Trim() == PTRN_FICHEROS_TODOS) return null;

            // The character class holds no dot, space or uppercase letter, so a "*" does not match
            // a name part that contains one of them.
            string LOCALPART = "[a-z0-9!#$%&'*+/=?^_`{|}~-]+";
            int i = patron.LastIndexOf(".");
            // A pattern with no dot only has its stars replaced and gets no \z anchor.
            if (i != -1) patronRegex = string.Format("{0}\\{1}\\z", patron.Substring(0, i), patron.Substring(i, patron.Length - i));
            return patronRegex.Replace("*", LOCALPART);
        }

        public override string Crear(string ruta, byte[] contenido, bool reemplazar = false, bool silent = false)
        {
            // When reemplazar is false, a free numbered name is chosen first, for example a_1.docx
            // if a.docx exists.
            string nuevoNombre = reemplazar ? ruta : CalcularNombreFichero(ruta);

            try
            {
                //Puede que exista el temporal creado por el ObtenerFichero
                string rutaLocal = SetRutaFicheroLocal(nuevoNombre);
                // An existing local file is backed up before it is overwritten; if the backup
                // fails, nothing is written or uploaded.
                if(File.Exists(rutaLocal) && !BackupFichero.Crear(Context, rutaLocal)) return null;

                nuevoNombre = CopiarFichero(rutaLocal, contenido, true);
            }
            catch (Exception e)
            {
                LogError("Ha habido un error al intentar guardar el archivo", e.ToString());
                return null;
            }
            // The path that is uploaded and returned is the one CopiarFichero returned, not the
            // name requested.
            if (!SubirArchivo(nuevoNombre, silent))
            {
                LogError("Ha habido un error al intentar guardar el archivo", ruta);
                return null;
            }
            return nuevoNombre;
        }

        public override FileInfo ObtenerFichero(string ruta) { return ObtenerFichero(ruta, false); }
        /// <summary>
        /// Trims trailing whitespace from each directory segment and leaves the file name
        /// unchanged. Example: "C:\Docs \Sub \a.docx" becomes "C:\Docs\Sub\a.docx". A path with no
        /// directory part is returned unchanged.
        /// </summary>
        private string LimpiarRuta(string ruta, bool oneDrive = false)
        {
            string nuevo = ruta;  //Tendrá el path y el fichero
            string dir = Path.GetDirectoryName(ruta); //Path

            if (string.IsNullOrWhiteSpace(dir)) return ruta;
            string file = Path.GetFileName(ruta);

            // If ruta ends in '\', the file name is empty and the whole string is split, so
            // "C:\Docs \" becomes "C:\Docs\".
            if (!string.IsNullOrWhiteSpace(file)) nuevo = ruta.Substring(0, ruta.LastIndexOf('\\'));
            string[] l = nuevo.Split('\\');

            nuevo = string.Join("\\", l.Cast<string>().Select(s => s.TrimEnd()).ToArray());
            if (!nuevo.EndsWith("\\")) nuevo += "\\";

            return nuevo + file;
        }

        public FileInfo ObtenerFichero(string ruta, bool silent)
        {
            // An existing file outside the OneDrive folder is returned directly, without any sync.
            if (File.Exists(ruta) && !ruta.Contains(CarpetaOneDrive)) return new FileInfo(LimpiarRuta(ruta));

            string rutaLocal = LimpiarRuta(SetRutaFicheroLocal(ruta));

            if (ExisteRutaOFichero(rutaLocal))
            {
                FileInfo fi = new FileInfo(rutaLocal);
                // Expiry counts from the local copy's CreationTime, in milliseconds. With
                // TimeOutCaducidad 60000, a copy created 30 s ago is reused and one created 90 s
                // ago is downloaded again. If the backup of a stale copy fails, null is returned
                // and no download happens.
                if ((DateTime.Now - fi.CreationTime).TotalMilliseconds <= ConfigServicio.TimeOutCaducidad) return fi;
                else if (!BackupFichero.Crear(Context, rutaLocal)) return null;
            }

            string path = ruta;
            // An absolute path that contains the OneDrive folder name further in is cut so that it
            // starts at that folder, which is the form DescargarArchivo expects.
            if (!ruta.StartsWith(CarpetaOneDrive) && ruta.Contains(CarpetaOneDrive))
                path = ruta.Substring(ruta.IndexOf(CarpetaOneDrive));

            var f = DescargarArchivo(path, silent);
            if (f != null)
            {
                // Only a result fetched from the cloud is written to disk; for other origins the
                // FileInfo for rutaLocal is returned as it is.
                if (f.origen == Origen.Cloud)
                    f.GuardarComo(rutaLocal);
            }
            else
            {
                LogError("Ha habido un error al intentar abrir el archivo", string.Format("{0}. Revisa los logs puede que no se encuentre el archivo al intentar descargarlo o que se produjera un timeout ({1}) ", ruta, ConfigOneDrive.CfgSinc.TimeOutServicio));
                return null;
            }

            return new FileInfo(rutaLocal);
        }

        public bool SaltarVerificacion()
        {
            string name = Process.GetCurrentProcess()?.ProcessName.ToLower();
            // Lets processes whose name starts with the fixed prefix, in any letter case, skip the
            // check for the sync process.
            return name != null && name.StartsWith("servicioswelleto");
        }

        public override bool Verificar()
        {
            if (SaltarVerificacion()) return true;
            var process = EnviarDatos.GetProcessByPath("SincronizadorDocumentacion");

            //Lanzamos el servicio de Documentacion si no está abierto
            if (process == null)
            {
                // The message box blocks until it is dismissed, and only then is the sync process
                // started, with TIMEOUT_ABRIR_SVC_SEG passed to AbrirNetApp.
                MessageBoxHelper.ShowInfo(MSG_SERVICIO);
                EnviarDatos.AbrirNetApp(_operador, "SincronizadorDocumentacion.exe", WINDOW_AUTOSYNC, TIMEOUT_ABRIR_SVC_SEG, true, "minimizar:True");
            }

            // The result comes from a new lookup, so it is true only if the process is running
            // after the launch attempt.
            return EnviarDatos.GetProcessByPath("SincronizadorDocumentacion") != null;
        }

        public override string SetRutaFicheroLocal(string rutaFinal)
        {
            // Creates the parent directory of the local mirror path as a side effect, even when
            // the caller only reads.
            string nuevaRuta = ConfigOneDrive.GetRutaFichero(rutaFinal, false, true);
            string dir = Path.GetDirectoryName(nuevaRuta);
            if (!string.IsNullOrWhiteSpace(dir)) CrearDirectorio(dir);
            return nuevaRuta;
        }

        public override bool Copiar(string rutaOrigen, string rutaDestino = null, bool reemplazar = true)
        {
            bool exito;
            // && binds tighter than ||. The upload-only branch runs when there is no destination,
            // or when both paths map to the same local file and the origin starts with the
            // OneDrive folder. In that case the local file already holds the changes and only
            // needs uploading.
            if (string.IsNullOrWhiteSpace(rutaDestino) ||
                ConfigOneDrive.GetRutaFichero(rutaOrigen, false, true) == ConfigOneDrive.GetRutaFichero(rutaDestino, false, true) &&
                rutaOrigen.StartsWith(CarpetaOneDrive))
            {
                exito = SubirArchivo(rutaOrigen);
                if (!exito)
                {
                    LogError("Ha habido un error al intentar guardar el archivo", rutaOrigen);
                    return false;
                }
                return true;
            }

            if (string.IsNullOrWhiteSpace(rutaDestino)) return false;

            rutaOrigen = ConfigOneDrive.GetRutaFichero(rutaOrigen, true, true);
            if (rutaOrigen == null || rutaOrigen == string.Empty) return false;

            FileInfo fi;
            // An origin inside OneDrive goes through the expiry cache; any other origin is
            // downloaded from its remote form only if it is missing locally.
            if (rutaOrigen.StartsWith(CarpetaOneDrive)) fi = ObtenerFichero(rutaOrigen);
            else
            {
                if (!File.Exists(rutaOrigen))
                {
                    var descargado = DescargarArchivo(ConfigOneDrive.GetRutaFichero(rutaOrigen, false, false));
                    if (descargado != null) descargado.GuardarComo(rutaOrigen);
                }

                fi = new FileInfo(rutaOrigen);
            }

            rutaDestino = ConfigOneDrive.GetRutaFichero(rutaDestino, false, true);
            if (ConfigOneDrive.GetRutaFichero(rutaDestino, false,false).StartsWith(CarpetaOneDrive))
            {
                byte[] contenido = null;
                // FileShare.ReadWrite allows reading a file that another program still holds open
                // for writing.
                using (FileStream fsSource = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader br = new BinaryReader(fsSource))
                    {
                        contenido = br.ReadBytes((int)fsSource.Length);
                    }
                }

                string rutaGuardado = Crear(rutaDestino, contenido, reemplazar);
                // Any returned path other than the resolved destination counts as failure, for
                // example a numbered name chosen because the destination exists and reemplazar is
                // false.
                exito = !string.IsNullOrWhiteSpace(rutaGuardado) && rutaGuardado == rutaDestino;
                if (!exito)
                {
                    LogError("Ha habido un error al intentar guardar el archivo", rutaOrigen);
                    return false;
                }
            }

            // Runs for local and remote destinations alike, copying the origin's local mirror over
            // the destination's local mirror.
            return CopiarFichero(ConfigOneDrive.GetRutaFichero(rutaOrigen, false, true), ConfigOneDrive.GetRutaFichero(rutaDestino, false, true), true);
        }

        public override bool Eliminar(string rutaOrigen, bool silent = false, bool backup=true)
        {
            // Only paths under the local OneDrive folder, compared without regard to letter case,
            // are deleted from disk. A failed backup skips the local delete, but the remote delete
            // below still runs.
            bool registrar = rutaOrigen.ToLower().StartsWith(ConfigOneDrive.GetRutaCarpeta().ToLower());
            string rutaDestino = ConfigOneDrive.GetRutaFichero(rutaOrigen, false, false);

            if(registrar && (!backup ||BackupFichero.Crear(Context, rutaOrigen))) EliminarFichero(rutaOrigen, silent);
            if (rutaDestino.ToLower().StartsWith(CarpetaOneDrive.ToLower()))
            {
                var t = Modelo.MicrosoftGraph.Drive.OneDrive.EliminarFichero(Context, rutaDestino);
                // DoTarea runs non-silent here, so a progress dialog and an error box appear even
                // when silent is true.
                if (!DoTarea(t)) {
                    MessageBoxHelper.ShowError("El proceso ha finalizado con errores. "
                            + "No se ha podido eliminar el fichero de la cuenta de OneDrive.");
                    return false;
                }

                // The LOPD deletion is recorded only after the remote delete succeeds; paths
                // outside OneDrive return true without it.
                if (logsActivados)
                    RegistroAccionesLopd.RegistrarBorradoDocumento(_instancia, _numEmpresa, rutaOrigen, _operador);
            }
            return true;
        }

        public override string[] ObtenerFicherosDirectorio(string rutaDirectorio, string patronFicheros = "*.*", bool recursivo = true)
        {
            return ObtenerFicherosDirectorio(rutaDirectorio, patronFicheros, recursivo, false);
        }

        private string[] ObtenerFicherosDirectorio(string rutaDirectorio, string patronFicheros, bool recursivo, bool silent)
        {
            rutaDirectorio = RutaSinBarraFinal(rutaDirectorio);
            bool plantillas = esDirectorioPlantillas(rutaDirectorio);

            string rutaDirOneDrive = ConfigOneDrive.GetRutaFichero(rutaDirectorio, false, false);
            // TiempoCaducidadFichero is compared in hours. With a value of 24, a template listing
            // refreshed 3 h ago is served from disk, always recursively. A null
            // FechaActuPlantillas counts as MinValue, so the cache has expired.
            if (plantillas && carpetaPlantillasIniciada && (DateTime.Now - (ConfigServicio.FechaActuPlantillas ?? DateTime.MinValue)).TotalHours < ConfigServicio.TiempoCaducidadFichero)
                return base.ObtenerFicherosDirectorio(rutaDirectorio, patronFicheros, true);

            var t = Modelo.MicrosoftGraph.Drive.OneDrive.ListarDirectorio(Context, rutaDirOneDrive, PatronFicheroToRegex(patronFicheros), true, recursivo);

            if (!DoTarea(t, silent, BGW_LISTARDIRECTORIOS, ConfigServicio.TimeOutExtendido))
            {
                LogError("Ha habido un error al intentar listar el directorio de OneDrive", string.Format("{0}: {1}", "Ha habido un error al intentar listar el directorio de OneDrive", rutaDirOneDrive));
                return null;
            }

            List<string> items = new List<string>();
            // A null Result leaves the list empty. Each item's parent path is mapped to a local
            // directory, percent-escapes are decoded, and the directory is created. Template files
            // missing on disk get a placeholder; other files are listed without creating them.
            t.Result?.ForEach(item =>
            {
                string itemPath = ConfigOneDrive.GetRutaFichero(item.ParentReference?.Path ?? "", false, true).Replace("/", "\\");
                string itemDir = Path.Combine(ConfiguracionOneDrive.DirectorioCarpetaOneDrive, Uri.UnescapeDataString(itemPath));
                if (!Directory.Exists(itemDir)) Directory.CreateDirectory(itemDir);

                string itemFi = Path.Combine(itemDir, Uri.UnescapeDataString(item.Name));
                if (!File.Exists(itemFi) && plantillas) FicheroTemporal(itemFi);

                items.Add(itemFi);
            });

            // Local template files that are absent from the remote listing are deleted, after a
            // backup when RealizarBackupFicheros is set; a failed backup keeps the file. Matching
            // is an exact string comparison, and an empty listing prunes nothing.
            if(plantillas && items.Count > 0)
            {
                string[] files = base.ObtenerFicherosDirectorio(rutaDirectorio, patronFicheros);
                foreach(string f in files) if(!items.Contains(f) && (!ConfigServicio.RealizarBackupFicheros || BackupFichero.Crear(Context, f))) File.Delete(f);
            }

            // Both are set only after a successful listing of a template folder.
            if (plantillas)
            {
                ConfigServicio.FechaActuPlantillas = DateTime.Now;
                carpetaPlantillasIniciada = true;
            }
            return items.ToArray();
        }

        public override bool Existe(string ruta, bool forzarRecarga = true, bool silent = false)
        {
            if (ruta.Contains(CarpetaOneDrive))
            {
                // Whether the path is a directory is decided from the local disk, so a folder that
                // is not yet mirrored is refreshed as a file.
                bool esDirectorio = Directory.Exists(ruta);
                if (forzarRecarga || !ExisteRutaOFichero(ConfigOneDrive.GetRutaFichero(ruta, false, true)))
                {
                    if (esDirectorio) ObtenerFicherosDirectorio(ruta, PTRN_FICHEROS_TODOS, false, silent);
                    else ObtenerFichero(ruta, silent);
                }
            }

            // Paths outside OneDrive get only this local existence check.
            return ExisteRutaOFichero(ConfigOneDrive.GetRutaFichero(ruta, false, true));
        }

        public override bool Abrir(string ruta, out string mensaje)
        {
            mensaje = "";
            ruta = LimpiarRuta(ruta);
            FileInfo fi = ObtenerFichero(ruta);
            try
            {
                EjecutarProceso(fi.FullName);
                // The LOPD access is recorded only if the launch did not throw.
                if (logsActivados)
                    RegistroAccionesLopd.RegistrarAccesoDocumento(_instancia, _numEmpresa, fi.FullName, _operador);
            }
            catch (Exception e)
            {
                mensaje = "Ha habido un error al intentar abrir el archivo";
                LogManager.RecordError(string.Format("{0}: {1}", mensaje, e.ToString()));
                return false;
            }

            return true;
        }

        public override string CalcularNombreFichero(string ruta)
        {
            string nuevoNombre = ruta;
            int i = 0;
            // Each candidate is checked with a forced reload, so each check can trigger a download
            // or a listing: a.docx, then a_1.docx, a_2.docx and so on.
            while (Existe(nuevoNombre, true, false))
            {
                i++;
                nuevoNombre = Path.Combine(Path.GetDirectoryName(ruta), string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(ruta), i, Path.GetExtension(ruta)));
            }

            return SetRutaFicheroLocal(nuevoNombre);
        }
        #endregion

        #region Metodos privados
        private string getIdProceso(Process p)
        {
            // Combines the process id with StartInfo.FileName, which is the launched file's path,
            // so the same key can be rebuilt in p_Exited.
            return string.Format("{0}::{1}", p.Id, p.StartInfo.FileName);
        }

        private void EjecutarProceso(string saveFile)
        {
            if (!File.Exists(saveFile)) return;
            // If Process.Start starts no new process and returns null, nothing is tracked and the
            // file is not uploaded when it is closed.
            Process p = Process.Start(saveFile);
            if (p == null) return;

            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.ErrorDialog = true;
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            string idUnico = getIdProceso(p);

            // An existing key keeps its first timestamp.
            if (!cacheFecha.ContainsKey(idUnico)) cacheFecha.Add(idUnico, File.GetLastWriteTime(saveFile));
            p.Exited += new EventHandler(p_Exited);
            // Exited is raised only after EnableRaisingEvents is set.
            p.EnableRaisingEvents = true;
        }

        private void p_Exited(object sender, System.EventArgs e)
        {

            try
            {
                Process p = (Process)sender;
                // Exceptions are logged here and not propagated from the event handler.
                if (p != null) EsperarPorFichero(getIdProceso(p), p.StartInfo.FileName ?? "");
            } 
            catch (Exception ex) { LogManager.RecordError(string.Format("p_Exited. Excepción no contemplada: {0}", ex)); }
        }

        /// <summary>
        /// Retries opening the file until it no longer throws IOException, meaning no other process
        /// still holds it locked. The file is uploaded only if its last-write time is later than at
        /// launch, and the entry is removed either way.
        /// </summary>
        private void EsperarPorFichero(string claveProceso, string saveFile)
        {
            FileStream fs = null;
            DateTime actualFecha = File.GetLastWriteTime(saveFile);

            while (fs == null)
            {
                // Sleep(0) only yields the thread, so the loop keeps retrying without a delay
                // while the file stays locked.
                try { fs = new FileStream(saveFile, FileMode.OpenOrCreate); }
                catch (IOException) { System.Threading.Thread.Sleep(0); }
            }

            fs.Close();
            DateTime resultFecha = File.GetLastWriteTime(saveFile);

            if (cacheFecha.ContainsKey(claveProceso))
            {
                // The upload runs non-silent, so a progress dialog appears.
                if (resultFecha > cacheFecha[claveProceso]) SubirArchivo(saveFile);
                cacheFecha.Remove(claveProceso);
            }
        }
        #endregion
    }
}
