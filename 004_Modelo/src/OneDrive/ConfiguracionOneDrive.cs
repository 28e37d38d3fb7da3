using System;
using System.IO;

namespace Modelo.OneDrive
{
    /// <summary>
    /// Configuración de la documentación en OneDrive. La carpeta local que refleja la unidad está bajo
    /// DirectorioCarpetaOneDrive, y en la nube la documentación cuelga de CarpetaMn en la raíz.
    /// </summary>
    public class ConfiguracionOneDrive : ConfiguracionCloudBase
    {
        private const string RAIZ_DRIVE = "/drive/root:";

        public ConfiguracionOneDrive(string instancia) : base(instancia)
        {
        }

        public override string REG_ROOT => "OneDrive";
        public override string MN_FOLDER => "MN";
        public override string MN_FILE_PREFIX => "MN_";
        public override string CONFIG_SECCION => "ONEDRIVE";

        public static string DirectorioCarpetaOneDrive => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OneDrive");

        /// <summary> Valor con el que se anota en el registro la fecha de un fichero de la caché local </summary>
        public static string GetValorFicheroCache(DateTime fecha) => fecha.Ticks.ToString();

        /// <summary>
        /// Carpeta local de la documentación de la instancia.
        /// </summary>
        public string RutaOneDrive => Path.Combine(DirectorioCarpetaOneDrive, CarpetaMn);

        public override string GetRutaMN(string rutaDrive, bool ComprobarSiExiste = true)
        {
            if (string.IsNullOrEmpty(rutaDrive)) return null;

            string rutaMn = rutaDrive.TrimEnd('\\').EndsWith(CarpetaMn, StringComparison.OrdinalIgnoreCase) ? rutaDrive : Path.Combine(rutaDrive, CarpetaMn);
            if (ComprobarSiExiste && !Directory.Exists(rutaMn)) return null;
            return rutaMn;
        }

        public override bool CrearFicheroTest(string ruta)
        {
            string rutaMn = GetRutaMN(ruta, false);
            if (string.IsNullOrEmpty(rutaMn)) return false;

            if (!Directory.Exists(rutaMn)) Directory.CreateDirectory(rutaMn);
            string fichero = generarGuidFichero();
            File.WriteAllText(Path.Combine(rutaMn, fichero), fichero);
            setFicheroTest(fichero);
            return true;
        }

        /// <summary>
        /// Traduce una ruta de la documentación entre la carpeta local y OneDrive. Acepta rutas locales,
        /// rutas relativas a la raíz de la unidad y rutas de Graph ("/drive/root:/..."). Con local
        /// devuelve la ruta en la carpeta local; si no, la ruta dentro de la unidad, que empieza por
        /// CarpetaMn. Una ruta fuera de CarpetaMn se devuelve tal cual. Con comprobarSiExiste, la ruta
        /// local que no existe en disco se devuelve también tal cual.
        /// </summary>
        public string GetRutaFichero(string ruta, bool comprobarSiExiste = false, bool local = false)
        {
            if (string.IsNullOrEmpty(ruta)) return ruta;

            string normalizada = ruta.Replace('/', '\\');
            string raiz = RAIZ_DRIVE.Replace('/', '\\');
            if (normalizada.StartsWith(raiz, StringComparison.OrdinalIgnoreCase))
                normalizada = normalizada.Substring(raiz.Length);

            int indice = normalizada.IndexOf(CarpetaMn, StringComparison.OrdinalIgnoreCase);
            if (indice < 0) return ruta;

            string relativa = normalizada.Substring(indice).TrimEnd('\\');
            if (!local) return relativa;

            string rutaLocal = Path.Combine(DirectorioCarpetaOneDrive, relativa);
            if (comprobarSiExiste && !File.Exists(rutaLocal) && !Directory.Exists(rutaLocal)) return ruta;
            return rutaLocal;
        }
    }
}
