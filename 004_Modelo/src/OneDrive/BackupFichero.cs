/*
 * Keeps dated copies of synchronized files in a backup tree under the OneDrive root, inside the
 * temporary folder, mirroring each file's subpath below CarpetaMn. Crear is the entry point: it
 * skips temp-folder paths and asks ObtenerNombreArchivo for a free name, which getNombreFichero
 * and getCadenaNombre build with a numeric suffix on clashes. It then moves or copies a local file
 * there, or for a cloud file downloads it through CopiarFicheroDesdeNube when RealizarBackupNube
 * sees a size or date change. CopiarFicheroDesdeNube calls Crear first, so an existing local
 * destination is moved into backup before it is overwritten.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Graph;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using Modelo.OneDrive.Excepciones;

namespace Modelo.OneDrive
{
    public static class BackupFichero
    {
        public const string ERROR_RUTA_FICHERO = "Error al procesar el fichero. La ruta es demasiado larga";
        /// <summary>
        /// Case-insensitive substring test against CarpetaMn combined with CarpetaTemp; a missing
        /// config or a blank CarpetaMn counts as not temporary.
        /// </summary>
        private static bool EsFicheroTemp(MNGraphContext context, string ruta)
        {
            if (context?.config == null || string.IsNullOrWhiteSpace(context.config.CarpetaMn)) return false;

            string fdrTemp = Path.Combine(context.config.CarpetaMn, context.config.CarpetaTemp).ToLower();
            return ruta.ToLower().Contains(fdrTemp);
        }

        /// <summary>
        /// Builds "yyyyMMdd", then L for local or C for cloud and a dot, then the base name, an
        /// optional ".suffix" and the original extension; informe.pdf with suffix "2" and local
        /// true gives yyyyMMddL.informe.2.pdf.
        /// </summary>
        private static string getCadenaNombre(string ruta, bool local = true, string suffix = null, bool insertarPrefijo = true)
        {
            string prefijo = insertarPrefijo ? $"{DateTime.Today.ToString("yyyyMMdd")}{(local ? "L" : "C")}." : "";
            return $"{prefijo}{Path.GetFileNameWithoutExtension(ruta)}{(string.IsNullOrWhiteSpace(suffix) ? "" : $".{suffix}")}{Path.GetExtension(ruta)}";
        }

        /// <summary>
        /// Returns only the file name, not the full path; the 260-character limit is checked
        /// against the source directory joined with that name.
        /// </summary>
        private static string getNombreFichero(string ruta, bool local = true, string suffix = null)
        {
            string nombreArchivo = getCadenaNombre(ruta, local, suffix);

            var dirName = Path.GetDirectoryName(ruta); var fileExt = Path.GetExtension(ruta);
            bool hasSS = !string.IsNullOrWhiteSpace(suffix); bool hasE = !string.IsNullOrWhiteSpace(fileExt);

            int rLen = Path.Combine(dirName, nombreArchivo).Length;

            if (rLen >= 260)
            { // trims the filename when is over the maximum cloud path length.
                int maxL = 260, overL = rLen - maxL, rLenDirName = dirName.Length;
                // Room left for the prefixed base name once the directory, ".suffix", extension
                // and one separator are reserved; a 200-character directory, suffix "3" and ".pdf"
                // leave 260-200-2-4-1 = 53.
                int maxLen = 260 - rLenDirName - (hasSS ? suffix.Length + 1 : 0) - (fileExt?.Length ?? 0) - 1;

                if (maxLen <= 0) throw new Exception(ERROR_RUTA_FICHERO);
                // The prefixed base name is cut to maxLen, then suffix and extension are added
                // back with insertarPrefijo false so the date prefix is not repeated.
                nombreArchivo = Cadenas.truncar(getCadenaNombre(Path.GetFileNameWithoutExtension(ruta), local, null, true), maxLen);
                nombreArchivo = getCadenaNombre(Path.Combine(dirName, nombreArchivo + fileExt), local, suffix, false);
            }

            return  nombreArchivo;
        }

        /// <summary>
        /// Resolves the full backup path for ruta, with cnt as the numeric suffix (0 means none);
        /// cnt is by ref so the caller learns the suffix finally chosen.
        /// </summary>
        public static string ObtenerNombreArchivo(MNGraphContext context, string ruta, ref int cnt, bool local = true, bool checkIfExists = true)
        {
            ConfiguracionOneDrive config = (ConfiguracionOneDrive)context.config;
            FileInfo fileInfo = new FileInfo(ruta);

            string nombreArchivo = getNombreFichero(ruta, local, cnt > 0 ? $"{cnt}" : null);

            // Part of the source directory after CarpetaMn, such as "\Usu2\Docs", so the backup
            // mirrors the source layout.
            string carpetaRuta = Path.GetDirectoryName(ruta)?
                .Substring(ruta.IndexOf(config.CarpetaMn) + config.CarpetaMn.Length);

            string dirOutput = Path.Combine(config.RutaOneDrive, config.CarpetaTemp) + carpetaRuta;

            if (checkIfExists && File.Exists(Path.Combine(dirOutput, nombreArchivo)))
            {
                FileInfo existentInfo = new FileInfo(Path.Combine(dirOutput, nombreArchivo));
                // A local file with the same length as an existing backup counts as already saved,
                // so null tells Crear to do nothing.
                if (local && existentInfo.Length == fileInfo.Length) return null;

                // Otherwise the next suffix is tried: an existing yyyyMMddL.informe.pdf leads to
                // yyyyMMddL.informe.1.pdf, then .2 and so on until a free name is found.
                cnt++;
                return ObtenerNombreArchivo(context, ruta, ref cnt, local);
            }

            return Path.Combine(dirOutput, nombreArchivo);
        }

        public static string GetRutaBackup(MNGraphContext context, string ruta)
        {
            ConfiguracionOneDrive config = (ConfiguracionOneDrive)context.config;
            string carpetaRuta = Path.GetDirectoryName(ruta)?
                .Substring(ruta.IndexOf(config.CarpetaMn) + config.CarpetaMn.Length);
            return Path.Combine(config.RutaOneDrive, config.CarpetaTemp) + carpetaRuta;
        }
        /// <summary>
        /// Compares the cloud item with the backup of suffix numFichero - 1 when numFichero is
        /// above 1, else numFichero itself (3 checks suffix 2, 0 checks the unsuffixed name). No
        /// backup yet means true; otherwise a different size or a OneDrive date unequal to the
        /// local write time means true.
        /// </summary>
        public static bool RealizarBackupNube(MNGraphContext context, string ruta, DriveItem item, int numFichero)
        {
            if (EsFicheroTemp(context, ruta)) return false;

            int cntBK = numFichero > 1 ? numFichero - 1 : numFichero;
            var fichero = ObtenerNombreArchivo(context, ruta, ref cntBK, false, false);

            if (!File.Exists(fichero)) return true;

            FileInfo info = new FileInfo(fichero);
            return item.Size != info.Length || (Modelo.MicrosoftGraph.Drive.OneDrive.FechaOneDrive(item) != info.LastWriteTime);
        }

        public static async Task<bool> CopiarFicheroDesdeNube(MNGraphContext context, string rutaOneDrive, string rutaDestino)
        {
            // Backs up whatever already sits at rutaDestino, moving it as a local file, before it
            // is overwritten; if that backup fails nothing is downloaded.
            if (!Crear(context, rutaDestino, true, null, false, true)) return false;

            ConfiguracionOneDrive conf = (ConfiguracionOneDrive)context.config;
            // Content and item metadata are requested at the same time; a failed download returns
            // false without writing anything.
            Task<byte[]> taskContenido = Modelo.MicrosoftGraph.Drive.OneDrive.ObtenerFichero(context, rutaOneDrive, true); Task<DriveItem> taskItem = Modelo.MicrosoftGraph.Drive.OneDrive.ObtenerItem(context, rutaOneDrive);

            byte[] contenido;
            try { contenido = await taskContenido; } catch (Exception) { return false; }

            LogManager.Debug($"Fichero OneDrive contenido {(contenido != null ? "NOT NULL" : "NULL")}");
            if (contenido != null)
            {
                File.WriteAllBytes(rutaDestino, contenido);

                var item = await taskItem;
                // The OneDrive date becomes the write time so RealizarBackupNube can later compare
                // it to detect changes; the current time is used when no date comes back.
                File.SetLastWriteTime(rutaDestino, Modelo.MicrosoftGraph.Drive.OneDrive.FechaOneDrive(item) ?? DateTime.Now);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Backs up one file. It returns true when no backup is needed or the backup succeeded, and
        /// false only on an unexpected error. InvalidTokenException is passed on to the caller
        /// unless ignorarErrores is set.
        /// </summary>
        public static bool Crear(MNGraphContext context, string ruta, bool esLocal = true, DriveItem item = null, bool forzarBackup = false, bool moverLocal = true, bool ignorarErrores = false)
        {
            try
            {
                // Backups happen only in OneDrive API mode; otherwise success is reported.
                if (!ObtenerConfiguracion.ApiOneDrive) return true;

                ConfiguracionOneDrive config = (ConfiguracionOneDrive)context.config;

                // forzarBackup runs a backup even when the configured switch is off or config is
                // null.
                if ((config?.CfgSinc.RealizarBackupFicheros ?? false) | forzarBackup)
                {
                    // Files inside the temporary folder are never backed up.
                    if (EsFicheroTemp(context, ruta) || (ruta?.Replace(context.config.CarpetaTemp,"").Contains(context.config.CarpetaTemp)??true)) return true;

                    int cntBK = 0;
                    string dirOutput = GetRutaBackup(context, ruta);
                    string fileOutput = ObtenerNombreArchivo(context, ruta, ref cntBK, esLocal);

                    // Null means an identical local backup already exists.
                    if (string.IsNullOrWhiteSpace(fileOutput)) return true;

                    // create directory if backup not exists
                    if (!Directory.Exists(Path.GetDirectoryName(fileOutput))) Directory.CreateDirectory(dirOutput);

                    if (esLocal)
                    {
                        if (!File.Exists(ruta)) return true;
                        if (moverLocal) File.Move(ruta, fileOutput); else File.Copy(ruta, fileOutput);
                    }
                    else
                    {
                        // Cloud mode fetches the item synchronously when none is supplied, and the
                        // download is waited on for at most TimeOutServicio milliseconds; cntBK is
                        // the suffix ObtenerNombreArchivo settled on.
                        if (item == null) item = Modelo.MicrosoftGraph.Drive.OneDrive.ObtenerItem(context, config.GetRutaFichero(ruta, false, false)).Result;
                        if (item != null && RealizarBackupNube(context, ruta, item, cntBK))
                            CopiarFicheroDesdeNube(context, config.GetRutaFichero(ruta, false, false), fileOutput).Wait(config.CfgSinc.TimeOutServicio);
                    }

                }
            }
            catch (Exception e)
            {
                // Token errors propagate unless ignorarErrores is set; every other exception is
                // logged and turned into false.
                if (e is InvalidTokenException && !ignorarErrores) throw e;
                LogManager.RecordError($"Ha habido un error al realizar el backup de archivo. Excepción no contemplada: {e}");
                return false;
            }

            return true;
        }
    }
}
