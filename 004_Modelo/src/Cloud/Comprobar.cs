/*
 * Validates form input for account, password, contact and licence screens, and builds and checks
 * time-limited tickets. Each public check returns true on success. On failure it writes a Spanish
 * message into the given Label and returns false, so callers can chain checks and stop at the
 * first false; most checks go through error, which also makes the label visible. Some checks look
 * up stored users, companies or operators through Usuarios, Empresas and the service factories.
 * generarTicket writes a date in a fixed format and validarFechaTicket parses that same format
 * back.
 */
using Cloud.Entidades;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Modelo.Conversores;
using Modelo.Factorias;

namespace Modelo.Cloud
{
    public static class Comprobar
    {
        /// <summary>
        /// Chooses which store comprobarNombreUsuario searches for a duplicate name; noComprobar
        /// skips the lookup and checks only presence and length.
        /// </summary>
        public enum comprobarExisteNombre
        {
            noComprobar,
            comprobarOperador,
            comprobarUsuarioModoCliente
        }

        /// <summary>
        /// Shared failure path: it shows the message and returns false, so a caller can write
        /// "return error(...)" in one statement.
        /// </summary>
        private static bool error(string error, Label lblMensaje)
        {
            lblMensaje.Visible = true;
            lblMensaje.Text = error;
            return false;
        }

        private static bool containsNumbers(string str)
        {
            Regex check = new Regex("[\\d]");
            return check.IsMatch(str);
        }

        private static bool containsLowerCaseChars(string str)
        {
            // [a-z] and [A-Z] cover only ASCII letters, so accented letters such as 'ñ' or 'Á'
            // count as neither lower nor upper case.
            Regex check = new Regex("[a-z]");
            return check.IsMatch(str);
        }

        private static bool containsUpperCaseChars(string str)
        {
            Regex check = new Regex("[A-Z]");
            return check.IsMatch(str);
        }

        private static bool containsPunctuation(string str)
        {
            // Matches any non-word character, a literal '|' or an underscore, so both "Abcdefg!"
            // and "Abcdefg_" count as containing punctuation.
            Regex check = new Regex("[\\W|_]");
            return check.IsMatch(str);
        }

        /// <summary>
        /// Checks run in order: equality first, then a minimum length of 8, and only when strongPwd
        /// is set, the composition rules. Composition needs a lower-case letter, an upper-case
        /// letter and at least one digit or symbol. With strongPwd, "abcdefg1" fails for lack of
        /// upper case, "Abcdefgh" fails for lack of a digit or symbol, and "Abcdefg1" passes. Two
        /// null values are equal and then fail the length check.
        /// </summary>
        public static bool comprobarContraseñas(string texto1, string texto2, Label lblMensaje, bool strongPwd = false)
        {
            if (texto1 != texto2) return error("Las contraseñas no coinciden", lblMensaje);
            else if (string.IsNullOrEmpty(texto1) || texto1.Length < 8) return error("La contraseña debe ser por lo menos de 8 caracteres", lblMensaje);
            else if (strongPwd && ((!containsLowerCaseChars(texto1) || !containsUpperCaseChars(texto1)) || (!containsNumbers(texto1) && !containsPunctuation(texto1))))
                return error("La contraseña debe estar formada por minúsculas, mayúsculas y números/símbolos", lblMensaje);
            else return true;
        }

        public static bool acuerdoLicencia(CheckBox chkAcuerdo, Label lblMensaje)
        {
            if (!chkAcuerdo.Checked) return error("Debe aceptar las condiciones del contrato y acuerdo de licencia", lblMensaje);
            else return true;
        }

        public static bool comprobarPuerto(string puerto, Label lblMensaje)
        {
            if (string.IsNullOrEmpty(puerto)) return error("Especifique un número de puerto", lblMensaje);
            else
            {
                int port;
                // TryParse with the default integer style accepts surrounding spaces and a sign,
                // so " 80" passes, "-1" parses but fails the range, and "80.5" and "70000" are
                // rejected.
                if (!int.TryParse(puerto, out port) || port < 0 || port > 65535) return error("El rango de puertos válido es 0-65535", lblMensaje);
                else return true;
            }
        }

        public static bool comprobarTelefono(string telefono, Label lblMensaje)
        {
            if (Modelo.Conversores.Cadenas.esTelefonoFalso(telefono)) return error("El teléfono especificado no es correcto", lblMensaje);
            else return true;
        }

        public static bool comprobarColectivo(string colectivo, Label lblMensaje)
        {
            if (string.IsNullOrEmpty(colectivo)) return error("Seleccione un colectivo", lblMensaje);
            else return true;
        }

        public static bool comprobarDirectorio(string directorio, Label lblMensaje)
        {
            // The * quantifier lets an empty name pass; only ASCII letters and digits are allowed,
            // so "Mis Copias" and "datos_1" fail.
            Regex caracteresPermitidosDirectorio = new Regex(@"^[A-Z0-9a-z]*$");
            if (!caracteresPermitidosDirectorio.IsMatch(directorio)) return error("El nombre del directorio no es válido. Si lo desconoce, pruebe con 'WelleToWeb'", lblMensaje);
            else return true;
        }

