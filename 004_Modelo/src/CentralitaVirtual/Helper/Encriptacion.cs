using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Modelo.CentralitaVirtual.Helper
{
    /// <Summary>
    /// Implementación de técnicas de encriptación.
    /// </Summary>
    public static class Encriptacion
    {
        /// <Summary>
        /// Obtiene la firma MD5 de un texto.
        /// </Summary>
        /// <param name="entrada">Texto sobre el que se requiere obtener la firma.</param>
        /// <returns>Firma correspondiente del texto.</returns>
        public static string MD5(string entrada)
        {
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            byte[] hash = MD5.ComputeHash(Encoding.UTF8.GetBytes(entrada));
            // Two lowercase hex digits per byte: 32 characters for MD5, 40 for HMAC-SHA1.
            return hash.Aggregate("", (s, e) => s + String.Format("{0:x2}", e), s => s);
        }

        /// <Summary>
        /// Obtiene la firma HMAC-SHA1 de un texto.
        /// </Summary>
        /// <param name="entrada">Texto sobre el que se requiere obtener la firma.</param>
        /// <returns>Firma correspondiente del texto.</returns>
        public static string HMACSHA1(string entrada, string clave)
        {
            // The key is taken as UTF-8 bytes of the secret text; a null key throws.
            HMACSHA1 SHA1 = new HMACSHA1(Encoding.UTF8.GetBytes(clave));
            byte[] hash = SHA1.ComputeHash(Encoding.UTF8.GetBytes(entrada));
            return hash.Aggregate("", (s, e) => s + String.Format("{0:x2}", e), s => s);
        }
    }
}
