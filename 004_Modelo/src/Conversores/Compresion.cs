using System;
using System.IO;
using System.Linq;
using System.IO.Compression;
using Modelo.Logs;
using System.Text;
using System.Text.RegularExpressions;
using Modelo.Configuracion;
using System.Diagnostics;

namespace Modelo.Conversores
{
    public static class Compresion
    {
        public static byte[] Comprimir(byte[] data)
        {
            using (MemoryStream compressedStream = new MemoryStream())
            {
                using (GZipStream compressorStream = new GZipStream(compressedStream, CompressionMode.Compress))
                {
                    compressorStream.Write(data, 0, data.Length);
                }

                // ToArray is called after the GZip stream is disposed, because only then is the
                // last block and trailer written.
                data = compressedStream.ToArray();
            }
            return data;
        }


        public static string Comprimir(string value)
        {
            // Each char is cut to its low byte, so this round trip keeps only characters up to
            // U+00FF.
            var bytesArray = new Byte[value.Length];
            int nro = 0;
            foreach (Char sChar in value.ToCharArray())
                bytesArray[nro++] = (Byte)sChar;

            bytesArray = Comprimir(bytesArray);

            var returnString = new StringBuilder(bytesArray.Length);
            foreach (Byte byteChar in bytesArray)
                returnString.Append((Char)byteChar);

            return returnString.ToString();
        }


        public static byte[] Descomprimir(byte[] data)
        {
            if (data == null || data.Length == 0) return data;

            // The GZip trailer ends with the uncompressed size in 4 little-endian bytes, so
            // shorter input cannot be read.
            if (data.Length < 4) throw new Exception("No se puede descomprimir un fichero con tamaño inferior a 4 bytes.");

            var lenghtBytes = new byte[4];
            System.Array.Copy(data, data.Length - 4, lenghtBytes, 0, 4);

            // This size is stored modulo 2^32, so input over 4 GB or several joined GZip members
            // give a wrong length.
            int bufLength = BitConverter.ToInt32(lenghtBytes, 0);

            var buffer = new byte[bufLength];

            using (MemoryStream msMiscLogsComprimidosSource = new MemoryStream(data))
            {
                using (GZipStream gzipStream = new GZipStream(msMiscLogsComprimidosSource, CompressionMode.Decompress))
                {
                    // A single Read may return fewer bytes than asked for, so reading repeats
                    // until the buffer is full or the stream ends.
                    int leidos = 0, n;
                    while (leidos < bufLength && (n = gzipStream.Read(buffer, leidos, bufLength - leidos)) > 0)
                        leidos += n;
                }
            }
            return buffer;
        }


        public static string Descomprimir(string value)
        {
            // This expects text made by Comprimir(string), one byte per char.
            var bytesArray = new Byte[value.Length];
            int nro = 0;
            foreach (Char sChar in value.ToCharArray())
                bytesArray[nro++] = (Byte)sChar;

            bytesArray = Descomprimir(bytesArray);

            var returnString = new StringBuilder(bytesArray.Length);
            
            for (int k = 0; k < bytesArray.Length; k++)
                returnString.Append((char)bytesArray[k]);

            return returnString.ToString();
        }


        /// <summary>
        /// Comprime en RAR el fichero indicado y devuelve la ruta del archivo comprimido o null si ha habido error (en el qial no se borra)
        /// </summary>
        /// <remarks>
        /// ATENCIÓN: Para poder ejecutar el comando rar se necesita tenerlo registrada su ubicación, para poder obtener el path del EXE.
        ///           El acceso al registro de Windows requiere que se ejecute el código con priviliegios de administración.
        /// </remarks>
        /// <param name="rutaArchivo">ruta del fichero a cifrar</param>
        /// <param name="pwd">Password con el que cifrar</param>
        /// <param name="error">Texto del error</param>
        public static string CifradoRAR(string rutaArchivo, string pwd, out string error)
        {
            error = "";
            // The WinRAR path is read from the registry; the remarks explain why that needs
            // administrator rights.
            string executablePath = Registro.GetKeyDirectorioPrograma("WinRAR.exe");

            if (string.IsNullOrWhiteSpace(executablePath)) error = "No se ha encontrado WinRAR instalado en el equipo";
            else if (string.IsNullOrEmpty(rutaArchivo) || !File.Exists(rutaArchivo)) error = string.Format("El fichero RAR '{0}' no existe", rutaArchivo);
            else if (string.IsNullOrWhiteSpace(pwd)) error = "La contraseña no puede ser vacía";
            if (!string.IsNullOrWhiteSpace(error)) return null;

            string comandos;
            string archivoZip = "";

            // A file that is already .rar only has its password changed in place; any other file
            // is stored, not compressed, in a .rar with the same name next to it.
            if (Path.GetExtension(rutaArchivo) == ".rar")
                comandos = "ch";    // ch = cambia password en seguimiento de rar
            else
            {
                comandos = "a -ep -m0"; // a= añade los ficheros a un rar;  -ep=aplana la ruta, q no guarde ninguna estructura interna de directorios;  -m0= sin comprimir (coge algo menos de 2 ms)
                archivoZip = Path.Combine(Path.GetDirectoryName(rutaArchivo), Path.GetFileNameWithoutExtension(rutaArchivo) + ".rar");
            }

            // Doubles the backslashes in front of each quote and escapes the quote, then doubles
            // trailing backslashes, so the password stays one quoted argument for the Windows
            // command-line parser.
            var pwdEscapado = Regex.Replace(Regex.Replace(pwd, @"(\\*)""", @"$1$1\"""), @"(\\+)$", @"$1$1");
            var argumentos = string.Format("{0} \"-p{1}\" {2} \"{3}\"", 
                                           comandos, 
                                           pwdEscapado, 
                                           string.IsNullOrWhiteSpace(archivoZip) ? "" : "\"" + archivoZip + "\"",
                                           rutaArchivo);

            Process proc = new Process();
            proc.StartInfo.FileName = executablePath;
            proc.StartInfo.Arguments = argumentos;
            proc.StartInfo.UseShellExecute = false;
            proc.Start();
            proc.WaitForExit();
            // A non-zero exit code is logged and turned into null; this path leaves error empty.
            if (proc.ExitCode != 0){
                LogManager.RecordError("Error cifrando fichero" + rutaArchivo + " (cod. error= " + proc.ExitCode + ")");
                return null;
            }

            // For a .rar input the path returned is the same file.
            return string.IsNullOrWhiteSpace(archivoZip) ? rutaArchivo : archivoZip;
        }

    }


}
