/*
 * Formats loosely typed cell values as text: seconds as hours and minutes, numbers with dot
 * grouping and comma decimals or as plain decimals, and dates, times and RTF as plain text. Most
 * methods catch conversion failures and fall back to zero or an empty string rather than throwing;
 * FormatoEntero has no such guard.
 */
using System;

namespace Modelo.Conversores
{
    public class Excel
    {
        public static string FormatoTiempo(object obj)
        {
            return FormatoTiempo(obj, false);
        }

        /// <summary>
        /// obj is a count of seconds, and a value that cannot be converted counts as 0. Hours are
        /// not capped at 24: 90061 gives "25:01:01", and -75 gives "-00:01".
        /// </summary>
        public static string FormatoTiempo(object obj, bool incluirSegundos)
        {
            int numero = 0;
            try { numero = Convert.ToInt32(obj); }
            catch { }

            if (numero == 0)
                return incluirSegundos ? "00:00:00" : "00:00";

            string textoSigno = "";
            if (numero < 0)
            {
                textoSigno = "-";
                numero = -numero;
            }
            int horas = numero / 3600;
            int minutos = (numero % 3600) / 60;
            int segundos = (numero % 3600) % 60;
            
            // Arguments 5 and 6 are always passed and are ignored when the format has no seconds
            // part.
            return string.Format("{0}{1}{2}:{3}{4}" + ( incluirSegundos ? ":{5}{6}" : ""), textoSigno, Cero(horas), horas, Cero(minutos), minutos, Cero(segundos), segundos);
        }

        /// <summary>
        /// Returns the padding prefix, not the padded number; a value of 100 or more prints in
        /// full.
        /// </summary>
        private static string Cero(int numero)
        {
            return numero < 10 ? "0" : "";
        }

        /// <summary>
        /// Rounds to two decimals and splits the text on ',', so the decimal part is found only
        /// when the current culture writes a comma. Integer digits are walked right to left with a
        /// "." before each group of three. The minus sign is skipped and added back at the end. For
        /// example, 1234567.891 gives "1.234.567,89", and 3 gives "3,00".
        /// </summary>
        public static string FormatoNumerico(object obj)
        {
            double numero = 0;
            try { numero = Convert.ToDouble(obj); }
            catch { }
            numero = Math.Round(numero, 2);
            string valor = "";
            string[] partes = numero.ToString().Split(',');
            string enteros = partes[0];
            int contador = 0;
            for (int i = enteros.Length - 1; i >= 0; i--)
            {
                if (!char.IsDigit(enteros[i]))
                    continue;
                if (contador == 3)
                {
                    valor = "." + valor;
                    contador = 1;
                }
                else
                    contador++;
                valor = enteros[i] + valor;
            }
            string decimales = "00";
            if (partes.Length > 1)
                decimales = partes[1].PadRight(2, '0');
            valor = valor + "," + decimales;
            if (numero < 0) valor = "-" + valor;
            return valor;
        }

        /// <summary>
        /// There is no try, so a value that Convert.ToInt32 cannot convert throws.
        /// </summary>
        public static string FormatoEntero(object obj)
        {
            int entero = Convert.ToInt32(obj);
            return entero.ToString();
        }

        public static string FormatoDecimal(object obj)
        {
            double numero = 0;
            try { numero = Convert.ToDouble(obj); }
             catch { }
            numero = Math.Round(numero, 2);
            string valor = numero.ToString();
            return valor;
        }

        public static string FormatoNumero(object obj)
        {
            double numero = 0;
            try { numero = Convert.ToDouble(obj); }
            catch { }
            numero = Math.Round(numero, 2);
            string valor = numero.ToString();
            // Default ToString adds no group separators, so this touches only a comma decimal
            // separator and turns it into a dot.
            valor = valor.Replace(',','.');
            return valor;
        }

        public static string FormatoFecha(object obj)
        {
            try
            {
                DateTime fecha = new DateTime();
                // A null obj throws inside the try and gives "", and so does DateTime.MinValue.
                if (DateTime.TryParse(obj.ToString(), out fecha) && !fecha.Equals(DateTime.MinValue))
                    return fecha.ToShortDateString();
            }
            catch { }
            return "";
        }

        public static string FormatoHora(object obj)
        {
            try
            {
                DateTime fecha = new DateTime();
                if (DateTime.TryParse(obj.ToString(), out fecha) && !fecha.Equals(DateTime.MinValue))
                    return fecha.ToString("HH:mm");
            }
            catch { }
            return "";
        }

        public static string FormatoRTF(object obj)
        {
            string valor;
            try
            {
                // Any failure in the conversion, a null obj included, yields "".
                valor = RtfToText.convertirRtfToText(obj.ToString());
            }
            catch
            {
                valor = "";
            }
            return valor;
        }
    }
}
