using static Modelo.Factorias.Servicios;
using Modelo.Entidades;
using System;

namespace Modelo.Conversores
{
    public static class Contabilidad
    {
        public static bool esIgualEuros(decimal? n1, decimal? n2)
        {
            return redondearEuros(n1) == redondearEuros(n2);
        }

        public static bool esMayorEuros(decimal? n1, decimal? n2)
        {
            return redondearEuros(n1) > redondearEuros(n2);
        }

        public static bool esMayorOIgualEuros(decimal? n1, decimal? n2)
        {
            return redondearEuros(n1) >= redondearEuros(n2);
        }

        /// <summary>
        /// AwayFromZero makes 2.345 round to 2.35, where the default banker's rounding would give
        /// 2.34. Null counts as 0.
        /// </summary>
        public static decimal redondearEuros(this decimal? n)
        {
            return Math.Round(n ?? 0, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal redondear(decimal? n)
        {
            // Default midpoint rounding is to even, so 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(n ?? 0, 0);
        }

        public static decimal redondear(double? n)
        {
            return Convert.ToDecimal( Math.Round(n ?? 0, 0));
        }

        public static decimal redondearEuros(double? n)
        {
            return Math.Round(Convert.ToDecimal(n ?? 0), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns null unless the trimmed CCC has exactly 20 characters. A null ccc throws, and
        /// non-digit characters make int.Parse throw.
        /// </summary>
        public static string calcularIban(string ccc)
        {
            ccc = ccc.Trim();
            if (ccc.Length != 20)
            {
                return null;
            }
            string[] cccP = new string[5];
            cccP[0] = ccc.Substring(0, 5);
            cccP[1] = ccc.Substring(5, 5);
            cccP[2] = ccc.Substring(10, 5);
            cccP[3] = ccc.Substring(15, 5);
            // "142800" is the country "ES" in letter-to-number form (E=14, S=28) followed by the
            // placeholder check digits 00, which the mod-97 check computation appends after the
            // account.
            cccP[4] = "142800";
            int mod = (int.Parse(cccP[0]) % 97);
            string sArrk2 = mod.ToString();

            for (int i = 0; i < cccP.Length - 1; i++)
            {
                // Mod 97 is computed in chunks: the previous remainder is prefixed to the next 5
                // digits, so the number never exceeds 96142800 and fits in an int.
                mod = (int.Parse(sArrk2 + cccP[i + 1]) % 97);
                sArrk2 = mod.ToString();
            }
            // The IBAN check digits are 98 minus the remainder, padded to two digits. For example,
            // remainder 93 gives "05".
            int k = 98 - int.Parse(sArrk2);
            string sk = k.ToString();
            //si sk solo tiene 1 digito se debe añadir un 0 delante
            if (sk.Length == 1)
                sk = "0" + sk;
            return "ES" + sk + ccc;
        }

        //Si no es IBAN, devolverá el antiguo CCC, en caso contrario un IBAN (ES+2+20) = 24
        public static string parsearAIban(string ccc, bool devolverAntiguoSierror)
        {
            string cccError = devolverAntiguoSierror ? ccc : null ;

            if (ccc == null || ccc == "")
                return cccError;

            ccc = ccc.Replace(" ", "");
            ccc = ccc.Replace("/", "");
            ccc = ccc.Replace("-", "");
            if (ccc.Length == 24)
            {
                return ccc;//Ya es iban
            }
            int primeros5digitos = -1;
            // Input whose first 5 characters are not a number is returned cleaned, even when
            // devolverAntiguoSierror is false.
            if (ccc.Length < 5 || !int.TryParse(ccc.Substring(0, 5), out primeros5digitos))
                return ccc;//Ya es iban o mal formado por null

            string iban = calcularIban(ccc);
            if (iban != null && iban.Length == 24)
                return iban;//Ya es iban

            return cccError;
        }

        /// <summary>
        /// Status order: empty input first, then the full IBAN check. After that, for 24-character
        /// input the country letters are checked; a bad CCC gives DigitoControl, and a good CCC
        /// gives IBANIncorrecto.
        /// </summary>
        public static EstadoIBAN ValidarIBAN(string IBAN)
        {
            string cuenta = "";
            if (IBAN != null && IBAN.Length > 0)
            {
                // Se eliminan los espacios en blanco de principio y fin de la cadena
                IBAN = IBAN.Trim();
            }
            // Se comprueba que el parámetro se haya rellenado
            if (IBAN == null || IBAN == "")
            {
                return EstadoIBAN.IBANVacio;
            }
            // Se comprueba la parte IBAN
            if (ComprobarCadenaIBAN(IBAN))
            {
                return EstadoIBAN.IBANCorrecto;
            }
            else
            {
                string pais = "";
                string digito = "";

                // Si es posible, se aparta tanto el país como el dígito de control y se deja en cadena 
                // únicamente el número de cuenta
                if (IBAN.Length == 24)
                {
                    pais = IBAN.Substring(0, 2);
                    if (!char.IsLetter(pais[0]) || !char.IsLetter(pais[1]))
                    {
                        return EstadoIBAN.CodigoPais;
                    }
                    digito = IBAN.Substring(2, 4);
                    cuenta = IBAN.Substring(4, 20);
                }

                // Si el parámetro ha llegado sin el país ni el dígito de control, entonces se verifica 
                // si es un país erróneo, o se trata de otro formato de cuenta que no es IBAN
                int iPais = 0;
                if (IBAN.Length == 20 && !int.TryParse(IBAN, out iPais))
                {
                    cuenta = IBAN;
                }
                // Si después de todo el IBAN posee 20 dígitos, entonces se comprueba sólo la cuenta
                // CCC, si ésta es correcta o no, ya que el dígito de control del IBAN es incorrecto.
                if (cuenta.Length == 20)
                {
                    if (!ValidarCCC(cuenta))
                    {
                        return EstadoIBAN.DigitoControl;
                    }
                    else
                    {
                        return EstadoIBAN.IBANIncorrecto;
                    }
                }
                else
                {
                    if (pais == "")
                    {
                        return EstadoIBAN.CuentaIncorrecta;
                    }
                    else
                    {
                        return EstadoIBAN.CuentaIncorrecta;
                    }
                }
            }
        } // fin de la función ValidarIBAN

        /// <summary>
        /// Country letters become 10..35 (A=10), and the first six digits, country plus check
        /// digits, move to the end. The IBAN is valid when that number mod 97 is 1.
        /// </summary>
        private static bool ComprobarCadenaIBAN(string IBAN)
        {
            // De entrada todo el IBAN se pasa a mayúscula y se eliminan los espacios de los extremos.
            IBAN = IBAN.ToUpper();
            IBAN = IBAN.Trim();
            IBAN = IBAN.Replace(" ", "");
            IBAN = IBAN.Replace("\\g", "");

            //El número máximo de caracteres de una cuenta de IBAN es de 34
            if (IBAN.Length > 34 || IBAN.Length < 6)
            {
                return false;
            }
            string codPais1 = IBAN.Substring(0, 1);
            string codPais2 = IBAN.Substring(1, 1);
            int codPais1AsInteger, codPais2AsInteger;
            //Convierte el código del país en valor numérico
            string alfabeto = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            codPais1AsInteger = alfabeto.IndexOf(codPais1) + 10;
            codPais2AsInteger = alfabeto.IndexOf(codPais2) + 10;

            string mid = codPais1AsInteger.ToString() + codPais2AsInteger.ToString() + IBAN.Substring(2, IBAN.Length - 2);
            //Mueve el código del país y dígito de control al final del nº de cuenta bancaria
            mid = mid.Substring(6, mid.Length - 6) + mid.Substring(0, 6);

            double midmod = CalcularModulo(mid);
            if (midmod == 1)
            {
                // Segundo el IBAN más el dígito de control basado en el rango
                // entre 02 y 98 cuando la división entre 97 posea residuo 1, entonces el IBAN pasa a comprobarse 
                // directamente con el CCC, pero si el IBAN es español, si ha pasado 
                // la validación del IBAN, entonces se comprueba el CCC
                if (IBAN.Substring(0, 2) == "ES")
                {
                    // Spanish IBANs must be 24 characters long and also pass the CCC check digits.
                    if (IBAN.Length == 24)
                    {
                        string cuenta = IBAN.Substring(4, 20);
                        return ValidarCCC(cuenta);
                    }
                    else return false;
                }
                else
                    return true;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The Substring calls run before the length check, so input shorter than 20 characters
        /// throws rather than returning false.
        /// </summary>
        private static bool ValidarCCC(string CCC)
        {
            CCC = CCC.Trim();
            string sCodEntidad = CCC.Substring(0, 4);
            string sCodOficina = CCC.Substring(4, 4);
            string sDigitosC = CCC.Substring(8, 2);
            string sNumCuenta = CCC.Substring(10, 10);
            bool Oka = true;
            // Weights are 2^i mod 11. For each check digit the result is 11 - (sum mod 11), with
            // 11 mapped to 0 and 10 mapped to 1.
            int[] iCoeficientes = { 1, 2, 4, 8, 5, 10, 9, 7, 3, 6 };
            int i;
            int Total;

            // Se comprueba que el CCC tenga 20 dígitos en la cadena
            Oka = CCC.Length == 20;
            // Se comprueba que el CCC posea todos sus dígitos numéricos.
            Oka &= Cadenas.esNumero(CCC);

            if (!Oka)
            {
                return false;
            }
            // Validación del dígito control de la cuenta corriente
            Total = 0;
            for (i = 0; i <= 9; i++)
                Total += int.Parse(sNumCuenta.Substring(i, 1)) * iCoeficientes[i];
            Total = 11 - (Total % 11);
            if (Total == 11) Total = 0;
            else if (Total == 10) Total = 1;

            // The second check digit covers the 10-digit account number.
            if (Total != int.Parse(sDigitosC.Substring(1, 1)))
            {
                return false;
            }
            // Validación del dígito control de la entidad ya oficina
            Total = 0;
            // The bank and branch codes are padded to 10 digits so the same weight table applies.
            // The two leading zeros add nothing to the sum.
            string sCentroEntOfi = "00" + sCodEntidad + sCodOficina;
            for (i = 0; i <= 9; i++)
                Total += int.Parse(sCentroEntOfi.Substring(i, 1)) * iCoeficientes[i];
            Total = 11 - (Total % 11);
            if (Total == 11) Total = 0;
            else if (Total == 10) Total = 1;

            if (Total != int.Parse(sDigitosC.Substring(0, 1)))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Returns the two check digits a 20-digit CCC should have, or "" for any other length. The
        /// weights match ValidarCCC, with the padding zeros omitted.
        /// </summary>
        public static string obtenerDigitoControlCorrecto(string instancia, int numEmpresa, string cuenta)
        {
            config empre = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            if (cuenta.Length == 20)
            {
                string centro_entidad_sucursal = cuenta.Substring(0, 8);
                string No_cuenta = cuenta.Substring(10, 10);
                int control_ent_sucursal = 11 - ((Convert.ToInt32(centro_entidad_sucursal[0].ToString()) * 4) + (Convert.ToInt32(centro_entidad_sucursal[1].ToString()) * 8) + (Convert.ToInt32(centro_entidad_sucursal[2].ToString()) * 5) + (Convert.ToInt32(centro_entidad_sucursal[3].ToString()) * 10) + (Convert.ToInt32(centro_entidad_sucursal[4].ToString()) * 9) + (Convert.ToInt32(centro_entidad_sucursal[5].ToString()) * 7) + (Convert.ToInt32(centro_entidad_sucursal[6].ToString()) * 3) + (Convert.ToInt32(centro_entidad_sucursal[7].ToString()) * 6)) % 11;

                string primer_digito_de_control = "";
                if (control_ent_sucursal == 10)
                    primer_digito_de_control = "1";
                else
                {
                    if (control_ent_sucursal == 11)
                        primer_digito_de_control = "0";
                    else
                        primer_digito_de_control = control_ent_sucursal.ToString();
                }

                int control_cuenta = 11 - ((Convert.ToInt32(No_cuenta[0].ToString())) + (Convert.ToInt32(No_cuenta[1].ToString()) * 2) + (Convert.ToInt32(No_cuenta[2].ToString()) * 4) + (Convert.ToInt32(No_cuenta[3].ToString()) * 8) + (Convert.ToInt32(No_cuenta[4].ToString()) * 5) + (Convert.ToInt32(No_cuenta[5].ToString()) * 10) + (Convert.ToInt32(No_cuenta[6].ToString()) * 9) + (Convert.ToInt32(No_cuenta[7].ToString()) * 7) + (Convert.ToInt32(No_cuenta[8].ToString()) * 3) + (Convert.ToInt32(No_cuenta[9].ToString()) * 6)) % 11;

                string segundo_digito_de_control = "";
                if (control_cuenta == 10)
                    segundo_digito_de_control = "1";
                else
                {
                    if (control_cuenta == 11)
                        segundo_digito_de_control = "0";
                    else
                        segundo_digito_de_control = control_cuenta.ToString();
                }
                string dc_conseguido = primer_digito_de_control + segundo_digito_de_control;
                return dc_conseguido;
            }
            else
                return "";
        }
        /// <summary>
        /// Reduces mod 97 digit by digit and cuts the running sum back whenever it exceeds 9
        /// digits, so the double keeps integer precision.
        /// </summary>
        private static double CalcularModulo(string IBAN)
        {
            double suma = 0;
            for (int i = 0; i < IBAN.Length; i++)
            {
                int x = (IBAN[i] >= 'A' && IBAN[i] <= 'Z') ? IBAN[i] - 'A' + 10 : int.Parse(IBAN.Substring(i, 1));
                suma = (x > 9 ? suma * 100 : suma * 10) + x;
                if (suma.ToString().Length > 9)
                {
                    suma %= 97;
                }
            }
            return (suma % 97);
        }

        // Calcula el CODIGO SWIFT/BIC conociendo el iban, o CCC de la cuenta bancaria.
        public static string calcularSwift(string instancia, string txt)
        {
            // The first 4 characters are looked up as the bank entity code. Input shorter than 4
            // characters throws.
            string cod = txt.Substring(0, 4);
            bicbancos banco = ServicioBicBancos.buscarBicBancoPorNrbe(instancia, cod) ?? new bicbancos();
            return banco.bicswift;
        }

        public enum EstadoIBAN
        {
            CodigoPais = 0,
            DigitoControl = 1,
            IBANIncorrecto = 2,
            CuentaIncorrecta = 3,
            IBANCorrecto = 4,
            IBANVacio = 5
        }
    }
}
