/*
 * Builds fixed-width text records for the AEAT forms 130 and 347 from a modelosEAT entity.
 * EnviarADisco130 and EnviarADisco347 concatenate fields in a set order. They use RellenarEspacios
 * for text, RellenarCerosSinDecimales for whole numbers and RellenarCeros for amounts with implied
 * decimals. Amounts are written as absolute values, with a separate sign character from
 * ObtenerSigno where a field is signed. The helpers keep no state, and the overflow messages they
 * return through out parameters are not passed back by the builders.
 */
using Modelo;
using System;

namespace Comun.ModelosAEAT.Auxiliar
{
    public static class AuxiliarMod
    {
        /// <summary>
        /// Pads with spaces to exactly iLong characters. When bDerecha is true the spaces are
        /// appended, so the text sits on the left; when false they are prepended. Text longer than
        /// iLong is cut to its first iLong characters. For example, "ab", 4, true gives "ab  ", and
        /// "abcdef", 4 gives "abcd". Null is treated as empty, so a null field becomes iLong
        /// spaces.
        /// </summary>
        public static string RellenarEspacios(string sTexto,int iLong, bool bDerecha)
        {
            sTexto = sTexto ?? "";
            if (iLong >= sTexto.Length)
            {
                if (bDerecha) while (sTexto.Length < iLong) { sTexto = sTexto + " "; }
                else while (sTexto.Length < iLong) { sTexto = " " + sTexto; }
            }
            else
                sTexto = sTexto.Substring(0, iLong);
            return sTexto;
        }

        /// <summary>
        /// Pads the same way but with '0'. Text longer than iLong is not truncated: the result is
        /// an empty string and mensaje holds the overflow text. On success mensaje is empty.
        /// </summary>
        public static string RellenarCerosSinDecimales(string sTexto, int iLong, bool bDerecha,out string mensaje)
        {
            mensaje = ""; 
            sTexto = sTexto ?? "";
            if (iLong >= sTexto.Length)
            {
                if (bDerecha) while (sTexto.Length < iLong) { sTexto = sTexto + "0"; }
                else while (sTexto.Length < iLong) { sTexto = "0" + sTexto; }
            }
            else {
                sTexto = "";
                mensaje = "La cantidad a rellenar es mayor que el espacio disponible.";
            }

            return sTexto;
        }

        /// <summary>
        /// Turns a decimal text into plain digits with idecimales implied decimal places, then
        /// zero-pads it to iLong. Only ',' is recognised as the decimal separator.
        /// </summary>
        public static string RellenarCeros(string sTexto, int iLong, bool bDerecha, out string mensaje, int idecimales = 2)
        {
            mensaje = "";
            sTexto = sTexto ?? "";
            string stexto2 = "";


            if (sTexto.IndexOf(",") > -1 )
            {
                int posicioncoma=sTexto.IndexOf(",");
                // Pads the fraction up to idecimales digits. For example, "12,5" has its comma at
                // index 2 and needs length 5, so it becomes "12,50". A longer fraction is kept as
                // it is, not rounded.
                while (sTexto.Length < posicioncoma + idecimales + 1) { sTexto = sTexto + "0"; }
                for (int i = 0; i <= sTexto.Length - 1; i++)
                {
                    // Copies every character except the comma, so "12,50" becomes "1250".
                    if (sTexto[i] != ',') stexto2 = stexto2 + (sTexto[i]);
                    }
            }
            else {
                // With no comma the value is treated as whole, so idecimales zeros are appended.
                // For example, "300" becomes "30000" with two decimals.
                for (int i = 1; i <= idecimales; i++)
                {
                    sTexto = sTexto + "0";
                }
                stexto2 =sTexto; }

            // Left padding turns "1250" at width 17 into "00000000000001250". Unlike
            // RellenarCerosSinDecimales, an overlong value is returned whole and only mensaje is
            // set.
            if (iLong >= stexto2.Length)
            {
                if (bDerecha) while (stexto2.Length < iLong) { stexto2 = stexto2 + "0"; }
                else while (stexto2.Length < iLong) { stexto2 = "0" + stexto2; }
            }
            else mensaje = "La cantidad a rellenar es mayor que el espacio disponible.";
            
            return stexto2;
        }

