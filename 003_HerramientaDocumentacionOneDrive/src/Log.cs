/*
 * Appends timestamped lines to daily text files in one destination folder, with a separate file
 * for each message kind. AddLog asks GetFichero for the path, which maps the kind to a suffix
 * through NombreFichero, then opens the file in append mode for each message.
 */
using System;
using System.IO;

namespace Herramienta_Documentacion_OneDrive.Utilidades
{
    public class Log
    {
        private string rutaDestino = "";
        private const string PATRON_FICHERO = "Logs_HerramientaDocs_{0}{1}.txt";

        public Log(string rutaDestino)
        {
            this.rutaDestino = rutaDestino;
        }

        public string FicheroError
        {
            get
            {
                return NombreFichero("_ERR");
            }
        }

        public string FicheroIgnorados
        {
            get
            {
                return NombreFichero("_IGN");
            }
        }

        public string FicheroAdvertencia
        {
            get
            {
                return NombreFichero("_ADV");
            }
        }

        public string Fichero
        {
            get
            {
                return NombreFichero("");
            }
        }

        public string NombreFichero(string etiqueta)
        {
            // Names change daily and carry no year; for example, on 5 March under an English
            // culture, '_ERR' yields Logs_HerramientaDocs_MAR5_ERR.txt, and month text follows the
            // current culture.
            return string.Format(PATRON_FICHERO, (object) DateTime.Today.ToString("MMMd").ToUpper(), (object) etiqueta);
        }

        public string GetFichero(Log.ETipoLog tipoLog)
        {
            // A null result makes AddLog skip the message silently; the folder is never created
            // here.
            if (string.IsNullOrEmpty(this.rutaDestino) || !Directory.Exists(this.rutaDestino))
                return (string) null;
            switch (tipoLog)
            {
                case Log.ETipoLog.Ignorado:
                    return Path.Combine(this.rutaDestino, this.FicheroIgnorados);
                case Log.ETipoLog.Error:
                    return Path.Combine(this.rutaDestino, this.FicheroError);
                case Log.ETipoLog.Advertencia:
                    return Path.Combine(this.rutaDestino, this.FicheroAdvertencia);
                // Éxito and any unlisted value go to the file without a suffix.
                default:
                    return Path.Combine(this.rutaDestino, this.Fichero);
            }
        }

        public void AddLog(string msg, Log.ETipoLog tipoLog = Log.ETipoLog.Éxito)
        {
            string fichero = this.GetFichero(tipoLog);
            if (fichero == null)
                return;
            try
            {
                // Errors while opening or writing the file are swallowed, so a failed write only
                // loses that message.
                using (StreamWriter streamWriter = new StreamWriter(fichero, true))
                    streamWriter.WriteLine(">> " + DateTime.Now.ToString("HH:mm:ss") + ": " + msg);
            }
            catch (Exception)
            {
            }
        }

        public enum ETipoLog
        {
            Éxito,
            Ignorado,
            Error,
            Advertencia,
        }
    }
}
