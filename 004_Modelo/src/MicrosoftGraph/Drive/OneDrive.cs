using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Graph;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Auxiliar;
using Modelo.MicrosoftGraph.Context;
using Modelo.OneDrive;

namespace Modelo.MicrosoftGraph.Drive
{
    /// <summary>
    /// Operaciones con los ficheros de la unidad OneDrive del contexto. Las rutas son las de la
    /// unidad (empiezan por CarpetaMn); CalcularRutaOneDrive traduce una ruta local.
    /// </summary>
    public static class OneDrive
    {
        public const string MSG_MAX_FILE_SIZE = "El fichero supera el tamaño máximo de 4 MB permitido para subirlo a OneDrive";

        private const string ERROR_NO_ENCONTRADO = "itemNotFound";
        /// <summary> Marca del cuerpo de los ficheros locales que sólo representan una plantilla de la nube </summary>
        public const string BODY_MACRO = "ONEDRIVE";
        public const string BODY_MOCK_FICHERO = "Fichero pendiente de descargar de OneDrive";

        private static DriveItemRequestBuilder Item(MNGraphContext context, string ruta)
        {
            return context.GraphClient.Me.Drive.Root.ItemWithPath(ruta.Replace('\\', '/').Trim('/'));
        }

        public static string CalcularRutaOneDrive(MNGraphContext context, string instancia, string ruta)
        {
            ConfiguracionOneDrive config = (ConfiguracionOneDrive)(context?.config ?? new ConfiguracionOneDrive(instancia));
            return config.GetRutaFichero(ruta);
        }

        /// <summary>
        /// Devuelve null cuando el elemento no existe.
        /// </summary>
        public static async Task<DriveItem> ObtenerItem(MNGraphContext context, string ruta)
        {
            try
            {
                return await Item(context, ruta).Request().GetAsync();
            }
            catch (ServiceException e) when (e.IsMatch(ERROR_NO_ENCONTRADO))
            {
                return null;
            }
        }

        public static async Task<bool> Existe(MNGraphContext context, string ruta)
        {
            return await ObtenerItem(context, ruta) != null;
        }

