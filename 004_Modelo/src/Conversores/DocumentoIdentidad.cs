using System;
using System.Text.RegularExpressions;

namespace Modelo.Conversores
{
    public class DocumentoIdentidad
    {
        private static int LONGITUD = 9;

        public enum TiposDocumento { DNI, NIE, CIF, NIF_K, NIF_L, NIF_M, DESCONOCIDO, VACIO, Vacio = VACIO };

        private String numeroCompleto, primero, primerosOcho, sieteCentrales, ultimo;

        public TiposDocumento tipo { get; internal set; }

        public bool EsCorrecto { get; internal set; }


        /// <summary>
        /// Crea la instancia del tipo de documento
        /// </summary>
        public DocumentoIdentidad(String numero)
        {
            // Null input throws here; hyphens are removed so "12345678-Z" is read as nine
            // characters.
            numero = numero.Trim();

            if (numero.Contains("-")) numero = numero.Replace("-", "");
            numeroCompleto = numero.ToUpper();

            tipo = calculaTipo();
            EsCorrecto = comprueba();
        }


        /// <summary>
        /// Calcula el tipo de documento
        /// </summary>
        private TiposDocumento calculaTipo()
        {
            if (string.IsNullOrEmpty(numeroCompleto)) return TiposDocumento.VACIO;
            // Every type needs exactly 9 characters, so the substrings below are always in range.
            if (numeroCompleto.Length != LONGITUD) return TiposDocumento.DESCONOCIDO;

            primero = numeroCompleto[0].ToString();
            primerosOcho = numeroCompleto.Substring(0, 8);
            sieteCentrales = numeroCompleto.Substring(1, 7);
            ultimo = numeroCompleto[8].ToString();



            // DNI -- 8 números + 1 letra
            Regex regNumeros = new Regex("^[0-9]+$");
            Regex regLetras = new Regex("^[A-Z]+$");

            // The DNI check runs first, so any 8 digits plus a letter is a DNI whatever its first
            // digit.
            if (regNumeros.IsMatch(primerosOcho) && regLetras.IsMatch(ultimo))
                return TiposDocumento.DNI;

            // NIE -- 1 letra + 7 números + 1 letra
            var regNIE = new Regex("[XYZ]");

            if (regNIE.IsMatch(primero) && regNumeros.IsMatch(sieteCentrales) && regLetras.IsMatch(ultimo))
                return TiposDocumento.NIE;

            // CIF -- 1 letra + 7 números + 1 caracter de control;
            // el carácter de control puede ser número o letra, según el primer dígito
            var regCIFletra = new Regex("[ABCDEFGHJUV]");
            var regCIFcontrol = new Regex("[NPQRSW]");

            // N, P, Q, R, S and W need a letter as control character; A-H, J, U and V need a
            // digit.
            if (regNumeros.IsMatch(sieteCentrales) &&
                ((regCIFcontrol.IsMatch(primero) && regLetras.IsMatch(ultimo)) || (regCIFletra.IsMatch(primero) && regNumeros.IsMatch(ultimo))))
                return TiposDocumento.CIF;

            // Only K, L and M with 7 digits and a control letter are left; they use the CIF
            // control rule.
            if (!regNumeros.IsMatch(sieteCentrales) || !regLetras.IsMatch(ultimo))
                return TiposDocumento.DESCONOCIDO;

            switch (primero)
            {
                case "K":
                    return TiposDocumento.NIF_K;
                case "L":
                    return TiposDocumento.NIF_L;
                case "M":
                    return TiposDocumento.NIF_M;
            }

            return TiposDocumento.DESCONOCIDO;
        }

        /// <summary>
        /// Comprueba que el número introducido es valido para su tipo
        /// </summary>
        private bool comprueba()
        {
            if (numeroCompleto.Length != LONGITUD) return false;

            switch (tipo)
            {
                case TiposDocumento.DNI:
                    return compruebaDNI(primerosOcho);
                case TiposDocumento.NIE:
                    return compruebaNIE();
                case TiposDocumento.CIF:
                case TiposDocumento.NIF_K:
                case TiposDocumento.NIF_L:
                case TiposDocumento.NIF_M:
                    return compruebaCIF();
            }

            return false;
        }

        /// <summary>
        /// Comprueba que el número introducido es un CIF válido
        /// </summary>
        private bool compruebaCIF()
        {
            return ultimo == calculaControlCIF(primero, sieteCentrales);
        }

        private static string calculaControlCIF(String primero, String sieteCentrales)
        {
            string[] letrasControl = { "J", "A", "B", "C", "D", "E", "F", "G", "H", "I" };
            int sumaPares = 0, sumaImpares = 0;
            // Digits in even positions (1-based) are added as they are; odd ones are doubled and
            // their digits added. E.g. 7 gives 14, which counts 1+4=5.
            for (int i = 0; i < sieteCentrales.Length; i++)
            {
                int num = int.Parse(sieteCentrales[i].ToString());
                if ((i + 1) % 2 == 0)
                    sumaPares += num;
                else
                    // i+1 == posicion real en la cadena
                    sumaImpares += sumaCifras(num * 2);
            }

            // The control digit is 10 minus the last digit of the sum, and 0 stays 0; e.g. a sum
            // of 23 gives 7.
            var dig = (sumaPares + sumaImpares) % 10;
            if (dig != 0)
                dig = 10 - dig;

            switch (primero)
            {
                case "K":
                case "L":
                case "M":
                case "N":
                case "P":
                case "Q":
                case "R":
                case "S":
                case "W":
                    // Letter control maps 0..9 to J, A..I.
                    return letrasControl[dig];
                default:
                    return dig.ToString();
            }
        }