        /// <summary>
        /// Returns "N" for a negative amount and "0" otherwise, including zero. Callers write it as
        /// a one-character field before a 16-digit magnitude, so a signed amount takes 17
        /// characters, like an unsigned one.
        /// </summary>
        public static string ObtenerSigno(decimal fimporte) {
            string stexto = "0";
            if (fimporte < 0) stexto = "N";
            return stexto;
        }

        /// <summary>
        /// Maps 1 to 12 to the Spanish month name. Any other number yields an empty string.
        /// </summary>
        public static string ObtenerMes(int inummes)
        {
            string stexto = "";
            switch (inummes)
            {
                case 1: stexto = "Enero";
                    break;
                case 2: stexto = "Febrero";
                    break;
                case 3: stexto = "Marzo";
                    break;
                case 4: stexto = "Abril";
                    break;
                case 5: stexto = "Mayo";
                    break;
                case 6: stexto = "Junio";
                    break;
                case 7: stexto = "Julio";
                    break;
                case 8: stexto = "Agosto";
                    break;
                case 9: stexto = "Septiembre";
                    break;
                case 10: stexto = "Octubre";
                    break;
                case 11:
                    stexto = "Noviembre";
                    break;
                case 12:
                    stexto = "Diciembre";
                    break;

            }

            return stexto;
        }

        public static string QuitarGuionNif(string texto) {
           
            // Removes every hyphen. A null texto throws, so callers coalesce to "" first.
            return texto.Replace("-","");
        }

        public static string QuitarSimbolo(string texto)
        {
            
            return texto;
        }


