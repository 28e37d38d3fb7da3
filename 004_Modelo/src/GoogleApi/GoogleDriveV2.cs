using Google.Apis.Drive.v2;
using Google.Apis.Drive.v2.Data;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using File = Google.Apis.Drive.v2.Data.File;

namespace Modelo.GoogleApi
{
    public class GoogleDriveV2
    {
        private const string tituloDefecto = "DOCS-WELLETO";

        private const string FolderMimeType = "application/vnd.google-apps.folder";
        private const string RTFMimeType = "application/vnd.google-apps.document";
        private const string XLSMimeType = "application/vnd.google-apps.spreadsheet";

        private DriveService service = null;
        public GoogleAuthentication servicioAuthentication = null;
        private string RootId = null; //guarda el valor de la raíz del Google Drive

        private string[] mimeDoc =
            {
                "application/rtf",
                "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                "application/vnd.oasis.opendocument.text",
            };
        private string[] mimeXls =
            {
                "text/csv",
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                "application/x-vnd.oasis.opendocument.spreadsheet"
            };

        public GoogleDriveV2()
        {
            servicioAuthentication = new GoogleAuthentication(GoogleAuthentication.googleApi.Drive);
            service = new DriveService(servicioAuthentication.getGoogleAuthentication());

            DotNetOpenAuth.OAuth2.IAuthorizationState state = servicioAuthentication.getAuthorizationState();
            // access_type=offline is appended so the consent request also asks for offline access.
            servicioAuthentication.AuthURI = servicioAuthentication.provider.RequestUserAuthorization(state) + "&access_type=offline";
        }

        /*Test Authentication*/
        public void TestAuthentication()
        {
            AboutResource.GetRequest request = service.About.Get();
            About about = request.Fetch();
        }

        /*List files*/
        public IList<File> GetFiles()
        {
            FilesResource.ListRequest request = service.Files.List();
            // Returns at most 10 items, taken from the first page only.
            request.MaxResults = 10;
            return request.Fetch().Items; ;
        }

        /*Insert file*/
        public File insertFile(String title, String mimeType, List<permisosGoogleDrive> permisos, List<string> Ruta)
        {
            File body = new File();
            body.Title = title;
            body.MimeType = mimeType;

            String folderId = obtenerCarpeta(Ruta, permisos);

            body.Parents = new List<ParentReference>();
            ParentReference parent = new ParentReference();
            parent.Id = folderId;
            parent.IsRoot = false;

            body.Parents.Add(parent);
            MemoryStream stream = new MemoryStream();

            try
            {
                FilesResource.InsertRequest request = service.Files.Insert(body);
                File file = request.Fetch();
                addFilePermissions(permisos, file.Id);
                return file;
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred: " + e.Message);
                // Returns null on failure. Callers must check before using the file.
                return null;
            }
        }

        /*Upload File*/
        public File uploadFile(String title, String mimeType, Stream streamFile, List<permisosGoogleDrive> permisos, List<string> Ruta)
        {
            File body = new File();
            body.Title = title;
            body.MimeType = mimeType;

            string folderId = obtenerCarpeta(Ruta, permisos);
            body.Parents = new List<ParentReference>();
            ParentReference parent = new ParentReference();
            parent.Id = folderId;
            parent.IsRoot = false;
            
            body.Parents.Add(parent);

            try
            {
                FilesResource.InsertMediaUpload request = service.Files.Insert(body, streamFile, mimeType);
                // Convert makes Drive store the upload as a native document. Without it,
                // obtenerURL would find no export link later.
                request.Convert = true;
                request.Upload();
                File file = request.ResponseBody;
                // Permissions need the id of the created file, so they are added only after the
                // upload succeeds.
                addFilePermissions(permisos, file.Id);
                return file;
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred: " + e.Message);
                return null;
            }
        }

