/*
 * Chooses icons for windows and images for documents. Fichero types, account classes and file
 * extensions are mapped to embedded resources. Extensions go through ObtenerIndicePorExtension,
 * whose index is used both here and as a position in image lists, so the two switch statements
 * must stay in step.
 */
using System.Drawing;
using Comun.Properties;
using Modelo.Gestor;
using Modelo.Servicios.ServicioFacturacion;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Auxiliar
{
    /// <summary> Iconos de las ventanas y de los documentos según su tipo </summary>
    public static class IconHelper
    {
        /// <summary>
        /// Any TipoFichero not listed falls back to the generic Ficheros icon.
        /// </summary>
        public static Icon BuscarIconoFicheros(TipoFichero tipo)
        {
            switch (tipo)
            {
                case TipoFichero.Colaboradores: return Resources.Colaboradores;
                case TipoFichero.Contrarios: return Resources.Contrarios;
                case TipoFichero.Abogados: return Resources.Abogados;
                case TipoFichero.Procuradores: return Resources.Procuradores;
                case TipoFichero.Juzgados: return Resources.Juzgados;
                case TipoFichero.Peritos: return Resources.Peritos;
                case TipoFichero.Poderes: return Resources.Poderes;
                case TipoFichero.Notarías: return Resources.Notarios;
                case TipoFichero.Organismo: return Resources.Organismos;
                case TipoFichero.CompaniaSeguros: return Resources.Aseguradoras;
                case TipoFichero.Talleres: return Resources.Talleres;
                case TipoFichero.FicheroLibre: return Resources.Fichero_Libre4;
                case TipoFichero.FicheroLibre1: return Resources.Fichero_Libre1;
                case TipoFichero.FicheroLibre2: return Resources.Fichero_Libre2;
                case TipoFichero.FicheroLibre3: return Resources.Fichero_Libre3;
                case TipoFichero.Inmobiliarias: return Resources.Agencias_Inmobiliarias;
                case TipoFichero.Promotoras: return Resources.Constructoras;
                default: return Resources.Ficheros;
            }
        }

        public static Icon BuscarIconoFichaCliente(tipoCliente tipo)
        {
            // Returns the same icon for every tipo.
            return Resources.ico_clientes;
        }

        public static Icon BuscarIconoFacturacion(ClaseCuenta clase)
        {
            // Only OFICIAL gets the emitted-invoice icon; every other class gets the purchases
            // one.
            return clase == ClaseCuenta.OFICIAL ? Resources.ico_facturacion_emitida : Resources.compras;
        }

        public static Icon BuscarIconoModulo(ModulosControl modulo, bool esCloud = false, bool esCrm = false)
        {
            // Returns the same logo whatever the module or flags.
            return Resources.logomn3;
        }

        /// <summary> Imagen del tipo de documento según su extensión (".pdf", ".docx"...) </summary>
        public static Image ObtenerIconoPorExtension(string extension)
        {
            // Indices 8 and 9 have no case here, so links ("url", "lnk" give 9) show ico_default.
            switch (ObtenerIndicePorExtension(extension))
            {
                case 1: return Resources.ico_excel;
                case 2: return Resources.ico_doc;
                case 3: return Resources.ico_txt;
                case 4: return Resources.ico_pdf;
                case 5: return Resources.ico_img;
                case 6: return Resources.ico_zip;
                case 7: return Resources.ico_correo;
                case 10: return Resources.ico_ppt;
                case 11: return Resources.ico_rtf;
                default: return Resources.ico_default;
            }
        }

        /// <summary> Posición del icono del tipo de documento en las listas de imágenes de ficheros (ico_default, ico_excel, ico_doc, ico_txt, ico_pdf, ico_img, ico_zip, ico_correo, Correo, ico_enlaces, ico_ppt, ico_rtf) </summary>
        public static int ObtenerIndicePorExtension(string extension)
        {
            // Leading dots are removed and case is ignored, so ".PDF", "pdf" and "..pdf" all give
            // 4; null or an unknown extension gives 0.
            switch ((extension ?? string.Empty).TrimStart('.').ToLowerInvariant())
            {
                case "xls": case "xlsx": case "xlsm": case "csv": return 1;
                case "doc": case "docx": case "dot": case "dotx": case "odt": return 2;
                case "txt": return 3;
                case "pdf": return 4;
                case "jpg": case "jpeg": case "png": case "gif": case "bmp": case "tif": case "tiff": return 5;
                case "zip": case "rar": case "7z": return 6;
                case "eml": case "msg": return 7;
                case "url": case "lnk": return 9;
                case "ppt": case "pptx": case "pps": case "ppsx": return 10;
                case "rtf": return 11;
                default: return 0;
            }
        }
    }
}