        /// <summary>
        /// Contenido del fichero. Sin lanzarExcepcion, un error se registra y devuelve null.
        /// </summary>
        public static async Task<byte[]> ObtenerFichero(MNGraphContext context, string ruta, bool lanzarExcepcion = false)
        {
            try
            {
                using (Stream contenido = await Item(context, ruta).Content.Request().GetAsync())
                using (MemoryStream ms = new MemoryStream())
                {
                    await contenido.CopyToAsync(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                if (lanzarExcepcion) throw;
                LogManager.RecordWarning($"Error al obtener el fichero '{ruta}' de OneDrive. {e}");
                return null;
            }
        }

        /// <summary>
        /// Fichero descargado de la nube, o null si no se ha podido obtener.
        /// </summary>
        public static async Task<Fichero> ObtenerFichero(MNGraphContext context, string ruta)
        {
            byte[] contenido = await ObtenerFichero(context, ruta, false);
            return contenido == null ? null : new Fichero(ruta, contenido, Origen.Cloud);
        }

        public static async Task<bool> EliminarFichero(MNGraphContext context, string ruta)
        {
            await Item(context, ruta).Request().DeleteAsync();
            return true;
        }

        /// <summary>
        /// Elementos de la carpeta; patron es una expresión regular que han de cumplir los nombres de fichero.
        /// </summary>
        public static async Task<List<DriveItem>> ListarDirectorio(MNGraphContext context, string ruta, string patron = null, bool soloFicheros = false, bool recursivo = false)
        {
            List<DriveItem> items = new List<DriveItem>();
            IDriveItemChildrenCollectionPage pagina = await Item(context, ruta).Children.Request().GetAsync();
            while (pagina != null)
            {
                foreach (DriveItem item in pagina)
                {
                    if (item.Folder != null)
                    {
                        if (recursivo) items.AddRange(await ListarDirectorio(context, Path.Combine(ruta, item.Name), patron, soloFicheros, true));
                        if (soloFicheros) continue;
                    }
                    else if (patron != null && !Regex.IsMatch(item.Name, patron, RegexOptions.IgnoreCase)) continue;
                    items.Add(item);
                }
                pagina = pagina.NextPageRequest == null ? null : await pagina.NextPageRequest.GetAsync();
            }
            return items;
        }

        /// <summary>
        /// Sin reemplazar, si ya existe un fichero con ese nombre se sube con un nombre nuevo y se
        /// devuelve el elemento creado.
        /// </summary>
        public static async Task<DriveItem> SubirFichero(MNGraphContext context, string ruta, Stream contenido, bool reemplazar = true)
        {
            if (!reemplazar && await Existe(context, ruta))
                ruta = await NombreLibre(context, ruta);
            return await Item(context, ruta).Content.Request().PutAsync<DriveItem>(contenido);
        }

        /// <summary>
        /// Copia un fichero de la unidad y devuelve el nombre con el que ha quedado la copia.
        /// </summary>
        public static async Task<string> CopiarFichero(MNGraphContext context, string rutaOrigen, string rutaDestino, bool reemplazar = true)
        {
            byte[] contenido = await ObtenerFichero(context, rutaOrigen, true);
            using (MemoryStream ms = new MemoryStream(contenido))
            {
                DriveItem item = await SubirFichero(context, rutaDestino, ms, reemplazar);
                return item?.Name ?? Path.GetFileName(rutaDestino);
            }
        }

        /// <summary>
        /// Sube el fichero local cuando no está en la nube o cuando su tamaño o su fecha difieren.
        /// </summary>
        public static async Task<bool> SincronizarFichero(MNGraphContext context, FileInfo fichero)
        {
            try
            {
                string ruta = CalcularRutaOneDrive(context, context.Instancia, fichero.FullName);
                DriveItem item = await ObtenerItem(context, ruta);
                if (item != null && item.Size == fichero.Length && FechaOneDrive(item) >= fichero.LastWriteTime)
                    return true;

                using (FileStream fs = new FileStream(fichero.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    return await SubirFichero(context, ruta, fs) != null;
            }
            catch (Exception e)
            {
                LogManager.RecordWarning($"Error al sincronizar el fichero '{fichero.FullName}' con OneDrive. {e}");
                return false;
            }
        }

        /// <summary>
        /// Fecha de última modificación del fichero en hora local.
        /// </summary>
        /// <summary>
        /// Ruta local del logo de la empresa; con OneDrive, si no está en local se descarga a la carpeta temporal.
        /// Devuelve null cuando no se ha podido obtener.
        /// </summary>
        public static async Task<string> ObtenerLogoEmpresa(string instancia, int numEmpresa, bool circular, MNGraphContext context)
        {
            string ruta = circular ? Configuracion.ObtenerConfiguracion.rutaLogoEmpresaCircular(instancia, numEmpresa) : Configuracion.ObtenerConfiguracion.rutaLogoEmpresa(instancia, numEmpresa);
            if (context == null || File.Exists(ruta))
                return File.Exists(ruta) ? ruta : null;
            byte[] contenido = await ObtenerFichero(context, CalcularRutaOneDrive(context, instancia, ruta), false);
            if (contenido == null)
                return null;
            string rutaTemporal = Path.Combine(Path.GetTempPath(), Path.GetFileName(ruta.Replace('\\', '/')));
            File.WriteAllBytes(rutaTemporal, contenido);
            return rutaTemporal;
        }

        public static DateTime? FechaOneDrive(DriveItem item)
        {
            return (item?.FileSystemInfo?.LastModifiedDateTime ?? item?.LastModifiedDateTime)?.LocalDateTime;
        }

        /// <summary>
        /// Registra el error y lo lanza de nuevo con un mensaje para el usuario.
        /// </summary>
        public static void GestionarExcepcionOneDrive(Exception e)
        {
            LogManager.RecordWarning($"Error de OneDrive. {e}");
            Exception error = (e as AggregateException)?.InnerException ?? e;
            if (error is ServiceException se && se.IsMatch(ERROR_NO_ENCONTRADO))
                throw new Exception("El fichero no existe en OneDrive", e);
            throw new Exception($"Error al acceder a OneDrive: {error.Message}", e);
        }

        private static async Task<string> NombreLibre(MNGraphContext context, string ruta)
        {
            string directorio = Path.GetDirectoryName(ruta) ?? string.Empty;
            string nombre = Path.GetFileNameWithoutExtension(ruta);
            string extension = Path.GetExtension(ruta);
            string candidata = ruta;
            for (int i = 2; await Existe(context, candidata); i++)
                candidata = Path.Combine(directorio, $"{nombre}({i}){extension}");
            return candidata;
        }
    }
}
