/*
 * Finds files in a record's folder that are not yet listed in a DataTable, and reports them to
 * subscribers. The folder is either on disk or, when ObtenerConfiguracion.ApiOneDrive is set, on
 * OneDrive through the Graph context. The scan walks folder by folder. obtenerDTO turns each file
 * into an ImportarDTO and drops temporary files and names already present in the table's
 * nombrecarta column. Each folder that yields new files raises OnFileSync once with that folder's
 * batch. A separate pass registers the record folder's subfolders as document folders of an
 * expedient. Both public entry points run on the thread pool and share one
 * CancellationTokenSource, so OnFileSync handlers are called off the UI thread.
 */
using Comun.AppContext;
using Comun.Documentacion;
using Microsoft.Graph;
using Modelo;
using Modelo.Configuracion;
using Modelo.MicrosoftGraph;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Drive;
using Modelo.OneDrive;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ModuloAutoCloudCliente")]


namespace Comun.Adjuntos
{
    using static Modelo.Factorias.Servicios;
    public class SincronizarCarpeta
    {
        /// <summary>
        /// _rutaSincronizar is the folder where the scan starts. _rutaFicha is the record folder
        /// that folder names are made relative to. _rutaBase is the prefix removed to get the
        /// stored relative path.
        /// </summary>
        private string _rutaSincronizar;
        private string _rutaFicha;
        private string _rutaBase;


        private string _instancia => Comun.AppContext.AppContext.instancia;
        private int _numEmpresa => Comun.AppContext.AppContext.numEmpresa;
        private DocumentacionBase GestorDoc => AppContext.AppContext.GestorDocumentacion;
        private MNGraphContext GraphContext => AppContext.AppContext.GraphContext;


        /// <summary>
        /// The caller's table, queried by obtenerDTO to skip files already imported. It is only
        /// read here.
        /// </summary>
        private DataTable _tabla;
        /// <summary>
        /// The constructor always overwrites this field, and its default argument is false.
        /// </summary>
        private bool _recursivo = true;

        /// <summary>
        /// Shared by every task this instance starts, and never reset. After Cancelar, the loops
        /// stop at their next check. Later Task.Run calls get an already-cancelled token, so a task
        /// that has not yet started is cancelled without running.
        /// </summary>
        private System.Threading.CancellationTokenSource source = new System.Threading.CancellationTokenSource();

        public delegate void FileSyncHandler(List<ImportarDTO> importar, string rutaBase, bool recursivo, bool recargar, bool silent, System.Windows.Forms.TreeNode nodo);
        public FileSyncHandler OnFileSync;
        public SincronizarCarpeta(ref DataTable tabla, string rutaBase, string rutaFicha, string rutaSincronizar, bool recursivo = false)
        {
            _rutaSincronizar = rutaSincronizar;
            _rutaFicha = rutaFicha;
            _rutaBase = rutaBase;
            _recursivo = recursivo;
            _tabla = tabla;
        }

        public class ImportarDTO
        {
            public string pathCompleto { get; set; }
            public string pathRelativo { get; set; }
            public string pathParaSelect { get; set; }
            public string carpeta { get; set; }
            public string nombreArchivo { get; set; }
        }

        /// <summary>
        /// Starts the file scan without waiting for it. The list it returns is discarded, so
        /// results reach callers only through OnFileSync.
        /// </summary>
        public void Sincronizar(bool reload = false, bool silent = false, System.Windows.Forms.TreeNode nodo = null)
        {
            System.Threading.Tasks.Task.Run(async () => await ObtenerListaArchivos(reload, silent, nodo), source.Token);
        }

        public void SincronizarArbolCarpetas(string instancia, int numEmpresa, int icod, int iyear)
        {
            System.Threading.Tasks.Task.Run(async () => await sincronizarArbolCarpetas(instancia, numEmpresa, icod, iyear), source.Token);
        }

        public void Cancelar()
        {
            source?.Cancel();
        }

