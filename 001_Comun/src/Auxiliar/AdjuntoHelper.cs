/*
 * Copies or links attachment files into the document store and records each one as a database row
 * for a client, case, contact, article or other record. Each entry point works out a base
 * directory and a subdirectory, may let the user pick a folder, attaches a FileImported handler
 * and passes AdjuntoClase items to FinalizarImportacion. That runs Importar or Linkar inside a
 * ProgressForm or directly. Every file written or linked raises FileImported, whose handler cuts
 * the path relative to the base directory and creates the row. Only after the run succeeds does
 * the caller's AdjuntoCreadoHandler fire and, when chosen, the sources get deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Expedientes;
using Comun.Expedientes.Pestañas;
using Comun.Firma_Electronica;
using Comun.PlantillasWord.Auxiliar;
using Comun.Seleccion;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.Adjuntos;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Logs;
using Microsoft.Win32;
namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Holds the state of one import run: the EvitarDuplicados flag and the FileImported
    /// subscribers. Each static entry point creates a fresh instance and subscribes one closure
    /// that collects relative paths and created rows into local lists, so each run's lists stay
    /// separate.
    /// </summary>
    public class AdjuntoHelper
    {
        /// <summary>
        /// Raised once per file after it has been copied, created from content, or found already in
        /// place. The subscribers in this class create the database row here, so a row exists only
        /// for files that reached their destination.
        /// </summary>
        public delegate void FileImportedHandler(FileImportedEventArgs e);

        /// <summary>
        /// Callback the entry points run after a successful import, with the collected relative
        /// paths and rows. Every call in this class passes null as the sender.
        /// </summary>
        public delegate void AdjuntoCreadoHandler(object sender, AdjuntoCreadoParams datos);


        /// <summary>
        /// Result handed to AdjuntoCreadoHandler. rutasrelativas holds paths relative to the base
        /// directory, or titles in link mode. RealizarImportacionArticulo and
        /// RealizarImportacionCarpeta leave adjuntos null, so consumers must test it, as
        /// ImportarAdjuntosYCarpetas does.
        /// </summary>
        public class AdjuntoCreadoParams
        {
            public List<string> rutasrelativas { get; set; }
            public List<IAdjunto> adjuntos { get; set; }
        }
        

        /// <summary>
        /// When true, Importar drops a file whose candidate name from the duplicate-aware
        /// calcularNombreFichero call already exists on disk: no copy, no FileImported and no row.
        /// In this class it is set only by RealizarImportacionFicha, from its evitarDuplicados
        /// argument.
        /// </summary>
        public bool EvitarDuplicados { get; set; }

        /// <summary>
        /// Subscribers run inside Copiar or Linkar, so a handler that throws stops the rest of the
        /// batch. In silent mode FinalizarImportacion logs that exception and shows a generic
        /// error.
        /// </summary>
        public event FileImportedHandler FileImported;

        /// <summary>
        /// Returns true as soon as any of six fixed registry paths under HKEY_LOCAL_MACHINE opens.
        /// It tries the Wow6432Node paths first, then the native ones, then the policy keys. Only
        /// the presence of a key is tested; no value is read from it.
        /// </summary>
        public static bool ExisteAcrobatReader()
        {
            RegistryKey UDCostlyManagement = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Adobe\\Adobe Acrobat");
            if (UDCostlyManagement == null)
                UDCostlyManagement = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Adobe\\Acrobat Reader");
            if (UDCostlyManagement == null)
                UDCostlyManagement = Registry.LocalMachine.OpenSubKey("Software\\Adobe\\Adobe Acrobat");
            if (UDCostlyManagement == null)
                UDCostlyManagement = Registry.LocalMachine.OpenSubKey("Software\\Adobe\\Acrobat Reader");
            if (UDCostlyManagement == null)
                UDCostlyManagement = Registry.LocalMachine.OpenSubKey("Software\\Policies\\Adobe\\Adobe Acrobat");
            if (UDCostlyManagement == null)
                UDCostlyManagement = Registry.LocalMachine.OpenSubKey("Software\\Policies\\Adobe\\Acrobat Reader");
            return UDCostlyManagement != null;
        }

        /// <summary>
        /// Builds one FileImportedEventArgs per input file and only then writes them all through
        /// Copiar, so nothing is copied until every destination name is chosen. With
        /// obtenerRutaFichero, each file's own rutaDestino replaces savePath. That is how folder
        /// imports keep their subfolders and how RealizarImportacionEnMemoria reaches per-file
        /// locations. The message string Copiar returns is discarded here.
        /// </summary>
        public void Importar(string savePath, bool obtenerRutaFichero, bool esFactura, params AdjuntoClase[] Ficheros)
        {
            List<FileImportedEventArgs> args = new List<FileImportedEventArgs>();
            List<string> rutasArchivos = new List<string>();
            foreach (AdjuntoClase file in Ficheros)
            {
                // Target folder for this file: its own rutaDestino when obtenerRutaFichero is set
                // (FinalizarImportacion sets it when savePath is blank), otherwise the shared
                // savePath.
                string currentSavePath = obtenerRutaFichero ? file.rutaDestino : savePath;
                string fileName = Path.GetFileName(file.rutaAdjunto);
                // A non-empty NombrePorDefecto replaces the source file name. It is set by
                // asignarNombrePorDefecto, or to the file's own name for invoices and in-place
                // files.
                if (!file.NombrePorDefecto.strVacio())
                    fileName = file.NombrePorDefecto;

                string destinationPath;
                // A file already in the store keeps its own path as its destination. Copiar skips
                // the write for it because NoCopiarFichero is set from the same flag.
                if (file.YaEnRutaDestino)
                    destinationPath = file.rutaAdjunto;
                else
                {
                    // This first call passes an extra true argument. If the name it yields already
                    // exists on disk, the file counts as imported earlier and leaves the batch
                    // without an event.
                    if (EvitarDuplicados)
                    {
                        destinationPath = Modelo.Conversores.Ficheros.calcularNombreFichero(fileName, currentSavePath,
                            true, true, rutasArchivos, esFactura, AppContext.AppContext.GraphContext, true);
                        if (File.Exists(destinationPath))
                        {
                            continue;
                        }
                    }
                    // Final destination name. rutasArchivos carries the destinations already
                    // chosen in this batch; esFactura and the graph context are passed through to
                    // the naming rule.
                    destinationPath = Modelo.Conversores.Ficheros.calcularNombreFichero(fileName, currentSavePath,
                        true, true, rutasArchivos, esFactura, AppContext.AppContext.GraphContext);
                }

                // Points the store's local path at this file's folder before its arguments are
                // built; the return value is not used here.
                AppContext.AppContext.GestorDocumentacion.SetRutaFicheroLocal(currentSavePath);

                FileImportedEventArgs arg = new FileImportedEventArgs
                                                {
                                                    fileName = fileName,
                                                    OriginalPath = file.rutaAdjunto,
                                                    DestinationPath = destinationPath,
                                                    idcarpeta = file.idcarpeta,
                                                    titulo = file.titulo,
                                                    fechaDocumento = file.fechaDocumento,
                                                    contenido = file.contenido,
                                                    NoCopiarFichero = file.YaEnRutaDestino,
                                                    Version = file.Version,
                                                    GuidVersion = file.GuidVersion,
                                                };

                // Recorded before the next file is named, so later calcularNombreFichero calls
                // receive it. A dropped duplicate is never recorded.
                rutasArchivos.Add(destinationPath);
                args.Add(arg);
            }
            // Writing starts only after the loop, so an exception while naming any file means no
            // file of the batch is written.
            Copiar(args);
        }

        /// <summary>
        /// Runs only when FileImported has a subscriber. Each file that exists on disk is announced
        /// in place with fileName set to its full path, plus its title and date; missing files are
        /// skipped without notice. Nothing is copied and DestinationPath stays unset, so link
        /// handlers must read fileName.
        /// </summary>
        public void Linkar(AdjuntoClase[] Ficheros)
        {
            if (FileImported != null)
            {
                foreach (AdjuntoClase file in Ficheros)
                {
                    if (File.Exists(file.rutaAdjunto))
                    {
                        FileImportedEventArgs arg = new FileImportedEventArgs
                                                        {
                                                            fileName = file.rutaAdjunto,
                                                            titulo = file.titulo,
                                                            fechaDocumento = file.fechaDocumento
                                                        };
                        FileImported(arg);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each argument in list order and raises FileImported right after each success, so
        /// rows are created file by file while the batch is still running. A null contenido means
        /// copying OriginalPath to DestinationPath. Otherwise contenido is written to
        /// DestinationPath through Crear, and a blank returned path counts as a failure. Returns an
        /// empty string when nothing failed, else a summary in Spanish.
        /// </summary>
        public string Copiar(List<FileImportedEventArgs> argsList)
        {
            string msg = "";

            var fallido = new List<string>();

            bool copyOk = true;
            foreach (FileImportedEventArgs arg in argsList)
            {
                if (!arg.NoCopiarFichero)
                {
                    if (arg.contenido == null)
                        copyOk = AppContext.AppContext.GestorDocumentacion.Copiar(arg.OriginalPath, arg.DestinationPath, true);
                    else
                        copyOk =
                            !string.IsNullOrWhiteSpace(
                                AppContext.AppContext.GestorDocumentacion.Crear(arg.DestinationPath, arg.contenido,
                                    false, false));
                }
                
                if (copyOk)
                    FileImported?.Invoke(arg);
                else
                    fallido.Add(arg.DestinationPath);

            }

            // Example: two failures give "Proceso terminado con errores. No se han podido crear
            // los siguientes 2 ficheros:" and a newline, then each path followed by a newline. A
            // single failure names the path inside the same sentence instead.
            if (fallido.Count > 0)
            {
                msg = "Proceso terminado con errores. "
                      +
                      (fallido.Count > 1
                           ?
                           $"No se han podido crear los siguientes {fallido.Count} ficheros:" +
                              Environment.NewLine
                           :
                           $"No se ha podido crear el fichero {fallido[0]}");
                if (fallido.Count > 1)
                    fallido.ForEach(s =>
                                        {
                                            msg += s + Environment.NewLine;
                                        });

            }
            return msg;
        }

        /// <summary>
        /// Copy-mode shortcut: forwards with importarComoLinks and esFactura set to false. A
        /// four-argument call ending in a bool binds to this overload, so that bool is silent.
        /// </summary>
        public static bool FinalizarImportacion(AdjuntoHelper helper, string savePath, AdjuntoClase[] Ficheros, bool silent = false)
        {
            return FinalizarImportacion(helper, savePath, Ficheros, false, false, silent);
        }

        /// <summary>
        /// Returns true without doing anything for a null or empty list, so callers still fire
        /// their success callback with empty results. Otherwise the arguments are packed into an
        /// object array for the worker. A non-OK progress dialog shows the form's error and returns
        /// false, which keeps callers from deleting sources.
        /// </summary>
        public static bool FinalizarImportacion(AdjuntoHelper helper, string savePath, AdjuntoClase[] Ficheros, bool importarComoLinks, bool esFactura = false, bool silent = false)
        {

            if (Ficheros == null || Ficheros.Length == 0)
                return true;

            // The order is fixed: FinalizarImportacion(object[]) unpacks by index 0 to 4, so both
            // places must change together.
            var args = new object[]
                              {
                                    helper,
                                    savePath,
                                    Ficheros,
                                    importarComoLinks,
                                    esFactura,
                              };


            // Silent mode runs the import directly on the caller. An exception is logged as a
            // warning and a generic error box is shown, and the method then still returns true.
            if (silent)
            {
                try
                {
                    FinalizarImportacion(args);
                }
                catch (Exception ex)
                {
                    LogManager.RecordWarning($"Error al importar fichero: {ex}");
                    MessageBoxHelper.ShowError("Ha ocurrido un error al importar el/los adjunto/s.");
                }
            }
            else
            {

                // The dialog runs AsyncFinalizarImportacion through DoWork, with the packed array
                // as its Argument. Only an OK dialog result counts as success.
                var progress = new ProgressForm("Importando ficheros...");
                progress.DoWork += AsyncFinalizarImportacion;
                progress.Argument = args;
                if (progress.ShowDialog() != DialogResult.OK)
                {
                    progress.ShowErrorMessage();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// DoWork adapter: unwraps e.Argument, which is the array set on progress.Argument.
        /// </summary>
        private static void AsyncFinalizarImportacion(ProgressForm sender, DoWorkEventArgs e)
        {
            FinalizarImportacion((object[])e.Argument);
        }

        /// <summary>
        /// Worker body shared by both modes. The casts go by position, so an array in another order
        /// throws InvalidCastException.
        /// </summary>
        private static void FinalizarImportacion(object[] argumentos)
        {
            AdjuntoHelper helper = (AdjuntoHelper)argumentos[0];
            string savePath = ((String)argumentos[1]);
            AdjuntoClase[] Ficheros = (AdjuntoClase[])argumentos[2];
            bool importarComoLinks = (bool)argumentos[3];
            bool esFactura = (bool)argumentos[4];

            if (!importarComoLinks)
            {
                // A blank savePath switches Importar to per-file destinations, each taken from the
                // file's rutaDestino. RealizarImportacionCarpeta relies on this when it builds
                // physical subfolders, as does RealizarImportacionEnMemoria.
                if (!string.IsNullOrWhiteSpace(savePath))
                    helper.Importar(savePath, false, esFactura, Ficheros);
                else
                    helper.Importar("", true, esFactura, Ficheros);
            }
            else
                helper.Linkar(Ficheros);
        }

        /// <summary>
        /// Imports files for an article. The destination is the common directory plus the article
        /// subdirectory, or a folder the user picks. Each imported file becomes an artadjun row
        /// whose path is relative to the common directory. The callback and the optional deletion
        /// run only after FinalizarImportacion reports success.
        /// </summary>
        public static void RealizarImportacionArticulo(ContextoUsu contexto, int icod, string[] Ficheros, AdjuntoCreadoHandler OnImported, bool preguntarDirectorio = false, bool verEliminarOrigen = true, bool principal = false, bool silent = false)
        {
            // The instance's default route type selects which variant of the common directory
            // becomes rutaBase, and the stored relative paths are cut against that same rutaBase.
            propiedadesAdjun.ETipoRuta tipoDirectorio = ObtenerConfiguracion.TipoRutaDefecto(contexto.instancia);

            string rutaBase = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Comunes, tipoDirectorio);
            string subDirectorio = ServicioAdjuntos.ObtenerSubdirectorioArticulo();

            AdjuntoHelper helper = new AdjuntoHelper();
            string ruta = Path.Combine(rutaBase, subDirectorio);


            // Set only from the dialog, so without preguntarDirectorio this method never deletes
            // sources.
            bool eliminarOrigen = false;
            if (preguntarDirectorio)
            {
                frmSeleccionCarpeta frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio, verEliminarOrigen);
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                ruta = frm.rutaSeleccionada;
                eliminarOrigen = frm.eliminarOrigen;
            }

            var rutasrelativas = new List<string>();
            helper.FileImported += (args) =>
            {
                // The relative path is DestinationPath without the rutaBase prefix. Example:
                // rutaBase "C:\Docs" and destination "C:\Docs\Art\a.pdf" give "\Art\a.pdf". This
                // requires the destination to lie under rutaBase; a shorter path throws
                // ArgumentOutOfRangeException.
                var rutarelativa = args.DestinationPath.Substring(rutaBase.Length);
                rutasrelativas.Add(rutarelativa);

                // The description is the file name without its extension; crearAdjuntoBDArticulo
                // stamps today's date and the current time.
                crearAdjuntoBDArticulo(contexto.instancia, contexto.numEmpresa, icod, rutarelativa, Path.GetFileNameWithoutExtension(args.fileName), principal);
            };

            // Plain conversion: no renaming and no date taken from the file, so the article keeps
            // the original names.
            var adjuntosAux = convertirAdjuntoClase(Ficheros);

            // Four arguments bind to the overload with silent, so with silent false a progress
            // dialog is shown.
            bool acabarImportacion = FinalizarImportacion(helper, ruta, adjuntosAux, silent);
            if (acabarImportacion)
                OnImported?.Invoke(null, new AdjuntoCreadoParams() { rutasrelativas = rutasrelativas });
            // Sources are deleted only after the import has succeeded, when the user was asked for
            // a folder and ticked the option.
            if (acabarImportacion && preguntarDirectorio && eliminarOrigen)
                eliminarArchivos(adjuntosAux);

        }

        /// <summary>
        /// Builds the artadjun row with id set to the article code. fecha holds only today's date,
        /// while fechaFTP keeps the full current time.
        /// </summary>
        private static void crearAdjuntoBDArticulo(string instancia, int numEmpresa, int icod, string rutaRelativa, string descripcion, bool principal)
        {
            var adjunto = new artadjun
                              {
                                  id = icod,
                                  fecha = DateTime.Now.Date,
                                  imagen = rutaRelativa,
                                  descripcion = descripcion,
                                  fechaFTP = DateTime.Now,
                                  principal = principal
                              };

            ServicioAdjuntos.crearAdjuntoArticulo(instancia, numEmpresa, adjunto);
        }


        /// <summary>
        /// Imports whole folder trees into a case or client record. Each subfolder is mirrored as a
        /// document folder in the database and, with crearSubcarpetasFisicas, as a directory on
        /// disk. A non-negative iyear selects a case, otherwise a client. Each file's row is linked
        /// to the document folder that matches its source subfolder.
        /// </summary>
        public static void RealizarImportacionCarpeta(ContextoUsu contexto, int inumexp, int iyear, frmSeleccionarAdjunto.Tipo tipo,
            string[] foldersPath, AdjuntoCreadoHandler OnImported, bool principal = false, int idcarpeta = 0, bool mostrarAvisoSeleccionarCarpeta = true,
            DateTime? fecha = null, int linea = -1, int icodentidad = -1, int codsubusu = -1,
            int numFact = -1, int yearfact = -1, string serie = null, int tipoprof = -1, bool eliminarOrigen = false, string savePath = null, AdjuntosAuxiliar.TipoAdjunto origen = AdjuntosAuxiliar.TipoAdjunto.Ninguno,
            bool crearSubcarpetasFisicas = false)
        {
            bool EsExpediente = iyear >= 0;

            propiedadesAdjun.ETipoRuta tipoDirectorio = ObtenerConfiguracion.TipoRutaDefecto(contexto.instancia);

            string rutaBase = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Comunes, tipoDirectorio);

            string subDirectorio;
            if (EsExpediente)
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioExpediente(contexto.instancia, contexto.numEmpresa, inumexp, iyear);
            else
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioCliente(contexto.instancia, contexto.numEmpresa, inumexp);
            // A positive idcarpeta appends that document folder's relative path, so the default
            // save path lands inside it.
            if (idcarpeta > 0)
                subDirectorio = Path.Combine(subDirectorio, servicioCarpetasDoc.calcularRutaRelativa(contexto.instancia, contexto.numEmpresa, idcarpeta));

            int? faseSeleccionada = null;
            // Ficheros here is the Modelo.Conversores.Ficheros helper, not a parameter. The joined
            // base and subdirectory go through SetRutaFicheroLocal, and its result becomes the
            // default savePath. A savePath supplied by the caller skips this step.
            if (string.IsNullOrWhiteSpace(savePath))
                savePath = AppContext.AppContext.GestorDocumentacion.SetRutaFicheroLocal(Ficheros.PathCombine(rutaBase, subDirectorio, true));

            AdjuntoHelper helper = new AdjuntoHelper();

            // The dialog's folder replaces savePath. MostrarCarpetasDoc is turned off, so the
            // database folders come from idcarpeta and the source tree.
            if (mostrarAvisoSeleccionarCarpeta)
            {
                frmSeleccionCarpeta frm;
                if (EsExpediente)
                    frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio,
                        contexto.configuracion.bverfaseseg == 1,
                        false,
                        inumexp, iyear, idcarpeta);
                else
                    frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio, false, new int?(idcarpeta));
                frm.MostrarCarpetasDoc = false;
                if (frm.ShowDialog() != DialogResult.OK) return;
                faseSeleccionada = frm.faseSeleccionada?.id;
                savePath = frm.rutaSeleccionada;
                
            }

            var rutasrelativas = new List<string>();
            // A null fecha becomes DateTime.MinValue through GetValueOrDefault. args.idcarpeta
            // comes from the file's source subfolder, so rows follow the tree. The publish flag is
            // the configuration's altaDocWeb.
            helper.FileImported += (args) =>
            {
                var rutarelativa = args.DestinationPath.Substring(rutaBase.Length);
                rutasrelativas.Add(rutarelativa);
                crearAdjuntoBD(contexto.instancia, contexto.numEmpresa, tipo, rutarelativa, Path.GetFileNameWithoutExtension(args.fileName), inumexp, iyear, fecha.GetValueOrDefault(), linea, icodentidad, codsubusu, yearfact, numFact, serie, tipoprof, EsExpediente, null, args.idcarpeta, contexto.configuracion.altaDocWeb);
            };


            var listAdjuntosAux = new List<AdjuntoClase>();
            foreach (string folderPath in foldersPath)
            {
                //crear carpeta raiz
                var rootStore = Path.GetPathRoot(folderPath);

                // Example: "C:\Scan\Lote" has the root "C:\", the remainder "Scan\Lote" and the
                // top-folder name "Lote".
                var folderPathNoRoot = folderPath.Substring(rootStore.Length);
                var nombreCarpetaRaiz = folderPathNoRoot.Split(Path.DirectorySeparatorChar).Last();
                // Finds or creates a document folder named after the top folder. Its parent is
                // idcarpeta, or the record's master folder when idcarpeta is 0. The top folder's
                // files and subfolders hang from it.
                var idcarpetaRaiz = ObtenerIdCarpetaRaiz(contexto.instancia, contexto.numEmpresa, idcarpeta, nombreCarpetaRaiz, inumexp, iyear);
                var adjuntosAux = RecorrerCarpeta(folderPath, contexto.instancia, contexto.numEmpresa, inumexp, iyear, idcarpetaRaiz, origen);

                // Example: for folder "C:\Scan\Lote" and file "C:\Scan\Lote\A\x.pdf", the relative
                // part is "A\x.pdf" once the leading backslash is trimmed. The destination is
                // savePath\Lote\A\x.pdf, so rutaDestino becomes savePath\Lote\A. Files directly in
                // Lote get savePath\Lote.
                if (crearSubcarpetasFisicas)
                {
                    foreach (var adj in adjuntosAux)
                    {
                        var fileNameRelativePath = adj.rutaAdjunto.Replace(folderPath, string.Empty);
                        if (fileNameRelativePath.StartsWith("\\"))
                            fileNameRelativePath = fileNameRelativePath.Substring(1);

                        var destinationPath = Path.Combine(savePath, nombreCarpetaRaiz, fileNameRelativePath);
                        adj.rutaDestino = Path.GetDirectoryName(destinationPath);
                    }
                }

                listAdjuntosAux.AddRange(adjuntosAux);
            }

            // Blanking savePath makes FinalizarImportacion run Importar in per-file mode, so the
            // rutaDestino values set above are used.
            if (crearSubcarpetasFisicas)
                savePath = string.Empty;

            // The trailing false binds to silent, so a progress dialog is shown. The callback
            // carries only relative paths and leaves adjuntos null.
            if (FinalizarImportacion(helper, savePath, listAdjuntosAux.ToArray(), false))
                OnImported?.Invoke(null, new AdjuntoCreadoParams() { rutasrelativas = rutasrelativas });
        }
        
        /// <summary>
        /// Reads one directory level with GetFileSystemEntries and recurses into subdirectories, so
        /// the whole tree comes back as one flat array. Each subdirectory gets a document folder
        /// under idCarpetaPadre. Each file becomes an AdjuntoClase tied to the folder of the
        /// directory it sits in.
        /// </summary>
        private static AdjuntoClase[] RecorrerCarpeta(string folderPath, string instancia, int numEmpresa, int inumexp, int iyear, int idCarpetaPadre, AdjuntosAuxiliar.TipoAdjunto origen)
        {
            var listAdjuntosAux = new List<AdjuntoClase>();

            foreach (var item in Directory.GetFileSystemEntries(folderPath, "*.*"))
            {
                if (Directory.Exists(item))
                {
                    //ver si que existe la carpeta con ese nombre en la base de datos
                    var nombreCarpeta = item.Split(Path.DirectorySeparatorChar).Last();
                    // Same lookup as for the top folder. An existing child folder with this name
                    // is reused, otherwise one is created, so importing the same tree again reuses
                    // the folders.
                    var idCarpeta = ObtenerIdCarpetaRaiz(instancia, numEmpresa, idCarpetaPadre, nombreCarpeta, inumexp, iyear);
                    // si no se crea
                    // obtener id

                    listAdjuntosAux.AddRange(RecorrerCarpeta(item, instancia, numEmpresa, inumexp, iyear, idCarpeta, origen));

                }
                else if (File.Exists(item))
                {
                    //crear ficherolibre
                    var adjAux = new AdjuntoClase(item, idCarpetaPadre);

                    // Renaming reads the application-wide configuration instead of a passed
                    // context, and uses origen as the type whose name prefixes the new file name.
                    if (AppContext.AppContext.configuracion.bverNombreOrig == 0)
                        asignarNombrePorDefecto(instancia, numEmpresa, adjAux, origen, inumexp, iyear);

                    listAdjuntosAux.Add(adjAux);
                }
            }
            return listAdjuntosAux.ToArray();
        }


        /// <summary>
        /// An idCarpeta of 0 means the record's master folder ("Todos"), made first when the record
        /// has none yet (as AuxCarpetasDoc.ObtenerIDCarpeta makes it): a folder made at the root would
        /// itself be taken as the master. A result of 0 from BuscarCarpeta means not found, and the
        /// folder is then created.
        /// </summary>
        private static int ObtenerIdCarpetaRaiz(string instancia, int numEmpresa, int idCarpeta, string nombreCarpeta, int inumexp, int iyear)
        {
            // Client records have a negative iyear; their folders are kept and looked up with year 0.
            var year = iyear >= 0 ? iyear : 0;

            if (idCarpeta == 0)
                idCarpeta = servicioCarpetasDoc.devolverCarpetaTodos(instancia, numEmpresa, inumexp, year)
                    ?? servicioCarpetasDoc.CrearCarpeta(instancia, numEmpresa, 0, "Todos", inumexp, year).idcarpeta;


            // Looks up nombreCarpeta as a child of idCarpeta; both zero and negative results lead
            // to creation here.
            var idCarpetaBuscado = servicioCarpetasDoc.BuscarCarpeta(instancia, numEmpresa, idCarpeta, nombreCarpeta);
            if (idCarpetaBuscado <= 0)
                idCarpetaBuscado = servicioCarpetasDoc.CrearCarpeta(instancia, numEmpresa, idCarpeta, nombreCarpeta, inumexp, year).idcarpeta;

            return idCarpetaBuscado;
        }

        /// <summary>
        /// Client shortcut: icodcli becomes inumexp, with year 0, principal false, no phase, and
        /// file dates left as the import day.
        /// </summary>
        public static void RealizarImportacion(ContextoUsu contexto, int icodcli, string[] Ficheros,
            AdjuntoCreadoHandler OnImported, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipo,
            int? idcarpeta = null, bool preguntarDirectorio = false, int? codCliSubDirectorio = null,
            bool verEliminarOrigen = true, bool archivosYaEnRutaDestino = false, int? tipoAdjun = null
            , bool silent = false)
        {
            RealizarImportacionFicha(contexto, icodcli, 0, Ficheros, OnImported, tipo, false, idcarpeta, preguntarDirectorio, codCliSubDirectorio, verEliminarOrigen, null, false, archivosYaEnRutaDestino, tipoAdjun, silent);
        }

        /// <summary>
        /// Forwards tipoAdjun and silent; the altaDocWeb argument is not forwarded, and every other
        /// option keeps its default.
        /// </summary>
        public static void RealizarImportacionFicha(ContextoUsu contexto, int inumexp, int iyear, string[] Ficheros, AdjuntoCreadoHandler OnImported,
            Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoAdj, bool altaDocWeb, int? idtipoadjun, bool silent)
        {
            RealizarImportacionFicha(contexto, inumexp, iyear, Ficheros, OnImported, tipoAdj, tipoAdjun: idtipoadjun, silent: silent);
        }

        /// <summary>
        /// Main import for a record card. It picks a subdirectory and an idTablaOrigen from tipo,
        /// then refines the subdirectory from the document folder, the attachment type's route or a
        /// stored card directory. It may ask the user for a folder and a phase, imports the files
        /// that exist, and creates one row per file through crearAdjuntoBDFicha. The callback and
        /// the optional deletion follow only a successful run.
        /// </summary>
        public static void RealizarImportacionFicha(ContextoUsu contexto, int inumexp, int iyear, string[] Ficheros, AdjuntoCreadoHandler OnImported,
            Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipo, bool principal = false, int? idcarpeta = null, bool preguntarDirectorio = false, int? codCliSubDirectorio = null, bool verEliminarOrigen = true, int? idFase = null,
            bool CubrirFechaDocumentoConFechaModificacion = false, bool archivosYaEnRutaDestino = false, int? tipoAdjun = null, bool silent = false, bool evitarDuplicados = false)
        {
            bool EsExpediente = tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente;

            propiedadesAdjun.ETipoRuta tipoDirectorio =
                ObtenerConfiguracion.TipoRutaDefecto(contexto.instancia);

            string rutaBase = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa,
                ObtenerConfiguracion.tipoDirectorio.Comunes, tipoDirectorio);

            string subDirectorio;
            // idTablaOrigen selects the card kind for ComprobarDirectorioFicha: 1 for cases and 0
            // for client-like cards. -1, kept by the year/month types, skips that lookup.
            short? idTablaOrigen = -1;

            if (EsExpediente)
            {
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioExpediente(contexto.instancia, contexto.numEmpresa,
                    inumexp, iyear);
                idTablaOrigen = 1;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contacto)
            {
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioContacto(contexto.instancia, contexto.numEmpresa,
                    inumexp);
                idTablaOrigen = 0;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contrario)
            {
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioContrario(contexto.instancia, contexto.numEmpresa,
                    inumexp);
                idTablaOrigen = 0;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Poder)
            {
                // Power documents go under the client's folder when a client code is given,
                // otherwise under a year/month folder. idTablaOrigen follows the same choice,
                // which is why codCliSubDirectorio.Value below is read only when it has a value.
                subDirectorio = codCliSubDirectorio != null
                    ? ServicioAdjuntos.obtenerSubdirectorioCliente(contexto.instancia, contexto.numEmpresa,
                        codCliSubDirectorio.Value)
                    : ServicioAdjuntos.obtenerSubdirectorioAnhoMes();

                idTablaOrigen = (short)(codCliSubDirectorio == null ? -1 : 0);
            } else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades)
            {
                subDirectorio = codCliSubDirectorio != null
                    ? ServicioAdjuntos.obtenerSubdirectorioCliente(contexto.instancia, contexto.numEmpresa,
                        codCliSubDirectorio.Value)
                    : ServicioAdjuntos.obtenerSubdirectorioAnhoMes();

                // For opportunities, iyear is reused to hold the client code, or 0 when there is
                // none. Later steps read it as that client: num for the card lookup and
                // oporadjun.icodcli in crearAdjuntoBDFicha. Renaming treats 0 as having no year.
                iyear = codCliSubDirectorio ?? 0;

                idTablaOrigen = (short)(codCliSubDirectorio == null ? -1 : 0);

            } else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Notaria ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Organismo ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colaborador ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Banco ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Vehiculos ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmuebles ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.OporPredef ||
                        tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Promotoras)
            {
                // These types store files in year/month folders and leave idTablaOrigen at -1, so
                // no card directory is looked up for them.
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioAnhoMes();
            }
            else
            {
                subDirectorio = ServicioAdjuntos.obtenerSubdirectorioCliente(contexto.instancia, contexto.numEmpresa,
                    inumexp);
                idTablaOrigen = 0;
            }
            // Precedence: an explicit document folder wins, then a positive tipoAdjun route, then
            // a stored card directory for card-backed types.
            if (idcarpeta != null)
                subDirectorio = Path.Combine(subDirectorio,
                    servicioCarpetasDoc.calcularRutaRelativa(contexto.instancia, contexto.numEmpresa, idcarpeta.Value));
            else
            {
                if ((tipoAdjun ?? 0) > 0)
                {
                    var rutaXtipoAdjun = ServicioAdjuntos.BuscarRutaPorTipoAdjun(contexto.instancia, contexto.numEmpresa, tipoAdjun.Value);

                    if (!string.IsNullOrWhiteSpace(rutaXtipoAdjun))
                    {
                        var s = '\\';
                        // Example: the route "Facturas\" and the subdirectory "\Cli\12" give
                        // "Facturas\Cli\12". Trimming both sides leaves exactly one separator
                        // between them.
                        subDirectorio = rutaXtipoAdjun.TrimEnd(s) + s + subDirectorio.TrimStart(s);
                    }
                }
                else if (idTablaOrigen >= 0)
                {
                    // For opportunities the card is the client held in iyear, with no year. Other
                    // types use inumexp and iyear, and power documents take the client code
                    // instead.
                    int num = tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades ? iyear : inumexp;
                    int? year = tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades ? new int?() : iyear;
                    if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Poder)
                        num = codCliSubDirectorio.Value;

                    // ComprobarDirectorioFicha gets false as its last argument. A non-blank result
                    // replaces the whole subdirectory rather than being appended to it.
                    var rutaFicha =
                        ServicioAdjuntos.ComprobarDirectorioFicha(contexto.instancia, contexto.numEmpresa,
                        AppContext.AppContext.GraphContext,
                        rutaBase, idTablaOrigen == 1 ? DirectorioFicha.ETipoFicha.Expedientes : DirectorioFicha.ETipoFicha.Clientes, num, year, false
                            )?.directorio;

                    if (!string.IsNullOrWhiteSpace(rutaFicha))
                        subDirectorio = rutaFicha;
                }

            }
            int? idfaseseg = idFase;
            var ruta = Path.Combine(rutaBase, subDirectorio);
            // When the files are already in place and the custom attachment-route setting is
            // active, the destination becomes the folder of the first file. Only that first file's
            // folder is read.
            if (archivosYaEnRutaDestino && ConfiguracionRutaAdjuntosPersonalizada.GetInstance(contexto.instancia, false).activada(contexto.numEmpresa) && Ficheros.Length > 0)
                ruta = Directory.GetParent(Ficheros[0]).FullName;

            bool eliminarOrigen = false;
            // Files already in place never prompt, because their destination is fixed.
            if (preguntarDirectorio && !archivosYaEnRutaDestino)
            {
                frmSeleccionCarpeta frm;
                if (EsExpediente)
                    frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio,
                        contexto.configuracion.bverfaseseg == 1,
                        verEliminarOrigen,
                        inumexp, iyear, idcarpeta);
                else
                {
                    // Non-case cards open the dialog without phase selection and with year 0. For
                    // the listed types MostrarCarpetasDoc is turned off.
                    frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio, false, verEliminarOrigen, inumexp, 0, idcarpeta);
                    switch (tipo)
                    {
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contacto:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contrario:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Procurador:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Abogado:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Poder:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Notaria:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Perito:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Organismo:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.juzgados:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colitigante:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Asegurado:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Banco:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre1:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre2:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FicheroLibre3:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Taller:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                        case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                            frm.MostrarCarpetasDoc = false;
                            break;
                    }
                }
                    

                if (frm.ShowDialog() != DialogResult.OK) return;
                // An idFase supplied by the caller wins over the phase picked in the dialog.
                if (!idFase.HasValue)
                    idfaseseg = frm.faseSeleccionada?.id;
                else
                    idfaseseg = idFase;

                // The dialog's folder replaces the caller's idcarpeta for the rows created below.
                idcarpeta = frm.idcarpeta;
                ruta = frm.rutaSeleccionada;
                eliminarOrigen = frm.eliminarOrigen;
            }

            // Paths the document store does not report as existing are dropped silently before
            // conversion.
            var aImportar = Ficheros.Where(x => AppContext.AppContext.GestorDocumentacion.Existe(x)).ToArray();

            List<IAdjunto> adjuntos = new List<IAdjunto>();
            List<string> rutasrelativas = new List<string>();

            AdjuntoHelper helper = new AdjuntoHelper();
            helper.EvitarDuplicados = evitarDuplicados;
            helper.FileImported += (args) =>
            {
                var rutarelativa = args.DestinationPath.Substring(rutaBase.Length);
                rutasrelativas.Add(rutarelativa);
                // With CubrirFechaDocumentoConFechaModificacion, the row date is the date part of
                // the file's last write time, taken in convertirAdjuntoClase; without it the date
                // is today.
                var fechaImportado =
                    (CubrirFechaDocumentoConFechaModificacion && args.fechaDocumento != null
                    ? args.fechaDocumento.Value.Date
                    : DateTime.Today);

                // The ninth argument is a bool, so this binds to the overload without origen and
                // actuacion. The last argument fills evitarDuplicados with
                // archivosYaEnRutaDestino. For in-place files, an existing case or client row with
                // the same path makes the call return null, and that file is left out of adjuntos.
                // altaDocWeb fills publicarweb, and tipoprof is -1.
                var adjunto = crearAdjuntoBDFicha(contexto.instancia, contexto.numEmpresa, inumexp, iyear, rutarelativa, Path.GetFileNameWithoutExtension(args.fileName), tipo,
                    idfaseseg, principal, idcarpeta, contexto.configuracion.altaDocWeb, -1, "", -1, -1, -1, fechaImportado, tipoAdjun, archivosYaEnRutaDestino);
                
                if (adjunto != null)
                    adjuntos.Add(adjunto);

            };

            var adjuntosAux = convertirAdjuntoClase(aImportar, CubrirFechaDocumentoConFechaModificacion: CubrirFechaDocumentoConFechaModificacion, archivosYaEnRutaDestino: archivosYaEnRutaDestino);

            // Renaming applies only to copied files, and only when the configuration's
            // bverNombreOrig is 0; in-place files already carry their own names.
            if (!archivosYaEnRutaDestino && contexto.configuracion.bverNombreOrig == 0)
            {
                foreach (var aux in adjuntosAux)
                    asignarNombrePorDefecto(contexto.instancia, contexto.numEmpresa, aux, tipo, inumexp, iyear);
            }

            // Four arguments bind to the overload with silent, so silent chooses between a direct
            // run and the progress dialog.
            bool acabarImportacion = FinalizarImportacion(helper, ruta, adjuntosAux, silent);
            if (acabarImportacion)
                OnImported?.Invoke(null, new AdjuntoCreadoParams() { rutasrelativas = rutasrelativas, adjuntos = adjuntos });

            // Deletion only applies to copied files, only after the import has succeeded, and only
            // when the user chose it in the dialog.
            if (acabarImportacion && !archivosYaEnRutaDestino && preguntarDirectorio && eliminarOrigen)
                eliminarArchivos(adjuntosAux);

        }

        /// <summary>
        /// Deletes every source path; callers run it only after a successful import. File.Delete
        /// ignores a missing file but throws for a missing directory or a file in use.
        /// </summary>
        public static void eliminarArchivos(AdjuntoClase[] Ficheros)
        {
            foreach (AdjuntoClase currentFile in Ficheros)
            {
                File.Delete(currentFile.rutaAdjunto);
            }
        }

        /// <summary>
        /// Works like eliminarArchivos but deletes only items whose eliminarOrigen flag is set, so
        /// one batch can mix kept and removed sources.
        /// </summary>
        public static void eliminarArchivosConValidacion(AdjuntoClase[] Ficheros)
        {
            foreach (AdjuntoClase currentFile in Ficheros)
            {
                if(currentFile.eliminarOrigen)
                    File.Delete(currentFile.rutaAdjunto);
            }
        }

        /// <summary>
        /// Shortcut with origen 0 and no actuacion. Because actuacion is null, ActuacionCliente and
        /// ActuacionExpediente requests fall through to the generic client row.
        /// </summary>
        public static IAdjunto crearAdjuntoBDFicha(string instancia, int numEmpresa, int inumexp, int iyear, string rutaRelativa, string descripcion, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipo, int? faseseg,
            bool principal = false, int? idcarpeta = null, bool? publicarweb = null,
            int numfactura = -1, string serie = "", int codsubusu = -1, int yearfact = -1, int tipoprof = -1, DateTime? fechaDocumento = null, int? tipoAdjun = null,
            bool evitarDuplicados = false)
        {
            return crearAdjuntoBDFicha(instancia, numEmpresa, inumexp, iyear, rutaRelativa, descripcion, tipo, faseseg, 0,
                principal, idcarpeta, null, publicarweb, numfactura, serie, codsubusu, yearfact, tipoprof, fechaDocumento, tipoAdjun, evitarDuplicados);

        }


        /// <summary>
        /// Creates and saves one row for tipo and returns it, or returns null when evitarDuplicados
        /// finds an existing row. Branches are tested in order. The second one also catches any
        /// tipoprof of 0 or more, whatever tipo is, so an invoice origin overrides the card type.
        /// inumexp is the card key in every branch. iyear is used only for cases and, for
        /// opportunities, as the client code.
        /// </summary>
        public static IAdjunto crearAdjuntoBDFicha(string instancia, int numEmpresa, int inumexp, int iyear, string rutaRelativa, string descripcion, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipo, int? faseseg, int origen,
            bool principal = false, int? idcarpeta = null, IActuacion actuacion = null, bool? publicarweb = null,
            int numfactura = -1, string serie = "", int codsubusu = -1, int yearfact = -1, int tipoprof = -1, DateTime? fechaDocumento = null, int? tipoAdjun = null,
            bool evitarDuplicados = false)
        {
            // A missing date becomes today; every branch reads fechaDocumento.Value after this.
            fechaDocumento = fechaDocumento ?? DateTime.Today;
            if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente)
            {
                // The duplicate check exists only here and in the final client branch; every other
                // kind inserts unconditionally.
                if (evitarDuplicados && ServicioAdjuntos.ExisteExpadjun(instancia, numEmpresa, inumexp, iyear, rutaRelativa))
                    return null;

                var adjunto = new Expadjun
                {
                    INumExp = inumexp,
                    IYear = iyear,
                    Fecha = fechaDocumento.Value,
                    Descripcion = descripcion,
                    Imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    origen = origen,
                    idfaseseg = faseseg,
                    idcarpeta = idcarpeta,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun
                };
                ServicioAdjuntos.crearAdjuntoExpedientes(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Facturas || tipoprof >= 0)
            {
                var adjunto = new cliadjun
                                  {
                                      icodcli = inumexp,
                                      fecha = fechaDocumento.Value,
                                      fechaFTP = DateTime.Now,
                                      descripcion = descripcion,
                                      imagen = rutaRelativa,
                                      codsubusuor = codsubusu,
                                      yearfactor = yearfact,
                                      numfacturaor = numfactura,
                                      serieor = serie,
                                      idcarpeta = idcarpeta,
                                      publicarweb = publicarweb,
                                      tipoAdjun = tipoAdjun
                                  };
                // tipoprof maps to fixed origen codes: 1→7, 2→8, 3→9, 4→11 and 5→12. Zero and any
                // other value give 6.
                switch (tipoprof)
                {
                    case 1:
                        adjunto.origen = 7;
                        break;
                    case 2:
                        adjunto.origen = 8;
                        break;
                    case 3:
                        adjunto.origen = 9;
                        break;
                    case 4:
                        adjunto.origen = 11;
                        break;
                    case 5:
                        adjunto.origen = 12;
                        break;
                    default:
                        adjunto.origen = 6;
                        break;
                }
                ServicioAdjuntos.crearAdjuntoClientes(instancia, numEmpresa, adjunto, null);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contacto)
            {
                // Contact rows store origen in their tipo field and principal as a short 1 or 0.
                var adjunto = new attach
                                  {
                                      codcolab = inumexp,
                                      fecha = fechaDocumento.Value,
                                      descripcion = descripcion,
                                      imagen = rutaRelativa,
                                      fechaFTP = DateTime.Now,
                                      tipo = origen,
                                      principal = principal ? (short) 1 : (short) 0,
                                      publicarweb = publicarweb,
                                      tipoAdjun = tipoAdjun
                        };


                ServicioAdjuntos.crearAdjuntoContacto(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Contrario)
            {
                var adjunto = new contadjun
                                  {
                                      icodclicon = inumexp,
                                      fecha = fechaDocumento.Value,
                                      descripcion = descripcion,
                                      imagen = rutaRelativa,
                                      fechaftp = DateTime.Now,
                                      publicarweb = publicarweb,
                                      tipoAdjun = tipoAdjun
                        };

                ServicioAdjuntos.crearAdjuntoContrario(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Poder)
            {
                var adjunto = new podeadj
                                  {
                                      inumpoder = inumexp,
                                      fecha = fechaDocumento.Value,
                                      descripcion = descripcion,
                                      Imagen = rutaRelativa,
                                      fechaFtp = DateTime.Now,
                                      publicarweb = publicarweb,
                                      tipoAdjun = tipoAdjun
                        };

                ServicioAdjuntos.crearAdjuntoPoder(instancia, numEmpresa, adjunto);
                return adjunto;
            }

            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Notaria)
            {
                var adjunto = new attach
                                  {
                                      codcolab = inumexp,
                                      fecha = fechaDocumento.Value,
                                      descripcion = descripcion,
                                      imagen = rutaRelativa,
                                      fechaFTP = DateTime.Now,
                                      publicarweb = publicarweb,
                                      tipoAdjun = tipoAdjun
                                  };

                // Notary rows reuse the contact entity but are saved through
                // crearAdjuntoFicheroPersonal with the fixed value 2.
                ServicioAdjuntos.crearAdjuntoFicheroPersonal(instancia, numEmpresa, adjunto, 2);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Organismo)
            {
                var adjunto = new attach
                {
                    codcolab = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun
                };

                ServicioAdjuntos.crearAdjuntoOrganismo(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colaborador)
            {
                var adjunto = new attach
                {
                    codcolab = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun
                };

                ServicioAdjuntos.crearAdjuntoColaborador(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Banco)
            {
                var adjunto = new attach
                {
                    codcolab = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun
                };

                ServicioAdjuntos.crearAdjuntoBancos(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Vehiculos)
            {
                // Vehicle and property rows carry no publish flag and no attachment type.
                var adjunto = new Pers4adj()
                {
                    Codigo = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now
                };

                ServicioAdjuntos.crearAdjuntoPersXadj(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades)
            {
                // icodcli comes from iyear, which RealizarImportacionFicha set to the client code
                // for opportunities.
                var adjunto = new oporadjun()
                {
                    icodopor = inumexp,
                    icodcli = iyear,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    publicarweb = publicarweb
                };

                ServicioAdjuntos.crearAdjuntoOportunidades(instancia, numEmpresa, adjunto);
                return adjunto;
            }

            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente &&
                actuacion is segcli)
            {
                // The keys come from the actuacion, not from inumexp or iyear; this branch is
                // reached only when the caller passes a segcli.
                segcli segcli = actuacion as segcli;
                cliimage adjunto = new cliimage
                {
                    icodcli = segcli.icodcli,
                    dfechaactuacion = segcli.dfechaact,
                    lineaactu = segcli.linea,
                    fecha = fechaDocumento.Value,
                    imagen = rutaRelativa,
                    descripcion = descripcion,
                    fechaFTP = DateTime.Now,
                    idcarpeta = idcarpeta,
                    principal = (principal ? (short)1 : (short)0),
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun
                };
                ServicioAdjuntos.crearAdjuntoHistorialClientes(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente &&
                actuacion is segexp)
            {
                segexp segcli = actuacion as segexp;
                expimage adjunto = new expimage
                {
                    inumexp = segcli.inumexp,
                    iyear = segcli.iyear,
                    dfechaactuacion = segcli.dfechaact,
                    lineaactu = segcli.linea,
                    fecha = fechaDocumento.Value,
                    imagen = rutaRelativa,
                    descripcion = descripcion,
                    fechaFTP = DateTime.Now,
                    idcarpeta = idcarpeta,
                    principal = principal,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun
                };
                ServicioAdjuntos.crearAdjuntoHistorialExpedientes(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmuebles)
            {
                var adjunto = new Pers1adj()
                {
                    Codigo = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now
                };

                ServicioAdjuntos.crearAdjuntoPersXadj(instancia, numEmpresa, adjunto);
                return adjunto;
            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias || tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Promotoras)
            {
                var adjunto = new attach()
                {
                    codcolab = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun,
                };

                // Both kinds build the same entity and differ only in the service call.
                if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias)
                    ServicioAdjuntos.crearAdjuntoInmobiliaria(instancia, numEmpresa, adjunto);
                else
                    ServicioAdjuntos.crearAdjuntoPromotora(instancia, numEmpresa, adjunto);

                return adjunto;

            }
            else if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.OporPredef)
            {
                var adjunto = new attach()
                {
                    codcolab = inumexp,
                    fecha = fechaDocumento.Value,
                    descripcion = descripcion,
                    imagen = rutaRelativa,
                    fechaFTP = DateTime.Now,
                    publicarweb = publicarweb,
                    tipoAdjun = tipoAdjun,
                };

                ServicioAdjuntos.crearAdjuntoOporpredef(instancia, numEmpresa, adjunto);

                return adjunto;

            }
            else
            {
                // Fallback for clients and for every kind not matched above, including
                // ActuacionCliente or ActuacionExpediente without a matching actuacion.
                if (evitarDuplicados && ServicioAdjuntos.ExisteCliadjun(instancia, numEmpresa, inumexp, rutaRelativa))
                    return null;
                var adjunto = new cliadjun
                                  {
                                      icodcli = inumexp,
                                      fecha = fechaDocumento.Value,
                                      descripcion = descripcion,
                                      imagen = rutaRelativa,
                                      fechaftp = DateTime.Now,
                                      origen = origen,
                                      principal = (principal ? (short)1 : (short)0),
                                      idcarpeta = idcarpeta,
                                      publicarweb = publicarweb,
                                      tipoAdjun = tipoAdjun
                };
                
                ServicioAdjuntos.crearAdjuntoClientes(instancia, numEmpresa, adjunto, null);
                return adjunto;
            }
            return null;
        }


        /// <summary>
        /// Wraps each path in an AdjuntoClase. For ActuacionPredef with a positive numEmpresa,
        /// paths are resolved against the activity-document directory. Optional steps take the
        /// document date from the file's last write time and mark the files as already in place.
        /// </summary>
        public static AdjuntoClase[] convertirAdjuntoClase(string[] adjuntos, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto origen = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Ninguno,
            string instancia = null,
            int numEmpresa = -1, bool CubrirFechaDocumentoConFechaModificacion = false,
            bool archivosYaEnRutaDestino = false)
        {
            List<AdjuntoClase> listAdjuntosAux = new List<AdjuntoClase>();

            string pathObligatoria = string.Empty;
            if (origen == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef && numEmpresa > 0)
            {
                propiedadesAdjun.ETipoRuta tipoDirectorio =
                    ObtenerConfiguracion.TipoRutaDefecto(instancia);

                pathObligatoria = ObtenerConfiguracion.directorio(instancia, numEmpresa,
                    ObtenerConfiguracion.tipoDirectorio.DocuActivedad, tipoDirectorio);
            }



            foreach (string adjunto in adjuntos)
            {
                // Path.Combine returns adjunto unchanged when pathObligatoria is empty or adjunto
                // is rooted. Example: base "D:\Act" and "mod\a.docx" give "D:\Act\mod\a.docx".
                var rutaComplet = Path.Combine(pathObligatoria, adjunto);
                AdjuntoClase adjAux = new AdjuntoClase(rutaComplet);
                adjAux.YaEnRutaDestino = archivosYaEnRutaDestino;
                // Only a file that exists gets a date here.
                if (CubrirFechaDocumentoConFechaModificacion)
                {
                    if (File.Exists(rutaComplet))
                    {
                        var file = new FileInfo(rutaComplet);
                        adjAux.fechaDocumento = file.LastWriteTime;
                    }
                }
                // In-place files take their own name as both title and NombrePorDefecto, so
                // Importar neither renames nor moves them.
                if (archivosYaEnRutaDestino)
                {
                    adjAux.titulo = System.IO.Path.GetFileNameWithoutExtension(adjAux.rutaAdjunto);
                    adjAux.NombrePorDefecto = System.IO.Path.GetFileName(adjAux.rutaAdjunto);

                }
                listAdjuntosAux.Add(adjAux);
            }

            return listAdjuntosAux.ToArray();
        }

        /// <summary>
        /// Single-path variant with no options; it returns a one-element array.
        /// </summary>
        public static AdjuntoClase[] convertirAdjuntoClase(string adjuntos)
        {
            List<AdjuntoClase> listAdjuntosAux = new List<AdjuntoClase>();

            AdjuntoClase adjAux = new AdjuntoClase(adjuntos);
            listAdjuntosAux.Add(adjAux);

            return listAdjuntosAux.ToArray();
        }

        /// <summary>
        /// Order matters: received invoices go to year/month folders, and previa types go to the
        /// client folder even when esExpediente is true. Only after those does esExpediente choose
        /// between a case and a client.
        /// </summary>
        public static string getSubdirectorioDefecto(string instancia, int numEmpresa, int icodficha, int year, bool esExpediente, frmSeleccionarAdjunto.Tipo? tipo = null)
        {
            if (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosFacturaRecibida)
                 return ServicioAdjuntos.obtenerSubdirectorioAnhoMes();
            else if (EsAdjuntoDePrevia(tipo))
                return ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, icodficha);
            else if (esExpediente)
                return ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, icodficha, year);
            else
                return ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, icodficha);
        }

        /// <summary>
        /// True only for the eight previa types; null gives false.
        /// </summary>
        public static bool EsAdjuntoDePrevia(frmSeleccionarAdjunto.Tipo? tipo)
        {
            return
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1 ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2 ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3 ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1 ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2 ||
                tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3 ;
        }

        /// <summary>
        /// Sets NombrePorDefecto for one file. A year of -1 or 0 uses the first four letters of the
        /// type name plus the record code. Any other year reads the case's "expediente" field and
        /// builds Exp(number-year). The source extension is appended whenever a name was built.
        /// </summary>
        public static void asignarNombrePorDefecto(string instancia, int numEmpresa, AdjuntoClase adjunto, AdjuntosAuxiliar.TipoAdjunto tipo, int inumexp, int iyear)
        {
            string newName = null;
            if (iyear == -1 || iyear == 0)
            {
                // Example: TipoAdjunto.Cliente with code 12 gives "Clie(12)". A type name shorter
                // than four letters throws ArgumentOutOfRangeException.
                string preNombreF = tipo.ToString().Substring(0, 4);
                newName = String.Format("{0}({1})", preNombreF, inumexp);
            }
            else
            {
                int intEnlazada = 0;
                object numEnlazada = ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear,
                    "expediente");
                // Example: a stored value "57" with iyear 3 gives "Exp(57-3)". A value that is not
                // a whole number leaves newName null, and that null is then written to
                // NombrePorDefecto.
                if (Int32.TryParse(Convert.ToString(numEnlazada), out intEnlazada))
                    newName = String.Format("Exp({0}-{1})", intEnlazada, iyear);
            }

            if (!newName.strVacio())
            {
                string fileExtension = Path.GetExtension(adjunto.rutaAdjunto);
                if (!fileExtension.strVacio())
                    newName = String.Format("{0}{1}", newName, fileExtension);
            }
            adjunto.NombrePorDefecto = newName;
        }

        /// <summary>
        /// General import keyed by frmSeleccionarAdjunto.Tipo. In link mode files are announced in
        /// place and rows store the source path. In copy mode the destination is the tipoDirectorio
        /// base plus a subdirectory, a route, a card directory, a caller path or the user's choice.
        /// crearAdjuntoBD makes the rows. Returns false when the dialog is cancelled or the
        /// progress run fails.
        /// </summary>
        public static bool RealizarImportacionPorTipo(ContextoUsu contexto, frmSeleccionarAdjunto.Tipo tipo, AdjuntoClase[] Ficheros, ObtenerConfiguracion.tipoDirectorio tipoDirectorio, bool esTipoLink = false,
            int icodficha = -1, int year = -1, DateTime? fechaAct = null, int linea = -1,
            int icodentidad = -1, int codsubusu = -1, int yearfac = -1, int numfac = -1, string serie = null, int tipoprof = -1, bool esExpediente = false, bool MostrarVentanaSeleccionCarpeta = false,
            AdjuntoCreadoHandler OnImported = null, bool verEliminarOrigen = true, bool publicarweb = false, AdjuntosAuxiliar.TipoAdjunto origen = AdjuntosAuxiliar.TipoAdjunto.Ninguno,
            int? idcarpetaYaSeleccionada = null, bool eliminarOrigen = false, string savepath = null
            , int? tipoAdjun = null, bool silent = false)
        {
            AdjuntoHelper helper = new AdjuntoHelper();


            string ruta = savepath;
            var rutasrelativas = new List<string>();
            var adjuntos = new List<IAdjunto>();
            var idcarpetas = new List<int>();

            int? idcarpeta = idcarpetaYaSeleccionada;

            // DescargaMultimedia uses the record code as a bare subdirectory and skips the route,
            // card-directory and dialog handling.
            bool esDescargaEnMemoria = tipoDirectorio == ObtenerConfiguracion.tipoDirectorio.DescargaMultimedia;
            bool esFactura = false;

            // Invoices and proformas keep their original file names, and esFactura turns on
            // invoice naming in Importar and in the card lookup.
            if (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosFactura || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosProforma)
            {
                esFactura = true;
                foreach (AdjuntoClase aux in Ficheros)
                {
                    string fileName = System.IO.Path.GetFileName(aux.rutaAdjunto);
                    aux.NombrePorDefecto = fileName;
                }
            }
            else if (AppContext.AppContext.configuracion.bverNombreOrig == 0)
            {
                // Previa types pass -1 as the year, so their names use the origen prefix instead
                // of the case number.
                foreach (AdjuntoClase aux in Ficheros)
                    asignarNombrePorDefecto(contexto.instancia, contexto.numEmpresa, aux, origen, icodficha,
                        EsAdjuntoDePrevia(tipo) ? -1 : year);
            }

            if (esTipoLink)
            {
                helper.FileImported += (args) =>
                {
                    // In link mode the list receives titles, not paths, and rows store
                    // args.fileName, the full source path set by Linkar. The rows are not added to
                    // adjuntos, and a missing fechaAct becomes DateTime.MinValue.
                    rutasrelativas.Add(args.titulo);
                    var procesoCrearAdjunto = crearAdjuntoBD(contexto.instancia, contexto.numEmpresa, tipo, args.fileName,
                        string.IsNullOrEmpty(args.titulo) ? System.IO.Path.GetFileNameWithoutExtension(args.fileName) : args.titulo,
                                            icodficha, year, fechaAct ?? System.DateTime.MinValue, linea, icodentidad, codsubusu, yearfac, numfac, serie, tipoprof, esExpediente, args.fechaDocumento, null, publicarweb);
                };

            }
            else
            {

                propiedadesAdjun.ETipoRuta TipoDirectorio = ObtenerConfiguracion.TipoRutaDefecto(contexto.instancia);
                string rutaBase = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, tipoDirectorio, TipoDirectorio);
                string rutaAdjun = null;
                if ((tipoAdjun ?? 0) > 0)
                    rutaAdjun = ServicioAdjuntos.BuscarRutaPorTipoAdjun(contexto.instancia, contexto.numEmpresa,
                        tipoAdjun.Value);
                
                string subDirectorio = esDescargaEnMemoria ? icodficha.ToString() : getSubdirectorioDefecto(contexto.instancia, contexto.numEmpresa, icodficha, year, esExpediente, tipo);


                // A tipoAdjun route takes precedence over the stored card directory, which is
                // looked up with esFactura. Both are skipped for DescargaMultimedia.
                if (!esDescargaEnMemoria)
                {
                    if (!string.IsNullOrWhiteSpace(rutaAdjun))
                    {
                        var s = '\\';
                        subDirectorio = rutaAdjun.TrimEnd(s) + s + subDirectorio.TrimStart(s);
                    }
                    else
                    {
                        var rutaFicha =
                        ServicioAdjuntos.ComprobarDirectorioFicha(contexto.instancia, contexto.numEmpresa,
                        AppContext.AppContext.GraphContext,
                        rutaBase,
                        esExpediente ? DirectorioFicha.ETipoFicha.Expedientes: DirectorioFicha.ETipoFicha.Clientes, 
                        icodficha, year, esFactura)?.directorio;

                        if (!string.IsNullOrWhiteSpace(rutaFicha))
                            subDirectorio = rutaFicha;
                    }
                }

                // No dialog is shown for ActuacionPredef, for DescargaMultimedia, or when it was
                // not requested. Then a savepath supplied by the caller is kept, or else the base
                // plus the subdirectory is used. When the dialog runs, its eliminarOrigen replaces
                // the caller's value.
                if (origen != AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef && !esDescargaEnMemoria && MostrarVentanaSeleccionCarpeta)
                {
                    frmSeleccionCarpeta frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio, verEliminarOrigen, icodficha, year);
                    if (frm.ShowDialog() != DialogResult.OK)
                        return false;

                    idcarpeta = frm.idcarpeta;
                    ruta = frm.rutaSeleccionada;
                    eliminarOrigen = frm.eliminarOrigen;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(ruta))
                        ruta = Path.Combine(rutaBase, subDirectorio);

                }

                helper.FileImported += (args) =>
                {
                    var rutarelativa = args.DestinationPath.Substring(rutaBase.Length);
                    rutasrelativas.Add(rutarelativa);
                    // AdjuntosTratamiento rows get year -1. Here a missing fechaAct becomes the
                    // current time, not MinValue as in link mode.
                    var procesoCrearAdjunto = crearAdjuntoBD(contexto.instancia, contexto.numEmpresa, tipo, rutarelativa,
                        string.IsNullOrEmpty(args.titulo)
                            ? System.IO.Path.GetFileNameWithoutExtension(args.fileName)
                            : args.titulo,
                        icodficha, tipo == frmSeleccionarAdjunto.Tipo.AdjuntosTratamiento ? -1 : year, fechaAct ?? System.DateTime.Now, linea, icodentidad, codsubusu, yearfac, numfac, serie, tipoprof, esExpediente, args.fechaDocumento, idcarpeta, publicarweb, tipoAdjun);
                    // Added even when crearAdjuntoBD returns null (links, recipes, received
                    // invoices and others), so adjuntos can hold null entries.
                    adjuntos.Add(procesoCrearAdjunto);
                };

            }

            // Six arguments bind to the full overload: esTipoLink chooses Linkar, and esFactura
            // reaches Importar.
            bool acabarImportacion = FinalizarImportacion(helper, ruta, Ficheros, esTipoLink, esFactura, silent);
            if (acabarImportacion)
                OnImported?.Invoke(null, new AdjuntoCreadoParams() { rutasrelativas = rutasrelativas, adjuntos = adjuntos });

            // Sources are deleted only for copies, after the import has succeeded, either when the
            // caller asked for it or when the user chose it in the dialog.
            if (acabarImportacion && !esTipoLink && eliminarOrigen)
                eliminarArchivos(Ficheros);

            return acabarImportacion;
        }

        /// <summary>
        /// Imports files whose destinations are already set on each AdjuntoClase, with no dialog
        /// and no path logic. The rows carry each file's version data, and each file can be opened
        /// as soon as its row exists.
        /// </summary>
        public static void RealizarImportacionEnMemoria(string instancia, int numEmpresa, frmSeleccionarAdjunto.Tipo tipo, AdjuntoClase[] Ficheros,
            ObtenerConfiguracion.tipoDirectorio tipoDirectorio, 
            int icodficha = -1, int year = -1, DateTime? fechaAct = null, int linea = -1, int icodentidad = -1,
            bool esExpediente = false, bool publicarweb = false, bool abrirAlFinal = false)
        {

            propiedadesAdjun.ETipoRuta TipoDirectorio = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            string rutaBase = ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDirectorio, TipoDirectorio);

            AdjuntoHelper helper = new AdjuntoHelper();
            helper.FileImported += (args) =>
            {
                // Cut relative to the tipoDirectorio base, so every rutaDestino must lie under
                // that directory.
                var rutarelativa = args.DestinationPath.Substring(rutaBase.Length);
                var procesoCrearAdjunto = crearAdjuntoBD(instancia, numEmpresa, tipo, rutarelativa,
                    string.IsNullOrEmpty(args.titulo)
                        ? System.IO.Path.GetFileNameWithoutExtension(args.fileName)
                        : args.titulo,
                    icodficha, year, fechaAct ?? System.DateTime.MinValue, linea, icodentidad, -1, -1, -1, null, -1, esExpediente, args.fechaDocumento
                    , null, publicarweb,
                    null, args.Version, args.GuidVersion);

                // Opening happens inside the event, file by file, before the rest of the batch is
                // written.
                if(abrirAlFinal)
                    AppContext.AppContext.GestorDocumentacion.Abrir(args.DestinationPath);
            };


            // A blank savePath puts Importar in per-file mode, sending each file to its own
            // rutaDestino.
            bool acabarImportacion = FinalizarImportacion(helper, "", Ficheros);

            // Only sources flagged for deletion are removed, after the import has succeeded.
            if (acabarImportacion)
                eliminarArchivosConValidacion(Ficheros);

        }

        /// <summary>
        /// Creates and saves the row for one imported file according to tipo and returns it. Link,
        /// received-invoice and recipe kinds are saved but return null. ImagenesCliente,
        /// DocumentosTratamiento and unlisted types create nothing and return null.
        /// </summary>
        private static IAdjunto crearAdjuntoBD(string instancia, int numEmpresa, frmSeleccionarAdjunto.Tipo tipo, string rutaRelativa, string descripcion, int icodficha, int year, DateTime fechaAct, int linea,
            int icodentidad, int codsubusu, int yearfac, int numfac, string serie, int tipoprof, bool esExpediente, DateTime? fechaDocumento = null, int? idcarpeta = null, bool publicarweb = false, int? tipoAdjun = null,
            short? version = null, Guid? guidVersion = null)
        {
            // fechaImportado is the document date, or today when there is none; fechaAct is stored
            // separately as the activity date.
            DateTime fechaImportado = (fechaDocumento ?? DateTime.Today);
            switch (tipo)
            {
                case frmSeleccionarAdjunto.Tipo.AdjuntosCliVencimientos:
                    var dato1 = new cliVenAdj()
                    {
                        idcliven = icodentidad,
                        descripcion = descripcion,
                        fecha = fechaImportado,
                        adjunto = rutaRelativa,
                        idcarpeta = idcarpeta,
                        version = version,
                        guidVersion = guidVersion
                    };
                    ServicioAdjuntos.crearClivenadj(instancia, numEmpresa, dato1);
                    return dato1;

                case frmSeleccionarAdjunto.Tipo.Socios:
                case frmSeleccionarAdjunto.Tipo.Administradores:
                case frmSeleccionarAdjunto.Tipo.MiembrosConsejo:
                case frmSeleccionarAdjunto.Tipo.Consejeros:
                case frmSeleccionarAdjunto.Tipo.Apoderados:
                    // Company-role rows store tipo minus 1000. Example: a Tipo with value 1003 is
                    // stored as 3.
                    var dato2 = new socieAdjuntos()
                    {
                        icodcli = icodficha,
                        linea = linea,
                        tipo = ((int)tipo)-1000,
                        titulo = descripcion,
                        ruta = rutaRelativa,
                        fecha = fechaImportado
                        , version = version,
                        guidVersion = guidVersion
                    };
                    ServicioAdjuntos.crearAdjuntoDatSociales(instancia, numEmpresa, dato2);
                    return dato2;

                case frmSeleccionarAdjunto.Tipo.AdjuntosObligacion:
                    var dato3 = new cliobligdetailadj()
                    {
                        id_cliobligdetail = icodentidad,
                        adjunto = rutaRelativa,
                        descripcion = descripcion,
                        fecha = fechaImportado
                        , version = version,
                        guidVersion = guidVersion
                    };
                    ServicioAdjuntos.crearAdjuntObligaciones(instancia, numEmpresa, dato3);
                    return dato3;
                case frmSeleccionarAdjunto.Tipo.AdjuntosFactura:
                case frmSeleccionarAdjunto.Tipo.AdjuntosProforma:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPrevCobros:
                case frmSeleccionarAdjunto.Tipo.AdjuntosCliente:
                case frmSeleccionarAdjunto.Tipo.AdjuntosExpediente:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2:
                case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3:
                case frmSeleccionarAdjunto.Tipo.AdjuntosCuentas:
                    // origen by type: client and case 0, accounts 1, proforma from tipoprof
                    // through the billing service, collection forecasts 14, previa types 2 to 5 by
                    // suffix, and invoices 6 through the default.
                    int origen = 0;

                    // esExpediente is overwritten here. Only AdjuntosExpediente makes a case row;
                    // every other type in this group, previa case types included, makes a client
                    // row.
                    esExpediente = (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosExpediente);

                    switch (tipo)
                    {
                        case frmSeleccionarAdjunto.Tipo.AdjuntosCliente:
                        case frmSeleccionarAdjunto.Tipo.AdjuntosExpediente:
                            origen = 0;
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosCuentas:
                            origen = 1;
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosProforma:
                            origen = ServicioFacturacion.obtenerOrigenAdjuntoProforma(tipoprof);
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPrevCobros:
                            origen = 14;
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli:
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp:
                            origen = 2;
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1:
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1:
                            origen = 3;
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2:
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2:
                            origen = 4;
                            break;
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3:
                        case frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3:
                            origen = 5;
                            break;
                        default:
                            origen = 6;
                            break;
                    }
                    if (esExpediente)
                    {
                        var dato4 = new Expadjun
                        {
                            INumExp = icodficha,
                            IYear = year,
                            fecha = fechaImportado,
                            fechaFTP = DateTime.Now,
                            Descripcion = descripcion,
                            Imagen = rutaRelativa,
                            codsubusuor = codsubusu,
                            yearfactor = yearfac,
                            numfacturaor = numfac,
                            origen = origen,
                            serieor = serie,
                            idcarpeta = idcarpeta,
                            publicarweb = publicarweb,
                            tipoAdjun = tipoAdjun,
                            version = version,
                            guidVersion = guidVersion
                        };

                        if (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPrevCobros)
                            dato4.idprevcobro = icodentidad;
                        else if (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp || 
                            tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1 ||
                            tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2 || 
                            tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3)
                    {
                            dato4.lineaorigen = linea;
                            dato4.fechaorigen = fechaAct;
                        }
                        

                        // The service's return value is stored as the row's Linea.
                        dato4.Linea = ServicioAdjuntos.crearAdjuntoExpedientes(instancia, numEmpresa, dato4);

                        return dato4;

                    }
                    else
                    {
                        var dato4 = new cliadjun
                        {
                            icodcli = icodficha,
                            fecha = fechaImportado,
                            fechaFTP = DateTime.Now,
                            descripcion = descripcion,
                            imagen = rutaRelativa,
                            codsubusuor = codsubusu,
                            yearfactor = yearfac,
                            numfacturaor = numfac,
                            origen = origen,
                            serieor = serie,
                            idcarpeta = idcarpeta,
                            publicarweb = publicarweb,
                            tipoAdjun = tipoAdjun,
                            version = version,
                            guidVersion = guidVersion
                        };
                        // Previa and accounts rows keep the originating line and activity date.
                        if (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli 
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1 
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2 
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3 
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2
                            || tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3)
                        {
                            dato4.lineaorigen = linea;
                            dato4.fechaorigen = fechaAct;
                        }
                        else if (tipo == Comun.Seleccion.frmSeleccionarAdjunto.Tipo.AdjuntosCuentas)
                        {
                            dato4.lineaorigen = linea;
                            dato4.fechaorigen = fechaAct;
                        }
                        if (tipo == frmSeleccionarAdjunto.Tipo.AdjuntosPrevCobros)
                            dato4.idprevcobro = icodentidad;

                        ServicioAdjuntos.crearAdjuntoClientes(instancia, numEmpresa, dato4);

                        return dato4;

                    }
                // Received invoices are saved from the path and icodentidad alone, and nothing is
                // returned.
                case frmSeleccionarAdjunto.Tipo.AdjuntosFacturaRecibida:
                    ServicioAdjuntos.crearAdjuntoFacturaRecibida(instancia, numEmpresa, icodentidad, rutaRelativa,
                        null);
                    break;
                case frmSeleccionarAdjunto.Tipo.AdjuntosActuacionPrefe:
                    // The record code is stored as entidad with tipoEntidad 0; no version data is
                    // set.
                    var dato5 = new AdjuntosGeneral()
                    {
                        entidad = icodficha,
                        tipoEntidad = 0,
                        fecha = fechaImportado,
                        titulo = descripcion,
                        ruta = rutaRelativa,
                        idcarpeta = idcarpeta,
                        publicarweb = publicarweb,
                    };
                    ServicioAdjuntos.CrearAdjuntosGeneral(instancia, numEmpresa, dato5);
                    return dato5;

                case frmSeleccionarAdjunto.Tipo.AdjuntosActuacionExpediente:
                case frmSeleccionarAdjunto.Tipo.Expediente:
                case frmSeleccionarAdjunto.Tipo.DocUnificadaActuacionExpediente:

                    expimage cap;
                    var dato6 = new expimage()
                    {
                        inumexp = icodficha,
                        iyear = year,
                        dfechaactuacion = fechaAct,
                        lineaactu = linea,
                        fecha = fechaImportado,
                        fechaFTP = DateTime.Now,
                        enviar = (short)0,
                        descripcion = descripcion,
                        imagen = rutaRelativa,
                        idcarpeta = idcarpeta,
                        publicarweb = publicarweb,
                        tipoAdjun = tipoAdjun,
                        version = version,
                        guidVersion = guidVersion
                    };
                    cap = dato6;
                    ServicioAdjuntos.crearAdjuntoHistorialExpedientes(instancia, numEmpresa, cap);

                    return cap;

                case frmSeleccionarAdjunto.Tipo.AdjuntosActuacionCliente:
                case frmSeleccionarAdjunto.Tipo.Cliente:
                        case frmSeleccionarAdjunto.Tipo.DocUnificadaActuacionCliente:

                    cliimage capCliente;
                    var cliimage = new cliimage()
                    {
                        icodcli = icodficha,
                        dfechaactuacion = fechaAct,
                        lineaactu = linea,
                        fecha = fechaImportado,
                        fechaFTP = DateTime.Now,
                        enviar = (short)0,
                        descripcion = descripcion,
                        imagen = rutaRelativa,
                        idcarpeta = idcarpeta,
                        publicarweb = publicarweb,
                        tipoAdjun = tipoAdjun,
                        version = version,
                        guidVersion = guidVersion
                    };

                    capCliente = cliimage;
                    ServicioAdjuntos.crearAdjuntoHistorialClientes(instancia, numEmpresa, capCliente);

                    return capCliente;

                case frmSeleccionarAdjunto.Tipo.DocumentosActuacionExpediente:
                    var dato7 = new expedcto()
                    {
                        inumexp = icodficha,
                        iyear =
                        year,
                        fechaactuacion = fechaAct,
                        linea = linea,
                        fechadcto = fechaImportado,
                        fechaFTP = DateTime.Now,
                        enviar =
                        (short)0,
                        titulo = descripcion,
                        nombrecarta = rutaRelativa,
                        idcarpeta = idcarpeta,
                        publicarweb = publicarweb,
                        tipoAdjun = tipoAdjun,
                        version = version,
                        guidVersion = guidVersion
                    };
                    ServicioAdjuntos.crearDocumentoHistorialExpedientes(instancia, numEmpresa, dato7);
                    return dato7;

                case frmSeleccionarAdjunto.Tipo.DocumentosActuacionCliente:
                    var dato8 = new clidcto()
                    {
                        icodcli = icodficha,
                        fechaactuacion = fechaAct,
                        linea = linea,
                        fechadcto = fechaImportado,
                        fechaFTP = DateTime.Now,
                        enviar = (short)0,
                        titulo = descripcion,
                        nombrecarta = rutaRelativa,
                        idcarpeta = idcarpeta,
                        publicarweb = publicarweb,
                        tipoAdjun = tipoAdjun,
                        version = version,
                        guidVersion = guidVersion
                    };
                    ServicioAdjuntos.crearDocumentoHistorialClientes(instancia, numEmpresa, dato8);
                    return dato8;

                case frmSeleccionarAdjunto.Tipo.AdjuntosTratamiento:
                    var adjunto9 = new cliimage()
                    {
                        icodcli = icodficha,
                        dfechaactuacion = fechaAct,
                        lineaactu = linea,
                        fecha = fechaImportado,
                        fechaFTP = DateTime.Now,
                        descripcion = descripcion,
                        imagen = rutaRelativa,
                        idsegodont = icodentidad,
                        idcarpeta = idcarpeta,
                        publicarweb = publicarweb,
                        tipoAdjun = tipoAdjun,
                        version = version,
                        guidVersion = guidVersion
                    };
                    ServicioAdjuntos.crearAdjuntoHistorialClientes(instancia, numEmpresa, adjunto9);
                    return adjunto9;

                case frmSeleccionarAdjunto.Tipo.DocumentosOportunidad:

                    var dato10 = new opordcto();
                    dato10.icodcli = icodficha;
                    dato10.fechaoportunidad = fechaAct;
                    dato10.linea = linea;
                    dato10.fechadcto = fechaImportado;
                    dato10.fechaFTP = DateTime.Now;
                    dato10.enviar = 0;
                    dato10.titulo = descripcion;
                    dato10.nombrecarta = rutaRelativa;
                    dato10.icodopor = icodentidad;
                    dato10.publicarweb = publicarweb;

                    ServicioAdjuntos.crearDocumentoOportunidades(instancia, numEmpresa, dato10);

                    return dato10;


                case frmSeleccionarAdjunto.Tipo.AdjuntosOportunidad:
                    var dato11 = new oporadjun();
                    dato11.icodcli = icodficha;
                    dato11.icodopor = icodentidad;
                    // Opportunity attachments take today's date and ignore the document date.
                    dato11.fecha = System.DateTime.Now.Date;
                    dato11.descripcion = descripcion;
                    dato11.imagen = rutaRelativa;
                    dato11.fechaFTP = System.DateTime.Now;
                    dato11.publicarweb = publicarweb;

                    dato11.version = version;
                    dato11.guidVersion = guidVersion;

                    ServicioAdjuntos.crearAdjuntoOportunidades(instancia, numEmpresa, dato11);

                    return dato11;

                // Link kinds are saved but return null, so callers see no row for them.
                case frmSeleccionarAdjunto.Tipo.LinksExpediente:
                    var dato12 = new expprallink()
                    {
                        inumexp = icodficha,
                        iyear = year,
                        fechaLink = System.DateTime.Today,
                        nombreLink = rutaRelativa,
                        titulo = descripcion
                    };
                    expprallink link1;
                    link1 = dato12;
                    ServicioAdjuntos.crearLinkExpedientes(instancia, numEmpresa, link1);
                    break;
                case frmSeleccionarAdjunto.Tipo.LinksActuacionExpediente:
                    var dato13 = new expLink()
                    {
                        inumexp = icodficha,
                        iyear = year,
                        dfechaactuacion = fechaAct,
                        lineaactuacion = linea,
                        fechaLink = fechaImportado,
                        nombreLink =
                        rutaRelativa
                    };
                    expLink link2;
                    link2 = dato13;
                    ServicioAdjuntos.crearLinkActuacionExpediente(instancia, numEmpresa, link2);
                    break;
                case frmSeleccionarAdjunto.Tipo.LinksCliente:
                    var dato14 = new cliprallink()
                    {
                        icodcli = icodficha,
                        fechaLink = System.DateTime.Today,
                        nombreLink = rutaRelativa,
                        titulo = descripcion
                    };
                    cliprallink link3;
                    link3 = dato14;
                    ServicioAdjuntos.crearCliprallink(instancia, numEmpresa, link3);
                    break;
                case frmSeleccionarAdjunto.Tipo.LinksActuacionCliente:
                    var dato15 = new clilink()
                    {
                        icodcli = icodficha,
                        dfechaactuacion = fechaAct,
                        lineaactuacion = linea,
                        fechaLink = fechaImportado,
                        nombreLink = rutaRelativa
                    };
                    clilink link4;
                    link4 = dato15;
                    ServicioAdjuntos.crearLinkActuacionCliente(instancia, numEmpresa, link4);
                    break;
                case frmSeleccionarAdjunto.Tipo.AdjuntosRecetas:
                    // A blank description falls back to the file name with its extension.
                    var dato16 = new recetasAdjuntos
                    {
                        adjunto = rutaRelativa,
                        id_receta = icodentidad,
                        fecha = System.DateTime.Today,
                        descripcion = string.IsNullOrWhiteSpace(descripcion) ? Path.GetFileName(rutaRelativa) : descripcion
                    };
                    ServicioAdjuntos.crearRecetasadjuntos(instancia, numEmpresa, dato16);
                    break;
                case frmSeleccionarAdjunto.Tipo.ImagenesCliente:
                case frmSeleccionarAdjunto.Tipo.DocumentosTratamiento:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Signs an attachment file and shows the outcome. The row kind comes from idTablaOrigen
        /// after a cast to propiedadesAdjun, so adjunto must be one. Values 5, 6, 9 and 1 are
        /// handled; any other value, or a null adjunto, returns without signing.
        /// </summary>
        public static void Firmar(string instancia, int numEmpresa, Operador operador, string ruta, IAdjunto adjunto, WordHelper.accionImprimir accion = WordHelper.accionImprimir.firmaWacom )
        {
            string tblMovimientos = "Adjunto";
            FirmaElectronica f;
            AdjuntosAuxiliar.TipoAdjunto tipo;
            int n = -1;
            int anyo = -1;
            int lineaExp = -1;     
            int idadjun = -1;
            DateTime fecha = DateTime.Today;
            if (adjunto == null)
                return;
            // Each handled value fixes the entity the row is cast to, so a row whose idTablaOrigen
            // does not match its class throws InvalidCastException.
            switch (((propiedadesAdjun)adjunto).idTablaOrigen)
            {
                case 5:
                    tipo = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente;
                    var cliadjun = (Modelo.Entidades.cliadjun)adjunto;
                    n = cliadjun.icodcli;
                    lineaExp = cliadjun.linea;
                    fecha = cliadjun.fecha;
                    idadjun = cliadjun.idAdjun;

                    break;
                case 9:
                    tipo = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades;
                    var opordcto = (opordcto)adjunto;
                    n = opordcto.icodopor;
                    lineaExp = opordcto.lineadcto;
                    fecha = opordcto.fecha;
                    idadjun = opordcto.id;
                    break;

                case 1:
                    tipo = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente;
                    var expadjun = (Modelo.Entidades.Expadjun)adjunto;
                    n = expadjun.INumExp;
                    anyo = expadjun.IYear;
                    lineaExp = expadjun.Linea;
                    fecha = expadjun.fecha;
                    idadjun = expadjun.idAdjun;

                    break;
                case 6:
                    tipo = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente;
                    var cliimage = (cliimage)adjunto;
                    n = cliimage.icodcli;
                    lineaExp = cliimage.linea;
                    fecha = cliimage.fecha;
                    idadjun = cliimage.idAdjun;
                    break;
                default:
                    return;
            }

            // Cases pass the year to the signing object. Other kinds use the constructor without
            // it and choose the opportunity or client origin.
            if (tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente)
            {
                f = new FirmaElectronica(instancia, numEmpresa, operador, ruta, tblMovimientos, fecha, lineaExp, n, anyo, idadjun, origen: FirmaElectronica.TipoOrigen.Expediente);
            }
            else
            {
                FirmaElectronica.TipoOrigen tipoo = tipo == AdjuntosAuxiliar.TipoAdjunto.Oportunidades ? FirmaElectronica.TipoOrigen.Oportunidades : FirmaElectronica.TipoOrigen.Cliente;
                f = new FirmaElectronica(instancia, numEmpresa, operador, ruta, tblMovimientos, fecha, lineaExp, n, idadjun, origen: tipoo);
            }

            string resultado = "";

            string nombreFichero = Path.GetFileNameWithoutExtension(ruta);
            bool firmaOk = true;
            // firmaWacom sets a fixed message from the result, firmaNaturalsign reports nothing,
            // and any other action takes its message from FirmaDigital.
            if (accion == WordHelper.accionImprimir.firmaWacom)
            {
                firmaOk = f.FirmarWacom();
                resultado = firmaOk ? "El documento se ha firmado correctamente" : "Ha ocurrido un error al firmar el documento";
            }
            else if (accion == WordHelper.accionImprimir.firmaNaturalsign)
                f.FirmaNaturalsign();
            else firmaOk = f.FirmaDigital(out resultado);

            // No box appears for imprimirYCertificado or when the message is empty.
            if (!string.IsNullOrEmpty(resultado) && accion != WordHelper.accionImprimir.imprimirYCertificado)
            {
                MessageBox.Show(resultado, "Resultado", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Imports a mixed list of files and folders into one destination. It asks for the folder
        /// once, then sends the files through RealizarImportacionPorTipo and the folders through
        /// RealizarImportacionCarpeta with their dialogs off. Both callbacks are merged into one.
        /// </summary>
        public static void ImportarAdjuntosYCarpetas(ContextoUsu contexto, frmSeleccionarAdjunto.Tipo tipo, List<string> Ficheros, ObtenerConfiguracion.tipoDirectorio tipoDirectorio, int icodficha = -1, int year = -1, 
            DateTime? fechaAct = null, int linea = -1, int icodentidad = -1, int codsubusu = -1, int yearfac = -1, int numfac = -1, string serie = null, int tipoprof = -1,
            bool esExpediente = false, bool MostrarVentanaSeleccionCarpeta = false, AdjuntoCreadoHandler OnImported = null, bool verEliminarOrigen = true, bool publicarweb = false, AdjuntosAuxiliar.TipoAdjunto origen = AdjuntosAuxiliar.TipoAdjunto.Ninguno,
            int? idcarpetaYaSeleccionada = null)
        {

            // Where is lazy, so existence is checked when the sequence is enumerated, after the
            // dialog. A path that is neither a file nor a directory is ignored.
            var ficherosAdjuntos = Ficheros.Where(File.Exists);
            var ficherosCarpetas = Ficheros.Where(Directory.Exists);

            string ruta = null;

            int? idcarpeta = idcarpetaYaSeleccionada;

            bool esDescargaEnMemoria = tipoDirectorio == ObtenerConfiguracion.tipoDirectorio.DescargaMultimedia;
            propiedadesAdjun.ETipoRuta TipoDirectorio = ObtenerConfiguracion.TipoRutaDefecto(contexto.instancia);
            string rutaBase = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, tipoDirectorio, TipoDirectorio);
            string subDirectorio = esDescargaEnMemoria ? icodficha.ToString() : getSubdirectorioDefecto(contexto.instancia, contexto.numEmpresa, icodficha, year, esExpediente, tipo);

            bool eliminarOrigen = false;
            bool importado = false;

            List<string> rutasrelativasImportadas = new List<string>();
            var adjuntosImportados = new List<IAdjunto>();

            // The chosen ruta, idcarpeta and eliminarOrigen are passed to both imports, so files
            // and folders share one destination.
            if (origen != AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef && !esDescargaEnMemoria && MostrarVentanaSeleccionCarpeta)
            {
                frmSeleccionCarpeta frm = new frmSeleccionCarpeta(contexto, rutaBase, subDirectorio, verEliminarOrigen, icodficha, year);
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                idcarpeta = frm.idcarpeta;
                ruta = frm.rutaSeleccionada;
                eliminarOrigen = frm.eliminarOrigen;
            }
            else
                ruta = Path.Combine(rutaBase, subDirectorio);

            var listaAdjuntosAux = new List<AdjuntoClase>();
            foreach (string adj in ficherosAdjuntos)
            {
                listaAdjuntosAux.AddRange(convertirAdjuntoClase(adj).ToList());
            }
            // Files go in without a dialog, to the explicit savepath, with deletion following
            // eliminarOrigen. The folder import after it treats a year of 0 or more as a case and
            // passes idcarpeta, or 0 for the master folder.
            RealizarImportacionPorTipo(contexto, tipo, listaAdjuntosAux.ToArray(), tipoDirectorio, false,
                icodficha, year, fechaAct, linea, icodentidad, codsubusu, yearfac, numfac, serie, tipoprof, 
                esExpediente, false, (sender, datos) =>
                {
                    importado = true;
                    rutasrelativasImportadas.AddRange(datos.rutasrelativas);
                    if(datos.adjuntos!=null)
                        adjuntosImportados.AddRange(datos.adjuntos);
                }, verEliminarOrigen, publicarweb, origen, idcarpeta, eliminarOrigen, ruta);

            //importar contenido 
            RealizarImportacionCarpeta(contexto, icodficha, year, tipo, ficherosCarpetas.ToArray(), (sender, datos) =>
                {
                    importado = true;
                    rutasrelativasImportadas.AddRange(datos.rutasrelativas);
                    if (datos.adjuntos != null)
                        adjuntosImportados.AddRange(datos.adjuntos);
                },
                false, idcarpeta ?? 0, false, fechaAct, linea, icodentidad, codsubusu, numfac, yearfac, serie, tipoprof, 
                eliminarOrigen, ruta, origen);

            // Each sub-import reports success even for an empty list, because FinalizarImportacion
            // returns true when there are no files. Counting relative paths keeps OnImported from
            // firing when nothing was imported.
            if (importado && rutasrelativasImportadas.Count>0)
              OnImported?.Invoke(null, new AdjuntoCreadoParams() { rutasrelativas = rutasrelativasImportadas, adjuntos = adjuntosImportados } );
        }

        /// <summary>
        /// Opens a document with its associated program and waits for it to close, remembering the
        /// file's last write time per process in cacheFecha.
        /// </summary>
        public static class ProcesoAdjuntos
        {
            static Dictionary<string, DateTime> cacheFecha = new Dictionary<string, DateTime>();

            /// <summary>
            /// Example: process 4120 started for "C:\Docs\a.docx" gives the key
            /// "4120::C:\Docs\a.docx".
            /// </summary>
            private static string getIdProceso(Process p)
            {
                return $"{p.Id}::{p.StartInfo.FileName}";
            }

            public static void AbrirDocumentoYEsperar(string saveFile, bool autoDetectar = true)
            {
                if (!File.Exists(saveFile))
                    return; 

                // Shell start by path. Process.Start returns null when no new process is started,
                // for example when a program already running takes the document; nothing is then
                // waited for.
                Process p = Process.Start(saveFile);
                if (p == null)
                    return;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.ErrorDialog = true;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                string claveProceso = getIdProceso(p);

                // Stores the write time from before editing, only the first time this key is seen.
                if (!cacheFecha.ContainsKey(claveProceso))
                    cacheFecha.Add(claveProceso, File.GetLastWriteTime(saveFile)); 

                p.EnableRaisingEvents = true;
                // With autoDetectar the call blocks for up to 18,000,000 ms (five hours) until the
                // process exits, and the Exited handler then checks the file. Otherwise a modal
                // frmEsperarWord waits for the user instead.
                if (autoDetectar)
                {
                    p.Exited += p_Exited; 
                    p.WaitForExit(18000000); 
                }
                else
                {
                    var frm = new frmEsperarWord();
                    frm.ShowDialog();
                }
            }

            /// <summary>
            /// Exited handler: errors are logged rather than thrown, since it runs from the
            /// process's exit notification.
            /// </summary>
            private static void p_Exited(object sender, EventArgs e)
            {
                try
                {
                    Process p = (Process)sender; 
                    if(p!=null)
                        EsperarPorFichero(getIdProceso(p), p.StartInfo.FileName ?? "");
                }
                catch (Exception ex)
                {
                    LogManager.RecordError($"p_Exited. Excepción no contemplada: {ex}");
                }
            }

            /// <summary>
            /// Retries opening the file until it succeeds, which waits while another program holds
            /// it; Thread.Sleep(0) only yields between tries. FileMode.OpenOrCreate creates an
            /// empty file when it is missing. Afterwards the cache entry is kept if the file was
            /// written since it was opened, and removed otherwise.
            /// </summary>
            private static void EsperarPorFichero(string claveProceso, string saveFile)
            {
                FileStream stream = null;
                DateTime lastWrite = File.GetLastWriteTime(saveFile); 
                while (stream == null)
                {
                    try
                    {
                        stream = new FileStream(saveFile, FileMode.OpenOrCreate); 
                    }
                    catch (IOException)
                    {
                        Thread.Sleep(0); 
                    }
                }

                stream.Close();
                DateTime newWrite = File.GetLastWriteTime(saveFile); 
                if (cacheFecha.ContainsKey(claveProceso))
                {
                    if (newWrite > cacheFecha[claveProceso])
                        return; 
                    cacheFecha.Remove(claveProceso);
                }
            }
        }
    }
}