        /// <summary>
        /// Rejects a password that contains the e-mail's local part, its domain name or the user
        /// name, all compared in lower case. A null or empty password returns false without setting
        /// any message. The other failures set only the label text, without the Visible change that
        /// error makes.
        /// </summary>
        public static bool comprobarRequisitosAdicionales(string pwd, string correo, string usuario, Label lblMensaje)
        {
            if (string.IsNullOrEmpty(pwd)) return false;
            else
            {
                string pwdLow = pwd.ToLower();
                if (!string.IsNullOrEmpty(correo) && Modelo.Conversores.Cadenas.esEmailValido(correo) && (pwdLow.Contains(correo.Substring(0, correo.IndexOf("@")).ToLower()) || pwdLow.Contains(correo.Substring(correo.IndexOf("@") + 1, correo.LastIndexOf(".") - (correo.IndexOf("@") + 1)).ToLower())))
                {
                    lblMensaje.Text = "La contraseña no puede contener el nombre o dominio del correo electrónico.";
                    return false;
                }
                else if (!string.IsNullOrEmpty(usuario) && pwdLow.Contains(usuario.ToLower()))
                {
                    lblMensaje.Text = "La contraseña no puede contener el nombre de usuario.";
                    return false;
                }
                else return true;
            }
        }

        public static bool comprobarCorreo(string correo, bool comprobarExisteUsuarios, bool comprobarExisteEmpresa, Label lblMensaje)
        {
            // Trim runs before the empty check, so a null address throws instead of reaching the
            // message, and an address of only spaces is reported as missing.
            correo = correo.Trim();
            if (string.IsNullOrEmpty(correo)) return error("La dirección de correo es obligatoria.", lblMensaje);
            else if (!Modelo.Conversores.Cadenas.esEmailValido(correo)) return error("La dirección de correo especificada no es válida", lblMensaje);
            else if (comprobarExisteUsuarios && Usuarios.existeCorreo(correo)) return error("Ya existe una cuenta registrada con esa dirección de correo", lblMensaje);
            else if (comprobarExisteEmpresa && Empresas.existeCorreo(correo)) return error("Ya existe una cuenta registrada con esa dirección de correo", lblMensaje);
            else return true;
        }

        public static bool comprobarCorreo(string correo, bool comprobarExisteUsuarios, Label lblMensaje)
        {
            return comprobarCorreo(correo, comprobarExisteUsuarios, false, lblMensaje);
        }

        public static bool comprobarReferencia(string referencia, Label lblMensaje)
        {
            if (string.IsNullOrEmpty(referencia)) return error("Indique como ha conocido nuestro producto", lblMensaje);
            else return true;
        }

        public static bool comprobarNombreEmpresa(string nombre, Label lblMensaje)
        {
            // A name of only spaces counts as empty, but the 70-character limit is measured on the
            // untrimmed text.
            if (nombre == null || string.IsNullOrEmpty(nombre.Trim())) return error("El nombre de empresa es obligatorio", lblMensaje);
            else if (nombre.Length > 70) return error("El nombre de empresa debe tener un máximo de 70 caracteres", lblMensaje);
            else return true;
        }

        public static bool comprobarNombreUsuario(string instancia, string nombre, comprobarExisteNombre comprobarExiste, Label lblMensaje)
        {
            if (nombre == null || string.IsNullOrEmpty(nombre.Trim())) return error("El nombre es obligatorio", lblMensaje);
            else if (nombre.Length > 20) return error("El nombre debe tener un máximo de 20 caracteres", lblMensaje);
            else if (comprobarExiste == comprobarExisteNombre.comprobarOperador && Factorias.Servicios.ServicioOperador.buscarOperador(instancia, nombre) != null)
                return error("Ya existe un usuario con el mismo nombre", lblMensaje);
            else if (comprobarExiste == comprobarExisteNombre.comprobarUsuarioModoCliente && Factorias.Servicios.ServicioComun.buscarUsuarioModoCliente(instancia, nombre) != null)
                return error("Ya existe un usuario con el mismo nombre", lblMensaje);
            else return true;
        }

        public static bool comprobarUsuariosActivos(int idEmpresa, Label lblMensaje)
        {
            empresas empresa = Empresas.buscarEmpresa(idEmpresa);
            int numUsuariosActivos = Empresas.licenciasOcupadas(idEmpresa);
            // Fails when occupied licences reach or exceed the contracted number. With
            // numLicencias 5, four occupied passes and five fails, so the answer says whether one
            // more user can be active.
            if (empresa.numLicencias <= numUsuariosActivos)
                return error("Se ha alcanzado el número máximo de usuarios activos. Deshabilite otro usuario o amplíe el número de licencias contratadas.", lblMensaje);
            else return true;
        }

        /// <summary>
        /// The ticket is the GUID text followed by the expiry time in "dd/MM/yyyy HH:mm:ss" local
        /// time, Base64-encoded as a whole. With the default 60 minutes, a ticket made at 10:00
        /// expires at 11:00.
        /// </summary>
        public static string generarTicket(int minutosValidez = 60)
        {
            string ticket = System.Guid.NewGuid().ToString();
            DateTime date = System.DateTime.Now;
            date = date.AddMinutes(minutosValidez);
            return Modelo.Conversores.Cadenas.Base64_Encode(ticket + date.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
        }

        public static bool validarFechaTicket(string ticket, bool esBase64 = false)
        {
            // generarTicket returns Base64, so callers holding one of its tickets must pass
            // esBase64 true; otherwise the encoded text is parsed as it is.
            if (esBase64 && ticket != null)
                ticket = Modelo.Conversores.Cadenas.Base64_Decode(ticket);

            // The GUID text length, 36 characters in the default format, is skipped so that only
            // the date suffix is parsed.
            int size = System.Guid.Empty.ToString().Length;
            DateTime fecha = DateTime.MinValue;
            // A null, too short or unparsable ticket leaves fecha at MinValue, so the method
            // returns false.
            if (ticket != null && ticket.Length > size)
                DateTime.TryParseExact(ticket.Substring(size), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha);
            return fecha >= System.DateTime.Now;
        }
    }
}