        /// <summary>
        /// Returns false when the instance is not recursive or the scan was cancelled. Otherwise it
        /// collects subfolder names of _rutaFicha, loads the expedient's folder table once, and
        /// passes each name with that table to AuxCarpetasDoc.ObtenerIDCarpeta.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> sincronizarArbolCarpetas(string instancia, int numEmpresa, int icod, int iyear)
        {
            if (!_recursivo) return false;
            List<string> lista = new List<string>();
            if (ObtenerConfiguracion.ApiOneDrive)
            {
                string url = ((ConfiguracionOneDrive)GraphContext.config).GetRutaFichero(_rutaFicha);
                var items = await OneDrive.ListarDirectorio(GraphContext, url, null, true, false).ConfigureAwait(false);
                foreach (DriveItem archivo in items)
                {
                    if (source.IsCancellationRequested) return false;
                    if (archivo.Folder != null)
                        lista.Add(archivo.Name);
                }
            }
            else
            {
                // On disk, a subfolder counts only if it holds at least one file directly: the
                // inner loop adds its name on the first file and breaks.
                foreach (var directorio in Directory.GetDirectories(_rutaFicha))
                {
                    // Turns the full directory into a name relative to the record folder. Example:
                    // "C:\F\123\Escritos" with _rutaFicha "C:\F\123" gives "Escritos".
                    var carpeta = directorio.Replace(_rutaFicha?.TrimEnd('\\') + "\\", string.Empty);

                    if (!string.IsNullOrWhiteSpace(carpeta))
                        foreach (string archivo in Directory.GetFiles(directorio))
                        {
                            if (source.IsCancellationRequested) return false;
                            lista.Add(carpeta);
                            break;
                        }
                }
            }
            if (lista.Count > 0)
            {
                DataTable carpetas = servicioCarpetasDoc.buscarTodasCarpetasdocExpediente(instancia, numEmpresa, icod, iyear, true);
                foreach (string carpeta in lista)
                    AuxCarpetasDoc.ObtenerIDCarpeta(instancia, numEmpresa, icod, iyear, carpetas, carpeta);
            }
            return true;
        }

        private async System.Threading.Tasks.Task<List<ImportarDTO>> ObtenerListaArchivos(
             bool reload, bool silent, System.Windows.Forms.TreeNode nodo)
        {
            if (!ObtenerConfiguracion.ApiOneDrive)
                return ObtenerListaArchivos(_rutaSincronizar, _recursivo, reload, silent, nodo);
            else
            {
                var lista = await ObtenerListaArchivosOD(_rutaSincronizar, _recursivo, reload, silent, nodo);
                return lista;
            }
        }

