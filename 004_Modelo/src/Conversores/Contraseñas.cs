using Modelo.Auxiliar;
using System;
using System.ComponentModel;
using System.Linq;

namespace Modelo.Conversores
{
    public static class Contraseñas
    {
        public enum PasswordScore
        {
            [Description("Vacía")]
            Blank,
            [Description("Baja")]
            VeryWeak,
            [Description("Media")]
            Weak,
            [Description("Buena")]
            Medium,
            [Description("Muy buena")]
            Strong,
            [Description("Excelente")]
            VeryStrong
        }


        /// <summary>
        /// Estimates entropy as log2(alphabet size) times length; e.g. 8 lowercase letters and
        /// digits give log2(36)*8 ≈ 41.4.
        /// </summary>
        private static double CalculateEntropy(string password)
        {
            int alphabet = 0;
            if (password.Any(c => char.IsLower(c))) alphabet = 26;
            if (password.Any(c => char.IsUpper(c))) alphabet += 26;
            if (password.Any(c => char.IsDigit(c))) alphabet += 10;
            // Only the symbols listed here count; other punctuation or accented letters add
            // nothing to the alphabet.
            if (password.IndexOfAny("\\|¬¦`!\"£$%^&*()_+-=[]{};:'@#~<>,./? ".ToCharArray()) >= 0) alphabet += 36;

            // If no class matches, the alphabet is 0 and Log gives negative infinity, which scores
            // as VeryWeak.
            return Math.Log(alphabet, 2) * password.Length;
        }


        /// <summary>
        /// Comprueba la complejidad de la contraseña
        /// </summary>
        public static PasswordScore ComprobarComplejidad(string password)
        {
            var entropy = string.IsNullOrEmpty(password) ? 0 : CalculateEntropy(password);

            if (string.IsNullOrEmpty(password)) return PasswordScore.Blank;
            else if (entropy < 26) return PasswordScore.VeryWeak;
            else if (entropy < 38) return PasswordScore.Weak;
            else if (entropy < 48) return PasswordScore.Medium;
            else if (entropy < 72) return PasswordScore.Strong;

            return PasswordScore.VeryStrong;
        }


        private static int auxGetChecksum(string contraseña)
        {
            int sum = 0;
            // Each char code is weighted by its 1-based position, so swapping characters changes
            // the sum.
            for (int k = 0; k < contraseña.Length; k++) sum += (int)contraseña[k] * (k + 1);
            return sum;
        }


        /// <summary>
        /// Devuelve la contraseña cifrada y el check sum de la contraseña pasada por parámetro (que después código nos permite comprobar si son iguales la contraseña pasada con la original)
        /// </summary>
        public static int GetChecksum(string contraseñaSinCifrar, out string contraseñaCifrada)
        {
            contraseñaCifrada = PasswordEncrypter.Crypt(contraseñaSinCifrar);
            PasswordScore nivelSeguridad = ComprobarComplejidad(contraseñaSinCifrar);

            // obtiene la suma de los valores del char multiplicado por su posición 
            var _sum = auxGetChecksum(contraseñaCifrada);

            // The last decimal digit holds the score (0-5) and the rest hold the weighted sum;
            // e.g. sum 1234 with Strong gives 12344.
            return _sum * 10 + (int)nivelSeguridad;
        }


        /// <summary>
        /// Comprueba si la contraseña cifrada y la clave pasada corresponden, y opcionalmente saca la complejidad
        /// </summary>
        public static bool ValidarCheckSum(int CheckSum, string contraseñaCifrada, out PasswordScore nivel)
        {
            // This undoes GetChecksum: the score comes from the last digit, not from the password.
            nivel = (PasswordScore)(CheckSum % 10);
            var _sum = auxGetChecksum(contraseñaCifrada);
            return (_sum == CheckSum / 10);
        }
    }
}
