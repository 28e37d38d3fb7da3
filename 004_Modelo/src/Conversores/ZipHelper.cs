/*
 * Packs the listed files into one ZIP at the highest compression level and returns the archive's
 * path. The archive is named after nombreZip and is written to the given folder, or to the system
 * temp folder when none is given. Each entry keeps only the file name, with no folder structure,
 * and is stamped with the current time. Any failure is logged with full detail and rethrown as a
 * generic exception.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using Modelo.Logs;

namespace Modelo.Conversores
{
    public static class ZipHelper
    {
        /// <summary>
        /// Comprime los archivos pasados por parámetro
        /// </summary>
        /// <param name="files"></param>
        /// <param name="nombreZip"></param>
        public static string comprimirZIP(string[] files, string nombreZip, string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path)) path = Path.GetTempPath();
                // FileMode.Create replaces any existing ZIP with the same name.
                string archivoZip = Path.Combine(path, nombreZip + ".zip");

                using (FileStream fsOut = new FileStream(archivoZip, FileMode.Create, FileAccess.Write))
                {
                    using (ZipOutputStream zipStream = new ZipOutputStream(fsOut))
                    {
                        zipStream.SetLevel(9);

                        byte[] buffer = new byte[1024 * 4]; foreach (string currentFile in files)
                        {
                            // Paths that do not exist are skipped silently, so the archive can
                            // hold fewer entries than the number of files given, or none at all.
                            if (!File.Exists(currentFile))
                            {
                                continue;
                            }

                            var entry = new ZipEntry(Path.GetFileName(currentFile));
                            entry.DateTime = DateTime.Now;
                            zipStream.PutNextEntry(entry);
                            using (FileStream fs = System.IO.File.OpenRead(currentFile))
                            {
                                int sourceBytes; 
                                // The loop stops after a read returns 0; that last Write of zero
                                // bytes adds nothing to the entry.
                                do
                                {
                                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                    zipStream.Write(buffer, 0, sourceBytes);
                                } while (sourceBytes > 0);
                            }
                        }
                        zipStream.Finish(); zipStream.Close();
                    }
                }
                return archivoZip;
            }
            catch (Exception e)
            {
                // The original exception survives only in the log; callers get a fixed message.
                LogManager.RecordError(string.Format("Excepción no contemplada : (Compresión ZIP) {0}", e.ToString()));
                throw new Exception("Ha habido un error al crear el archivo ZIP");
            }
        }
    }
}
