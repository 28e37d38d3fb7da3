/*
 * Manages internal documentation entries, their attachment files on disk, and the tree of groups
 * they are filed under. Database work goes to a SQL Server DAO from the factory, while attachment
 * files are copied into and deleted from the per-instance mail folder given by the configuration.
 * When a document is created or updated with images, each file is copied first and the text is
 * rewritten to the stored name where it differs. Attachment rows are then recorded, and only after
 * that is the document saved. Removal deletes files before rows, and most methods log the full
 * exception and rethrow with a short Spanish message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Modelo.DAOs.DocumentacionInternaDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Conversores;

namespace Modelo.Servicios.ServicioDocumentacionInterna
{
    public class ServicioDocumentacionInterna
    {
        /// <summary>
        /// Created per service instance from the factory and shared by every method.
        /// </summary>
        DocumentacionInternaDaoSqlServer DI_Dao = FactoriaDAOs.DocumentacionInterna;

        /// <summary>
        /// Lists documents for an operator and group as a DataTable, as returned by the DAO.
        /// </summary>
        public DataTable obtenerDocumentacionesInternas(string instancia, int operador, string grupo)
        {
            try
            {
                return DI_Dao.obtenerDocumentacionesInternas(instancia, operador, grupo);
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las documentaciones internas");
            }
        }

        /// <summary>
        /// The document row is inserted first so that its id exists before any attachment rows are
        /// linked to it.
        /// </summary>
        public async Task<DocumentacionInterna> crearDocumentacionInterna(string instancia, string nombre, int operador, string texto, string grupo, string asunto, List<string> imagenes)
        {
            try
            {
                DocumentacionInterna retorno = new DocumentacionInterna();
                retorno.nombre = nombre;
                retorno.texto = texto;
                retorno.asunto = asunto;
                retorno.grupo = grupo;
                retorno.operador = operador;
                retorno.id = DI_Dao.crearDocumentacionInterna(instancia, nombre, operador, grupo, asunto, texto);


                // Without images, the inserted row already holds the given text, so no second save
                // is made.
                if (imagenes != null)
                {
                    foreach (string ruta in imagenes)
                    {
                        // Each image is copied into the mail folder. The returned name is what
                        // gets stored, and it may differ from the source file name.
                        string temp = await copiarAdjuntoACarpetaMail(instancia, ruta);
                        string nomb = System.IO.Path.GetFileName(ruta);
                        // Example: if 'logo.png' was stored under another name, every 'logo.png'
                        // in the text is replaced with that name, so references in the text point
                        // at the stored file.
                        if (nomb != temp)
                            retorno.texto = retorno.texto.Replace(System.IO.Path.GetFileName(ruta), temp);
                        DI_Dao.crearAdjuntoDocumentacionInterna(instancia, retorno.id, temp);
                    }
                    // Saves the rewritten text once, after all images have been processed.
                    DI_Dao.actualizarDocumentacionInterna(instancia, retorno);
                }


                return retorno;
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear una documentacion interna");
            }
        }



        /// <summary>
        /// Convenience overload with no in-memory content and no subdirectory.
        /// </summary>
        public async Task<string> copiarAdjuntoACarpetaMail(string instancia, string ruta)
        {
            return await copiarAdjuntoACarpetaMail(instancia, ruta, null, null);
        }

        /// <summary>
        /// Resolves the mail folder for the instancia and lets Ficheros perform the copy there; its
        /// result is returned as the stored name.
        /// </summary>
        public async Task<string> copiarAdjuntoACarpetaMail(string instancia, string ruta, byte[] contenido, string subdirectorio)
        {
            string savePath = Configuracion.ObtenerConfiguracion.directorioMail(instancia);
            return await Ficheros.copiarAdjuntoACarpeta(instancia, ruta, contenido, savePath, subdirectorio);
        }
        /// <summary>
        /// Copies a file into a folder obtained by replacing 'Adjuntos' with 'DocumentacionInterna'
        /// in the mail folder path, and returns the stored name relative to that folder.
        /// </summary>
        private string copiarAdjuntoACarpetaMailDocumentacionInterna(string instancia, string ruta)
        {
                int version = 1;
                string savePath = Configuracion.ObtenerConfiguracion.directorioMail(instancia).Replace("Adjuntos","DocumentacionInterna");
                string nombre = System.IO.Path.GetFileName(ruta);
                string name = System.IO.Path.GetFileName(nombre);

                // Ensures a trailing backslash, because the paths below are built by plain
                // concatenation.
                if (savePath[savePath.Length - 1] != '\\')
                    savePath += '\\';
                if (!System.IO.Directory.Exists(savePath))
                    System.IO.Directory.CreateDirectory(savePath);

                // While the name is taken, a folder named by a random number is put in front of
                // it, so 'a.pdf' becomes '<number>\a.pdf'. If the loop runs again, further
                // prefixes stack on top.
                while (System.IO.File.Exists(savePath + name))
                {
                    version++;
                    name = new Random().Next() + "\\" + name;
                }
                savePath = savePath + name;
                // The random prefix may point to a subfolder that does not exist yet, so the
                // file's own directory is created before copying.
                string t = System.IO.Path.GetDirectoryName(savePath);
                if (!System.IO.Directory.Exists(t))
                {
                    System.IO.Directory.CreateDirectory(t);
                }
                System.IO.File.Copy(ruta, savePath);
                    // If a '<name>_archivos' folder sits next to the source file, its files are
                    // copied into a matching '_archivos' folder beside the copy, named after the
                    // stored name.
                    string temporalpath = System.IO.Path.GetDirectoryName(ruta) + "\\" + System.IO.Path.GetFileNameWithoutExtension(ruta) + "_archivos";
                    string savepath2 = t + "\\" + System.IO.Path.GetFileNameWithoutExtension(name) + "_archivos\\";
                    if (System.IO.Directory.Exists(temporalpath))
                    {
                        string[] arraytemporal = System.IO.Directory.GetFiles(temporalpath);
                        if (!System.IO.Directory.Exists(savepath2))
                            System.IO.Directory.CreateDirectory(savepath2);
                        foreach (var fichero in arraytemporal)
                        {
                            string nombreFichero = System.IO.Path.GetFileName(fichero);
                            string rutaCompleta = savepath2 + nombreFichero;
                            System.IO.File.WriteAllBytes(rutaCompleta, Ficheros.ReadAllBytes(fichero));
                        }
                    }
                return name;
            }
        /// <summary>
        /// Deletes a file under the 'DocumentacionInterna' folder together with its '_archivos'
        /// folder. This happens only when the resolved path stays inside that folder and the file
        /// exists; otherwise nothing is done.
        /// </summary>
        private void borrarAdjuntoDeCarpetaDocumentacionInterna(string instancia, string ruta)
        {
                string savePath = Configuracion.ObtenerConfiguracion.directorioMail(instancia).Replace("Adjuntos","DocumentacionInterna");
                string saveFile = savePath + ruta;
            string savepath2 = System.IO.Path.GetDirectoryName(saveFile) + "\\" + System.IO.Path.GetFileNameWithoutExtension(ruta) + "_archivos\\";
                if (estaDentroDeCarpeta(savePath, saveFile) && System.IO.File.Exists(saveFile))
                {
                        if (System.IO.Directory.Exists(savepath2))
                        {
                            System.IO.Directory.Delete(savepath2, true);
                        }
                    System.IO.File.Delete(saveFile);
                }
            }


        /// <summary>
        /// Attachment paths are read before their rows are deleted. Files are removed from the mail
        /// folder first, then the attachment rows, then the document itself.
        /// </summary>
        public void eliminarDocumentacionInterna(string instancia, int id)
        {
            try
            {
                DataTable dt = DI_Dao.obtenerAdjuntosDocumentacionInterna(instancia, id);
                foreach (DataRow dr in dt.Rows)
                {


                    // The result is ignored, since a missing file only produces a warning in the
                    // log.
                    borrarAdjuntoDeCarpetaMail(instancia, dr["ruta"].ToString());
                }
                DI_Dao.borrarAdjuntosDocumentacionInterna(instancia, id);
                DI_Dao.eliminarDocumentacionInterna(instancia, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Documentacion interna no encontrada");
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al eliminar una documentacion interna");
            }
        }

        public bool borrarAdjuntoDeCarpetaMail(string instancia, string ruta)
        {
            string carpetaMail = Configuracion.ObtenerConfiguracion.directorioMail(instancia);
            string saveFile = ruta.Contains("file:///") ? ruta : carpetaMail + ruta;
            if (estaDentroDeCarpeta(carpetaMail, saveFile) && System.IO.File.Exists(saveFile))
            {
                System.IO.File.Delete(saveFile);
                return true;
            }
            else
            {
                Logs.LogManager.RecordMessage("No se ha encontrado el adjunto: " + saveFile, Logs.LogManager.MessageType.WARNING);
                return false;
            }
        }

        /// <summary>
        /// Both paths are made absolute, so '..' segments are resolved before comparing. Example:
        /// folder 'C:\Mail' with file 'C:\Mail\..\Windows\a.txt' resolves to 'C:\Windows\a.txt' and
        /// gives false. The base ends with exactly one separator, so 'C:\MailB\x' does not count as
        /// inside 'C:\Mail'. The comparison ignores case, an empty folder means the current
        /// directory, and any exception yields false.
        /// </summary>
        private static bool estaDentroDeCarpeta(string carpeta, string fichero)
        {
            try
            {
                string baseCompleta = System.IO.Path.GetFullPath(string.IsNullOrEmpty(carpeta) ? "." : carpeta)
                    .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                    + System.IO.Path.DirectorySeparatorChar;
                string ficheroCompleto = System.IO.Path.GetFullPath(fichero);
                return ficheroCompleto.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A not-found report from the DAO becomes 'Documentacion interna no encontrada'; any other
        /// failure gets a generic message.
        /// </summary>
        public DocumentacionInterna obtenerDocumentacionInterna(string instancia, int idPlantilla)
        {
            try
            {
                return DI_Dao.obtenerDocumentacionInterna(instancia, idPlantilla);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Documentacion interna no encontrada");
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener una documentacion interna");
            }
        }
        /// <summary>
        /// When images are given, the attachment set is replaced. The old rows are captured, the
        /// new files are copied and the text rewritten, and the old rows are deleted and new ones
        /// inserted. Only then are the old files removed from disk, using the captured rows. With
        /// null images the attachments are left untouched and only the document is saved.
        /// </summary>
        public async Task actualizarDocumentacionInterna(string instancia, DocumentacionInterna documentacionInterna, List<String> imagenes)
        {
            try
            {
                if (imagenes != null)
                {
                    // This snapshot is taken before borrarAdjuntosDocumentacionInterna below,
                    // because after that call the old paths can no longer be read from the
                    // database.
                    DataTable tablaFirmasBorrar = DI_Dao.obtenerAdjuntosDocumentacionInterna(instancia, documentacionInterna.id);
                    List<string> nuevosAdjuntos = new List<string>();
                    foreach (string ruta in imagenes)
                    {
                        string temp = await copiarAdjuntoACarpetaMail(instancia, ruta);
                        string nomb=System.IO.Path.GetFileName(ruta);
                        if(temp!= nomb)
                            documentacionInterna.texto=documentacionInterna.texto.Replace(nomb, temp);
                        nuevosAdjuntos.Add(temp);

                    }
                    DI_Dao.borrarAdjuntosDocumentacionInterna(instancia, documentacionInterna.id);
                    foreach (string temp in nuevosAdjuntos)
                    {
                        DI_Dao.crearAdjuntoDocumentacionInterna(instancia, documentacionInterna.id, temp);
                    }
                    if (tablaFirmasBorrar != null)
                    {
                        foreach (DataRow fila in tablaFirmasBorrar.Rows)
                        {
                            // An old file that cannot be found is only logged as a warning, so the
                            // update still goes on.
                            this.borrarAdjuntoDeCarpetaMail(instancia, fila["ruta"].ToString());

                        }
                    }
                }
                // Runs whether or not images were given, saving any text rewritten above.
                DI_Dao.actualizarDocumentacionInterna(instancia, documentacionInterna);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Documentación interna no encontrada");
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar una documentación interna");
            }
        }

        /// <summary>
        /// Returns the group tree nodes as the DAO builds them.
        /// </summary>
        public List<ArbolDocumentacionInterna> obtenerGruposDocumentacionInterna(string instancia)
        {
            try
            {
                return DI_Dao.obtenerGruposDocumentacionInterna(instancia);
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Fallo al obtener el árbol de documentación interna");
            }
        }
        /// <summary>
        /// Returns the DAO's next number for a new node under the given group path.
        /// </summary>
        public int obtenerSiguienteGrupoDocumentacionInterna(string instancia, string rutaGrupoPlantillas)
        {
            try
            {
                return DI_Dao.obtenerSiguienteGrupoDocumentacionInterna(instancia, rutaGrupoPlantillas);
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Fallo al obtener el siguiente nodo del árbol de documentación interna");
            }
        }
        public int crearGrupoDocumentacionInterna(string instancia, ArbolDocumentacionInterna grupoDocumentacionInterna)
        {
            try
            {
                return DI_Dao.crearGrupoDocumentacionInterna(instancia, grupoDocumentacionInterna);
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Fallo al crear un nodo del árbol de documentación interna");
            }
        }

        /// <summary>
        /// The lookup by id maps not-found to its own message; the overload by path below does not.
        /// </summary>
        public ArbolDocumentacionInterna buscarGrupoPlantillas(string instancia, int id)
        {
            try
            {
                return DI_Dao.buscarGrupoDocumentacionInterna(instancia, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Nodo del árbol de documentación interna no encontrado");
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un nodo del árbol de documentación interna");
            }
        }
        public ArbolDocumentacionInterna buscarGrupoPlantillas(string instancia, string ruta)
        {
            try
            {
                return DI_Dao.buscarGrupoDocumentacionInterna(instancia, ruta);
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un nodo del árbol de documentación interna");
            }
        }

        public void renombrarGrupoDocumentaciónInterna(string instancia, int id, string nombre)
        {
            try
            {
                DI_Dao.renombrarGrupoDocumentacionInterna(instancia, id, nombre);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Nodo del árbol de documentación interna no encontrado");
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al renombrar un nodo del árbol de documentación interna");
            }
        }

        /// <summary>
        /// The node is fetched by id to obtain its path, and the DAO then deletes the node and all
        /// nodes below it by that path.
        /// </summary>
        public void eliminarGrupoDocumentacionInterna(string instancia, int id)
        {
            try
            {
                ArbolDocumentacionInterna grupoDocumentacionInterna = DI_Dao.buscarGrupoDocumentacionInterna(instancia, id);
                DI_Dao.borrarGrupoDocumentacionInternaMasHijos(instancia, grupoDocumentacionInterna.ruta);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                Logs.LogManager.RecordMessage(exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Nodo del árbol de documentación interna no encontrado");
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al eliminar un nNodo del árbol de documentación interna");
            }
        }

        /// <summary>
        /// Reports whether any document is filed under the given group path, as determined by the
        /// DAO.
        /// </summary>
        public bool GrupoDocumentacionInternaContieneAlgunMensaje(string instancia, string rutaGrupoPlantillas)
        {
            try
            {
                return DI_Dao.grupoDocumentacionInternaContieneAlgunMensaje(instancia, rutaGrupoPlantillas);
            }
            catch (Exception exc)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Logs.LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al comprobar si un grupo contiene algún mensaje");
            }
        }
    }
}
