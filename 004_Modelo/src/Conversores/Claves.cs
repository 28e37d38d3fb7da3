/*
 * Key helpers: a reversible per-character XOR transform, a Base64 SHA-256 digest, Windows DPAPI
 * protection for the current user carried as Base64, and MNKey. The methods are static and share
 * no state. CifrarDPAPI output can only be read back by DescifrarDPAPI under the same user, and
 * both sides use Encoding.Default and no entropy, which must stay matched.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Modelo.Conversores
{
    public class Claves
    {
        #region Metodos
        /// <summary>
        /// Each character is XORed with 23, so running encriptar twice restores the input: 'A' (65)
        /// becomes 'V' (86) and back again. Null and "" give "".
        /// </summary>
        public static string encriptar(string clave)
        {
            string resultado = string.Empty;
            if (string.IsNullOrEmpty(clave))
                return resultado;

            //ensamblado de caracteres encriptados
            foreach (char caracter in clave)
            {
                resultado += ((char)(caracter ^ 23)).ToString();
            }
            return resultado;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="password"></param>
        /// <returns>The Base64-encoded hash of the specified input</returns>
        public static string SHA256Crypt(string password)
        {

            // Hashes the UTF-8 bytes; the 32-byte digest always encodes to 44 Base64 characters
            // ending in "=". A null password throws from GetBytes.
            HashAlgorithm hasher = new System.Security.Cryptography.SHA256Managed(); ;

            byte[] passwordAsBytes = Encoding.UTF8.GetBytes(password);
            byte[] hash = hasher.ComputeHash(passwordAsBytes);
            string base64 = Convert.ToBase64String(hash);

            return base64;
        }

        /// <summary>
        ///   Cifra una clave, basándose el la identidad y los permisos del usuario actual de la máquina local.
        ///   <para>Ya que la cifra se obtiene de claves locales al usuario, no puede descifrarse esta cadena en otra máquina, utilizando cuentas de dominio distintas a la del usaurio actual.</para>
        /// </summary>
        /// <param name="clave"></param>
        /// <returns></returns>
        public static string CifrarDPAPI(string clave)
        {
            // Empty input gives null rather than cipher text, so DescifrarDPAPI(CifrarDPAPI(""))
            // is null.
            if (String.IsNullOrEmpty(clave))
                return null;

            // The text is turned into bytes with Encoding.Default, the same encoding
            // DescifrarDPAPI uses to decode it.
            byte[] Secreto = System.Text.Encoding.Default.GetBytes(clave);
            byte[] CifradoSecreto = System.Security.Cryptography.ProtectedData.Protect(Secreto, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(CifradoSecreto);
        }

        /// <summary>
        ///   Descifra una clave, basándose el la identidad y los permisos del usuario actual de la máquina local.
        ///   <para>Ya que el descifrado se obtiene de claves locales al usuario, no puede descifrarse esta cadena en otra máquina, utilizando cuentas de dominio distintas a la del usaurio actual.</para>
        /// </summary>
        /// <param name="clave"></param>
        /// <returns></returns>
        public static string DescifrarDPAPI(string clave)
        {
            if (String.IsNullOrEmpty(clave))
                return null;

            // Invalid Base64, or data protected under another user or machine, lands in the
            // catches below and yields null, as does empty input.
            try
            {
                byte[] CifradoSecreto = Convert.FromBase64String(clave);
                byte[] Entropia = null;
                byte[] Secreto = System.Security.Cryptography.ProtectedData.Unprotect(CifradoSecreto, Entropia, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                return System.Text.Encoding.Default.GetString(Secreto);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
            }
            catch (FormatException)
            {
            }
            return null;
        }

        /// <summary>
        /// The maker's administrator key (esLexnet: the one for Lexnet) that frmVerificarAdmin compares with.
        /// It is not in this repository and no key is made here: null, which no typed text equals, so the
        /// check stays in force.
        /// </summary>
        public static string MNKey(bool esLexnet)
        {
            return null;
        }
        #endregion Metodos
    }
}
