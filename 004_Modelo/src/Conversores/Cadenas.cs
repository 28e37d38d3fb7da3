/*
 * String helpers for the model layer. They cover emptiness tests and trimming, truncation, file
 * name and path cleanup, email, URL and phone checks, escaping text for filter expressions and
 * JavaScript literals, Spanish plurals and numbers in words, random passwords, RTF residue cleanup
 * and joining filter clauses. The methods are static, mostly pure or extension methods, and the
 * only shared state is the escape tables, which the code here only reads. Several helpers build on
 * each other: actualizarParteIn and ComponerFiltros test with strVacio, and both filter escapers
 * funnel into auxCorregirCadenaFiltro with a chosen table. Likewise, extraerEmail falls back to
 * esEmailValido, enletras delegates to the recursive toText, and GetRandomPassword draws every
 * index from siguienteAleatorio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Modelo.Conversores
{
    public static class Cadenas
    {
        /// <summary>
        /// Characters that auxCorregirCadenaFiltro wraps in brackets for filter text. "[" must stay
        /// first: every later replacement inserts "[" and "]", and escaping "[" afterwards would
        /// re-wrap those brackets ("(" would become "[(]" and then "[[](]").
        /// </summary>
        static string[] invalidos = new string[] { @"[", @"~", @"(", @")", @"#", @"\", @"/", @"=", @">", @"<", @"+", @"-", @"*", @"%", @"&", @"|", @"^", @"""" };
        /// <summary>
        /// LIKE escape table, with "[" first for the same reason; "%" and "_" turn into the literal
        /// forms "[%]" and "[_]".
        /// </summary>
        static string[] invalidosSqlLike = new string[] { @"[", @"%", @"_" };
        /// <summary>
        /// Used when search patterns are allowed. "%" is left out so it still acts as a wildcard,
        /// while "[" and "_" are still bracketed.
        /// </summary>
        static string[] invalidosSqlLikePatronesPermitidos = new string[] { @"[", @"_" };
        public const int MAX_PATH = 260;

        #region Comprobaciones y limpieza de cadenas

        /// <summary>
        /// True for null, "" and whitespace-only text such as " \t". As an extension method it can
        /// be called on a null reference without throwing.
        /// </summary>
        public static bool strVacio(this string cadena)
        {

            if (cadena == null || cadena.Trim() == "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Appends valor to a comma-separated SQL IN list, wrapped in charApertura/charCierre
        /// (e.g. '[' and ']'); an empty valor leaves the list unchanged. Same rule as
        /// GestorContextoSinCache.actualizarParteIn.
        /// </summary>
        public static string actualizarParteIn(this string parteInSql, string valor, char? charApertura = null, char? charCierre = null)
        {
            // Trace with '[' and ']': "" plus "a" gives " [a]", then adding "b" gives " [a], [b]".
            // Null delimiters concatenate as nothing, so without them the result is " a, b".
            if (!valor.strVacio())
            {
                if (!parteInSql.strVacio()) parteInSql += ",";
                parteInSql = parteInSql + " " + charApertura + valor + charCierre;
            }
            return parteInSql;
        }

        /// <summary>
        /// Either null or trimmed non-empty text comes back: "  x " gives "x", whitespace-only text
        /// gives null, and null stays null.
        /// </summary>
        public static string limpiar(this string cadena)
        {
            if (cadena != null)
            {
                cadena = cadena.Trim();
                if (cadena == "")
                    cadena = null;
            }
            return cadena;
        }

        /// <summary>
        /// Devuelve un máximo de caracteres perimitidos (tamano).
        /// La cadena devuelta se trunca a partir de tamano. (Ej. "Blabla", 4 excluye "la")
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="tamano">Número máximo de caracteres permitidos. Si es menor que 0 o cadena null, devuelve la cadena original. Si igual 0 devuelve cadena vacía (String.Empty)</param>
        /// <returns></returns>
        public static string truncar(string cadena)
        {
            // Overload with a fixed limit of 255 characters. It is not an extension method, so it
            // is called as Cadenas.truncar(x).
            return truncar(cadena, 255);
        }

        public static string truncar(this string cadena, int tamano)
        {
            // A string exactly tamano long reaches Substring and comes back whole, and "Blabla"
            // with 4 yields "Blab".
            if (tamano < 0 || cadena == null)
                return cadena;
            else if (tamano == 0)
                return String.Empty;
            else if (cadena.Length < tamano)
                return cadena;
            else
                return cadena.Substring(0, tamano);
        }

        /// <summary>
        /// Como truncar, pero conserva los últimos caracteres de la cadena.
        /// </summary>
        public static string truncarReverse(this string cadena, int tamano)
        {
            // Same guards as truncar, but Substring starts at Length - tamano, so "Blabla" with 4
            // starts at index 2 and gives "abla".
            if (tamano < 0 || cadena == null)
                return cadena;
            else if (tamano == 0)
                return String.Empty;
            else if (cadena.Length < tamano)
                return cadena;
            else
                return cadena.Substring(cadena.Length - tamano);
        }

        /// <summary>
        /// Removes every character that the running platform reports as invalid in file names, then
        /// trims. Null and "" are returned unchanged. On Windows, "a:b?.txt " becomes "ab.txt".
        /// </summary>
        public static string corregirNombreFichero(this string cadena)
        {
            if (!String.IsNullOrEmpty(cadena))
            {
                char[] caracteresProhibidos = Path.GetInvalidFileNameChars();

                foreach (char item in caracteresProhibidos)
                {
                    cadena = cadena.Replace(item.ToString(), "");
                }
                cadena = cadena.Trim();
            }
            return cadena;
        }

        public static bool esEmailValido(string email)
        {
            try
            {
                if (String.IsNullOrEmpty(email) || email.Contains("'"))
                    return false;

                System.Net.Mail.MailAddress address = new System.Net.Mail.MailAddress(email);
                int indiceArroba = email.IndexOf("@");
                int indiceUltimoPunto = email.LastIndexOf(".");
                return email.Split('@').Length == 2 && indiceArroba < indiceUltimoPunto && indiceArroba + 1 != indiceUltimoPunto;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Básicamente pone los escapes en 'texto', lo hace más permisivo y quitar caracteres que pudieran llevarnos a un SQL-Injection
        /// ... y dolores de cabeza a posteriori.
        /// </summary>
        /// <param name="cadena"></param>
        /// <returns></returns>
        public static string corregirCadenaParaDataTableSelect(string cadena)
        {
            // Escapes with the full invalidos table and never reverses; the quote doubling in
            // auxCorregirCadenaFiltro applies as well.
            return auxCorregirCadenaFiltro(cadena, invalidos, false);
        }

        /// <summary>
        /// Básicamente pone los escapes en 'texto', lo hace más permisivo y quitar caracteres que pudieran llevarnos a un SQL-Injection
        /// ... y dolores de cabeza a posteriori.
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="PermitirPatronesBusqueda">Si true se permite usar algunos caracteres como patrones de búsquedas (p. ej. % o _)</param>
        /// <param name="procesoInverso"></param>
        /// <returns></returns>
        public static string corregirCadenaParaFiltroLike(string cadena, bool PermitirPatronesBusqueda = true, bool procesoInverso = false)
        {
            // procesoInverso undoes an earlier escape, which only round-trips when the same
            // PermitirPatronesBusqueda value is used both times. Example with patterns allowed:
            // "50%_x" becomes "50%[_]x".
            return auxCorregirCadenaFiltro(cadena, PermitirPatronesBusqueda ? invalidosSqlLikePatronesPermitidos : invalidosSqlLike, procesoInverso);
        }

        /// <summary>
        /// Each listed character is replaced by itself in brackets, then every single quote is
        /// doubled, so "O'Neil_1" with the LIKE table gives "O''Neil[_]1". With procesoInverso the
        /// same replacements run backwards: "[_]" becomes "_" and "''" becomes "'". Null and "" are
        /// returned unchanged.
        /// </summary>
        static string auxCorregirCadenaFiltro(string cadena, string[] invalidos, bool procesoInverso)
        {
            if (!String.IsNullOrEmpty(cadena))
            {
                // Caracteres que requieren escape
                for (int i = 0; i < invalidos.Length; i++)
                {
                    string cadenaReemplazoChar = String.Format("[{0}]", invalidos[i]);
                    cadena = cadena.Replace(procesoInverso ? cadenaReemplazoChar : invalidos[i], procesoInverso ? invalidos[i] : cadenaReemplazoChar);
                }

                // Cominilla
                string c = "'";
                string c2 = "''";
                cadena = cadena.Replace(procesoInverso ? c2 : c, procesoInverso ? c : c2);
            }
            return cadena;
        }

        /// <summary>
        /// Procesa la dirección de correo del remitente teniendo en cuenta que puede contener texto junto con la dirección.
        /// Si la cadena no contiene la dirección de correo ("..." <...@...>) se devuelve la cadena completa como email. Si la cadena está vacía o no
        /// es un email válido devuelve "".
        /// </summary>
        /// <param name="cadena"></param>
        /// <returns></returns>
        public static string extraerEmail(string cadena)
        {
            string res = String.Empty;
            if (!string.IsNullOrEmpty(cadena))
            {
                int IndicePosibleComienzoEmail = cadena.IndexOf('<');
                if (IndicePosibleComienzoEmail >= 0)
                {
                    int IndicePosibleFinEmail = cadena.IndexOf('>');
                    if (IndicePosibleFinEmail > IndicePosibleComienzoEmail + 1)
                    {
                        res = cadena.Substring(IndicePosibleComienzoEmail + 1, IndicePosibleFinEmail - IndicePosibleComienzoEmail - 1);
                    }
                }
                else if (esEmailValido(cadena))
                    res = cadena;
            }
            return res;
        }

        public static string reemplazarPuntosYComa(string cadena)
        {

            if (string.IsNullOrEmpty(cadena))
                return "";
            else if (cadena.Contains(";"))
                return cadena;
            else if (cadena.IndexOf(",") > cadena.IndexOf(">"))
                return cadena.Replace(",", "; ");

            return cadena;
        }

        /// <summary>
        /// Encodes the UTF-8 bytes, so non-ASCII text round-trips through Base64_Decode. A null
        /// input throws from GetBytes.
        /// </summary>
        public static string Base64_Encode(string str)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Malformed Base64 and null input both give "" instead of an exception.
        /// </summary>
        public static string Base64_Decode(string str)
        {
            try
            {
                byte[] bytes = System.Convert.FromBase64String(str);
                return System.Text.Encoding.UTF8.GetString(bytes);
            }
            catch (FormatException)
            {
                return "";
            }
            catch (ArgumentNullException)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns exactly numCaracteresDevueltos characters after the first delimInicial found at
        /// or after posicionInicio. It returns null when the delimiter is missing or too few
        /// characters remain: "ID=12345;" with "ID=" and 3 gives "123", but with 7 gives null
        /// because only 6 remain.
        /// </summary>
        public static string buscarCadena(string texto, string delimInicial, int numCaracteresDevueltos, int posicionInicio = 0)
        {
            int indInicio = texto.IndexOf(delimInicial, posicionInicio);
            if (indInicio == -1)
                return null;
            else
            {
                indInicio += delimInicial.Length;
                if (texto.Length >= indInicio + numCaracteresDevueltos)
                    return texto.Substring(indInicio, numCaracteresDevueltos);
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the text between the first delimInicial and the next delimFinal after it, or
        /// everything to the end if delimFinal is absent. So "a[b]c" with "[" and "]" gives "b",
        /// and "a[bc" gives "bc". Null means only that delimInicial was not found.
        /// </summary>
        public static string buscarCadena(string texto, string delimInicial, string delimFinal, int posicionInicio = 0)
        {
            int indInicio = texto.IndexOf(delimInicial, posicionInicio);
            if (indInicio == -1)
                return null;
            else
            {
                indInicio += delimInicial.Length;
                int indFin = texto.IndexOf(delimFinal, indInicio);
                if (indFin == -1)
                    indFin = texto.Length;
                return texto.Substring(indInicio, indFin - indInicio);
            }
        }

        /// <summary>
        /// Six pairs of singular or plural with lowercase, uppercase or title case, numbered 0 to
        /// 5.
        /// </summary>
        public enum GeneroNumero
        {
            SINGULAR_MINUSCULA = 0,
            SINGULAR_MAYUSCULA = 1,
            SINGULAR_TITULO = 2,
            PLURAL_MINUSCULA = 3,
            PLURAL_MAYUSCULA = 4,
            PLURAL_TITULO = 5,
        }

        /// <summary>
        /// Words ending in 'n' take "es" and lose the accent of "ón" ("camión" gives "camiones").
        /// Words ending in 's' stay as they are ("lunes"), and others take "s" ("casa" gives
        /// "casas"). The suffix is uppercased when the last letter is uppercase, so "PAN" gives
        /// "PANES". Null and "" are returned unchanged.
        /// </summary>
        public static string ponerPlural(string texto)
        {
            if (String.IsNullOrEmpty(texto))
                return texto;

            string sufijo = "s";
            char ultimoChar = texto[texto.Length - 1];
            switch (char.ToLower(ultimoChar))
            {
                case 'n':
                    // Cambiar el acento en ciertos casos.
                    if (texto.EndsWith("ón"))
                        texto = texto.Replace("ón", "on");
                    sufijo = "es";
                    break;
                case 's':
                    sufijo = "";
                    break;
            }

            if (char.IsUpper(ultimoChar))
                sufijo = sufijo.ToUpper();
            return texto + sufijo;
        }

        /// <summary>
        /// The rest of the string is lowercased as well, so "hOLA" gives "Hola"; a single character
        /// is simply uppercased.
        /// </summary>
        public static string primeraMayúscula(string texto)
        {
            if (String.IsNullOrEmpty(texto))
                return texto;
            else if (texto.Length == 1)
                return texto.ToUpper();
            else
                return texto.Substring(0, 1).ToUpper() + texto.Substring(1).ToLower();
        }

        public static String EncodeJsString(string s)
        {
            if (String.IsNullOrEmpty(s))
                return "\"\"";

            StringBuilder sb = new StringBuilder();
            sb.Append("\"");
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    case '\b':
                        sb.Append("\\b");
                        break;
                    case '\f':
                        sb.Append("\\f");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    case '\v':
                    default:
                        int i = (int)c;
                        if (i < 32 || i > 127)
                        {
                            sb.AppendFormat("\\u{0:X04}", i);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append("\"");

            return sb.ToString();
        }

        /// <summary>
        /// Re-encodes the text into the system default code page, replacing every character that
        /// page cannot hold with cadenaReemplazo, then trims. An empty result, or one starting with
        /// '.', gets "Nuevo Documento" in front, so ".txt" gives "Nuevo Documento.txt" and null
        /// gives "Nuevo Documento".
        /// </summary>
        public static string eliminarCaracteresUTF8NombreFichero(string cadena, string cadenaReemplazo = "")
        {
            string cadenaNueva;
            if (String.IsNullOrEmpty(cadena))
                cadenaNueva = "";
            cadenaNueva = System.Text.Encoding.Default.GetString(
                System.Text.Encoding.Convert(
                    System.Text.Encoding.UTF8, System.Text.Encoding.GetEncoding(System.Text.Encoding.Default.CodePage, new System.Text.EncoderReplacementFallback(cadenaReemplazo), new System.Text.DecoderExceptionFallback())
                    , System.Text.Encoding.UTF8.GetBytes(cadena ?? "")
                )
            ).Trim();
            if (String.IsNullOrEmpty(cadenaNueva) || cadenaNueva.StartsWith("."))
                cadenaNueva = "Nuevo Documento" + cadenaNueva;
            return cadenaNueva;
        }

        /// <summary>
        /// Formats each date with DateMask in the current culture and joins them with separador. A
        /// null list or an empty list gives "".
        /// </summary>
        public static string getListaFechas(List<DateTime> fechas, string DateMask, string separador)
        {
            if (fechas == null)
                return "";

            return String.Join(separador, fechas.Select(x => x.ToString(DateMask)).ToArray());
        }

        /// <summary>
        /// Parses num in the current culture and returns "" if that fails. The whole part and two
        /// decimals are spelled separately: with '.' as the separator, "12.34" gives entero 12 and
        /// decimales 34 (0.33999… times 100 rounds to 34), producing "DOCE CON TREINTA Y CUATRO".
        /// Only a positive fraction is added, so for negative amounts just the whole part is
        /// spelled.
        /// </summary>
        public static string enletras(string num)
        {
            string res, dec = "";
            Int64 entero;
            int decimales;
            double nro;

            try
            {
                nro = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }

            entero = Convert.ToInt64(Math.Truncate(nro));
            decimales = Convert.ToInt32(Math.Round((nro - entero) * 100, 2));
            if (decimales > 0)
            {
                dec = " CON " + toText(Convert.ToDouble(decimales));
            }

            res = toText(Convert.ToDouble(entero)) + dec;
            return res;
        }

        /// <summary>
        /// Recursively spells the truncated value in uppercase Spanish. 16–19 and 21–29 are built
        /// with a prefix ("DIECI" + "SEIS"), and 31–99 as tens " Y " units ("TREINTA Y CINCO").
        /// Hundreds join the hundreds word to the remainder (256 gives "DOSCIENTOS CINCUENTA Y
        /// SEIS"). Larger values spell the quotient before "MIL", "MILLONES" or "BILLONES" (2500
        /// gives "DOS MIL QUINIENTOS").
        /// </summary>
        private static string toText(double value)
        {
            string Num2Text = "";
            value = Math.Truncate(value);
            // Negative values recurse on the absolute value, behind "MENOS".
            if (value == 0) Num2Text = "CERO";
            else if (value < 0) Num2Text = "MENOS " + toText(-value);
            else if (value == 1) Num2Text = "UNO";
            else if (value == 2) Num2Text = "DOS";
            else if (value == 3) Num2Text = "TRES";
            else if (value == 4) Num2Text = "CUATRO";
            else if (value == 5) Num2Text = "CINCO";
            else if (value == 6) Num2Text = "SEIS";
            else if (value == 7) Num2Text = "SIETE";
            else if (value == 8) Num2Text = "OCHO";
            else if (value == 9) Num2Text = "NUEVE";
            else if (value == 10) Num2Text = "DIEZ";
            else if (value == 11) Num2Text = "ONCE";
            else if (value == 12) Num2Text = "DOCE";
            else if (value == 13) Num2Text = "TRECE";
            else if (value == 14) Num2Text = "CATORCE";
            else if (value == 15) Num2Text = "QUINCE";
            else if (value < 20) Num2Text = "DIECI" + toText(value - 10);
            else if (value == 20) Num2Text = "VEINTE";
            else if (value < 30) Num2Text = "VEINTI" + toText(value - 20);
            else if (value == 30) Num2Text = "TREINTA";
            else if (value == 40) Num2Text = "CUARENTA";
            else if (value == 50) Num2Text = "CINCUENTA";
            else if (value == 60) Num2Text = "SESENTA";
            else if (value == 70) Num2Text = "SETENTA";
            else if (value == 80) Num2Text = "OCHENTA";
            else if (value == 90) Num2Text = "NOVENTA";
            else if (value < 100) Num2Text = toText(Math.Truncate(value / 10) * 10) + " Y " + toText(value % 10);
            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + toText(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = toText(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = toText(Math.Truncate(value / 100) * 100) + " " + toText((value % 100));
            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + toText(value % 1000);
            else if (value < 1000000)
            {
                // The remainder is added only when it is non-zero, so 3000 is just "TRES MIL".
                Num2Text = toText(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + toText(value % 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // The remainder is recomputed by subtraction and added only when non-zero. 1000000
                // to 1999999 are handled above with the singular "UN MILLON".
                Num2Text = toText(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // Same pattern for values of 2·10^12 and above, with the quotient spelled
                // recursively before "BILLONES".
                Num2Text = toText(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }

            return Num2Text;
        }

        /// <summary>
        /// Fills the array class by class through NumberOfCharacters with exactly the requested
        /// count of uppercase, lowercase, digits and the listed symbols, then shuffles it so the
        /// classes are not grouped. The length is the sum of the four counts, so all zeros gives
        /// "".
        /// </summary>
        public static string GetRandomPassword(int num_mayusculas, int num_minusculas, int num_numeros, int num_signos)
        {
            string validUpperAlpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string validLowerAlpha = "abcdefghijklmnopqrstuvwxyz";
            string validNumerics = "0123456789";
            string validSymbols = "!?/*.,-;:+=$%";

            // Create an array of characters to hold the password
            int NumberOfCharacters = 0;
            char[] rndPassword = new Char[num_mayusculas + num_minusculas + num_numeros + num_signos];

            using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
            {
                for (var i = 0; i < num_mayusculas; i++) rndPassword[NumberOfCharacters++] = validUpperAlpha[siguienteAleatorio(rnd, 0, validUpperAlpha.Length)];
                for (var i = 0; i < num_minusculas; i++) rndPassword[NumberOfCharacters++] = validLowerAlpha[siguienteAleatorio(rnd, 0, validLowerAlpha.Length)];
                for (var i = 0; i < num_numeros; i++) rndPassword[NumberOfCharacters++] = validNumerics[siguienteAleatorio(rnd, 0, validNumerics.Length)];
                for (var i = 0; i < num_signos; i++) rndPassword[NumberOfCharacters++] = validSymbols[siguienteAleatorio(rnd, 0, validSymbols.Length)];

                // Each position i swaps with a random position from 0 to i inclusive. With uniform
                // draws, this pass makes every ordering equally likely.
                for (var i = 0; i < rndPassword.Length; i++)
                {
                    int iRandNum = siguienteAleatorio(rnd, 0, i + 1);
                    char tempChar = rndPassword[iRandNum];
                    rndPassword[iRandNum] = rndPassword[i];
                    rndPassword[i] = tempChar;
                }
            }
            // Convert the char[] array to a string
            return new String(rndPassword);
        }

        /// <summary>
        /// Devuelve un entero aleatorio criptográficamente seguro entre minimo (incluido) y maximo (excluido).
        /// </summary>
        private static int siguienteAleatorio(RandomNumberGenerator rng, int minimo, int maximo)
        {
            // An empty or inverted range returns minimo without drawing.
            if (maximo <= minimo)
                return minimo;

            uint rango = (uint)(maximo - minimo);
            // Values at or above limite are drawn again so that valor % rango is uniform. For
            // rango 26, uint.MaxValue % 26 is 21, so limite is 4294967274, and each remainder 0–25
            // occurs exactly 165191049 times below it.
            uint limite = uint.MaxValue - (uint.MaxValue % rango);
            byte[] buffer = new byte[4];
            uint valor;
            do
            {
                rng.GetBytes(buffer);
                valor = BitConverter.ToUInt32(buffer, 0);
            } while (valor >= limite);

            return (int)(minimo + (valor % rango));
        }

        /// <summary>
        /// Añade un nombre de fichero a un path.
        /// No tiene en cuenta ninguna regla para caracteres prohibidos, etc.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename">Puede contener directorios. P. ej .\algo\.\otroAlgo\NombreDelFichero.ext</param>
        /// <returns></returns>
        public static string crearRuta(string filepath, string filename)
        {
            // Splits filename on both '\' and '/', so either separator works. The last segment is
            // the file name and the others are added as folders, each followed by '\'. For
            // example, "C:\dir" with ".\sub/f.txt" gives "C:\dir\.\sub\f.txt".
            List<string> listaPath = filename.Split(new[] { '\\', '/' }).ToList();
            filename = listaPath.Last();
            listaPath.Remove(listaPath.Last());

            // A '\' is added to filepath only when it does not already end with one.
            if (filepath[filepath.Length - 1] != Convert.ToChar(@"\"))
                filepath += @"\";

            foreach (var item in listaPath)
            {
                filepath = filepath + item + @"\";
            }

            return filepath + filename;
        }

        /// <summary>
        /// string.Concat(x) turns null into "" and other objects into their ToString text. Each
        /// part is trimmed and empty parts are dropped, so (',', "x", null, " y ") gives "x,y". A
        /// null or empty names array gives "".
        /// </summary>
        public static string ToFullName(char separador, params object[] names)
        {
            if (names == null || names.Length == 0) return string.Empty;
            return (string.Join(separador.ToString(), names.Select(x => string.Concat(x).Trim()).Where(x => !string.IsNullOrEmpty(x)).ToArray()));
        }

        /// <summary>
        /// Joins with a space. A call whose first argument is a char binds to the separator
        /// overload instead of this one.
        /// </summary>
        public static string ToFullName(params object[] names)
        {
            return ToFullName(' ', names);
        }

        /// <summary>
        /// Elimina espacios repetidos y tabuladores en una cadena conservando sólo el primero
        /// de cada serie.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveExtraWhitespace(string str)
        {
            // Only whitespace that follows whitespace is dropped, so each run keeps its first
            // character: "a \t b" gives "a b", while "a\t b" keeps the tab. Char.IsWhiteSpace
            // counts line breaks too, so "a\r\nb" becomes "a\rb". Null input throws when
            // enumerated.
            StringBuilder builder = new StringBuilder();
            bool previousIsWhitespace = false;

            foreach (char c in str)
            {
                bool isWhitespace = char.IsWhiteSpace(c);
                if (previousIsWhitespace && isWhitespace)
                {
                    continue;
                }

                builder.Append(c);
                previousIsWhitespace = isWhitespace;
            }

            return builder.ToString();
        }

        public static bool IsValidUrl(string url)
        {
            // Formatting Rules
            string Pattern = @"^(http|ftp|https|www)://([\w+?\.\w+])+([a-zA-Z0-9\~\!\@\#\$\%\^\&\*\(\)_\-\=\+\\\/\?\.\:\;\'\,]*)?$";
            // Create a new Regex  
            Regex rg = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return rg.IsMatch(url);
        }

        /// <summary>
        /// Devuelve cierto si el número de teléfono no es válido o está compuesto solo de un mismo número.
        /// </summary>
        /// <param name="telefono"></param>
        /// <returns></returns>
        public static bool esTelefonoFalso(string telefono)
        {
            // Text shorter than 4 characters counts as fake. Every character is compared with the
            // first one, and '(', ')' and '+' are ignored, so "5555" and "5(555)" return true
            // while "555-1234" returns false at '-'.
            if (String.IsNullOrEmpty(telefono) || telefono.Length < 4)
                return true;

            Nullable<char> ultimo = telefono[0];
            foreach (char c in telefono)
            {
                if (!(c == '(' || c == ')' || c == '+' || c == ultimo))
                    return false;
            }
            return true;
        }

        /// <summary>
        ///   Remove the control tag (one of those that appears as '\word' in RTF) from the input RTF text.
        /// </summary>
        /// <param name="texto"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static string quitarTagRTF(string texto, string tag)
        {
            // Cuts each piece after the first up to the next '\' or '{' (the tag's argument),
            // keeping that character. A piece with neither is kept whole. Rejoining without the
            // tag turns "x\li-360\par y" with tag "\li-" into "x\par y".
            string[] partes = texto.Split(new string[] { tag }, StringSplitOptions.None);
            for (int i = 1; i < partes.Length; i++)
            {
                int indBarra = partes[i].IndexOf("\\");
                int indKeyKey = partes[i].IndexOf("{");
                int indCorte = indBarra < 0 ? indKeyKey : (indKeyKey < 0 ? indBarra : Math.Min(indBarra, indKeyKey));
                partes[i] = partes[i].Substring(Math.Max(0, indCorte));
            }
            return string.Join("", partes);
        }

        /// <summary>
        /// 
        /// Quita los caracteres del RTF que pueden haber dejado las 'landas', por ejemplo para que aparezca la viñeta.
        /// P. ej: "{\rtf1\\ansi\\ansicpg1252\\deff0\\li-[AAA]\\lin-[BBB]\\fi-[CCC]\par p1 p2 p3}", donde [AAA], [BBB] y [CCC] son textos numéricos, quedaría "par p1 p2 p3". 
        /// Si no contiene ninguno de los tag RTF devuelve el texto original.
        /// </summary>
        /// <param name="notas"></param>
        /// <returns></returns>
        public static string limpiarNotasRTF(string notas)
        {
            // The three tags are removed independently. "\lin-" does not match "\li-" because 'n'
            // follows "li", so the order of these calls does not change the result.
            if (notas == null)
                return notas;

            notas = quitarTagRTF(notas, @"\li-");
            notas = quitarTagRTF(notas, @"\lin-");
            notas = quitarTagRTF(notas, @"\fi-");

            return notas;
        }

        /// <summary>
        /// Devuelve una cadena con sólo los dígitos, el signo '-' y los separadores ('.' o ','), o cadena vacía si no contiene
        /// ninguno de ellos. No se redondea nada.
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public static string extraerNumero(this string texto)
        {
            string res = null;
            try
            {
                // Keeps digits, '-', '.' and ',' in their original order, so "Tel: +34 600-123"
                // gives "34600-123", which need not be a parseable number. Null gives "".
                res = new string((texto ?? "").ToCharArray().Where(c => Char.IsDigit(c) || c == '-' || c == '.' || c == ',').ToArray());
            }
            catch
            {
                res = texto;
            }

            return res;
        }

        public static bool esNumero(string texto)
        {
            // True when every character is a digit, which includes null and "". Signs and
            // separators make it false, so "-1" and "1.5" return false; Char.IsDigit also accepts
            // other Unicode decimal digits.
            return new string((texto ?? "").ToCharArray().Where(c => !Char.IsDigit(c)).ToArray()).Length == 0;
        }

        /// <summary>
        /// Devuelve el filtro resultante de aplicar el operador nexo al filtro actual y al filtro nuevo
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="nuevo"></param>
        /// <param name="nexo"></param>
        /// <returns></returns>
        public static string ComponerFiltros(string filtro, string nuevo, string nexo = "AND")
        {
            // An empty or whitespace filtro returns nuevo unchanged. Otherwise both sides are put
            // in parentheses, so "A=1" and "B=2" give "(A=1) AND (B=2)".
            if (strVacio(filtro))
                return nuevo;

            return String.Format("({0}) {1} ({2})", filtro, nexo, nuevo);
        }

        /// <summary>
        /// Skips empty or whitespace entries and puts nexo only between the ones kept. So ["A=1",
        /// "", "B=2"] gives " (A=1) AND (B=2) " with its outer spaces, and a list with no non-empty
        /// entry gives "".
        /// </summary>
        public static string ComponerFiltros(List<string> filtros, string nexo = "AND")
        {
            StringBuilder sb = null;

            foreach (var item in filtros)
            {
                if (!Cadenas.strVacio(item))
                {
                    if (sb == null)
                        sb = new StringBuilder();
                    else
                        sb.Append(nexo);
                    sb.Append(" (");
                    sb.Append(item);
                    sb.Append(") ");
                }
            }

            return sb != null ? sb.ToString() : "";
        }

        #endregion Comprobaciones y limpieza de cadenas
    }
}
