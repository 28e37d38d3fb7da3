using Comun.Auxiliar;
using Controles.IxraLix;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using TipoFiltroRapido = Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido;

namespace Comun.DocManager
{
    /// <summary>
    /// Utilidades del gestor de documentos compartidas con las pestañas de documentación.
    /// </summary>
    public static class Auxiliar
    {
        /// <summary> Pide al usuario uno o varios ficheros; devuelve null si cancela </summary>
        public static string[] SeleccionarFicheros(IWin32Window propietario, string filtro = null)
        {
            using (OpenFileDialog dialogo = new OpenFileDialog())
            {
                dialogo.Multiselect = true;
                dialogo.Filter = string.IsNullOrEmpty(filtro) ? "Todos los archivos (*.*)|*.*" : filtro;
                return dialogo.ShowDialog(propietario) == DialogResult.OK ? dialogo.FileNames : null;
            }
        }

        /// <summary> Ficheros de la carpeta (sin subcarpetas) que se importan: todos menos los temporales que crea Office al abrir un fichero </summary>
        public static string[] ObtenerFicherosImportables(string carpeta)
        {
            return System.IO.Directory.GetFiles(carpeta)
                .Where(f => { string nombre = System.IO.Path.GetFileName(f); return !(nombre.StartsWith("~$") || (nombre.StartsWith("~") && nombre.EndsWith(".tmp"))); })
                .ToArray();
        }

        /// <summary> Rutas de los ficheros copiados al portapapeles (vacío si no hay) </summary>
        public static string[] ObtenerFicherosDesdeElClipboard()
        {
            if (!Clipboard.ContainsFileDropList()) return new string[0];
            StringCollection ficheros = Clipboard.GetFileDropList();
            return ficheros.Cast<string>().ToArray();
        }

        /// <summary> Exporta a Excel las columnas visibles de la rejilla </summary>
        public static void ExportarExcelRejilla(GarraNix grid)
        {
            if (grid == null || !AuxExportadorExcel.Exportar(grid))
                MessageBoxHelper.ShowInfo("No hay datos que exportar");
        }

        /// <summary>
        /// Filtro por tipo (extensión) del fichero del campo indicado; camposExtra se añaden a los campos filtrados.
        /// Cada tipo de la lista es el final (extensiones) del campo; con incluirTipoAdjunto, también los tipos de
        /// adjunto que no son ficheros (correos y links, por el final de su origen, si está entre los campos).
        /// </summary>
        public static FiltroDataTable ObtenerFiltroDataTablePorTipoArchivo(string campo, bool incluirTipoAdjunto = false, bool soloFicheros = false,
            string texto = "Tipo Archivo", List<string> camposExtra = null)
        {
            List<string> campos = new List<string> { campo };
            if (camposExtra != null) campos.AddRange(camposExtra);
            var tipos = new Dictionary<KeyValuePair<bool, List<object>>, string>();
            void Tipo(string nombre, params object[] finales) => tipos.Add(new KeyValuePair<bool, List<object>>(true, finales.ToList()), nombre);
            Tipo("Todos");
            Tipo("PDF", ".pdf");
            Tipo("Word", ".doc", ".docx", ".rtf", ".odt");
            Tipo("Excel", ".xls", ".xlsx", ".csv", ".ods");
            Tipo("Imagen", ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff");
            Tipo("Texto", ".txt");
            Tipo("Correo", ".msg", ".eml");
            Tipo("Comprimido", ".zip", ".rar", ".7z");
            if (incluirTipoAdjunto)
            {
                Tipo("Correos", "Correo");
                Tipo("Links", "Link", "Link del Historial");
            }
            return new FiltroDataTable(texto, campos, tipos, TipoFiltroRapido.ListaTipoArchivo);
        }
    }
}
