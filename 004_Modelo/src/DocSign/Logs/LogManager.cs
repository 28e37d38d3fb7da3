using System;
using System.IO;
using System.Web;
using Modelo.DocSign.Configuracion;

namespace Modelo.DocSign.Logs
{
    public class LogManager
    {
        /// <summary>
        /// Spanish month name for folder names. Out-of-range numbers give an empty string.
        /// </summary>
        static string mes(int numero)
        {
            switch (numero)
            {
                case 1:
                    return "Enero";
                case 2:
                    return "Febrero";
                case 3:
                    return "Marzo";
                case 4:
                    return "Abril";
                case 5:
                    return "Mayo";
                case 6:
                    return "Junio";
                case 7:
                    return "Julio";
                case 8:
                    return "Agosto";
                case 9:
                    return "Septiembre";
                case 10:
                    return "Octubre";
                case 11:
                    return "Noviembre";
                case 12:
                    return "Diciembre";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Nombre de la carpeta donde se van a guardar los logs de este mes. 
        /// Tienen el formato: (nombre del mes)-(año)
        /// </summary>
        public static string fecha
        {        
            get
            {
                // For example, March 2024 gives "Marzo-2024".
                return mes(DateTime.Now.Month) + "-" + DateTime.Now.Year;
            }       
        }

        /// <summary>
        ///  Obtiene la ruta del fichero donde guardar los logs de este mes.
        ///  Si no existe el directorio, lo crea.
        /// </summary>
        public static string rutaLog
        {
            get
            {
                // directorioWeb must end with a path separator, because the relative part is
                // appended as is.
                string path = Configuracion.Configuracion.directorioWeb + "App_Data\\Logs\\";

                path += fecha;

                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                // One file per day inside the monthly folder, for example
                // Marzo-2024\errores20240315.txt.
                path += "\\errores" + DateTime.Now.ToString("yyyyMMdd") + ".txt"; 

                return path;
            }
        } 
        /// <summary>
        /// Escribe el mensaje de entrada en el fichero de logs de este mes.
        /// </summary>
        public static void Escribir(string mensaje)
        {
            try
            {
                // The file is opened in append mode on every call and closed at once, so each
                // message is flushed when it is written.
                using (StreamWriter writetext = new StreamWriter(rutaLog, true))
                {
                    writetext.Write(Environment.NewLine + ">> " + DateTime.Now.ToString("HH:mm:ss") + ": " + mensaje);  
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