        /// <summary>
        /// Devuelve la suma de dos cifras de un número de dos cifras
        /// </summary>
        private static int sumaCifras(int cifras)
        {
            int sumaCifras = 0;

            string stringCifras = cifras.ToString();
            for (int i = 0; i < stringCifras.Length; i++)
            {
                char cifra = stringCifras[i];
                sumaCifras += int.Parse(cifra.ToString());
            }
            return sumaCifras;
        }

        /// <summary>
        /// Comprueba que el número introducido es un NIE válido
        /// </summary>
        private bool compruebaNIE()
        {
            // X, Y and Z become 0, 1 and 2 in front of the seven digits and are then checked like
            // a DNI.
            return compruebaDNI(convierteNIEaDNI(primero, sieteCentrales));
        }

        /// <summary>
        /// Convierte un NIE en el DNI correspondiente
        /// </summary>
        private static string convierteNIEaDNI(String primero, String sieteCentrales)
        {
            switch (primero)
            {
                case "X":
                    return "0" + sieteCentrales;
                case "Y":
                    return "1" + sieteCentrales;
                case "Z":
                    return "2" + sieteCentrales;
            }

            // Nunca debería llegar aquí porque ya se ha comprobado que el NIE empieza por XYZ
            return primero + sieteCentrales;
        }

        /// <summary>
        /// Comprueba que el número introducido es un DNI válido
        /// </summary>
        private bool compruebaDNI(String numero)
        {
            return calculaLetraDNI(numero) == ultimo;
        }

        /// <summary>
        /// Dado un DNI numérico de 8 cifras (8 primeros), calcula su letra de control
        /// </summary>
        private static String calculaLetraDNI(String numero)
        {
            // The remainder is in 0..22, so only the first 23 letters of the table are used.
            int resto = int.Parse(numero) % 23;
            return ("TRWAGMYFPDXBNJZSQVHLCKET")[resto].ToString();
        }

        override public string ToString()
        {
            return numeroCompleto;
        }


        /// <summary>
        /// Comprueba si el número del documento pasado es válido
        /// </summary>
        /// <returns>true si el documento es correcto</returns>
        public static bool esNumeroValido(String numero)
        {
            DocumentoIdentidad dni = new DocumentoIdentidad(numero);
            return dni.EsCorrecto;
        }


        /// <summary>
        /// Devuelve el código de control del documento cuya parte sin control se pasa por parámetro, o null si hay error
        /// </summary>
        public static string getCodigoControl(string numero)
        {
            // Null input throws. The control character is guessed by adding a letter, then a
            // digit, only to find the type; the added character is not checked.
            numero = numero.ToUpper();

            // DNI/NIE/NIF con letra de control
            DocumentoIdentidad dni = new DocumentoIdentidad(numero + "A");
            if (dni.tipo == TiposDocumento.DESCONOCIDO)
                // CIF con control numérico
                dni = new DocumentoIdentidad(numero + "1");

            if (dni.tipo == TiposDocumento.DESCONOCIDO)
                return null;

            // Needs at least 8 characters, or Substring throws.
            string primero = numero[0].ToString();
            string sieteCentrales = numero.Substring(1, 7);
            switch (dni.tipo)
            {
                case TiposDocumento.DNI:
                    // For a DNI the first 8 characters go into int.Parse; longer input makes it
                    // throw.
                    numero = calculaLetraDNI(numero);
                    break;
                case TiposDocumento.NIE:
                    numero = calculaLetraDNI(convierteNIEaDNI(primero, sieteCentrales));
                    break;
                case TiposDocumento.CIF:
                case TiposDocumento.NIF_K:
                case TiposDocumento.NIF_L:
                case TiposDocumento.NIF_M:
                    numero = calculaControlCIF(primero, sieteCentrales);
                    break;
                default:
                    return null;
            }

            return numero;
        }


        /// <summary>
        /// Devuelve el documento completo a partir de su parte numérica, o el número recibido si no puede calcular el código
        /// </summary>
        public static string completaDocumento(string numero, out string mensaje)
        {
            mensaje = "";
            if (string.IsNullOrEmpty(numero))
            {
                mensaje = "El documento es vacío";
                return numero;
            }

            numero = numero.Trim().ToUpper();

            // si es un documento correcto lo devuelve.
            if (esNumeroValido(numero)) return numero;

            // si no, comprueba q tenga la longitud requerida, porq permitimos pasar la parte numérica para q lo calcule
            int longitud = LONGITUD - 1;
            // Only the first 8 characters are used and anything after them is thrown away.
            if (numero.Length < longitud)
            {
                mensaje = string.Format("Para calcular el NIF debe haber {0} caracteres", longitud);
                return numero;
            }

            // le añade el código de control al número de nif que hay que retornar
            numero = numero.Substring(0, longitud);
            // The hyphen is removed again by the constructor. If getCodigoControl returns null the
            // result ends in "-", and the message below reports it.
            numero = numero + "-" + getCodigoControl(numero);

            if (!esNumeroValido(numero))
                mensaje = "El número introducido no es correcto";

            return numero;
        }


        public static string obtenerNif(string cadena)
        {
            string mensaje = "";
            // Only input shorter than 9 characters is completed; longer input is returned as it
            // is.
            if (!string.IsNullOrEmpty(cadena) && cadena.Length < 9)
            {
                cadena = DocumentoIdentidad.completaDocumento(cadena, out mensaje);
            }
            return cadena;
        }
    }

}
