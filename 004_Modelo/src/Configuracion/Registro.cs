/*
 * Reads and writes Windows registry values for the application's settings, Windows startup
 * entries, recent-item lists and file-type lookups. The generic
 * readRegistry/updateRegistry/deleteRegistry methods work on any path. The leerClave,
 * modificarClave and eliminarClave wrappers prefix rootPath, so callers pass paths relative to the
 * application's own key under CurrentUser. The settings properties cache their value in static
 * fields after the first read, and their setters write through to the registry. The static
 * constructor runs first and sets es64Bits, which only the LocalMachine startup helpers use.
 */
using Microsoft.Win32;
using Modelo.Auxiliar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Configuracion
{
    public static class Registro
    {
        /// <summary>
        /// Prefix under CurrentUser that every leerClave, modificarClave and eliminarClave call
        /// adds in front of its relative path.
        /// </summary>
        private static String rootPath = @"Software\PlanJuridicoSQL\";
        /// <summary>
        /// True when the machine-level PROCESSOR_ARCHITECTURE is AMD64 or IA64, compared
        /// case-insensitively. A missing variable becomes "" and counts as not 64-bit.
        /// </summary>
        private static Boolean es64Bits;
        /// <summary>
        /// App Paths location; {0} is filled with an executable key name by GetInstallLocation.
        /// </summary>
        private const String patronSKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\{0}";




        static Registro()
        {
            String arq = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine) ?? "";
            es64Bits = arq.Equals("AMD64", StringComparison.CurrentCultureIgnoreCase) || arq.Equals("IA64", StringComparison.CurrentCultureIgnoreCase);

        }

        public static string readRegistry(string rutaAbsoluta, string nombreClave)
        {
            return readRegistry(Registry.CurrentUser, rutaAbsoluta, nombreClave);
        }

        /// <summary>
        /// Returns null only when the path is empty, the name is null or the key does not exist.
        /// Concatenating with "" turns a missing value in an existing key into "", so
        /// existsRegistry reports true for any existing key whatever the value name.
        /// </summary>
        public static string readRegistry(RegistryKey basekey, string rutaAbsoluta, string nombreClave)
        {
            if (!String.IsNullOrEmpty(rutaAbsoluta) && nombreClave != null)
            {

                RegistryKey key = basekey.OpenSubKey(rutaAbsoluta, false);
                if (key != null) return key.GetValue(nombreClave, null) + "";
            }
            return null;
        }

        public static T readRegistry<T>(string rutaAbsoluta, string nombreClave, T valorDefecto)
        {
            return readRegistry<T>(Registry.CurrentUser, rutaAbsoluta, nombreClave, valorDefecto);
        }

        /// <summary>
        /// An empty or missing value returns valorDefecto. Conversion errors from
        /// Convert.ChangeType are not caught and reach the caller.
        /// </summary>
        public static T readRegistry<T>(RegistryKey basekey, string rutaAbsoluta, string nombreClave, T valorDefecto)
        {
            Type tipo = typeof(T);

            String str = readRegistry(basekey, rutaAbsoluta, nombreClave);
            if (String.IsNullOrEmpty(str)) return valorDefecto;

            // Only "1", "true" and "True" count as true and any other text becomes false. For
            // example, a stored "1" becomes "true", and ChangeType then yields true.
            if (tipo == typeof(Boolean))
            {
                switch (str)
                {
                    case "1":
                    case "true":
                    case "True": str = "true"; break;
                    default: str = "false"; break;
                }

            }
            // Enum values must be stored as their integer number. The text is converted to int and
            // then cast to T.
            if (tipo.IsEnum)
                return (T)Convert.ChangeType(str, typeof(int));
            else
                return (T)Convert.ChangeType(str, tipo);
        }

        public static Boolean updateRegistry(string rutaAbsoluta, string nombreClave, object rawValue)
        {
            return updateRegistry(Registry.CurrentUser, rutaAbsoluta, nombreClave, rawValue, false);
        }

        /// <summary>
        /// rawValue must be non-null because ToString runs before the argument check. That check is
        /// outside the try, so a bad path throws even when throwOnError is false.
        /// </summary>
        public static Boolean updateRegistry(RegistryKey basekey, string rutaAbsoluta, string nombreClave, object rawValue, bool throwOnError)
        {
            string value = rawValue.ToString();
            if (basekey == null || String.IsNullOrEmpty(rutaAbsoluta) || nombreClave == null)
                throw new Exception("Ruta del registro incorrecta");

            try
            {
                // CreateSubKey opens the key or creates the whole missing path, so the first write
                // for a setting needs no prior setup.
                RegistryKey key = basekey.CreateSubKey(rutaAbsoluta);

                // Every value is stored as a string. Numbers and booleans written here are read
                // back as text and converted again by readRegistry<T>.
                key.SetValue(nombreClave, value, RegistryValueKind.String);

            }
            catch (Exception)
            {
                if (throwOnError) throw;
                return false;
            }
            return true;
        }

        public static void deleteRegistry(string rutaAbsoluta, string nombreClave)
        {
            if (String.IsNullOrEmpty(rutaAbsoluta) || String.IsNullOrEmpty(nombreClave))
                throw new Exception("Ruta del registro incorrecta");

            Microsoft.Win32.RegistryKey key;

            // Opened writable under CurrentUser. If the key is missing, the null-conditional skips
            // the delete, and passing false means a missing value does not throw either.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(rutaAbsoluta, true);

            key?.DeleteValue(nombreClave, false);

        }

        public static Boolean existsRegistry(string rutaAbsoluta, string nombreClave)
        {
            return readRegistry(rutaAbsoluta, nombreClave) != null;
        }
        public static string leerClave(string ruta, string nombre)
        {
            // Never returns null: both a missing and an empty value fall back to String.Empty.
            return readRegistry<String>(rootPath + ruta, nombre, String.Empty);
        }
        public static T leerClave<T>(string ruta, string nombre, T valorDefecto)
        {
            return readRegistry<T>(rootPath + ruta, nombre, valorDefecto);
        }
        public static Boolean leerBool(string ruta, string nombre)
        {
            return readRegistry<Boolean>(rootPath + ruta, nombre, false);
        }
        /// <summary>
        /// Uses the non-throwing overload and discards its result, so a failed write leaves no
        /// trace for the caller.
        /// </summary>
        public static void modificarClave(string ruta, string nombre, object rawValue)
        {
            updateRegistry(rootPath + ruta, nombre, rawValue);
        }
        public static void eliminarClave(string ruta, string nombre)
        {
            deleteRegistry(rootPath + ruta, nombre);
        }

        // Registro de windows para incio y apertura inicial


        private static RegistryKey obtenerClaveLocalMachine(Boolean modoEscritura, String clave)
        {
            // On 32-bit machines the key is opened directly. On 64-bit machines KEY_WOW64_64KEY
            // asks for the 64-bit view of LocalMachine, so Run entries land in the native key and
            // not the redirected one.
            if (!es64Bits)
                return Registry.LocalMachine.OpenSubKey(clave, modoEscritura);
            return Registro64bits._openSubKey(Registry.LocalMachine,
                clave, modoEscritura, Registro64bits.RegWow64Options.KEY_WOW64_64KEY);
        }

        private static String claveInicio = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Writes to LocalMachine, so it needs rights to write there. Any failure, including a
        /// missing key that returns null, is swallowed and reported as false.
        /// </summary>
        public static Boolean ponerEnInicio(String nombreApp, String path)
        {
            try
            {
                // Wraps paths containing spaces in quotes, for example C:\Program
                // Files\App\app.exe becomes "C:\Program Files\App\app.exe". Paths already starting
                // with a quote are left alone.
                if (!path.StartsWith("\"") && path.IndexOf(" ") > -1)
                {
                    path = "\"" + path + "\"";
                }
                RegistryKey key = obtenerClaveLocalMachine(true, claveInicio);
                key.SetValue(nombreApp, path);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static Boolean quitarDeInicio(String nombreApp)
        {
            try
            {
                RegistryKey key = obtenerClaveLocalMachine(true, claveInicio);
                // False tells DeleteValue not to throw when the entry is absent, so removing a
                // missing entry still returns true.
                key.DeleteValue(nombreApp, false);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static Boolean comprobarEnInicio(String nombreApp)
        {
            try
            {
                RegistryKey key = obtenerClaveLocalMachine(false, claveInicio);
                return key.GetValue(nombreApp) != null;
            }
            catch
            {
                return false;
            }
        }

        //Jurisdicción en asuntos y documentos nuevos
        private static bool? _mostrarVentanaJuzgadosEnAltas = null;
        public static bool MostrarVentanaJuzgadosEnAltas
        {
            get
            {
                if (_mostrarVentanaJuzgadosEnAltas == null)
                {
                    string clave = leerClave(@"Comun/Configuracion", "MostrarJuzgadoEnAltas");
                    // An unset or empty value means show the window. Only the stored "1" also
                    // means true, and any other text, such as the "0" the setter writes, means
                    // false.
                    _mostrarVentanaJuzgadosEnAltas = string.IsNullOrEmpty(clave) || clave == "1";
                }
                return _mostrarVentanaJuzgadosEnAltas.GetValueOrDefault(true);
            }
            set
            {
                // The bool becomes 1 or 0, which updateRegistry stores as the strings "1" and "0"
                // that the getter recognises.
                modificarClave(@"Comun/Configuracion", "MostrarJuzgadoEnAltas", value ? 1 : 0);
                _mostrarVentanaJuzgadosEnAltas = value;
            }
        }


        //Mostrar ventana de elección de tipo de documento en nuevos documentos
        private static bool? _mostrarVentanaAltaDocumento = null;
        public static bool MostrarVentanaAltaDocumento
        {
            get
            {
                if (_mostrarVentanaAltaDocumento == null)
                {
                    string clave = leerClave(@"Comun/Configuracion", "MostrarVentanaAltaDocumento");
                    // Unlike the property above, the first read assigns through the setter. It
                    // writes the resolved value back to the registry, so a missing setting gets
                    // persisted as "1".
                    MostrarVentanaAltaDocumento = string.IsNullOrEmpty(clave) || clave == "1";
                }
                return _mostrarVentanaAltaDocumento.GetValueOrDefault(true);
            }
            set
            {
                modificarClave(@"Comun/Configuracion", "MostrarVentanaAltaDocumento", value ? 1 : 0);
                _mostrarVentanaAltaDocumento = value;
            }
        }

        //Configuración de los registros más recientes
        public static void GuardarRegistrosMasRecientes<T>(String rutaRegistro, String etiquetaRegistroBase,
            T registroMasReciente, List<T> listaRecientes, int tamañoMaximo)
        {
            // Contains and Remove use Equals, so an existing equal entry moves to the front rather
            // than being duplicated. The caller's list is changed in place and is not trimmed.
            if (listaRecientes.Contains(registroMasReciente))
                listaRecientes.Remove(registroMasReciente);

            listaRecientes.Insert(0, registroMasReciente);

            // Writes exactly tamañoMaximo slots named base1..baseN, filling unused slots with ""
            // so stale older entries are overwritten. For example, with [a,b,c], new item b and a
            // maximum of 3, the slots become b, a, c.
            for (int i = 0; i < tamañoMaximo; i++)
            {
                String rutaTabla = "";
                if (i < listaRecientes.Count)
                    rutaTabla = listaRecientes[i].ToString();

                modificarClave(rutaRegistro, $"{etiquetaRegistroBase}{i + 1}", rutaTabla);
            }
        }

        public static List<T> CargarRegistrosMasRecientes<T>(String rutaRegistro, String claveRegistroBase, int tamaño)
        {
            List<T> registros = new List<T>();
            // Slots are 1-based to match how GuardarRegistrosMasRecientes names them. Empty slots
            // are skipped, so the result can be shorter than tamaño.
            for (int i = 1; i <= tamaño; i++)
            {
                string rutaTabla = leerClave(rutaRegistro, $"{claveRegistroBase}{i}");
                if (!string.IsNullOrEmpty(rutaTabla))
                {
                    // Values are lowercased before conversion, so reloaded entries may differ in
                    // case from the ones saved.
                    rutaTabla = rutaTabla.ToLower();
                    registros.Add((T)Convert.ChangeType(rutaTabla, typeof(T)));
                }
            }

            return registros;
        }

        //Carpeta donde se guarda toda la documentación al cambiar de asunto
        const string RutaDocumentacion = @"ConfigDoc";
        const string NombreClaveFichero = @"File";
        private static string _rutaDocumentos = null;
        public static string RutaDocumentos
        {
            get
            {
                // Only a non-blank cached value stops the lookup. While the setting is unset,
                // leerClave returns "" and every get reads the registry again.
                if (string.IsNullOrWhiteSpace(_rutaDocumentos))
                {
                    var ruta = leerClave(RutaDocumentacion, NombreClaveFichero);
                    _rutaDocumentos = ruta;
                }
                return _rutaDocumentos;
            }
            set
            {
                modificarClave(RutaDocumentacion, NombreClaveFichero, value);
                _rutaDocumentos = value;
            }
        }

        //Registry fetching by key name
        private static string GetInstallLocation(string kExe, RegistryView vista, RegistryHive rH = RegistryHive.LocalMachine)
        {
            var kApp = string.Format(patronSKey, kExe);

            try
            {
                var key = RegistryKey.OpenBaseKey(rH, vista);
                key = key?.OpenSubKey(kApp);
                return key?.GetValue(null) + "";
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Tries the default view, then the 64-bit view, then the 32-bit view, and keeps the first
        /// non-blank result. If none has a value, it returns whatever the last attempt gave, "" or
        /// null.
        /// </summary>
        public static string GetKeyDirectorioPrograma(string keyPrograma)
        {
            string directorioPrograma = "";
            directorioPrograma = GetInstallLocation(keyPrograma, RegistryView.Default, RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(directorioPrograma))
                directorioPrograma = GetInstallLocation(keyPrograma, RegistryView.Registry64, RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(directorioPrograma))
                directorioPrograma = GetInstallLocation(keyPrograma, RegistryView.Registry32, RegistryHive.LocalMachine);
            return directorioPrograma;
        }
        
        private const string SHELL_NEW_ELEMENTS =
            @"Software\Microsoft\Windows\CurrentVersion\Explorer\Discardable\PostSetup\ShellNew";

        public static List<ShellNew> OpcionesNuevoMensaje()
        {
            List<ShellNew> lista = new List<ShellNew>();
            // CurrentUser list of extensions that Explorer offers under New. The "Classes" value
            // is read as a multi-string array of extensions.
            using (var keyShellNew = Registry.CurrentUser.OpenSubKey(SHELL_NEW_ELEMENTS))
            {
                if (keyShellNew != null)
                {
                    var extensiones = (string[])keyShellNew.GetValue("Classes");
                    // Keeps only entries whose ShellNew data either creates an empty file
                    // (NullFile) or names a template (PlantillaNuevoDoc).
                    lista.AddRange(extensiones.Select(ext => new ShellNew(ext))
                        .Where(aplication => aplication.NullFile || !string.IsNullOrWhiteSpace(aplication.PlantillaNuevoDoc)));
                }
            }

            return lista;
        }
        
        public static bool ObtenerArchivoNuevaExtension(string extension, out string pathShellnew)
        {
            pathShellnew = "";
            try
            {
                if (string.IsNullOrEmpty(extension)) return false;
                // The extension key's default value is the class name it maps to. Without one
                // there is no ShellNew data to look for.
                using (RegistryKey keyExt = Registry.ClassesRoot.OpenSubKey(extension))
                {
                    string nombreClaveEjecutable = (string)keyExt?.GetValue("");
                    if (string.IsNullOrWhiteSpace(nombreClaveEjecutable)) return false;
                    var claveShell = nombreClaveEjecutable + @"\ShellNew";

                    // First looks for ShellNew directly under the extension key. Failing that, it
                    // looks for <class>\ShellNew, which is opened relative to the extension key,
                    // not ClassesRoot.
                    using (var shellKey = keyExt.OpenSubKey("ShellNew"))
                    {
                        if (GetFileNameYShellNew(shellKey, out pathShellnew)) return true;
                    }

                    using (var subShellKey = keyExt?.OpenSubKey(claveShell))
                    {
                        if (GetFileNameYShellNew(subShellKey, out pathShellnew)) return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// NullFile takes precedence over FileName. It returns true with an empty path, meaning the
        /// new file starts empty, and returns true with the FileName value when only that is
        /// present.
        /// </summary>
        private static bool GetFileNameYShellNew(RegistryKey key, out string pathShellnew)
        {
            pathShellnew = "";
            if (key == null) return false;
            if (key.GetValueNames().Contains("NullFile")) return true;
            if (!key.GetValueNames().Contains("FileName")) return false;
            pathShellnew = key.GetValue("FileName").ToString();
            return true;
        }

        /// <summary>
        /// Follows extension to class name, then returns the class key's default value, usually the
        /// program's display name. It returns "" when either step finds nothing.
        /// </summary>
        public static string ObtenerProgramaExtension(string extension)
        {
            using (RegistryKey keyExt = Registry.ClassesRoot.OpenSubKey(extension))
            {
                string nombreClaveEjecutable = (string)keyExt?.GetValue("");
                if (nombreClaveEjecutable == null) return "";
                using (RegistryKey keyPrograma = Registry.ClassesRoot.OpenSubKey(nombreClaveEjecutable))
                {
                    object nombrePrograma = keyPrograma?.GetValue("");
                    if (nombrePrograma != null)
                        return (string)nombrePrograma;
                }
            }

            return "";
        }

    }
}
