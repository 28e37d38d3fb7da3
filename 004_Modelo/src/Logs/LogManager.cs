/*
 * Writes log lines to one text file per local day, in a Logs folder under the application base
 * directory. Every file-writing overload ends in RecordMessage(mensaje, tipo, instancia, usuario),
 * which formats the line and appends it while holding a static lock. If the append throws, the
 * same line goes to Trace and the exception goes no further. Debug and TimeLog write only to the
 * debug output, never to the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Modelo.DAOs.Factorias;

namespace Modelo.Logs
{
    public static class LogManager
    {
        /// <summary>
        /// Several names share one value; Critical and ErrorDeSistema, for example, both equal
        /// APPLICATION_ERROR. Formatting such a value prints one of its names, not necessarily the
        /// one the caller used, so the file may show [ERROR] for Exception.
        /// </summary>
        public enum MessageType
        {
            ERROR,
            WARNING,
            INFO,
            DEBUG,
            APPLICATION_ERROR,
            TEST_ERROR,
            REQUEST_RESPONSE_LOG,
            CRM_DELETE_DIREMAILCLI,
            Error = ERROR,
            error = ERROR,
            Warning = WARNING,
            Info = INFO,
            Information = INFO,
            Debug = DEBUG,
            Exception = ERROR,
            Full_Error = ERROR,
            Critical = APPLICATION_ERROR,
            ErrorDeSistema = APPLICATION_ERROR,
            SENTENCIA = DEBUG,
            operation = INFO
        }

        /// <summary>
        /// Serializes appends within this process only.
        /// </summary>
        private static readonly object bloqueo = new object();

        public static string rutaLog
        {
            get
            {
                // Recomputed on every call. The folder is created if missing, and the file name
                // uses the local date as yyyyMMdd, so writes after midnight go to a new file.
                string carpeta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                if (!Directory.Exists(carpeta))
                    Directory.CreateDirectory(carpeta);
                return Path.Combine(carpeta, "log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            }
        }

        public static void RecordMessage(string mensaje)
        {
            RecordMessage(mensaje, MessageType.INFO);
        }

        public static void RecordMessage(string mensaje, string instancia = null, string usuario = null)
        {
            RecordMessage(mensaje, MessageType.INFO, instancia, usuario);
        }

        public static void RecordMessage(string mensaje, MessageType tipo, string instancia = null, string usuario = null)
        {
            // Null or empty instancia and usuario are dropped together with their leading space,
            // giving "... [INFO] mensaje"; with both set the line reads "... [ERROR] inst usr
            // mensaje".
            string linea = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}]{2}{3} {4}", DateTime.Now, tipo,
                string.IsNullOrEmpty(instancia) ? "" : " " + instancia,
                string.IsNullOrEmpty(usuario) ? "" : " " + usuario, mensaje);
            try
            {
                lock (bloqueo)
                {
                    File.AppendAllText(rutaLog, linea + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                Trace.WriteLine(linea);
            }
        }

        public static void RecordError(string mensaje)
        {
            RecordMessage(mensaje, MessageType.ERROR);
        }

        public static void RecordError(string mensaje, string instancia)
        {
            RecordMessage(mensaje, MessageType.ERROR, instancia);
        }

        public static void RecordError(Exception excepcion)
        {
            RecordMessage(excepcion.ToString(), MessageType.ERROR);
        }

        public static void RecordError(string mensaje, Exception excepcion)
        {
            RecordMessage(mensaje + ": " + excepcion, MessageType.ERROR);
        }

        public static void RecordWarning(string mensaje)
        {
            RecordMessage(mensaje, MessageType.WARNING);
        }

        public static void Escribir(string mensaje)
        {
            RecordMessage(mensaje, MessageType.INFO);
        }

        public static void Debug(string mensaje)
        {
            System.Diagnostics.Debug.WriteLine(mensaje);
        }

        public static void TimeLog(Stopwatch stopWatch, string consulta, List<Parametro> parametros)
        {
            // Stops the caller's stopwatch, so it keeps the same elapsed time afterwards; null
            // parametros gives empty brackets.
            stopWatch.Stop();
            string valores = parametros == null ? "" : string.Join(", ", parametros.Select(p => p.nombre + "=" + p.valor));
            Debug(string.Format("{0} ms: {1} [{2}]", stopWatch.ElapsedMilliseconds, consulta, valores));
        }
    }
}