        /*Delete file*/
        public String deleteFile(String id)
        {
            try
            {
                FilesResource.DeleteRequest request = service.Files.Delete(id);
                request.Fetch();
                return "";
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        /*Get file */
        public File getFile(String id)
        {
            try
            {
                FilesResource.GetRequest getRequest = service.Files.Get(id);
                File file = getRequest.Fetch();
                return file;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                // The error is logged and then thrown again to the caller.
                throw ex;
            }
        }

        public bool updateFile(File file)
        {
            try
            {
                FilesResource.UpdateRequest request = service.Files.Update(file, file.Id);
                request.Fetch();
                return true;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                // False means the update failed and the error was logged.
                return false;
            }
        }

        protected string obtenerURL(File file, string extension)
        {
            string url = "";
            // Only native Google documents and spreadsheets have export links, so any other type
            // gives null.
            if (file.MimeType != RTFMimeType && file.MimeType != XLSMimeType)
                return null;
            string[] valMime = file.MimeType == RTFMimeType ? mimeDoc : mimeXls;
            if (file.MimeType == RTFMimeType || file.MimeType == XLSMimeType)
            {
                //Obtengo el link con la extensión correspondiente
                url = file.ExportLinks.FirstOrDefault(x => (x.Key == valMime[0] || x.Key == valMime[1] || x.Key == valMime[2]) && x.Value.Contains(extension)).Value;

                //Si no existe se le asigna el primero de los formatos que si soporta google drive
                if (string.IsNullOrEmpty(url))
                    url = file.ExportLinks.FirstOrDefault(x => x.Key == valMime[0] || x.Key == valMime[1] || x.Key == valMime[2]).Value;
            }
            return url;
        }

        /*Download file, recibe el id del archivo en google drive, la ruta/nombre del archivo a descargar y si se elimina de google drive*/
        public String downloadFile(String id, String ruta, bool delete)
        {
            String value = null;
            try
            {
                FilesResource.GetRequest getRequest = service.Files.Get(id);
                File file = getRequest.Fetch();

                // Substring(1) drops the leading dot, so "informe.docx" gives "docx". A path with
                // no extension makes this throw, and the exception text is returned.
                String extension = Path.GetExtension(ruta).Substring(1);
                value = obtenerURL(file, extension);

                if (!string.IsNullOrEmpty(value))
                {
                    var request = (HttpWebRequest)System.Net.WebRequest.Create(value);
                    service.Authenticator.ApplyAuthenticationToRequest(request);
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    var responseStream = response.GetResponseStream();
                    var writeStream = new FileStream(ruta, FileMode.Create, System.IO.FileAccess.Write);
                    Ficheros.ReadWriteStream(responseStream, writeStream);
                    writeStream.Close();
                }
                else
                {
                    return "El formato de fichero no está soportado.";
                }

                // The Drive copy is removed only after the local file has been written.
                if (delete)
                {
                    deleteFile(file.Id);
                }
                // An empty string means success. Any other text is an error message for the
                // caller.
                return "";
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        /*Añade permisos al fichero de [fileId] en google drive*/
        public void addFilePermissions(List<permisosGoogleDrive> permisos, String fileId)
        {
            try
            {
                // A single try covers the whole loop. The first failing account stops the rest,
                // and the error is only logged. A null list also ends up here.
                foreach (permisosGoogleDrive perm in permisos)
                {
                    Permission p = new Permission
                    {
                        Value = perm.cuenta,
                        Type = "user",
                        Role = perm.modificar ? "writer" : "reader",
                    };

                    PermissionsResource.InsertRequest ir = service.Permissions.Insert(p, fileId);
                    ir.Fetch();
                }
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError("Error al actualizar los permiso de la carpeta/fichero: " + e.ToString());
            }
        }

        /*Elimina/Deniega los permisos de la carpeta [fileId] en google drive, recibe como parámetros los permisos y el ID de la carpeta en google*/
        public void deleteFilePermissions(List<permisosGoogleDrive> permisos, string fileId)
        {
            // Each account has its own try, so one failure does not stop the others from being
            // removed.
            foreach (permisosGoogleDrive perm in permisos)
            {
                try
                {
                    // Deletion needs the permission id for the account, so the email is resolved
                    // first.
                    PermissionsResource.GetIdForEmailRequest idr = service.Permissions.GetIdForEmail(perm.cuenta);
                    PermissionId pi = idr.Fetch();
                    PermissionsResource.DeleteRequest d = service.Permissions.Delete(fileId, pi.Id);
                    d.Fetch();
                }
                catch (Exception e)
                {
                    Logs.LogManager.RecordError("Error al eliminar el permiso de la carpeta raíz: " + e.ToString());
                }
            }
        }

        /*El método devuelve el ID de la carpeta final situada en google drive, recibe como parámetro la ruta de la carpeta y sus permisos respectivos en un array*/
        private String obtenerCarpeta(List<string> ruta, List<permisosGoogleDrive> permisosCarpetaRaiz)
        {
            //Para asegurarnos que se insertan los ficheros en algún lugar, evitando que se intente inserter en una posición vacia [Ej. : idCarpeta = root, Ruta.Lengt = 0] , insertamos una carpeta extra
            //con nombre "temp" al fondo de un arbol de carpetas, de esta manera nos libramos de un posible error y se crea la carpeta en donnde se insertan los archivos de manera general
            //Es decir, insertamos y configuramos los permisos de la carpeta temp para poder trabajar con ella, aquí se guardarán los archivos temporales
            List<string> _ruta = new List<string>();

            // The path always starts at tituloDefecto under the drive root. A null ruta becomes
            // DOCS-WELLETO/temp, so a file is never placed with no folder. An empty list ends at
            // DOCS-WELLETO itself.
            _ruta.Add(tituloDefecto);
            if (ruta != null)
                _ruta.AddRange(ruta);
            else
                _ruta.Add("temp");

            //Buscamos y comprobamos si la carpeta, o la ruta ya existe, si existe continua con lo que se le indica, si no existe, la crea asignandole su carpeta padre correspondiente.
            String folderId = GetRootId();

            // Walks the existing tree one level at a time. A level matches only if it is a folder
            // whose parent is the folder found just before, so folders with the same title
            // elsewhere in the drive are skipped. The walk stops at the first missing level,
            // leaving that level and the ones after it in _ruta.
            while (_ruta.Count > 0)
            {
                var nombreCarpeta = _ruta[0];
                var flag = false;

                FilesResource.ListRequest findRequest = service.Files.List();

                // Backslashes and single quotes are escaped so the title can sit inside the quoted
                // query string. For example, O'Brien becomes 'O\'Brien'.
                findRequest.Q = "title = '" + (nombreCarpeta ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "' and trashed = false";

                var result = findRequest.Fetch();

                if (result.Items.Count > 0)
                {
                    foreach (File folder in result.Items)
                    {
                        if (folder.MimeType == FolderMimeType && folder.Parents.Any(x => x.Id == folderId))
                        {
                            _ruta.RemoveAt(0);
                            flag = true;
                            folderId = folder.Id;
                            break;
                        }
                    }
                }
                else
                    flag = false;

                if (!flag)
                {
                    break;
                }
            }

            // Creates each remaining level under the previous one. For example, with ruta
            // ["A","B"] and only DOCS-WELLETO/A existing, the walk ends at A and only B is
            // created, under A.
            foreach (string path in _ruta)
            {
                File fileMetadata = new File();
                fileMetadata.Title = path;
                fileMetadata.MimeType = FolderMimeType;
                fileMetadata.Parents = new List<ParentReference>();
                var folderParent = new ParentReference();
                folderParent.Id = folderId;
                fileMetadata.Parents.Add(folderParent);

                var request = service.Files.Insert(fileMetadata);

                File file = request.Fetch();
                folderId = file.Id;
            }
            // This is the id of the deepest folder of the path, whether it was found or created.
            return folderId;
        }

        public File obtenerCarpetaRaizSinCrear()
        {
            FilesResource.ListRequest findRequest = service.Files.List();

            findRequest.Q = "title = 'DOCS-WELLETO' and trashed = false";

            var result = findRequest.Fetch();
            File folder = null;
            if (result.Items.Count > 0)
            {
                foreach (File f in result.Items)
                {
                    // Only a DOCS-WELLETO whose parent is the drive root counts. The first such
                    // item in the list is returned.
                    if (f.Parents.Where(x => x.Id == GetRootId()).Count() > 0)
                    {
                        folder = f;
                        break;
                    }
                    else
                        folder = null;
                }
            }
            else
                folder = null;

            return folder;
        }

        public File CrearCarpetaRaiz()
        {
            // With an empty Ruta, obtenerCarpeta returns DOCS-WELLETO itself, creating it under the
            // drive root when missing. No sharing is applied here.
            return getFile(obtenerCarpeta(new List<string>(), null));
        }

        public void actualizarPermisosCarpetaRaiz(List<permisosGoogleDrive> permisos)
        {
            // Reuses the root folder if it exists and creates it only when the lookup finds none.
            File carpetaRaiz = obtenerCarpetaRaizSinCrear();
            if (carpetaRaiz == null)
                carpetaRaiz = CrearCarpetaRaiz();

            addFilePermissions(permisos, carpetaRaiz.Id);
        }

        private String GetRootId()
        {
            // The root id is fetched once per instance and reused by later lookups.
            if (string.IsNullOrEmpty(RootId))
            {
                AboutResource.GetRequest requestAbout = service.About.Get();
                About about = requestAbout.Fetch();
                RootId = about.RootFolderId;

            }
            return RootId;
        }
    }
}
