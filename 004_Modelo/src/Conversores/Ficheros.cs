using Microsoft.Graph;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Modelo.Conversores
{
    using OneDrive = Modelo.MicrosoftGraph.Drive.OneDrive;


    public static class Ficheros
    {
        // Basic P/Invoke declaration
        [DllImport("kernel32.dll")]
        private static extern uint GetCompressedFileSizeW(
            [In, MarshalAs(UnmanagedType.LPWStr)] string lpFileName,
            [Out, MarshalAs(UnmanagedType.U4)] out uint lpFileSizeHigh);
        
        // P/Invoke declaration for disk space
        [DllImport("kernel32.dll", SetLastError = true, PreserveSig = true)]
        private static extern int GetDiskFreeSpaceW(
            [In, MarshalAs(UnmanagedType.LPWStr)] string lpRootPathName,
            out uint lpSectorsPerCluster,
            out uint lpBytesPerSector,
            out uint lpNumberOfFreeClusters,
            out uint lpTotalNumberOfClusters);
        public static void AbrirFicheroEnOtroPrograma(string rutaCompletaEjecutable, string rutaFichero)
        {
            try
            {
                Process p = new Process();

                p.StartInfo.FileName = rutaCompletaEjecutable;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // The path is quoted so that paths containing spaces reach the program as one
                // argument.
                p.StartInfo.Arguments = $"\"{rutaFichero}\"";
                p.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un problema al abrir el documento: " + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public static void OpenFile(string Path)
        {
            try
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = Path;

                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.ErrorDialog = true;
                    // UseShellExecute opens the document with the program associated with its
                    // extension.
                    p.StartInfo.UseShellExecute = true;

                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                    p.Start();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un problema al abrir el documento: " + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private static uint clusterSize;
        private const int ERROR_SHARING_VIOLATION = 32;
        private const int ERROR_LOCK_VIOLATION = 33;
        public static class KnownFolders
        {

            [DllImport("Shell32.dll")]
            private static extern int SHGetKnownFolderPath(
                [MarshalAs(UnmanagedType.LPStruct)]Guid rfid, uint dwFlags, IntPtr hToken,
                out IntPtr ppszPath);

            /// <summary>
            /// Each entry lines up by position with a member of the KnownFolder enum.
            /// </summary>
            private static readonly string[] _knownFolderGuids = {
        "{56784854-C6CB-462B-8169-88E350ACB882}", // Contacts
        "{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}", // Desktop
        "{FDD39AD0-238F-46AF-ADB4-6C85480369C7}", // Documents
        "{374DE290-123F-4565-9164-39C4925E467B}", // Downloads
        "{1777F761-68AD-4D8A-87BD-30B759FA33DD}", // Favorites
        "{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}", // Links
        "{4BD8D571-6D19-48D3-BE97-422220080E43}", // Music
        "{33E28130-4E1E-4676-835A-98395C3BC3BB}", // Pictures
        "{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}", // SavedGames
        "{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}", // SavedSearches
        "{18989B1D-99B5-455B-841C-AB7C74E4DDFC}", // Videos
    };

            [Flags]
            private enum KnownFolderFlags : uint
            {
                SimpleIDList = 0x00000100,
                NotParentRelative = 0x00000200,
                DefaultPath = 0x00000400,
                Init = 0x00000800,
                NoAlias = 0x00001000,
                DontUnexpand = 0x00002000,
                DontVerify = 0x00004000,
                Create = 0x00008000,
                NoAppcontainerRedirection = 0x00010000,
                AliasOnly = 0x80000000
            }

            public static string GetPath(KnownFolder knownFolder)
            {
                return GetPath(knownFolder, false);
            }

            public static string GetPath(KnownFolder knownFolder, bool defaultUser)
            {
                // DontVerify returns the path without checking that the folder exists.
                return GetPath(knownFolder, KnownFolderFlags.DontVerify, defaultUser);
            }

            private static string GetPath(KnownFolder knownFolder, KnownFolderFlags flags,
                bool defaultUser)
            {
                IntPtr outPath;
                // The enum value is used as an index into _knownFolderGuids, so KnownFolder and
                // the array must stay in the same order.
                int result = SHGetKnownFolderPath(new Guid(_knownFolderGuids[(int)knownFolder]),
                    (uint)flags, new IntPtr(defaultUser ? -1 : 0), out outPath);
                // SHGetKnownFolderPath returns an HRESULT, where negative values mean failure.
                if(result >= 0)
                {
                    return Marshal.PtrToStringUni(outPath);
                }
                else
                {
                    throw new ExternalException("Unable to retrieve the known folder path. It may not be available on this system.", result);
                }
            }
        }

        public enum KnownFolder
        {
            Contacts,
            Desktop,
            Documents,
            Downloads,
            Favorites,
            Links,
            Music,
            Pictures,
            SavedGames,
            SavedSearches,
            Videos
        }

        public static long GetTamaño(string ruta)
        {
            var fi = new FileInfo(ruta);
            return fi.Length;
        }

        public static string corregirNombre(string cadena)
        {
            // Dots are removed too, so this is for base names without an extension. Null or empty
            // input gives "".
            return string.IsNullOrEmpty(cadena) ? "" : cadena.Replace("\\", "")
                                                             .Replace("/", "")
                                                             .Replace(":", "")
                                                             .Replace("*", "")
                                                             .Replace("?", "")
                                                             .Replace("\"", "")
                                                             .Replace("<", "")
                                                             .Replace(">", "")
                                                             .Replace("|", "")
                                                             .Replace(".","")
                                                             .Trim();
        }

        private static string obtenerSiguienteNombreFicheroSinExtension(string filename)
        {
            // Only the file name is kept. The directory and the extension are dropped, and callers
            // add the extension back themselves.
            string cadena = Path.GetFileNameWithoutExtension(filename);
            if (cadena.EndsWith(")"))
            {
                int posicion = cadena.LastIndexOf("(");
                if (posicion != -1)
                {
                    //obtenemos el número que queremos incrementar
                    string numeroActual = cadena.Substring(posicion + 1, cadena.Length - posicion -2  );
                    int numero;

                    if (Int32.TryParse(numeroActual, out numero))
                    {
                        // Only the number inside the final brackets is replaced. "informe(3)"
                        // becomes "informe(4)".
                        cadena = $"{cadena.Substring(0, posicion)}({++numero})";
                    }
                    else
                        cadena += "(1)";
                }
                else
                    cadena += "(1)";
            }
            else
                cadena += "(1)";
            return cadena;
        }

        public static string calcularNombreFichero(string rutaDeseada)
        {
            return calcularNombreFichero(Path.GetFileName(rutaDeseada), Path.GetDirectoryName(rutaDeseada));
        }

        public static string calcularNombreFichero(this string fileName, string savePath)
        {
            return calcularNombreFichero(fileName, savePath, true, false, null);
        }


        /// <summary>
        /// Detecta si un determinado fichero existe en la ruta indicada
        /// </summary>
        /// <param name="rutaFichero"></param>
        /// <param name="RutasAEvitar"></param>
        /// <returns>True si el fichero existe. False en caso contrario</returns>
        private static bool ExisteFichero(string RutaFichero, List<string> RutasAEvitar)
        {
            // This is a case-insensitive substring match. Any listed path that contains
            // RutaFichero counts as taken, not just an equal one.
            var existeEnRutaAEvitar = RutasAEvitar != null && RutasAEvitar.Find(x => x.ToLower().Contains(RutaFichero.ToLower())) != null;
            return File.Exists(RutaFichero) || existeEnRutaAEvitar;
        }


        /// <summary>
        /// Detecta si un determinado fichero existe en la ruta local o en OneDrive
        /// </summary>
        /// <param name="ruta"></param>
        /// <param name="RutasAEvitar"></param>
        /// <returns>True si el fichero existe. False en caso contrario</returns>
        public static bool ExisteFichero(MNGraphContext context, string ruta, List<string> RutasAEvitar = null)
        {
            var existeLocal = ExisteFichero(ruta, RutasAEvitar);
            // With no Graph context, only the local disk and RutasAEvitar are checked.
            if (context == null) return existeLocal;

            // Blocks the calling thread for up to the configured service timeout, or 30000 ms when
            // there is no configuration. Result then waits for the task to finish anyway.
            Task<bool> existeEnCarpeta = OneDrive.Existe(context, ruta);
            existeEnCarpeta.Wait(context.config?.CfgSinc.TimeOutServicio ?? 30000);
            return existeLocal || existeEnCarpeta.Result;
        }

        public static string calcularNombreFichero(this string fileName, string savePath, bool DevolverRutaCompleta,
            bool esFactura = false, MNGraphContext context = null)
        {
            return calcularNombreFichero(fileName, savePath, DevolverRutaCompleta, true, null, esFactura, context);
        }

        /// <summary>
        /// Funcion que valida que el nombre del fichero sea unico.
        /// </summary>
        /// <param name="fileName">Nombre del fichero</param>
        /// <param name="savePath">Ruta del fichero</param>
        /// <param name="DevolverRutaCompleta">Indica si hay que devolver la ruta completa o solo nombre del fichero</param>
        /// <returns></returns>
        /// <summary>
        /// Con sinRenumerar devuelve la ruta con el nombre corregido aunque ya exista un fichero con ese nombre.
        /// </summary>
        public static string calcularNombreFichero(string fileName, string savePath, bool DevolverRutaCompleta, bool eliminarCaracteresUTF8, List<string> RutasAEvitar,
            bool esFactura, MNGraphContext context, bool sinRenumerar)
        {
            if (!sinRenumerar)
                return calcularNombreFichero(fileName, savePath, DevolverRutaCompleta, eliminarCaracteresUTF8, RutasAEvitar, esFactura, context);
            fileName = Path.GetFileName(Cadenas.corregirNombreFichero(fileName));
            if (eliminarCaracteresUTF8)
                fileName = Cadenas.eliminarCaracteresUTF8NombreFichero(fileName);
            string ruta = RecortarNombreFichero(Path.Combine(savePath, fileName), 255);
            return DevolverRutaCompleta ? ruta : Path.GetFileName(ruta);
        }

        public static string calcularNombreFichero(string fileName, string savePath, bool DevolverRutaCompleta, bool eliminarCaracteresUTF8, List<string> RutasAEvitar = null,
            bool esFactura = false, MNGraphContext context = null)
        {
            //Nos aseguramos de que el directorio existe
            if (!Directory.Exists(savePath))
                Directory.CreateDirectory(savePath);

            fileName = Path.GetFileName(Cadenas.corregirNombreFichero(fileName));
            if(eliminarCaracteresUTF8)
            fileName = Cadenas.eliminarCaracteresUTF8NombreFichero(fileName);

            var savePath_fileName = Path.Combine(savePath, fileName);
            var len1 = savePath_fileName.Length;
            // Trims the name part so the full path fits in 255 characters. The file name is only
            // updated when a trim actually happened.
            savePath_fileName = RecortarNombreFichero(savePath_fileName, 255);
            if (savePath_fileName.Length != len1)
                fileName = Path.GetFileName(savePath_fileName);

            string strExtension;
            //Comprobamos que no exista
            if (!ExisteFichero(context, savePath_fileName, RutasAEvitar))
            {
                if (DevolverRutaCompleta)
                    return savePath_fileName;
                else return fileName;
            }


            if (Path.HasExtension(fileName))
                strExtension = Path.GetExtension(fileName);
            else
                strExtension = "";

            // For other files the first candidate is the next number after any "(n)" already at
            // the end of the name.
            if(!esFactura)
                fileName = obtenerSiguienteNombreFicheroSinExtension(fileName) + strExtension;

            // Candidates are built by plain concatenation from here on, so the path must end in a
            // backslash.
            if (savePath[savePath.Length - 1] != '\\')
                savePath += "\\";
            int numeracionAdicional = 1;
            //La ruta ya existe, habría que renombrar
            var nombreFichero = Path.GetFileNameWithoutExtension(fileName);
            while (ExisteFichero(context, savePath + fileName, RutasAEvitar))
            {
                if(!esFactura)
                    fileName = obtenerSiguienteNombreFicheroSinExtension(fileName) + strExtension;
                else
                {
                    // Invoices keep their original base name and get "(1)", "(2)" and so on
                    // appended to it, instead of incrementing a number already in the name.
                    fileName = nombreFichero + $"({Convert.ToString(numeracionAdicional)}){strExtension}";
                    numeracionAdicional += 1;
                }

            }

            savePath = savePath + fileName;

            if (DevolverRutaCompleta)
                return savePath;
            else
                return fileName;
        }

        public static string calcularNombreCarpeta(string folderName, string savePath, bool DevolverRutaCompleta)
        {
            //Nos aseguramos de que el directorio existe
            if (!Directory.Exists(savePath))
                Directory.CreateDirectory(savePath);

            string savePath_folderName = Path.Combine(savePath, folderName);
            //Comprobamos que no exista
            if (!Directory.Exists(savePath_folderName))
            {
                if (DevolverRutaCompleta)
                    return savePath_folderName;
                else return folderName;
            }


            // Folders use the same "(n)" numbering as files. Note that a dot in a folder name is
            // treated as the start of an extension and dropped.
            folderName = obtenerSiguienteNombreFicheroSinExtension(folderName);


            if (savePath[savePath.Length - 1] != '\\')
                savePath += "\\";
            //La ruta ya existe, habría que renombrar
            while (Directory.Exists(savePath + folderName))
            {
                folderName = obtenerSiguienteNombreFicheroSinExtension(folderName);
            }

            savePath = savePath + folderName;

            if (DevolverRutaCompleta)
                return savePath;
            else
                return folderName;
        }

        public static string FormatearTamaño(long bytes)
        {
            // Zero and negative sizes never reach Math.Log, which would give -Infinity or NaN for
            // them.
            if (bytes <= 0) return "0 B";
            string[] suf = new string[] {"B", "KB", "MB", "GB", "TB", "PB"};
            // The unit index is the floor of log base 1024. For 1536 bytes that is 1, which gives
            // "1.5 KB".
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            return Math.Round(bytes / Math.Pow(1024, place), 1) + " " +  suf[place];
        }

        public static bool puedeSerImagen(string nombreFichero)
        {
            // This only looks at the extension, not the content. A name with no extension counts
            // as a possible image here but not in esImagen.
            var ext = Path.GetExtension(nombreFichero).ToLower().Replace(".", "");
            switch (ext)
            {
                case "":
                case "jpe":
                case "jpeg":
                case "jpg":
                case "bmp":
                case "gif":
                case "png":
                    return true;
                default:
                    return false;

            }
        }

        public static bool esImagen(string nombreFichero)
        {
            var ext = Path.GetExtension(nombreFichero).ToLower().Replace(".", "");
            switch (ext)
            {
                case "jpe":
                case "jpeg":
                case "jpg":
                case "bmp":
                case "gif":
                case "png":
                case "tif":
                case "tiff":
                    return true;
                default:
                    return false;

            }
        }

        public static byte[] ReadAllBytes(string path, int maxBytes)
        {
            byte[] result;
            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                int offset = 0;
                long num;
                // maxBytes of 0 or less means read the whole file. A positive value below the
                // length caps the read.
                if (maxBytes > 0 && maxBytes < fileStream.Length)
                    num = maxBytes;
                else
                    num = fileStream.Length;

                // Byte arrays are indexed by int, so anything over int.MaxValue bytes can't be
                // returned.
                if (num > 2147483647L)
                    throw new IOException("File too long");

                int num2 = (int)num;
                result = new byte[num2];
                // Stream.Read can return fewer bytes than requested, so the loop keeps reading
                // until the buffer is full.
                while (num2 > 0)
                {
                    int num3 = fileStream.Read(result, offset, num2);
                    if (num3 == 0)
                        throw new InvalidOperationException("End of file reached before expected");

                    offset += num3;
                    num2 -= num3;
                }
            }
            return result;
        }

        public static byte[] ReadAllBytes(string path)
        {
            return ReadAllBytes(path, 0);
        }

        public static void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            // write the required bytes
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            // Both streams are closed here, so callers must not use them afterwards.
            readStream.Close();
            writeStream.Close();
        }

        public static async Task<string> copiarAdjuntoACarpeta(string instancia, string ruta, byte[] contenido, string savePath, string subdirectorio)
            => await copiarAdjuntoACarpeta(instancia, ruta, contenido, savePath, subdirectorio, true);

        /// <summary>
        /// Copia el fichero en la ruta indicada y devuelve el nombre del fichero (incluyendo la ruta relativa)
        /// </summary>
        /// <param name="ruta">Ruta del fichero a Copiar</param>
        /// <param name="savePath"></param>
        /// <param name="subdirectorio"></param>
        /// <returns></returns>
        public static async Task<string> copiarAdjuntoACarpeta(string instancia, string ruta, byte[] contenido, string savePath, string subdirectorio, bool eliminarCaracteresUtf8, MNGraphContext graphContext = null)
        {
            // The counter starts at 1 and is incremented before use, so the first alternative name
            // is "name(2).ext".
            var cont = 1;
            //agregarmos el subdirectorio a la ruta donde se debe copiar el fichero
            if (!string.IsNullOrEmpty(subdirectorio))
            {
                if (subdirectorio[subdirectorio.Length - 1] != '\\') subdirectorio += "\\";
                if (savePath[savePath.Length - 1] != '\\') savePath += "\\";
                savePath += subdirectorio;
            }

            string tempFileName = Cadenas.corregirNombreFichero(Path.GetFileName(ruta));
            if (eliminarCaracteresUtf8)
            {
                tempFileName = Cadenas.eliminarCaracteresUTF8NombreFichero(tempFileName);
            }
            string fileName = Path.GetFileName(tempFileName);
            if (savePath[savePath.Length - 1] != '\\') savePath += "\\";



            if (!Directory.Exists(savePath))
                Directory.CreateDirectory(savePath);

            //comprobamos si el fichero existe en la ruta, si es asi le agregamos la numeracion adecuada hasta determinar un nombre unico
            while (Configuracion.ObtenerConfiguracion.ApiOneDrive ? await OneDrive.Existe(graphContext, OneDrive.CalcularRutaOneDrive(graphContext, instancia, Path.Combine(savePath, fileName))) 
                : File.Exists(savePath + fileName))
            {
                cont++;
                // Each candidate is built from the original name, not from the previous candidate,
                // so the suffixes never stack.
                fileName = Path.GetFileNameWithoutExtension(tempFileName) + "(" + cont + ")" + (Path.HasExtension(tempFileName) ? Path.GetExtension(tempFileName) : "");
            }
            savePath += fileName;
            //copiamos el fichero a la ruta
            if (Configuracion.ObtenerConfiguracion.ApiOneDrive)
            {
                if (graphContext != null)
                {
                    try
                    {
                        savePath = OneDrive.CalcularRutaOneDrive(graphContext, instancia, savePath);
                        // Files already under the configured CarpetaMn folder are copied inside
                        // OneDrive. All others are uploaded from their bytes.
                        if (contenido == null && ruta.StartsWith(graphContext.config.CarpetaMn))
                        {
                            fileName = await OneDrive.CopiarFichero(graphContext, ruta, savePath, false);
                        }
                        else
                        {
                            if (contenido == null) contenido = File.ReadAllBytes(ruta);
                            // Content over 4194304 bytes (4 MiB) is not uploaded. The size-limit
                            // message is returned in place of a file name, so callers must tell
                            // the two apart.
                            if (contenido.Length > 4194304) return OneDrive.MSG_MAX_FILE_SIZE;
                            Stream streamContenido = new MemoryStream(contenido);
                            DriveItem fichero = await OneDrive.SubirFichero(graphContext, savePath, streamContenido, false);
                            // The name OneDrive assigns to the item replaces the locally computed
                            // name.
                            if (fichero != null) fileName = fichero.Name;
                        }
                    }
                    catch (Exception e)
                    { OneDrive.GestionarExcepcionOneDrive(e); }
                }
                else throw new Exception("No se pueden subir ficheros a OneDrive sin el objeto MNGraphContext");
            }
            else
            {
                if (contenido == null)
                {
                    // Copying a file onto itself would throw, so the copy is skipped when source
                    // and target paths match.
                    if (ruta != savePath)
                        File.Copy(ruta, savePath);
                }
                else
                {
                    //si la maxima longitud de ruta en Windows está superada hay que reducirla
                    if (savePath.Length > 260)
                    {
                        // Paths over 260 characters are cut to 250, and then a free "(n)" name is
                        // looked for. The extension can be lost in the cut, and the returned
                        // fileName takes the name that was actually written.
                        savePath = savePath.Substring(0, 250);
                        savePath = CalcularNombreFicheroLibre(savePath);
                        fileName = Path.GetFileName(savePath);
                    }
                    File.WriteAllBytes(savePath, contenido);
                }
            }
            //añadimos de nuevo el subdirectorio para devolver la ruta completa
            if (!string.IsNullOrEmpty(subdirectorio))
                fileName = subdirectorio + fileName;
            return fileName;
        }

        /// <summary>
        /// calcula el tamaño en bytes de todos los documentos de un directorio
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static long calcularTamañoDirectorio(string folder)
        {
            long folderSize = 0;
            try
            {
                //Chech if folder exists
                if (!Directory.Exists(folder))
                    return folderSize;
                else
                {
                    try
                    {
                        // Recurses into every subfolder, and access errors propagate to the
                        // caller.
                        foreach (string file in Directory.GetFiles(folder))
                        {

                            if (File.Exists(file))
                            {
                                // Sizes are measured on disk and rounded to clusters, not by
                                // logical length.
                                folderSize += Ficheros.GetFileSizeOnDisk(file);
                            }
                        }
                        foreach (string dir in Directory.GetDirectories(folder))
                            folderSize += calcularTamañoDirectorio(dir);
                    }
                    catch (NotSupportedException)
                    {
                        //Unable to calculate folder size
                        throw;
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                //Unable to calculate folder size
                throw;
            }
            return folderSize;
        }

        private static bool cargadoValor = false;

        /// <summary>
        /// obtiene el tamaño en bytes ocupados en el disco de un determinado fichero
        /// </summary>
        /// <param name="file">ruta completa del fichero</param>
        /// <returns></returns>
        public static long GetFileSizeOnDisk(string file)
        {
            FileInfo info = new FileInfo(file);
            uint dummy, sizeLow;
            long size;

            // The cluster size is read once, from the root of the first file passed in, and reused
            // for every later call in the process, whatever drive the later files are on.
            if (!cargadoValor)
            {
                uint sectorsPerCluster; //the number in NTFS is 8
                uint bytesPerSector; //the number in NTFS is 512
                uint numberOfFreeClusters;
                uint totalNumberOfClusters;
                // GetDiskFreeSpaceW returns zero on failure, and Win32Exception then picks up the
                // last error because SetLastError is set.
                int result = GetDiskFreeSpaceW(info.Directory.Root.FullName, out sectorsPerCluster, out bytesPerSector, out numberOfFreeClusters, out totalNumberOfClusters);
                if (result == 0) throw new Win32Exception();
                clusterSize = sectorsPerCluster * bytesPerSector;
                cargadoValor = true;
            }
            sizeLow = GetCompressedFileSizeW(file, out dummy);
            // The high 32 bits come back through the out parameter and the low 32 bits as the
            // return value.
            size = ((long)dummy << 32) | sizeLow;
            // Rounds up to whole clusters. With a 4096-byte cluster, 5000 bytes becomes 8192 and
            // 4096 stays 4096.
            return ((size + clusterSize - 1) / clusterSize) * clusterSize;
        }

        /// <summary>
        /// Crea una carpeta (incluyendo los directorios necesarios) en la ruta indicada.
        /// </summary>
        /// <param name="ruta">Ruta a la que se quire acceder</param>
        /// <returns></returns>
        public static bool crearCarpeta(string ruta)
        {
            try
            {
                Directory.CreateDirectory(ruta);
                return true;

            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Crea o renombra una carpeta para que quede moviéndola a la nueva ruta
        /// </summary>
        /// <param name="rutaAnterior"></param>
        /// <param name="rutaNueva"></param>
        /// <returns></returns>
        public static bool renombrarCarpeta(string rutaAnterior, string rutaNueva)
        {
            try
            {
                // When the old folder is missing, the new one is created empty, so the call still
                // ends with rutaNueva in place.
                if (!Directory.Exists(rutaAnterior))
                    Directory.CreateDirectory(rutaNueva);
                else
                    Directory.Move(rutaAnterior, rutaNueva);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Elimina una carpeta.
        /// </summary>
        /// <param name="ruta">Ruta a la que se quire acceder</param>
        /// <returns></returns>
        public static bool eliminarCarpeta(string ruta)
        {
            try
            {
                // Only empty folders can be deleted. Anything else throws, is logged and returns
                // false.
                Directory.Delete(ruta);
                return true;

            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Controla si una carpeta está vacía
        /// </summary>
        /// <param name="ruta">Ruta a la que se quire acceder</param>
        /// <returns></returns>
        public static bool carpetaVacia(string ruta)
        {
            return (Directory.GetDirectories(ruta).Length == 0 && Directory.GetFiles(ruta).Length == 0);
        }

        /// <summary>
        /// obtenido de https://msdn.microsoft.com/en-us/library/bb762914.aspx
        /// Copia el contenido de un directorio a otro, incluyendo también el contenido de los subdirectorios
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="copySubDirs"></param>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.       
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // overwrite is false, so any file already at the destination makes the copy throw.
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Crea un fichero o renombra el nombre del fichero
        /// </summary>
        /// <param name="ruta">Ruta el fichero para crear o renombrar</param>
        /// <param name="contenido">contenido a guardar en el fichero</param>
        /// <returns>devuelve true si se ha conseguido crear o renombrar un fichero dado</returns>
        public static bool crearFichero(string ruta)
        {
            return crearFichero(ruta, string.Empty);
        }

        public static bool crearFichero(string ruta, string contenido)
        {
            try
            {

                //si la ruta principal no existe se crea tambien
                string path = Path.GetDirectoryName(ruta);
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                // CreateNew throws if the file already exists. That is logged and gives false, so
                // existing files are never overwritten.
                FileStream fs = new FileStream(ruta, FileMode.CreateNew, FileAccess.ReadWrite);
                StreamWriter sWritter = new StreamWriter(fs);
                sWritter.Write(contenido);
                sWritter.Close();
                fs.Close();

                return true;

            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }

        public static bool crearFichero(string ruta, byte[] contenido)
        {
            try
            {

                //si la ruta principal no existe se crea tambien
                string path = Path.GetDirectoryName(ruta);
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                FileStream fs = new FileStream(ruta, FileMode.CreateNew, FileAccess.ReadWrite);
                fs.Write(contenido, 0, contenido.Length);
                fs.Close();

                return true;

            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Crea o renombra un fichero para que quede moviéndola a la nueva ruta
        /// </summary>
        /// <param name="rutaAnterior"></param>
        /// <param name="rutaNueva"></param>
        /// <returns></returns>
        public static bool renombrarFichero(string rutaAnterior, string rutaNueva)
        {
            try
            {
                // When the old file is missing, an empty file is created at the new path.
                if (!File.Exists(rutaAnterior))
                {
                    var f = File.Create(rutaNueva);
                    f.Close();
                }
                else
                    File.Move(rutaAnterior, rutaNueva);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }
        }

        public static bool eliminarFichero(string ruta)
        {
            try
            {
                // Returns false both when the file doesn't exist and when deleting it fails.
                if (File.Exists(ruta))
                {
                    File.Delete(ruta);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());

            }
            return false;
        }

        /// <summary>
        /// calcula un nombre de fichero libre en su carpeta correspondiente dado un nombre de fichero de su ruta completa buscando el primero que este libre.
        /// El patron es (Num)
        /// </summary>
        /// <param name="nombreFichero"></param>
        /// <returns></returns>
        public static string CalcularNombreFicheroLibre(string nombreFichero)
        {
            string strRuta = nombreFichero;
            string path = Path.GetDirectoryName(nombreFichero);
            string strNombreFichero = Path.GetFileNameWithoutExtension(nombreFichero).Trim();
            string strExtension = Path.GetExtension(nombreFichero);
            int cont = 1;
            // Tries "name(1).ext", then "name(2).ext" and so on, always built from the trimmed
            // original name.
            while (File.Exists(strRuta))
            {
                var nombreLocal = string.Format("{0}{1}", string.Format("{0}({1})", strNombreFichero, cont++), strExtension);
                strRuta = Path.Combine(path, nombreLocal);
            }
            return strRuta;
        }

        /// <summary>
        /// Recorta la ruta del fichero para la longitud indicada
        /// </summary>
        /// <param name="rutaCompletaFichero"></param>
        /// <param name="maxLongitud"></param>
        /// <returns></returns>
        public static string RecortarNombreFichero(string rutaCompletaFichero, int maxLongitud = 255)
        {
            if (rutaCompletaFichero == null || rutaCompletaFichero.Length <= maxLongitud)
                return rutaCompletaFichero;

            var fileName = Path.GetFileNameWithoutExtension(rutaCompletaFichero) ?? "";
            var extension = Path.GetExtension(rutaCompletaFichero) ?? "";

            var len1 = rutaCompletaFichero.Length - fileName.Length - extension.Length;
            var directorio = rutaCompletaFichero.Substring(0, len1);
            // Trims only when the directory and extension alone leave room under the limit.
            // Otherwise the path is returned unchanged, still over the limit.
            if (directorio.Length + extension.Length < maxLongitud)
            {
                // The name part is never cut below 5 characters. For a 300-character path with max
                // 255 and a 60-character name, dif is 45, so 15 characters are kept.
                var dif = rutaCompletaFichero.Length - maxLongitud;
                if (fileName.Length > 5)
                    fileName = fileName.Substring(0, Math.Max(fileName.Length - dif, 5));
                rutaCompletaFichero = Path.Combine(directorio, fileName + extension);
            }
            return rutaCompletaFichero;
        }


        /// <summary>
        /// Obtiene el fichero indicado del lugar que esté incrustado en el proyecto actual
        /// </summary>
        /// <param name="nombrefichero">Nombre del recurso incrustado</param>
        /// <param name="assembly">Ensamblado en el que buscar; si es nulo se usa el actual</param>
        /// <returns>Los bytes del fichero o null si no se encuentra</returns>
        public static byte[] ObtenerFicheroIncrustado(string nombrefichero, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                    assembly = Assembly.GetExecutingAssembly();
    
                //localizo el fichero en el proyecto global
                Stream myStream = assembly.GetManifestResourceStream(nombrefichero);

                if (myStream != null)
                {
                    int tamaño = Convert.ToInt32(myStream.Length);
                    byte[] Buffer;
                    Buffer = new byte[tamaño];
                    // This relies on a single Read filling the buffer.
                    myStream.Read(Buffer, 0, tamaño);
                    return Buffer;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al obtener Los bytes del  fichero incrustado. " + ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// Función para comprobar si el fichero está bloqueado
        /// </summary>
        /// <param name="file">Nombre del fichero</param>
        /// <returns></returns>
        public static bool IsFileLocked(string file)
        {
            //check that never locks the file for cases
            //where is an image or other resources
            //used by your app
            if (File.Exists(file))
            {
                try
                {
                    // Opening with FileShare.None only succeeds if no other handle is open. The
                    // handle is released right away.
                    using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        //exclusive access of the file
                        //wasn't locked
                    }

                }
                catch (Exception ex)
                {
                    //capture the error for check
                    //if was locked by others process
                    int errorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                    if (ex is IOException && (
                        errorCode == ERROR_SHARING_VIOLATION || errorCode == ERROR_LOCK_VIOLATION)
                    )
                    {
                        //was locked
                        return true;
                    }
                }
            }
            //default the file wasn't locked
            return false;
        }

        public static string PathCombine(string path1, string path2, bool hacerTrim = true)
        {
            if (path2 != null)
            {
                if (hacerTrim)
                    path2 = path2.Trim();
                // A single leading backslash is removed because Path.Combine would otherwise
                // return path2 alone as a rooted path. UNC paths starting with "\\" are kept as
                // they are.
                if (path2.StartsWith("\\") && !path2.StartsWith("\\\\")) path2 = path2.Substring(1);
                return Path.Combine(path1, path2);
            }
            // A null path2 gives back path1 unchanged.
            return path1;
        }

        private static string NormalizarRuta(string ruta)
        {
            // Null, empty and whitespace-only paths all normalise to the empty string, so they
            // compare equal to one another.
            if (string.IsNullOrWhiteSpace(ruta))
                return string.Empty;

            if (ruta.StartsWith("file:///"))
                ruta = ruta.Substring(8);
            else if (ruta.StartsWith("file:"))
                ruta = ruta.Substring(5);

            return ruta.Replace("/", "\\");
        }

        public static bool RutasIguales(string ruta1, string ruta2)
        {
            return NormalizarRuta(ruta1).Equals(NormalizarRuta(ruta2), StringComparison.CurrentCultureIgnoreCase);
        }

        public static byte[] FileToByteArray(string _FileName)
        {
            byte[] _Buffer = null;

            try
            {
                // Open file for reading
                System.IO.FileStream _FileStream =
                    new System.IO.FileStream(_FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // attach filestream to binary reader
                System.IO.BinaryReader _BinaryReader = new System.IO.BinaryReader(_FileStream);

                // get total byte length of the file
                long _TotalBytes = new System.IO.FileInfo(_FileName).Length;

                // read entire file into buffer
                _Buffer = _BinaryReader.ReadBytes((Int32)_TotalBytes);

                // close file reader
                _FileStream.Close();
                _FileStream.Dispose();
                _BinaryReader.Close();
                _BinaryReader.Dispose();
            }
            catch (Exception _Exception)
            {
                // On failure null is returned.
                LogManager.RecordError("Exception caught in process: {0}" + _Exception.ToString());
            }

            return _Buffer;
        }

        public static string getRutaRelativa(string instancia, int numEmpresa, string nombreDoc, string RutaRaiz, bool esCliente, int icod, int iyear)
        {
            string subDirectorio;
            if (esCliente)
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, icod);
            else
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, icod, iyear);
            // The unique name is worked out inside RutaRaiz plus the subfolder, which is created
            // if it is missing. Only the subfolder and name are returned.
            var tmp_nombreFichero = calcularNombreFichero(nombreDoc, Path.Combine(RutaRaiz, subDirectorio), false, false, null);
            return Path.Combine(subDirectorio, tmp_nombreFichero);
        }

        public static List<string> LeerLineasFicheroDelphi(string filename)
        {            
            List<string> nombreficheros = new List<string>();

            using (StreamReader sr = new StreamReader(filename))
            {
                // Each line is trimmed of NUL, newline and tab before the check. Only lines naming
                // an existing file are kept.
                char[] trimChars = new char[] { '\0', '\n', '\t'};
                string line;                
                while ((line = sr.ReadLine()) != null)
                {                    
                    if (System.IO.File.Exists(line.Trim(trimChars)))                
                        nombreficheros.Add(line.Trim(trimChars));                    
                }
            }
            return nombreficheros;
        }
    }
}
