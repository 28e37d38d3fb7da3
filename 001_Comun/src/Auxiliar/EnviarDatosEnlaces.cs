/*
 * Starts an external link executable with patient data for several imaging and clinical programs,
 * passing the program name as the first quoted argument and its data after it. Each public entry
 * point builds an argument string and hands it to AbrirEnlacesMaquina, which starts the process
 * through the shell. The Kodak folder is checked against the company attachments folder with
 * EstaDentroDe before any argument is built. Free-text values are quoted with EscaparArgumento,
 * and dictionary-based links are URL-encoded by SerializeArgumentosEnlaces. Launch failures are
 * logged, not thrown.
 */
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static class EnviarDatosEnlaces
    {

        /// <summary>
        /// With UseShellExecute the executable is looked up in the working directory; the call
        /// blocks until exit only when no arguments are given, otherwise it returns right after the
        /// start.
        /// </summary>
        public static void AbrirEnlacesMaquina(string parametros)
        {
            ProcessStartInfo Info = new ProcessStartInfo();
            Info.UseShellExecute = true;

            Info.FileName = "EnlaceClinicas.exe";
            Info.WorkingDirectory = ObtenerConfiguracion.directorioLocalCorreo;
            Info.Arguments = parametros;

            Process Exec = new Process { StartInfo = Info };

            try
            {
                Exec.Start();
                if (string.IsNullOrEmpty(parametros))
                {
                    Exec.WaitForExit();
                }

            }
            catch (Exception e)
            {
                string Msg = "Error al abrir los enlaces a maquina"; //@i18n Localización (Cadena código, no necesita localizarse, no intervienen valores parametrizados)
                LogManager.RecordMessage(Msg + e.Message.ToString() + "  " + e.StackTrace.ToString(), LogManager.MessageType.Error);
                return;
            }
        }

        public static void AbrirEnlaceKodak(string instancia, int numEmpresa, string nombrecliente, int icodcli, config configuracion)
        {
            propiedadesAdjun.ETipoRuta tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            // A null name becomes empty so the trim and later escaping never see null.
            nombrecliente = (nombrecliente ?? string.Empty).Trim();
            string rutaPrincipal = ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
            // The subfolder is the trimmed client name when bverNombreOrig is 1, otherwise the
            // numeric code, e.g. icodcli 27 gives "27\Kodak".
            string nombreCarpetaKodak = string.Format("{0}\\Kodak", configuracion.bverNombreOrig == 1 ? nombrecliente : icodcli.ToString());
            string direccionFinal = Path.Combine(rutaPrincipal, nombreCarpetaKodak);

            // Rejects names such as "..\otro" or a rooted name, which Path.Combine would let
            // resolve outside the attachments folder; the directory check and the launch are then
            // skipped.
            if (!EstaDentroDe(rutaPrincipal, direccionFinal))
            {
                string Msg = "Error al abrir los enlaces a maquina: ruta de paciente no valida"; //@i18n Localización (Cadena código, no necesita localizarse, no intervienen valores parametrizados)
                LogManager.RecordMessage(Msg, LogManager.MessageType.Error);
                return;
            }

            // Produces "kodak" "<path>" "<name>", each value escaped so embedded quotes or
            // trailing backslashes cannot end its quoted argument early.
            string parametros = string.Format("\"{0}\" \"{1}\" \"{2}\"", "kodak", EscaparArgumento(direccionFinal), EscaparArgumento(nombrecliente));

            // Comprobamos si el directorio del paciente existe.
            EnlaceMaquinas.AuxEnlaceMaquinas.ComprobarDirectorioKodak(instancia, numEmpresa, tipoRuta, direccionFinal);
            AbrirEnlacesMaquina(parametros);
        }

        public static void AbrirEnlaceDigora(string nombre)
        {
            string parametros = string.Format("\"{0}\" \"{1}\"", "digora", EscaparArgumento(nombre));
            AbrirEnlacesMaquina(parametros);
        }

        public static void AbrirEnlaceDbsWin(string codigo, string nombre, DateTime fechaNacimiento)
        {
            Dictionary<string, string> datosEnlace = new Dictionary<string, string>();
            datosEnlace.Add("codigo", codigo);
            datosEnlace.Add("snombrecli", nombre);
            // The date text follows the current culture's short date format.
            datosEnlace.Add("fechanacimiento", fechaNacimiento.ToShortDateString());

            string parametros = string.Format("\"{0}\" \"{1}\"", "dbswin", SerializeArgumentosEnlaces(datosEnlace));
            AbrirEnlacesMaquina(parametros);
        }

        public static void AbrirEnlaceGenerico(string instancia, int numEmpresa, string enlace, int icodcli, string codigo, string nombre, DateTime fechaNacimiento
           , string campo24, string domicilio, string poblacion, string codpostal, string telefono, string movil)
        {
            Dictionary<string, string> datosEnlace = new Dictionary<string, string>();
            datosEnlace.Add("codigo", codigo);
            datosEnlace.Add("snombrecli", nombre);
            datosEnlace.Add("fechanacimiento", fechaNacimiento.ToShortDateString());
            datosEnlace.Add("icodcli", icodcli.ToString());
            datosEnlace.Add("campo24", campo24);
            datosEnlace.Add("sdomiciliocli", domicilio);
            datosEnlace.Add("spoblacioncli", poblacion);
            datosEnlace.Add("scodpostalcli", codpostal);
            datosEnlace.Add("stelefonocli", telefono);
            datosEnlace.Add("smovilcli", movil);

            // Any other link name adds no extra keys; the added keys differ from the ones above,
            // so Add does not throw on a duplicate.
            switch (enlace)
            {
                case "vixwin":
                    string codigoVx = ServicioClientes.ObtenerCodigoClienteVixWin(instancia, numEmpresa, icodcli);
                    // Falls back to the internal client code when the VixWin code is null, empty
                    // or "0", e.g. "0" with icodcli 1532 sends 1532.
                    datosEnlace.Add("codigovx", !(string.IsNullOrEmpty(codigoVx)) && (codigoVx.ToString() != "0") ? codigoVx.ToString() : icodcli.ToString()); // Por defecto le pasamos el código del cliente.
                    break;
                case "smartdent":
                    string codigosd = ServicioClientes.ObtenerCodigoClienteSmartDent(instancia, numEmpresa, icodcli);
                    // Same fallback as VixWin, applied to the SmartDent code.
                    datosEnlace.Add("codigosd", !(string.IsNullOrEmpty(codigosd)) && (codigosd.ToString() != "0") ? codigosd.ToString() : icodcli.ToString()); // Por defecto le pasamos el código del cliente.
                    break;
                case "sidexis":
                    // Sidexis additionally receives the current operator's login user and key.
                    datosEnlace.Add("usuario", AppContext.AppContext.ObtenerUsuarioLogin(AppContext.AppContext.operador));
                    datosEnlace.Add("clave", AppContext.AppContext.ObtenerClaveLogin(AppContext.AppContext.operador));
                    break;

            }

            string parametros = string.Format("\"{0}\" \"{1}\"", enlace, SerializeArgumentosEnlaces(datosEnlace));
            AbrirEnlacesMaquina(parametros);
        }

        /// <summary>
        /// Joins pairs as key:value separated by commas. URL-encoding in the system default
        /// encoding turns colons, commas, quotes and spaces into %3A, %2C, %22 and '+', so
        /// separators stay unambiguous and the whole string fits in one quoted argument, e.g.
        /// codigo "A 1" gives codigo:A+1. A null value leaves nothing after its colon.
        /// </summary>
        public static string SerializeArgumentosEnlaces(Dictionary<string, string> listadoVariables)
        {
            string strJSON = "";
            foreach (KeyValuePair<string, string> item in listadoVariables)
            {
                var key = HttpUtility.UrlEncode(item.Key, System.Text.Encoding.Default);
                var value = HttpUtility.UrlEncode(item.Value, System.Text.Encoding.Default);
                if (!string.IsNullOrEmpty(strJSON))
                    strJSON += ",";
                strJSON += string.Format("{0}:{1}", key, value);
            }

            return strJSON;

        }

        /// <summary>
        /// Follows Windows command-line parsing, where backslashes are literal unless they precede
        /// a quote: a run of n backslashes before a quote becomes 2n+1 so the quote is escaped,
        /// e.g. a\"b becomes a\\\"b.
        /// </summary>
        private static string EscaparArgumento(string valor)
        {
            StringBuilder sb = new StringBuilder();
            int barras = 0;
            foreach (char c in valor ?? string.Empty)
            {
                if (c == '\\')
                {
                    barras++;
                    continue;
                }
                if (c == '"')
                {
                    sb.Append('\\', barras * 2 + 1);
                }
                else
                {
                    sb.Append('\\', barras);
                }
                sb.Append(c);
                barras = 0;
            }
            // Trailing backslashes are doubled because the caller adds a closing quote right
            // after, e.g. C:\dir\ becomes C:\dir\\.
            sb.Append('\\', barras * 2);
            return sb.ToString();
        }

        private static bool EstaDentroDe(string rutaBase, string ruta)
        {
            // The base gets exactly one trailing separator so that C:\Adj does not match
            // C:\Adjuntos2; an empty base means the current directory.
            string baseCompleta = Path.GetFullPath(string.IsNullOrEmpty(rutaBase) ? "." : rutaBase)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string rutaCompleta = Path.GetFullPath(ruta);
            // The comparison ignores case, as Windows paths do.
            return rutaCompleta.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
        }
    }
}