        /// <summary>
        /// Genera el texto de la declaración del modelo 130, con la estructura indicada en la AEAT
        /// </summary>
        public static string EnviarADisco130(Modelo.Entidades.Generic.UsuX.modelosEAT modEAT)
        {
            string stexto = " ";
            // This is the complementary-declaration flag: "X" when bcomplementario is 1, otherwise
            // a blank.
            if (modEAT.bcomplementario == 1) stexto = "X";
            

            string mensaje;
            // Builds the record in field order. It starts with an opening tag carrying ejercicio
            // and periodo, then an AUX block of 300 blanks (70+4+4+9+213), then the taxpayer's
            // NIF, name and surname. The amounts follow, each passed through Math.Abs before
            // RellenarCeros, with signed results preceded by their ObtenerSigno character. It ends
            // with the complementary flag, justificante, IBAN, blank filler and a closing tag that
            // repeats ejercicio and periodo.
            string stexto1= "<T1300" + RellenarEspacios(modEAT.ejercicio.ToString(), 4, true) +
                    RellenarEspacios(modEAT.periodo.ToString(), 2, true) +
                    "0000" +
                    "><AUX>" + RellenarEspacios("", 70, true) +
                    RellenarEspacios("", 4, true) +
                    RellenarEspacios("", 4, true) +
                    RellenarEspacios("", 9, true) +
                    RellenarEspacios("", 213, true) +
                    "</AUX><T13001000> " + RellenarEspacios((modEAT.tipodeclaracion ?? ""), 1, true) +
                    RellenarEspacios((modEAT.nif ?? "").ToUpper(), 9, true) +
                    RellenarEspacios((modEAT.razonsocial ?? "").ToUpper(), 60, true) +
                    RellenarEspacios((modEAT.nombre ?? "").ToUpper(), 20, true) +
                    RellenarCerosSinDecimales(((modEAT.ejercicio ?? 0).ToString()), 4, false, out mensaje) +
                    RellenarEspacios((modEAT.periodo ?? "").ToString(), 2, true) +
                    RellenarCeros(Math.Abs((modEAT.ingresosI ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.gastosI ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarEspacios(ObtenerSigno(modEAT.RENDIMIENTONETOI).ToString(), 1, true) +
                    RellenarCeros(Math.Abs(modEAT.RENDIMIENTONETOI).ToString(), 16, false, out mensaje) +
                    RellenarCeros(Math.Abs(modEAT.PORRENDIMIENTONETOI).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.c7menosc16ant ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.retencionI ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarEspacios(ObtenerSigno(modEAT.RESULTADOI).ToString(), 1, true) +
                    RellenarCeros(Math.Abs(modEAT.RESULTADOI).ToString(), 16, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.ingresosII ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs(modEAT.PORINGRESOSII).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.retencionII ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarEspacios(ObtenerSigno(modEAT.RESULTADOII).ToString(), 1, true) +
                    RellenarCeros(Math.Abs(modEAT.RESULTADOII).ToString(), 16, false, out mensaje) +
                    RellenarCeros(Math.Abs(modEAT.RESULTADOIMASRESULTADOII).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.minoracion ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarEspacios(ObtenerSigno(modEAT.C12MENOSC13).ToString(), 1, true) +
                    RellenarCeros(Math.Abs(modEAT.C12MENOSC13).ToString(), 16, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.rdoAnteriorNeg ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.c16 ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarEspacios(ObtenerSigno(modEAT.C14MENOSC15MENOSC16).ToString(), 1, true) +
                    RellenarCeros(Math.Abs(modEAT.C14MENOSC15MENOSC16).ToString(), 16, false, out mensaje) +
                    RellenarCeros(Math.Abs((modEAT.rdoanterior ?? 0)).ToString(), 17, false, out mensaje) +
                    RellenarEspacios(ObtenerSigno(modEAT.RESULTADO).ToString(), 1, true) +
                    RellenarCeros(Math.Abs(modEAT.RESULTADO).ToString(), 16, false, out mensaje) +
                    RellenarEspacios(stexto, 1, true) +
                    RellenarEspacios((modEAT.numjustificante ?? ""), 13, true) +
                    RellenarEspacios((modEAT.IBAN ?? ""), 34, true) +
                    RellenarEspacios("", 96, true) +
                    RellenarEspacios("", 13, true) +
                    "</T13001000></T1300" + RellenarEspacios((modEAT.ejercicio ?? 0).ToString(), 4, true) +
                    RellenarEspacios((modEAT.periodo ?? ""), 2, true) + "0000>";

            return stexto1;
        }

        /// <summary>
        /// EnviarADisco347
        /// </summary>
        public static string EnviarADisco347(Modelo.Entidades.Generic.UsuX.modelosEAT modEAT)
        {



            // For a natural person (bpfisica 1) the declarant name is razonsocial, a space and
            // nombre; otherwise it is razonsocial alone.
            string stextar = modEAT.razonsocial;
            if (modEAT.bpfisica == 1) stextar = modEAT.razonsocial + " " + modEAT.nombre;

            string stexto = "";
            string sresul;
            // Header fields, in order: "1347", then ejercicio zero-padded on the left to 4, the
            // uppercased NIF without hyphens in 9, the name in 40, soporte in 1, the telephone
            // with spaces removed in 9, and the contact in 40. That gives 107 characters when
            // every value fits. The phone is zero-filled on the right, and if it is longer than 9
            // the field comes back empty, with the message left in stexto.
            sresul = "1347" + RellenarCerosSinDecimales((modEAT.ejercicio ?? 0).ToString(), 4, false, out stexto) +
                    RellenarEspacios(QuitarSimbolo(QuitarGuionNif((modEAT.nif ?? "").ToUpper())), 9, true) +
                    RellenarEspacios(QuitarSimbolo((stextar ?? "").ToUpper()), 40, true) +
                    RellenarEspacios(QuitarSimbolo((modEAT.soporte ?? "").ToUpper()), 1, true) +
                    RellenarCerosSinDecimales(Modelo.Conversores.Cadenas.truncarReverse((modEAT.telefonocontacto ?? "").Replace(" ", ""), 9), 9, true, out stexto) +
                    RellenarEspacios(QuitarSimbolo((modEAT.contacto ?? "").ToUpper()), 40, true);
                

            return sresul;

        }
    }
}
