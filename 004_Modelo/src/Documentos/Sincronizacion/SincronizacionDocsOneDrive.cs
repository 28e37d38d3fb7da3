/*
 * Synchronizes the local OneDrive folder with the cloud through a Microsoft Graph context, as one
 * run of SincronizacionDocumentos. IniciarEjecucion resets the counters, runs LimpiezaBackup to
 * delete aged backups on a day interval, then calls ComprobarFicheros to walk the folder tree
 * recursively. Files that are temporary, under the template path or untouched beyond the expiry
 * hours are backed up, and all but templates are deleted locally. Every other file goes to
 * OneDrive.SincronizarFichero, and the resulting tasks are collected and finally awaited with the
 * service timeout.
 */
using Google.GData.Client;
using Newtonsoft.Json;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using Modelo.OneDrive;
using Modelo.Utilidades;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Modelo.Documentos.Sincronizacion
{
    public class SincronizacionDocsOneDrive : SincronizacionDocumentos
    {
        /// <summary>
        /// Office temporary files start with this prefix; sincronizarFichero rejects them, so they
        /// take the backup-and-delete path.
        /// </summary>
        private const string DOC_TEMPORAL = "~$";
        private const string MSG_LIMPIEZA = "Limpieza de ficheros Backup programada finalizada";
        /// <summary>
        /// Folders with this name are not walked, and files under the template path are backed up
        /// but not deleted.
        /// </summary>
        private const string DOC_PLANT = "DocPlant";

        /// <summary>
        /// Created on first access and cached; the constructor reads it, so it is built during
        /// construction.
        /// </summary>
        public ConfiguracionOneDrive ConfigOneDrive { 
            get {
                if (_configOneDrive == null)
                    _configOneDrive = new ConfiguracionOneDrive(_instancia);

                return _configOneDrive;
            } 
        }
        public ServicioDocsCloudCfg CfgSinc { get {  return ConfigOneDrive?.CfgSinc; } }

        /// <summary>
        /// The OneDrive Graph context is created lazily and reused; isWeb is true whenever the app
        /// is not running as desktop.
        /// </summary>
        public MNGraphContext Context
        {
            get {
                if (_context == null)
                    _context = new MNGraphContext(_instancia, _ope, isWeb: !Configuracion.ObtenerConfiguracion.esEscritorio,
                        tipo: MNGraphContext.TipoContexto.OneDrive);

                return _context;
            }
        }

        private int ficherosConErrores = 0;
        private int ficherosIgnorados = 0;
        private int ficherosTotales = 0;
        /// <summary>
        /// Holds every sync task started during the walk so IniciarEjecucion can wait on all of
        /// them with one timeout.
        /// </summary>
        private List<Task<bool>> tareasEjecucion = new List<Task<bool>>();
        private bool limpiezaBackup = false;
        private ConfiguracionOneDrive _configOneDrive = null;
        private MNGraphContext _context = null;

        public SincronizacionDocsOneDrive(string instancia, int numEmpresa, Entidades.Operador operador) : base(instancia, numEmpresa, operador)
        {
            _directorio = ConfigOneDrive.RutaOneDrive;
            // ConfigSeccion is static on the base type, so this value is shared rather than held
            // per instance.
            SincronizacionDocumentos.ConfigSeccion = "ONEDRIVE_SYNC";
        }

        private bool esPlantilla (FileInfo fichero)
        {
            bool resultado = fichero.FullName.ToUpper().Contains(Path.Combine(ConfigOneDrive.GetRutaCarpeta(false), DOC_PLANT).ToUpper());

            return resultado;
        }

        private bool esTemporal(FileInfo fichero)
        {
            bool resultado = fichero.Name.StartsWith(DOC_TEMPORAL);

            return resultado;
        }

        /// <summary>
        /// A file is synced when it is neither template nor temporary and was created or last
        /// written within TiempoCaducidadFichero hours. With 48 hours, for example, a file created
        /// long ago but edited 10 hours ago is still synced.
        /// </summary>
        private bool sincronizarFichero(FileInfo fichero)
        {
            DateTime ahora = DateTime.Now;

            return !esPlantilla(fichero) && !esTemporal(fichero) && (
                (ahora - fichero.CreationTime).TotalHours <= CfgSinc.TiempoCaducidadFichero ||
                (ahora - fichero.LastWriteTime).TotalHours <= CfgSinc.TiempoCaducidadFichero);
        }

        private void ComprobarFicheros(string directorio = null)
        {
            if (string.IsNullOrWhiteSpace(directorio))
                directorio = _directorio;

            DirectoryInfo di = new DirectoryInfo(directorio);

            // A folder named DocPlant is skipped entirely, at any depth of the walk.
            if (di?.Name == DOC_PLANT)
                return;

            foreach (var fichero in di.EnumerateFiles())
            {
                ficherosTotales++;

                if (!sincronizarFichero(fichero))
                {
                    ficherosIgnorados++;

                    // The backup call comes before the local deletion; files under the template
                    // path are backed up but kept.
                    BackupFichero.Crear(Context, fichero.FullName, true, ignorarErrores: true); 

                    if (!esPlantilla(fichero))
                    {
                        File.Delete(fichero.FullName);

                        GuardarLog($"Fichero {fichero.FullName} ha dejado de sincronizarse localmente por desuso", TipoLog.Warning);
                    }

                continue;
                }

                // The stop flag is checked only before syncing a file and between subfolders, so
                // ignored files are still handled after a stop.
                if (forzarParada) break;

                // Comprobamos si existe en la nube y en tal caso si hay que actualizar
                Task<bool> tarea = Modelo.MicrosoftGraph.Drive.OneDrive.SincronizarFichero(Context, fichero);

                tareasEjecucion.Add(tarea);

                // Reading Result blocks until this file's sync finishes, so files are processed
                // one after another and each failure is counted at once.
                if (!tarea.Result)
                {
                    GuardarLog($"Error al sincronizar fichero {fichero.FullName}", TipoLog.Error);

                    ficherosConErrores++;
                    conErrores = true;
                }
            }

            //Comprobar subfolders
            foreach (var folder in di.EnumerateDirectories())
            {
                if (forzarParada) break;

                // Only the backup folder directly under the OneDrive root is excluded, so backups
                // there are not synced or expired by this walk.
                if (folder.FullName != Path.Combine(ConfigOneDrive.RutaOneDrive, ConfigOneDrive.CarpetaTemp))
                    ComprobarFicheros(folder.FullName);
            }
        }

        private void LimpiezaBackup()
        {
            long bytesBorrados = 0;
            int ficheros = 0;

            try
            {
                // Cleanup requires backups and cleanup both enabled and an interval greater than
                // zero days.
                if (!(CfgSinc.RealizarBackupFicheros && CfgSinc.RealizarLimpiezaBackup) || !(CfgSinc.IntervaloLimpiezaBackup > 0))
                    return;

                bool huboLimpieza = false;

                // Realizamos limpieza backup (si aplica)
                String directorioBackup = Path.Combine(ConfigOneDrive.RutaOneDrive, ConfigOneDrive.CarpetaTemp);

                // Runs when more days than the interval have passed since the last cleanup. A
                // missing date counts as today, so the first run only records today's date. With
                // interval 7 and a last cleanup 8 days ago, backups created more than 7 days ago
                // are deleted.
                if (Directory.Exists(directorioBackup) && (DateTime.Today - (CfgSinc.FechaLimpiezaBackup ?? DateTime.Today)).TotalDays > CfgSinc.IntervaloLimpiezaBackup)
                {
                    limpiezaBackup = true;
                    var rutas = Directory.GetFiles(directorioBackup, "*.*", SearchOption.AllDirectories);

                    foreach (var ruta in rutas)
                    {
                        FileInfo fileInfo = new FileInfo(ruta);

                        if ((DateTime.Today - fileInfo.CreationTime).TotalDays > CfgSinc.IntervaloLimpiezaBackup)
                        {
                            try
                            {
                                File.Delete(ruta);
                                // Size and count grow only after a successful delete; a failure is
                                // logged and the loop continues.
                                bytesBorrados += fileInfo.Length;
                                ficheros++;
                            }
                            catch (Exception ex)
                            {
                                LogManager.RecordWarning(String.Format("No se ha podido eliminar la copia de seguridad {0}. Excepción no contemplada: {1}", ruta, ex.ToString()));
                            }
                        }
                    }

                    limpiezaBackup = false;

                    huboLimpieza = true;
                }

                if (huboLimpieza || CfgSinc.FechaLimpiezaBackup == null)
                {
                    if (huboLimpieza)
                        GuardarLog($"{MSG_LIMPIEZA}{(ficheros > 0 ? $". {ficheros} ficheros eliminados ({bytesBorrados / 1000} KBs)" : "")}", TipoLog.Warning);

                    CfgSinc.FechaLimpiezaBackup = DateTime.Today;
                }
            }
            catch (Exception ex)
            {
                string mensaje = $"{MSG_LIMPIEZA} con errores";

                GuardarLog(mensaje, TipoLog.Warning);
                LogManager.RecordWarning($"{mensaje}. Excepción no contemplada: {ex.ToString()}");
            }
        }

        public override void IniciarEjecucion()
        {
            conErrores = false;
            ficherosTotales = ficherosIgnorados = ficherosConErrores = 0;

            LimpiezaBackup();

            // Comprobamos ficheros en local
            ComprobarFicheros();

            // A timeout from the run parameters overrides the configured service timeout, in
            // milliseconds. A value of -1 waits without limit, so the timeout message never
            // applies to it.
            int timeout = _pars?.timeout ?? CfgSinc.TimeOutServicio;

            bool resultado = Task.WaitAll(tareasEjecucion.ToArray(), timeout);

            if (resultado)
                GuardarLog($"Ficheros totales (errores) (ignorados): {ficherosTotales} ({ficherosConErrores}) ({ficherosIgnorados})", TipoLog.Warning);
            else
            {
                conErrores = true;

                if (timeout != -1)
                    GuardarLog($"Timeout de servicio excedido ({timeout} ms))", TipoLog.Warning);
            }
        }
    }
}
