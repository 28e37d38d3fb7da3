/*
 * Runs FTP operations against one server whose base URL and credentials are fixed at construction:
 * rename, upload, download as bytes or as text, and a directory check. Each call builds its URL by
 * concatenating the base URL with the path it is given, so the caller's paths decide where the
 * slashes fall. Upload first checks the directory through ExisteDirectorio unless the caller opts
 * out. Failures are logged through LogManager and then either returned as false (Renombrar) or
 * rethrown as a new Exception with a generic message.
 */
using Modelo.Logs;
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Clase para subir, descargar y renombrar ficheros en el servidor FTP de actualización.
    /// </summary>
    public class FTP
    {
        private string ftpDNS; 
        private string ftpUser;
        private string ftpPass;

        /// <summary>
        /// dns is joined directly to the paths in the upload, download and directory methods, so
        /// with a base ending in "/", the path "upd" yields "&lt;base&gt;/upd".
        /// </summary>
        public FTP(string user, string pass, string dns = "ftp://ftp.updates.example/")
        {
            ftpDNS = dns;
            ftpUser = user;
            ftpPass = pass;
        }
        /// <summary>
        /// Renombra un fichero en el directorio de FTP añadiendo "_" delante de su nombre.
        /// </summary>
        /// <param name="directorioFtp"></param>
        /// <param name="nombreFichero"></param>
        /// <returns></returns>
        internal bool Renombrar(string directorioFtp, string nombreFichero)
        {
            FtpWebRequest request = null;
            FtpWebResponse response = null;
            try
            {
                // The source URL gets an extra "/" after the base, e.g. directory "upd" and file
                // "a.zip" give "<base>/upd/a.zip", while the target stays the relative
                // "upd/_a.zip".
                string _from = ftpDNS + "/" + directorioFtp + string.Format("/{0}", nombreFichero);
                string _to = directorioFtp + string.Format("/_{0}", nombreFichero);
                request = (FtpWebRequest)WebRequest.Create(_from);
                request.Credentials = new NetworkCredential(ftpUser, ftpPass);
                request.UseBinary = true;
                request.UsePassive = true;
                request.KeepAlive = true;
                request.Method = "RENAME";
                // The target is passed with a "//" prefix, so in the example above RenameTo is
                // "//upd/_a.zip".
                request.RenameTo = "//" + _to;
                // Any failure to connect or rename throws here, and the catch turns it into a
                // logged false.
                response = (FtpWebResponse)request.GetResponse();
                response.Close();
                request = null;
                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Permite subir el fichero que pasemos al directorio FTP. 
        /// </summary>
        /// <param name="directorioFtp"></param>
        /// <param name="rutaFichero"></param>
        public void SubirFichero(string directorioFtp, string rutaFichero)
        {
            try
            {

                // The check runs inside the try, so a missing folder raises an exception whose
                // message only reaches the log; the caller gets the same generic "Error FTP"
                // exception as for any other failure.
                if (!ExisteDirectorio(directorioFtp))
                    throw new Exception(string.Format("En el ftp de actualización no existe la carpeta: {0}", directorioFtp));

                using (WebClient client = new WebClient())
                {
                    string path = ftpDNS + directorioFtp;
                    client.Credentials = new NetworkCredential(ftpUser, ftpPass);

                    // Adds "/" only when the directory path lacks one, and uses just the file
                    // name, e.g. base "<base>/", directory "upd" and file "C:\tmp\a.zip" upload to
                    // "<base>/upd/a.zip".
                    client.UploadFile(path + string.Format("{0}{1}", (path.EndsWith("/") ? "" : "/"), System.IO.Path.GetFileName(rutaFichero)),
                         "STOR", rutaFichero);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                // The original exception is not attached as the inner exception; its details exist
                // only in the log.
                throw new Exception("Error FTP: No se ha podido subir el fichero");
            }
        }


        /// <summary>
        /// Como SubirFichero, pero sin comprobar antes la carpeta cuando comprobarDirectorio es false.
        /// </summary>
        public void SubirFichero(string directorioFtp, string rutaFichero, bool comprobarDirectorio)
        {
            // true hands off to the checking overload, so the behaviour is identical; false runs
            // the same upload without the ListDirectory round trip.
            if (comprobarDirectorio)
            {
                SubirFichero(directorioFtp, rutaFichero);
                return;
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    string path = ftpDNS + directorioFtp;
                    client.Credentials = new NetworkCredential(ftpUser, ftpPass);
                    client.UploadFile(path + string.Format("{0}{1}", (path.EndsWith("/") ? "" : "/"), System.IO.Path.GetFileName(rutaFichero)),
                         "STOR", rutaFichero);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                throw new Exception("Error FTP: No se ha podido subir el fichero");
            }
        }

        /// <summary>
        /// Descarga el fichero en el directorio FTP que mencionemos. 
        /// </summary>
        /// <param name="rutaFtp"></param>
        /// <returns></returns>
        public byte[] DescargarFichero(string rutaFtp)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(ftpUser, ftpPass);
                // Declared outside the try so that the catch can put the full URL in its message.
                string path = "";
                try
                {
                    path = ftpDNS + rutaFtp;
                    Byte[] file = client.DownloadData(path);
                    return file;
                }
                catch (WebException e)
                {
                    // Only WebException is wrapped here; any other exception from DownloadData
                    // reaches the caller unchanged.
                    LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                    throw new Exception("Error al descargar fichero: No se ha podido subir el fichero. Comprueba que tienes conexión y que existe el archivo:" + path);
                }
            }
        }

        /// <summary>
        /// Descarga el fichero en el directorio FTP que mencionemos. 
        /// </summary>
        /// <param name="rutaFtp"></param>
        /// <returns></returns>
        public string DescargarFicheroStr(string rutaFtp)
        {
            // Decodes the whole download as UTF-8; any exception from DescargarFichero propagates.
            return Encoding.UTF8.GetString(DescargarFichero(rutaFtp));
        }

        /// <summary>
        /// Comrpueba que la URL pasada existe. 
        /// </summary>
        /// <param name="rutaFtp"></param>
        /// <returns></returns>
        public bool ExisteDirectorio(string rutaFtp)
        {
            FtpWebRequest request;
            try
            {
                request = (FtpWebRequest)WebRequest.Create(ftpDNS + rutaFtp);
                request.Credentials = new NetworkCredential(ftpUser, ftpPass);
                // The ListDirectory request only serves as a probe; the listing is never read and
                // the response is disposed at once.
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                using (var resp = (FtpWebResponse)request.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                // false is returned only when the server answers 550
                // (ActionNotTakenFileUnavailable); a WebException with no response or with another
                // status code falls through to true, and exceptions of other types propagate.
                if (ex.Response != null)
                {

                    FtpWebResponse response = (FtpWebResponse)ex.Response;
                    if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        return false;
                    }
                }
            }
            // Reached both when the listing succeeds and when the WebException was not a 550.
            return true;
        }
    }
}
