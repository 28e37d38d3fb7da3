/*
 * Turns passwords into lowercase hexadecimal hash strings, and checks a clear password by hashing
 * it again and comparing the result with a stored hash. Every path ends in the three-argument
 * Crypt. The method-based overload picks the algorithm and text encoding, the single-argument
 * overload uses the shared defaultMethod, and the IsClearPasswordCorrect overloads mirror those
 * three. A separate mask routine applies a reversible character-by-character XOR.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Modelo.Auxiliar
{
    public static class PasswordEncrypter
    {
        public enum Method { MD5, SHA256 };
        /// <summary>
        /// This field is mutable and shared by every call that names no method, so changing it
        /// changes what Crypt(password) and the two-argument IsClearPasswordCorrect produce.
        /// </summary>
        public static Method defaultMethod = Method.MD5;

        public static string Crypt(string password, HashAlgorithm algorithm, object encoding)
        {
            try
            {
                byte[] bytes;
                // A string is taken as an encoding name and anything else is unboxed as an int
                // code page, so a null encoding throws here.
                if (encoding.GetType() == typeof(string))
                    bytes = Encoding.GetEncoding((string)encoding).GetBytes(password);
                else
                    bytes = Encoding.GetEncoding((int)encoding).GetBytes(password);
                bytes = algorithm.ComputeHash(bytes);

                string hash = string.Empty;

                // Each byte becomes two hex digits, for example 10 gives "0a" and 255 gives "ff",
                // so MD5 yields 32 characters and SHA256 yields 64.
                for (int i = 0; i < bytes.Length; i++)
                    hash += bytes[i].ToString("x2").ToLower();

                return hash;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static string Crypt(string password, Method method)
        {
            object encoding;
            HashAlgorithm algorithm;
            switch (method)
            {
                case Method.MD5:
                    {
                        algorithm = new MD5CryptoServiceProvider();
                        // The encoding is part of the result, because the same password encoded
                        // differently gives different bytes and so a different hash.
                        encoding = 1252;
                        break;
                    }
                case Method.SHA256:
                    {
                        algorithm = new SHA256Managed();
                        encoding = "ISO-8859-1";
                        break;
                    }
                default:
                    {
                        throw new Exception("No se reconoce el método especificado: " + method);

                    }
            }

            return Crypt(password, algorithm, encoding);
        }

        public static string Crypt(string password)
        {
            return Crypt(password, defaultMethod);
        }

        public static bool IsClearPasswordCorrect(string clearPassword, string encryptedPassword)
        {
            // string.Equals is exact and case-sensitive, so the stored hash must be in the same
            // lowercase hex form, and a null stored hash throws.
            return encryptedPassword.Equals(Crypt(clearPassword));
        }

        public static bool IsClearPasswordCorrect(string clearPassword, string encryptedPassword, Method method)
        {
            return encryptedPassword.Equals(Crypt(clearPassword, method));
        }

        public static bool IsClearPasswordCorrect(string clearPassword, string encryptedPassword, HashAlgorithm algorithm, object encoding)
        {
            return encryptedPassword.Equals(Crypt(clearPassword, algorithm, encoding));
        }

        /// <summary>
        /// XOR encryption method 
        /// </summary>
        /// <param name="password">String to encrypt or decrypt</param>
        /// <returns>Mask or unmask string</returns>
        public static string mask(string password)
        {
            if (string.IsNullOrEmpty(password))
                return "";

            string masked = string.Empty;
            foreach (char pass in password)
            {
                // XOR with the same value is its own inverse, so calling mask twice restores the
                // input: 'A' (0x41) becomes 'V' (0x56) and then 'A' again.
                UInt16 xored = (UInt16)((UInt16)pass ^ 0x17);
                masked += ((char)xored);
            }

            return masked;
        }
    }
}
