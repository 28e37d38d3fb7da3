/*
 * Reads and writes label texts in etiquetas.ini under the Plan Jurídico configuration directory,
 * opening a new IniFile on every call so each read sees the file as it is on disk. The client-type
 * setters update an in-memory label array and, when asked, persist the same text through
 * cambiarValor in the section that obtenerSeccion gives for the type. The cloud labels object
 * exists only after InicializarEtiquetasCloud has run.
 */
using System.Collections.Generic;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Etiquetas del fichero etiquetas.ini del directorio de configuración
    /// </summary>
    public static partial class EtiquetasIni
    {
        public static string obtenerValor(string seccion, string llave)
        {
            string sArchivo = ObtenerConfiguracion.DirectorioPlanJuridico() + "etiquetas.ini";
            IniFile iniFile = new IniFile(sArchivo);
            return iniFile.IniReadValue(seccion, llave);
        }

        /// <summary>
        /// Keys that strVacio judges empty are skipped and keys whose value reads as empty are left
        /// out, so the result can hold fewer entries than llaves; a key listed twice with a
        /// non-empty value makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> obtenerValores(string seccion, string[] llaves)
        {
            string sArchivo = ObtenerConfiguracion.DirectorioPlanJuridico() + "etiquetas.ini";
            IniFile iniFile = new IniFile(sArchivo);
            Dictionary<string, string> dicRes = new Dictionary<string, string>();
            foreach (string llave in llaves)
            {
                if (!Modelo.Conversores.Cadenas.strVacio(llave))
                {
                    string valor = iniFile.IniReadValue(seccion, llave);
                    if (!Modelo.Conversores.Cadenas.strVacio(valor)) dicRes.Add(llave, valor);
                }
            }
            return dicRes;
        }

        public static void cambiarValor(string seccion, string llave, string valor)
        {
            string sArchivo = ObtenerConfiguracion.DirectorioPlanJuridico() + "etiquetas.ini";
            IniFile iniFile = new IniFile(sArchivo);
            iniFile.IniWriteValue(seccion, llave, valor);
        }

        public static void SetCliAmpliada(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, string texto, bool guardar)
        {
            SetEtiquetaTipoCliente(CliAmpliada, "CliAmpliada", tipo, texto, guardar);
        }

        public static void SetCliPestaña1(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, string texto, bool guardar)
        {
            SetEtiquetaTipoCliente(CliPestaña1, "CliPestaña1", tipo, texto, guardar);
        }

        public static void SetCliPestaña2(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, string texto, bool guardar)
        {
            SetEtiquetaTipoCliente(CliPestaña2, "CliPestaña2", tipo, texto, guardar);
        }

        /// <summary>
        /// Cambia la etiqueta del tipo de cliente en memoria y, con guardar, en la sección del tipo de etiquetas.ini.
        /// </summary>
        private static void SetEtiquetaTipoCliente(string[] etiquetas, string llave, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, string texto, bool guardar)
        {
            // The array is changed only when the type's numeric value is a valid index, but the
            // ini write below does not depend on this check, so a type that has a section is still
            // saved.
            if (etiquetas != null && (int)tipo >= 0 && (int)tipo < etiquetas.Length)
                etiquetas[(int)tipo] = texto;
            string seccion = obtenerSeccion((int)tipo);
            if (guardar && !string.IsNullOrEmpty(seccion))
                cambiarValor(seccion, llave, texto);
        }

        /// <summary>
        /// Several types share a section: 0, 6 and 8 all give FormCliPral, and 3 and 9 give
        /// FormOtros; any value outside 0 to 13 gives "", which SetEtiquetaTipoCliente takes as "do
        /// not save".
        /// </summary>
        public static string obtenerSeccion(int itipobd)
        {
            switch (itipobd)
            {
                case 0: return "FormCliPral";
                case 1: return "FormTrabajadores";
                case 2: return "FormCliPoten";
                case 3: return "FormOtros";
                case 4: return "FormPacientes";
                case 5: return "FormAlumnos";
                case 6: return "FormCliPral";
                case 7: return "FormMascotasTutores";
                case 8: return "FormCliPral";
                case 9: return "FormOtros";
                case 10: return "FormVoluntarios";
                case 11: return "FormFinanciadores";
                case 12: return "FormTerceraEdad";
                case 13: return "FormClivencimientos";
                default: return "";
            }
        }

        #region Generos

        public enum Generos
        {
            Neutro = 0,
            Masc = 1,
            Fem = 2
        }

        #endregion

        #region Cloud

        /// <summary>
        /// Null until InicializarEtiquetasCloud runs; each call replaces it with a newly
        /// initialised instance, and the EtiquetasCloud property returns whatever is held, null
        /// included.
        /// </summary>
        private static EtiquetasCloud _etiquetasCloud;

        public static void InicializarEtiquetasCloud(string instancia)
        {
            _etiquetasCloud = new EtiquetasCloud();
            _etiquetasCloud.Inicializar(instancia);
        }

        public static EtiquetasCloud EtiquetasCloud => _etiquetasCloud;

        #endregion
    }
}
