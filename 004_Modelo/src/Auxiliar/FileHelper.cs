using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Modelo.Auxiliar
{
    public static class FileHelper
    {
        static readonly string[] TIF_EXTENSIONS = new [] { ".tif", ".tiff" };

        public static string[] EXT_WORD { get; } = new[] { "doc", "docx" };
        public static string[] EXT_EXCEL { get; } = new[] { "xls", "xml", "xlam", "csv", "xlsx" };
        public static string[] EXT_TXT { get; } = new[] { "txt", "ini" };
        public static string[] EXT_PPT { get; } = new[] { "ppt", "pptx" };
        public static string[] EXT_IMG { get; } = new[] { "jpe", "jpeg", "jpg", "bmp", "gif", "png", "tif", "tiff" };
        public static string[] EXT_ZIP { get; } = new[] { "rar", "zip", "zipx", "7zip" };
        public static string[] EXT_CORREO{ get; } = new[] { "mnmsg" };

        /// <summary>
        /// Copía un fichero (y crea las carpetas necesarias para el fichero de destino si es que no existen)
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <param name="overwrite"></param>
        public static void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            // Creates any missing folders of the destination first; a destFileName with no
            // directory part gives null here, and CreateDirectory throws.
            Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
            System.IO.File.Copy(sourceFileName, destFileName, overwrite);
        }

        /// <summary>
        /// Copía un fichero (y crea las carpetas necesarias para el fichero de destino si es que no existen)
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        public static void Copy(string sourceFileName, string destFileName)
        {
            // Without an overwrite flag an existing destination file makes the copy throw.
            Copy(sourceFileName, destFileName, false);
        }
        /// <summary>
        /// Mueve un fichero (y crea las carpetas necesarias para el fichero de destino si es que no existen). 
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        public static void Move(string sourceFileName, string destFileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
            System.IO.File.Move(sourceFileName, destFileName);
        }

        /// <summary>
        /// Abre un stream de un fichero en disco
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Stream Load (string path ) 
        {
            // The whole file is read into memory and the file handle closed before returning, so
            // the file is not left locked while the stream is in use.
            var ms =  new MemoryStream(); 
            using (var fileStream = new FileStream(path, System.IO.FileMode.Open) ) 
            {
                var bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, (int) fileStream.Length);
                ms.Write(bytes, 0, (int)fileStream.Length);
                
            }
            // Rewinds so the caller reads from the first byte.
            ms.Position = 0;
            return ms;
        }


        /// <summary>
        /// Manda imprimir un documento.
        /// Paso 1: se intenta imprimir con el verbo printto del programa asociado al fichero.
        /// Paso 2: Si es TIF y no se ha mandado a imprimir aún realizamos: http://stackoverflow.com/questions/98734/how-can-i-programmatically-print-a-tif-image-in-net
        /// Paso 3: si falla salimos con un aviso.
        /// </summary>
        /// <param name="path"></param>
        public static void Print(string path)
        {
            PrintDialog pd = new PrintDialog();
            if (pd.ShowDialog() == DialogResult.OK)
            {
                // The TIF fallback runs only when the printto verb is missing, and the warning
                // shows only for a TIF whose fallback also fails; other types fail without any
                // message.
                if (!PrintWithVerb(path, pd.PrinterSettings.PrinterName))
                    if (TIF_EXTENSIONS.Contains(Path.GetExtension(path)) && !PrintTifDocument(path, pd.PrinterSettings.PrinterName))
                        MessageBox.Show("No se puede imprimir el fichero con la configuración actual del sistema", 
                            "Advertencia",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        
            }
        }

        /// <summary>
        /// Paso1: Imprime utilizando el verbo Printto. En caso de tener implementado ese método en el programa con el que abrimos el fichero. 
        /// </summary>
        /// <param name="path"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public static bool PrintWithVerb(string path, string printer)
        {
            Process p = new Process();

            p.StartInfo.FileName = path;

            // Returns false when the program associated with the file type registers no printto
            // verb.
            if (string.IsNullOrEmpty(p.StartInfo.Verbs.FirstOrDefault(x => string.Compare(x, "printto", true) == 0)))
                return false;

            p.StartInfo.Verb = "printto";
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // The printer name is quoted because printer names may contain spaces.
            p.StartInfo.Arguments = "\"" + printer + "\"";
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(path);
            p.Start();
            return true;
        }

        /// <summary>
        /// Paso2: imprime un fichero TIF con el comando printto registrado para TIFImage.Document.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public static bool PrintTifDocument(string path, string printer)
        {
            // Opening the remote base key with an empty machine name opens the local
            // HKEY_CLASSES_ROOT.
            RegistryKey rkey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.ClassesRoot, "");
            RegistryKey key = rkey.OpenSubKey(@"TIFImage.Document\shell\printto\command");

            if (key == null)
                return false;

            string command = (string)key.GetValue(null);

            if(string.IsNullOrEmpty(command))
                return false;

            Process p = new Process();
            // %1 and %2 take the file and printer; %3 and %4 become empty. A quoted executable at
            // the start goes into FileName and the rest of the command line into Arguments.
            string commandLine = command
                .Replace("%1", path)
                .Replace("%2", printer)
                .Replace("%3", "")
                .Replace("%4", "");
            p.StartInfo.FileName = commandLine;
            if (commandLine.StartsWith("\""))
            {
                int end = commandLine.IndexOf('"', 1);
                if (end > 0)
                {
                    p.StartInfo.FileName = commandLine.Substring(1, end - 1);
                    p.StartInfo.Arguments = commandLine.Substring(end + 1).Trim();
                }
            }
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(path);
            p.StartInfo.UseShellExecute = false;
            try
            {
                p.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
            return true;
        }


        public static bool EsDirectorio(string path)
        {
            // True only for an existing directory; a path that exists as a file returns false.
            return (!File.Exists(path) && Directory.Exists(path));
        }

        private static String[] SizeSuffixes =
                   { "bytes", "KB", "MB", "GB" };

        /// <summary>
        /// Devuelve el tamaño como texto con su unidad
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlaces"></param>
        /// <returns></returns>
        public static string DevuelveTamaño(int value, int decimalPlaces = 1)
        {
            // A negative size is formatted as its absolute value with a leading minus, and the
            // recursion always uses one decimal place.
            if (value < 0) { return "-" + DevuelveTamaño(-value, 1); }
            if (value == 0) { return string.Format("{0:n" + decimalPlaces + "} bytes", 0); }

            // mag is the power of 1024 below value; an int stays under 2 GB, so it never goes past
            // the GB suffix.
            int mag = (int)Math.Log(value, 1024);

            // Divides by 1024^mag; for example 1,500,000 gives mag 2 and about 1.4 MB.
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));

            // A value that rounds to 10000 or more moves to the next unit, so the text never
            // reaches five digits before the decimal point.
            if (Math.Round(adjustedSize, decimalPlaces) >= 10000)
            {
                mag += 1;

                adjustedSize /= 1024;

            }
            return string.Format("{0:n" + decimalPlaces + "} {1}",
                adjustedSize,
                SizeSuffixes[mag]);
        }
    }
}
