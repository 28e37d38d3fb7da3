/*
 * Storage back end that works directly on the local file system. It maps the abstract operations
 * of the base class onto the base's disk helpers, and builds its Directorio from three directories
 * read from configuration for this instance and company.
 */
using Comun.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Logs;
using System.IO;
using System.Windows.Forms;
using static Comun.Documentacion.DocumentacionBase;

namespace Comun.Documentacion
{
    public class DocumentacionLocal : DocumentacionBase
    {    
        public DocumentacionLocal(string instancia, int numEmpresa, Operador operador) : base(instancia, numEmpresa, operador)
        {
            // Se recogen los directorios de plantillas en funcion los permisos del operador
            Directorio = new Directorio(ObtenerConfiguracion.directorioPlantillasCRM(_instancia), ObtenerConfiguracion.DirectorioPlanJuridico(_instancia, numEmpresa), ObtenerConfiguracion.DirectorioPlanJuridico());
        }

        /// <summary>
        /// The silent flag is ignored. When replacing is off and the file exists, the content is
        /// saved under a numbered name, and that name is returned.
        /// </summary>
        public override string Crear(string ruta, byte[] contenido, bool reemplazar = false, bool silent = false)
        {
            return CopiarFichero(ruta, contenido, reemplazar);
        }

        /// <summary>
        /// A missing path is recorded through LogError before null is returned, so callers such as
        /// Existe leave a message in _ErrorMsg.
        /// </summary>
        public override FileInfo ObtenerFichero(string ruta)
        {
            if (!File.Exists(ruta))
            {
                LogError("El archivo seleccionado no existe", ruta);
                return null;
            }
            return new FileInfo(ruta);
        }

        public override bool Verificar()
        {
            return true;
        }

        public override string SetRutaFicheroLocal(string rutaFinal)
        {
            string rutaDir = Path.GetDirectoryName(rutaFinal);
            CrearDirectorio(rutaDir);
            return rutaFinal;
        }

        public override bool Copiar(string rutaOrigen, string rutaDestino = null, bool reemplazar = true)
        {
            return CopiarFichero(rutaOrigen, rutaDestino, reemplazar);
        }

        /// <summary>
        /// The backup flag is not used; deletion goes straight to the shared helper.
        /// </summary>
        public override bool Eliminar(string rutaOrigen, bool silent = false , bool backup = true)
        {
            return EliminarFichero(rutaOrigen, silent);
        }

        /// <summary>
        /// A folder path counts as existing. For any other path the file check logs an error when
        /// the file is absent.
        /// </summary>
        public override bool Existe(string ruta, bool forzarRecarga = true, bool silent = false)
        {
            if (Directory.Exists(ruta)) return true;
            return ObtenerFichero(ruta) != null;
        }

        /// <summary>
        /// Looks for the first free name by adding _1, _2 and so on. For example, if "C:\a\b.docx"
        /// and "C:\a\b_1.docx" both exist, it returns "C:\a\b_2.docx". The target folder is then
        /// created if it is missing.
        /// </summary>
        public override string CalcularNombreFichero(string ruta)
        {
            string nombreFichero = ruta;
            int count = 0;
            while (File.Exists(nombreFichero))
            {
                count++;
                nombreFichero = Path.Combine(Path.GetDirectoryName(ruta), string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(ruta), count, Path.GetExtension(ruta)));
            }
            return SetRutaFicheroLocal(nombreFichero);
        }
    }
}
