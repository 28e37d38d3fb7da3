/*
 * Encrypts document files with a password obtained once per batch. The password is kept in
 * Password for CifrarDocumento, so SolicitarContraseña must run first. For each file, Word, RTF
 * and text sources become a PDF beside the source once the user agrees, and PDF and RAR files are
 * backed up. PDFs then go through PDFAux.Encriptar, while other formats, after a prompt, go
 * through Compresion.CifradoRAR. Attachment records whose source is neither .pdf nor .rar are
 * duplicated to point at the encrypted output. ComprobarErrores files each outcome into the public
 * result lists, and CargarMensajeError reports the batch.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Documentacion;
using Comun.Seguridad;
using Comun.Correo.Forms.Principal;
using Modelo.Conversores;
using Modelo.Documentos.PDF;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Adjuntos
{
    using Expedientes.Pestañas;
    
    public class Cifrado
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly int? _codigoCliente;
        private readonly pnlPestañaDocumentacion.EOpcCifrado _opcionCifrado;

        /// <summary>
        /// Shared between SolicitarContraseña, which sets it, and CifrarDocumento, which passes it
        /// to the encryption calls.
        /// </summary>
        private string Password { get; set; }

        /// <summary>
        /// Nombres de los ficheros que no se han podido cifrar
        /// </summary>
        public List<string> ListaNombreErrores = new List<string>();
        /// <summary>
        /// Nombres de los ficheros cifrados
        /// </summary>
        public List<string> ListaNombreFicheros = new List<string>();
        /// <summary>
        /// Rutas de los ficheros cifrados
        /// </summary>
        public List<string> ListaFicheros = new List<string>();
        /// <summary>
        /// Rutas de los ficheros que no se han podido cifrar
        /// </summary>
        public List<string> ListaErrores = new List<string>();

        public DocumentacionBase GestorDoc => AppContext.AppContext.GestorDocumentacion;
        /// <summary>
        /// Extensions, judged on the source path, whose output is encrypted as a PDF; the four
        /// non-PDF ones are converted first.
        /// </summary>
        private static readonly string[] extDocs = { ".pdf", ".doc", ".docx", ".rtf", ".txt" };


        public Cifrado(string instancia, int numEmpresa, int? codigoCliente, pnlPestañaDocumentacion.EOpcCifrado opcion)
        {
            _instancia       = instancia;
            _numEmpresa      = numEmpresa;
            _codigoCliente   = codigoCliente;
            _opcionCifrado   = opcion;
        }

        /// <summary>
        /// Returns the password for the chosen option, or null, usually after a message; cancelling
        /// a dialog returns null silently. nuevoPass asks for it, and nif uses the client's NIF,
        /// with an error worded by client type when it is empty. nivelPrv asks for a security
        /// level, rejects 0 or none, and needs a non-blank password for that level, which is passed
        /// through Claves.encriptar. Any path that leaves Password empty, including an unknown
        /// client, ends at the empty-password message.
        /// </summary>
        private string SolicitarContraseña()
        {
            Password = ""; // Siempre ""
            switch (_opcionCifrado)
            {
                case pnlPestañaDocumentacion.EOpcCifrado.nuevoPass:
                    var frmNuevapass = new frmPopUpSeleccionarTexto("", "Seleccionar Contraseña", "Contraseña", false);
                    if (frmNuevapass.ShowDialog() == DialogResult.OK)
                      Password = frmNuevapass.texto;
                    else 
                      return null;
                    break;
                case pnlPestañaDocumentacion.EOpcCifrado.nif:
                    // With no client code, -1 is looked up instead.
                    var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, _codigoCliente ?? -1);
                    if (cliente != null)
                    {
                        Password = cliente.snifcli;
                        if (String.IsNullOrEmpty(Password))
                        {
                            var tipo = (ServicioClientes.tipoCliente)cliente.tipobd;
                            string genero = "";
                            // Compañía and Mutua take the feminine article, every other type the
                            // masculine one.
                            switch (tipo)
                            {
                                case ServicioClientes.tipoCliente.Compañía:
                                    genero = "de la ";
                                    break;
                                case ServicioClientes.tipoCliente.Mutua:
                                    genero = "de la ";
                                    break;
                                default:
                                    genero = "del ";
                                    break;
                            }
                            MessageBoxHelper.ShowError($"El campo NIF/CIF {genero}{tipo.ToString()} está vacío");
                            return null;
                        }
                    }
                    else
                        MessageBoxHelper.ShowError("Cliente no encontrado");
                    break;
                case pnlPestañaDocumentacion.EOpcCifrado.nivelPrv:
                    var frmNivelSeguridad = new frmNivelSeguridad(_instancia);
                    if (frmNivelSeguridad.ShowDialog() == DialogResult.OK)
                    {
                        if ((frmNivelSeguridad.nivelSeguridadSeleccionado ?? 0) == 0)
                        {
                            MessageBoxHelper.ShowInfo("El nivel de seguridad no es válido");
                            return null;
                        }
                        if (frmNivelSeguridad.nivelSeguridadSeleccionado != null)
                        {
                            var nivelP = Modelo.Factorias.Servicios.ServicioNivelesSeguridad.ObtenerNivelPermisos(_instancia, _numEmpresa, (int)frmNivelSeguridad.nivelSeguridadSeleccionado.Value);
                            if (string.IsNullOrWhiteSpace(nivelP?.password))
                            {
                                MessageBoxHelper.ShowInfo($"El nivel de seguridad {frmNivelSeguridad.nivelSeguridadSeleccionado} no tiene contraseña configurada");
                                return null;
                            }
                            Password = Claves.encriptar(nivelP.password);
                        }
                    }
                    else
                        return null;
                    break;
            }
            if (string.IsNullOrEmpty(Password))
            {
                MessageBoxHelper.ShowInfo("La contraseña no puede ser vacía");
                return null;
            }
            return Password;
        }

        /// <summary>
        /// Returns the path to encrypt, unchanged for any extension outside doc, docx, rtf and txt.
        /// Those four are converted to PDF only if the user agrees; declining returns null with
        /// error left empty, so the caller fails with an empty reason. The converted file is moved
        /// beside the source as name.pdf through calcularNombreFichero, and the source file stays
        /// in place.
        /// </summary>
        private static string ObtenerArchivoSalida(string ruta, out string error)
        {
            error = "";
            if (String.IsNullOrWhiteSpace(ruta))
            {
                error = "La ruta del fichero no puede ser vacía";
                return null;
            }
            string ext = Path.GetExtension(ruta).ToLower();
            string name = Path.GetFileNameWithoutExtension(ruta);
            switch (ext)
            {
                case ".doc":
                case ".docx":
                case ".rtf":
                case ".txt":
                    if (MessageBoxHelper.ShowQuestion("El documento {0} no es un pdf. ¿Deseas convertirlo a pdf y cifrarlo?", name) != DialogResult.Yes)
                        return null;

                    PDFAux.ConvertDocToPdf(ruta, out string ficheroDestino);
                    if (!String.IsNullOrWhiteSpace(ficheroDestino) && File.Exists(ficheroDestino))
                    {
                        string archivoSalida = Ficheros.calcularNombreFichero(Ficheros.PathCombine(Path.GetDirectoryName(ruta), name + ".pdf"));
                        File.Move(ficheroDestino, archivoSalida);

                        return archivoSalida;
                    }
                    else
                        error = $"No se ha podido convertir el fichero {ruta} a PDF";

                    return null;
                default:
                    return ruta;
            }
        }

        /// <summary>
        /// Copies .pdf and .rar files to name_bk with the same extension in the same folder, e.g.
        /// acta.pdf to acta_bk.pdf, with the name passed through calcularNombreFichero. Other
        /// extensions get no backup and return null.
        /// </summary>
        private static string BackUp(string fichero)
        {
            string ext = Path.GetExtension(fichero).ToLower();
            if (ext == ".pdf" || ext == ".rar")
            {
                string backup = Ficheros.PathCombine(Path.GetDirectoryName(fichero), Path.GetFileNameWithoutExtension(fichero) + "_bk" + ext);
                backup = Ficheros.calcularNombreFichero(backup);
                File.Copy(fichero, backup);
                return backup;
            }
            return null;
        }

        /// <summary>
        /// Joins the attachment's base folder and relative ruta, then lets the document manager map
        /// it to a local file path.
        /// </summary>
        private string RutaAdjunto(IAdjunto adjunto)
        {
            var rutaBaseDocumentos = adjunto.RutaBaseDocumento(_instancia, _numEmpresa);
            var fi = Ficheros.PathCombine(rutaBaseDocumentos, adjunto.ruta);
            return AppContext.AppContext.GestorDocumentacion.SetRutaFicheroLocal(fi);
        }

        /// <summary>
        /// Turns the passed attachment object itself into a new record and saves it through
        /// CrearIAdjunto. Its ids are set to -1, the date to today, signature data and guid are
        /// cleared, and ruta points to fileNameWithExtension in the same relative folder. The casts
        /// require the attachment to be a propiedadesAdjun.
        /// </summary>
        private void DuplicarIAdjunto(IAdjunto adjunto, string fileNameWithExtension)
        {
            ((propiedadesAdjun)adjunto).idAdjun = -1;
            adjunto.fecha = DateTime.Today;
            ((propiedadesAdjun)adjunto).guid = null;
            ((propiedadesAdjun)adjunto).fechaFirma = null;
            ((propiedadesAdjun)adjunto).estadoFirma = null;
            ((propiedadesAdjun)adjunto).idPropAdjun = -1;
            adjunto.ruta = Ficheros.PathCombine(Path.GetDirectoryName(adjunto.ruta), fileNameWithExtension);
            Modelo.Factorias.Servicios.ServicioAdjuntos.CrearIAdjunto(_instancia, _numEmpresa, adjunto);
        }

        /// <summary>
        /// Returns true only when conversion produced an output and the encryption step succeeded;
        /// backupArchivo is taken from the source before that step. The branch follows the source
        /// extension. A .docx source is encrypted as its converted PDF, and a .rar source goes
        /// straight to CifradoRAR. An .xlsx source asks before being packed into a RAR.
        /// </summary>
        private bool CifrarDocumento(string ruta, out string ficheroDestino, out string error, out string backupArchivo)
        {
            // 1) Conversión fichero
            ficheroDestino = ObtenerArchivoSalida(ruta, out error);
            var ext = Path.GetExtension(ruta).ToLower();

            // Backup
            backupArchivo = BackUp(ruta);

            // 2) Cifrar documento
            bool resultado = false;
            if (String.IsNullOrEmpty(error) && !String.IsNullOrEmpty(ficheroDestino))
            {
                if (extDocs.Contains(ext))
                    resultado = PDFAux.Encriptar(ficheroDestino, Password);
                else if (Path.GetExtension(ficheroDestino ?? "").ToLower() == ".rar" || MessageBoxHelper.ShowQuestion("El documento {0} no tiene un formato válido. ¿Deseas comprimirlo en .rar y cifrarlo?", Path.GetFileName(ruta)) == DialogResult.Yes)
                {
                    ficheroDestino = Compresion.CifradoRAR(ficheroDestino, Password, out error); // Reemplaza la ruta del adjunto por la encriptada
                    resultado = !String.IsNullOrWhiteSpace(ficheroDestino);
                }
            }
            return resultado;
        }

        /// <summary>
        /// On any failure, a single selection names the first failed file and a batch lists all
        /// failed names. Otherwise success is reported, naming the file when exactly one succeeded.
        /// </summary>
        private void CargarMensajeError(bool seleccionUnica)
        {
            if (ListaErrores.Count > 0)
            {
                if (seleccionUnica)
                    MessageBoxHelper.ShowError($"El fichero {ListaNombreErrores[0]} no se ha cifrado correctamente");
                else
                    MessageBoxHelper.ShowError($"Los siguientes documentos no se han podido cifrar correctamente: {Environment.NewLine} {string.Join(Environment.NewLine, ListaNombreErrores)}");
            }
            else
            {
                MessageBoxHelper.ShowInfo(ListaFicheros.Count == 1 ? $"Fichero {Path.GetFileNameWithoutExtension(Path.GetFileName(ListaNombreFicheros[0]))} cifrado con éxito" : "Ficheros cifrados con éxito");
            }
        }

        /// <summary>
        /// On failure, an existing output file is deleted unless it is the source file itself. On
        /// success, the backup is removed only when eliminar is set, which CifrarAdjunto passes
        /// for .pdf and .rar.
        /// </summary>
        private void ComprobarErrores(bool eliminar, bool exito, string ruta, string ficheroDestino, string fName, string backupArchivo, string error)
        {
            // The name lists feed CargarMensajeError; the path lists hold the source on failure
            // and the encrypted output on success.
            if (!exito)
            {
                ListaNombreErrores.Add(fName);
                ListaErrores.Add(ruta);
                LogManager.RecordError($"Error de Cifrado de archivo {fName}. {error}");

                if (!string.IsNullOrEmpty(ficheroDestino) && ficheroDestino != ruta && File.Exists(ficheroDestino))
                    File.Delete(ficheroDestino);
            }
            else
            {
                ListaNombreFicheros.Add(fName);
                ListaFicheros.Add(ficheroDestino);
                if (eliminar && File.Exists(ruta) && backupArchivo != ruta)
                    File.Delete(backupArchivo);
            }
        }

        /// <summary>
        /// Encrypts the files behind attachment records and returns at once if no password is
        /// obtained. Null entries are skipped. A file the document manager reports as missing is
        /// recorded as a failure under its path, with no log entry.
        /// </summary>
        public void CifrarAdjunto(List<IAdjunto> adjuntos)
        {
            // 0) Obtener Password
            Password = SolicitarContraseña();
            if (String.IsNullOrEmpty(Password))
                return;
            
            ListaErrores  = new List<string>();
            ListaFicheros = new List<string>();
            bool seleccionUnica = adjuntos.Count == 1;

            foreach (var adjunto in adjuntos)
            {
                if (adjunto == null)
                    continue;

                // Fichero
                var ruta    = RutaAdjunto(adjunto);
                var ext     = Path.GetExtension(ruta).ToLower();
                // .pdf and .rar sources keep their record, and only these have their backup
                // removed on success. Every other successful source gets a duplicated record for
                // its new file.
                var pdf     = ext == ".pdf" || ext == ".rar";
                var correcto = false;

                if (!GestorDoc.Existe(ruta))
                {
                    ListaErrores.Add(ruta);
                    ListaNombreErrores.Add(ruta);
                    continue;
                }

                correcto = CifrarDocumento(ruta, out string ficheroDestino, out string error, out string backupArchivo);

                // SI NO ES PDF -> CREAR NUEVO IADJUNTO
                if (correcto && !pdf)
                {
                    try
                    {
                        DuplicarIAdjunto(adjunto, Path.GetFileName(ficheroDestino));
                    }
                    catch (Exception ex) 
                    {
                        // A failed record insert turns the whole file into a failure, so
                        // ComprobarErrores deletes the encrypted output.
                        LogManager.RecordError($"Error al crear IAdjunto de archivo cifrado {ficheroDestino}. {ex}");
                        correcto = false;            
                    }                        
                }
                // The attachment title, not the file name, is what the messages show.
                string nombreFichero = adjunto.titulo;

                ComprobarErrores(pdf, correcto, ruta, ficheroDestino, nombreFichero, backupArchivo, error);

                // Only with the OneDrive document manager, and only after a success, the source
                // path is handed to its Copiar.
                var documentacionOneDrive = AppContext.AppContext.GestorDocumentacion as DocumentacionOneDrive;
                if (correcto && documentacionOneDrive != null)
                    documentacionOneDrive.Copiar(ruta, ruta, true);
            }

            CargarMensajeError(seleccionUnica);
        }

        // Documento sin composición en BBDD
        public void CifrarAdjunto(List<string> rutaAdjuntos)
        {
            // 0) Obtener Password
            Password = SolicitarContraseña();
            if (String.IsNullOrEmpty(Password))
                return;

            ListaErrores = new List<string>();
            ListaFicheros = new List<string>();
            bool seleccionUnica = rutaAdjuntos.Count == 1;

            foreach (var ruta in rutaAdjuntos)
            {
                string fName = Path.GetFileName(ruta);
                // Blank entries are skipped silently but still count toward seleccionUnica.
                if (String.IsNullOrWhiteSpace(ruta))
                    continue;

                bool correcto = CifrarDocumento(ruta, out string ficheroDestino, out string error, out string backupArchivo);

                // eliminar is false here, so backups of .pdf and .rar sources are kept even after
                // success, and no attachment record is written.
                ComprobarErrores(false, correcto, ruta, ficheroDestino, fName, backupArchivo, error);
            }

            CargarMensajeError(seleccionUnica);
        }
    }
}
