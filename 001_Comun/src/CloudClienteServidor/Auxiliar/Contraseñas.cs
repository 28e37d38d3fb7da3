/*
 * Saves and checks a stored login in the entries of a module key, read and written through
 * Registro. The operator name is stored Base64-encoded, and the password goes through
 * Claves.CifrarDPAPI before it is stored as a token. VerificarDPALogin reads both entries back and
 * hands them to AppContext.VerificarClave.
 */
using Modelo.Configuracion;
using Modelo.Conversores;
using System;

namespace Comun.CloudClienteServidor.Auxiliar
{
    class Contraseñas
    {
        private const string PWD_REG_DIR = "ServicioWelleTo";
        private const string PWD_REG_USR = "_usr";
        private const string PWD_REG_KEY = "_tkn";

        /// <summary>
        /// Returns false when either entry is missing or blank, and when anything throws.
        /// </summary>
        public static bool VerificarDPALogin(string clave = PWD_REG_DIR)
        {
            try
            {
                string token = Registro.leerClave(clave, PWD_REG_KEY);
                string usuario = Registro.leerClave(clave, PWD_REG_USR);

                if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(usuario))
                    return false;

                usuario = Cadenas.Base64_Decode(usuario);
                return AppContext.AppContext.VerificarClave(usuario, token);
            }
            catch (Exception) { return false; }
        }
        /// <summary>
        /// Blank input writes nothing. Base64 only encodes the operator name; it does not encrypt
        /// it.
        /// </summary>
        public static void AlmacenarDPALogin(string operador, string clave, string modulo = PWD_REG_DIR)
        {
            if (string.IsNullOrWhiteSpace(operador) || string.IsNullOrWhiteSpace(clave))
                return;

            Registro.modificarClave(modulo, PWD_REG_KEY, Claves.CifrarDPAPI(clave));
            Registro.modificarClave(modulo, PWD_REG_USR, Cadenas.Base64_Encode(operador));
        }
    }
}