        /// <summary>
        /// Rebuilds a disk-style full path for a OneDrive item, so obtenerDTO can strip _rutaBase
        /// the same way as for local files. The URL-decoded parent path, with '/' turned into '\',
        /// is converted by GetRutaFichero. It is then prefixed with the part of _rutaBase before
        /// the CarpetaMn folder name, and the item name is added. Without a parent path, the item
        /// is placed directly under _rutaBase.
        /// </summary>
        private string GetRutaCompletaOD(DriveItem item)
        {
            if (!string.IsNullOrWhiteSpace(item.ParentReference?.Path) && !string.IsNullOrWhiteSpace(_rutaBase))
            {
                var pr = System.Net.WebUtility.UrlDecode(item.ParentReference.Path);
                var r = (((ConfiguracionOneDrive)GraphContext.config).GetRutaFichero(pr.Replace('/', '\\'), false, false)).TrimStart('\\');
                string ret = _rutaBase.Substring(0, _rutaBase.IndexOf(((ConfiguracionCloudBase)(ConfiguracionOneDrive)GraphContext.config).CarpetaMn)) + r + "\\" + item.Name;
                return ret;
            }
            else
                return _rutaBase.TrimEnd('\\') + "\\" + item.Name;

        }
        /// <summary>
        /// Folders are collected during the listing and visited only after the current folder's
        /// files are handled and its OnFileSync batch is raised. A cancellation returns the files
        /// gathered so far.
        /// </summary>
        private async System.Threading.Tasks.Task<List<ImportarDTO>> ObtenerListaArchivosOD(string ruta, bool recursivo, bool reload, bool silent, System.Windows.Forms.TreeNode nodo)
        {
            List<ImportarDTO> retorno = new List<ImportarDTO>();
            string url = ((ConfiguracionOneDrive)GraphContext.config).GetRutaFichero(ruta);
            var items = await OneDrive.ListarDirectorio(GraphContext, url, null, true, recursivo).ConfigureAwait(false);
            List<DriveItem> carpetas = new List<DriveItem>();
            foreach (DriveItem archivo in items)
            {
                if (source.IsCancellationRequested) return retorno;
                if (archivo.Folder != null)
                {
                    carpetas.Add(archivo);
                }
                else
                {

                    string rutaCompleta = GetRutaCompletaOD(archivo);
                    ImportarDTO temp = obtenerDTO(rutaCompleta);
                    if (temp != null)
                        retorno.Add(temp);
                }
            }

            if (retorno.Count > 0)
                OnFileSync?.Invoke(retorno, _rutaBase, recursivo, reload, silent, nodo);
            if (recursivo)
            {
                foreach (DriveItem carpeta in carpetas)
                {
                    List<ImportarDTO> hijosCarpeta = await ObtenerListaArchivosOD(Path.Combine(ruta, carpeta.Name), recursivo, reload, silent, nodo);
                    retorno.AddRange(hijosCarpeta);
                }
            }
            return retorno;
        }
        /// <summary>
        /// Directory.GetFiles lists only the folder itself, and subfolders are reached by the
        /// recursive calls. Cancellation is checked only inside the file loop.
        /// </summary>
        private List<ImportarDTO> ObtenerListaArchivos(string ruta, bool recursivo, bool reload, bool silent, System.Windows.Forms.TreeNode nodo)
        {
            List<ImportarDTO> retorno = new List<ImportarDTO>();
            foreach (string archivo in Directory.GetFiles(ruta))
            {
                if (source.IsCancellationRequested) return retorno;
                var temp = obtenerDTO(archivo);
                if (temp != null)
                    retorno.Add(temp);
            }

            // As in the cloud pass, this is raised once per folder with only that folder's new
            // files, before descending.
            if (retorno.Count > 0)
                OnFileSync?.Invoke(new List<ImportarDTO>(retorno), _rutaBase, recursivo, reload, silent, nodo);
            if (recursivo)
            {
                foreach (string directorio in Directory.GetDirectories(ruta))
                    retorno.AddRange(ObtenerListaArchivos(directorio, recursivo, reload, silent, nodo));
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for Office lock files ("~$…") and "~…tmp" files, and for files whose
        /// relative path already matches a nombrecarta row. Otherwise it returns the filled DTO.
        /// </summary>
        private ImportarDTO obtenerDTO(string ruta)
        {
            ImportarDTO dto = new ImportarDTO();
            dto.pathCompleto = ruta;
            dto.pathRelativo = ruta.Replace(_rutaBase, string.Empty);
            // Single quotes are doubled because the value is placed inside a quoted
            // DataTable.Select literal. Example: "O'Neil.pdf" becomes "O''Neil.pdf".
            dto.pathParaSelect = dto.pathRelativo.Replace("'", "''");
            // Gives the folder relative to the record folder. Example: "C:\F\123\Escritos\a.pdf"
            // gives "Escritos", and a file directly in the record folder gives "".
            dto.carpeta = Path.GetDirectoryName(ruta.Replace(_rutaFicha?.TrimEnd('\\') + "\\", string.Empty));
            dto.nombreArchivo = Path.GetFileName(dto.pathRelativo);
            if (dto.nombreArchivo.StartsWith("~$") || (dto.nombreArchivo.StartsWith("~") && dto.nombreArchivo.EndsWith(".tmp")))// Ficheros temporales creados al abrir ficheros
                return null;
            else if (_tabla.Select(string.Format("nombrecarta = '{0}'", dto.pathParaSelect)).Count() == 0)
                return dto;
            else
                return null;
        }

    }
}
