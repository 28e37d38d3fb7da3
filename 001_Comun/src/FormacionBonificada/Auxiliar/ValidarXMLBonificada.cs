/*
 * Validates and converts text fields into the values and codes used for subsidised-training
 * ("formación bonificada") records, and builds Spanish error messages for any field that fails.
 * Each validator takes the raw string and a field name and always returns a value. It reports
 * problems through an out parameter that starts as "" and usually ends with Environment.NewLine,
 * so callers can append messages from many fields into one report. Other helpers map modality,
 * study level, month, sex and yes/no text to codes. Two helpers read the weekday flags of an
 * expedien to build a day-letter string or the list of course dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo;
using Modelo.Entidades;
using Modelo.Conversores;

namespace Comun.FormacionBonificada.Auxiliar
{
    public static class ValidarXMLBonificada
    {
        #region Constantes
        /// <summary>
        /// Modality names are matched exactly and case-sensitively by obtenerModalidad, so
        /// TELEFORMACION only matches with the accented "ó".
        /// </summary>
        public const string PRESENCIAL = "Presencial";
        public const string DISTANCIA = "Distancia";
        public const string MIXTA = "Mixta";
        public const string TELEFORMACION = "Teleformación";
        #endregion

        #region Métodos privados

        /// <summary>
        /// Uses int.TryParse, so a leading sign or surrounding whitespace is accepted. A digit
        /// string whose value is outside the int range, such as 11 digits, is rejected. With
        /// bsolopositivo, negative values are rejected but zero is accepted.
        /// </summary>
        private static bool esNumero(string num, bool bsolopositivo)
        {
            int result;
            if (int.TryParse(num, out result))
            {
                if (bsolopositivo && result < 0)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        #endregion

        #region Métodos secreto: NO CAMBIAR NUNCA
        /// <summary>
        /// Null is treated as "". With bcollapse, every space is removed before checking. The
        /// length check runs first, and the digit check only runs if the length fits. The returned
        /// string is the space-stripped text even when error is set.
        /// </summary>
        public static string t_cadenaX_SoloNumeros(string svalor, string scampo, int minlength, int maxlength, bool bcollapse, bool bsolopositivo, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            string t = svalor;
            if (bcollapse)
                t = svalor.Replace(" ", "");
            if (t.Length < minlength || t.Length > maxlength)
                error = "La longitud del campo " + scampo + "  debe ser mayor o igual que " + minlength.ToString() + "  y menor o igual que " + maxlength.ToString() + " caracteres" + Environment.NewLine;
            else
            {
                if (!esNumero(t,bsolopositivo))
                    error = "El campo " + scampo + "  debe contener dígitos entre [0..9]" + Environment.NewLine;
            }

            return t;
        }

        /// <summary>
        /// An empty value is an error only when bvacio is false. Otherwise "" is returned with no
        /// length check, so minlength does not apply to empty input.
        /// </summary>
        public static string t_cadenaX(string svalor, string scampo, int minlength, int maxlength, bool bcollapse, bool bvacio, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            string cadena = svalor;
            if (svalor == "" && !bvacio)
                error = "El campo " + scampo + " no puede estar vacio" + Environment.NewLine;
            else
            {
                if (svalor != "")
                {
                    if (bcollapse)
                    {
                        string s = svalor.Trim();
                        // Trims the ends, then replaces "  " with " " in a single pass. For
                        // example, four inner spaces become two, not one. The length check below
                        // measures this collapsed text.
                        cadena = s.Replace("  ", " ");
                    }
                    if (cadena.Length < minlength || cadena.Length > maxlength)
                        error = "La longitud del campo " + scampo + "  debe ser mayor o igual que " + minlength.ToString() + "  y menor o igual que " + maxlength.ToString() + " caracteres" + Environment.NewLine;
                }
            }
            return cadena;
        }

        /// <summary>
        /// All spaces are removed first. The result must then be 1 to 6 characters with '-' at
        /// index 3, and the parts before and after the dash must each parse as non-negative ints.
        /// "456-89" passes. "45-678" fails because index 3 is '6', and "123-" fails because the
        /// second part is empty.
        /// </summary>
        public static string t_cadena6(string svalor, string scampo, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            string cadena = svalor.Replace(" ", "");
            if (cadena.Length < 1 || cadena.Length > 6)
                error = "La longitud del campo " + scampo + "  debe ser mayor que 0  y menor o igual que 6 caracteres" + Environment.NewLine;
            else
            {
                if (cadena.Length > 3 && cadena[3] == '-')
                {
                    string[] partes = cadena.ToString().Split('-');
                    string parte1 = partes[0];
                    string parte2 = partes[1];
                    if (!esNumero(parte1, true) || !esNumero(parte2, true))
                        error = "El campo " + scampo + "  debe tener el siguiente formato: 3 caracteres numéricos - 2 caracteres numéricos. Por ejemplo 456-89" + Environment.NewLine;
                }
                else
                    error = "El campo " + scampo + "  debe tener el siguiente formato: 3 caracteres numéricos - 2 caracteres numéricos. Por ejemplo 456-89" + Environment.NewLine;

            }
            return cadena;
        }

        /// <summary>
        /// Returns 0 whenever error is set, so callers must check error rather than the value. A
        /// result equal to imin is accepted.
        /// </summary>
        public static decimal t_decimal(string svalor, string scampo, int imin, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            decimal res = 0;
            string valor = svalor;
            decimal dvalor = 0;
            if (valor.Length < 1)
                error = "El campo " + scampo + "  no puede estar vacio" + Environment.NewLine;
            else
            {
                // Dots are turned into commas before decimal.TryParse, which uses the current
                // culture. A value like "12.5" therefore parses as 12.5 only where the culture's
                // decimal separator is a comma.
                valor = valor.Replace(".", ",");
                if (!decimal.TryParse(valor, out res))
                    error = "El campo " + scampo + "  no tiene un valor decimal válido" + Environment.NewLine;
                else
                {
                    if (res < imin)
                        error = "El campo " + scampo + "  debe tener un valor mayor que " + imin.ToString() + Environment.NewLine;
                    else
                        dvalor = res;
                }
            }
            return dvalor;
        }

        /// <summary>
        /// The value must be exactly maxlength characters, each passing char.IsNumber. Empty or
        /// null input is an error. The input is returned unchanged.
        /// </summary>
        public static string t_niss(string svalor, string scampo, int maxlength, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            if (svalor != "")
            {
                if (svalor.Length != maxlength)
                    error = "La longitud del campo " + scampo + "  debe ser " + maxlength.ToString() + " caracteres" + Environment.NewLine;
                else
                if (svalor.Any(x => !char.IsNumber(x)))
                    error = "El campo " + scampo + "  debe contener valores entre [0..9]" + Environment.NewLine;
            }
            else
                error = "El campo " + scampo + "  no puede estar vacio " + Environment.NewLine;

            return svalor;
        }

        /// <summary>
        /// Same checks as t_niss, but with a length range from minlength to maxlength inclusive
        /// instead of an exact length.
        /// </summary>
        public static string t_ctacotiz(string svalor, string scampo, int minlength, int maxlength, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            if (svalor != "")
            {
                if (svalor.Length < minlength || svalor.Length > maxlength)
                    error = "La longitud del campo " + scampo + " debe ser mayor o igual que " + minlength.ToString() + "  y menor o igual que " + maxlength.ToString() + " caracteres" + Environment.NewLine;
                else
                if (svalor.Any(x => !char.IsNumber(x)))
                    error = "El campo " + scampo + "  debe contener valores entre [0..9]" + Environment.NewLine;
            }
            else
                error = "El campo " + scampo + "  no puede estar vacio " + Environment.NewLine;

            return svalor;

        }

        /// <summary>
        /// Classification is delegated to DocumentoIdentidad. An empty document is an error only
        /// when bvacio is false. Any other result whose EsCorrecto is false produces the long
        /// NIF/CIF format message. The input is returned unchanged.
        /// </summary>
        public static string t_cif_nif(string svalor, string scampo, bool bvacio, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            string cadena = svalor;
            DocumentoIdentidad documento = new DocumentoIdentidad(svalor);
            if (documento.tipo == DocumentoIdentidad.TiposDocumento.Vacio && !bvacio)
                error = "El campo " + scampo + "  no puede estar vacio " + Environment.NewLine;
            else if (!documento.EsCorrecto)
            {
                error = "El campo " + scampo + "  debe tener el siguiente formato: " + Environment.NewLine +
                        "    Para ser NIF: " + Environment.NewLine +
                        "    - El primer caracter debe ser numérico o las letras X, Y, Z, K, L o M " + Environment.NewLine +
                        "    - Del segundo al octavo caracter deben ser numéricos " + Environment.NewLine +
                        "    - El noveno caracter debe ser una letra " + Environment.NewLine +
                        "    Para ser CIF: " + Environment.NewLine +
                        "    - El primer caracter debe contener alguna de las letras AaBbCcDdEeFfGgHhKkLlMmNnPpQqSsJjUuVvWwRr " + Environment.NewLine +
                        "    - Del segundo al octavo caracter deben ser numéricos " + Environment.NewLine +
                        "    - El noveno caracter debe ser uno de estos caracteres AaBbCcDdEeFfGgHhIiJj0123456789 " + Environment.NewLine;
            }

            return cadena;
        }

        /// <summary>
        /// Returns -1 with an error for empty input. Otherwise it maps the detected document type
        /// to a numeric code, and any type other than DNI, NIE or CIF falls back to the same code
        /// as DNI.
        /// </summary>
        public static int ObtenerTipoDocumento(string valor, string nomCampo, out string error)
        {
            error = "";
            DocumentoIdentidad documento = new DocumentoIdentidad(valor ?? "");
            if (documento.tipo == DocumentoIdentidad.TiposDocumento.Vacio)
            {
                error = string.Format("El campo {0} no puede estar vacio {1}", nomCampo, Environment.NewLine);
                return -1;
            }
            else
            {
                switch (documento.tipo)
                {
                    case DocumentoIdentidad.TiposDocumento.DNI: return 10;
                    case DocumentoIdentidad.TiposDocumento.NIE: return 60;
                    case DocumentoIdentidad.TiposDocumento.CIF: return 90;
                    default: return 10;
                }
            }
        }
        #endregion

        #region Métodos para todos los laborales
        /// <summary>
        /// Distancia still returns its code but also sets an error, so the caller gets both. Null
        /// or any unrecognised text returns 0 with the "empty" message.
        /// </summary>
        public static int obtenerModalidad(string modalidad, out string error)
        {
            error = "";
            switch (modalidad)
            {
                case PRESENCIAL: return 7;
                case DISTANCIA: error = "No se pueden comunicar acciones formativas que incluyan modalidad distancia" + Environment.NewLine; return 8;
                case MIXTA: return 9;
                case TELEFORMACION: return 10;
                default: error = "El campo modalidad no puede quedar vacio" + Environment.NewLine; return 0;
            }
        }

        /// <summary>
        /// Only the exact text "Superior" yields "1". Any other non-empty value, including null
        /// (which is not equal to ""), yields "0". Only "" sets the error and returns "".
        /// </summary>
        public static string obtenerNivelFormacion(string nivel, out string error)
        {
            error = "";
            if (nivel != "")
            {
                if (nivel == "Superior") return "1"; else return "0";
            }
            else
            {
                error = "El campo nivelFormacion de la pestaña formación bonificada del curso predefinido no puede quedar vacio" + Environment.NewLine;
                return "";
            }
        }

        /// <summary>
        /// Only checks modality codes 9 and 10, and only when there are presencial hours. With
        /// horasPre at 0, no error is ever set. The percentage is presencial hours over the total,
        /// rounded to 2 decimals. Example: 20 presencial and 80 tele-training hours give 20.00,
        /// which fails for code 9 (must be above 20) and passes for code 10 (must be 20 or less).
        /// </summary>
        public static void esPorcentajeHoras(int itipoMod, int horasPre, int horasTe, out string error)
        {
            error = "";
            int total = horasPre + horasTe;
            if (total > 0 && horasPre > 0)
            {
                decimal porcentaje = ((100 * horasPre) / (decimal)(total));
                porcentaje = Decimal.Round(porcentaje, 2);
                switch (itipoMod)
                {
                    case 9:
                        if (porcentaje <= 20)
                            error = "En modalidad mixta, la parte presencial deberá ser superior al 20 por ciento del total de horas de la acción" + Environment.NewLine;
                        break;
                    case 10:
                        if (porcentaje > 20)
                            error = "En modalidad teleformación, la parte presencial deberá ser igual o inferior al 20 por ciento de la duración total de la acción formativa" + Environment.NewLine;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the day string in Monday-to-Sunday order using the letters L M X J V S D, for
        /// example "LXV" for Monday, Wednesday and Friday. Only flags equal to 1 count, and null is
        /// treated as unselected. The presencial or distancia flag set is chosen by bespresencial.
        /// The error message here has no trailing newline.
        /// </summary>
        public static string obtenerDias(expedien expediente, bool bespresencial, string scampo, out string error)
        {
            string dias = "";
            if (bespresencial)
            {
                if (expediente.blunpresencial != null && expediente.blunpresencial == 1)
                    dias = "L";
                if (expediente.bmarpresencial != null && expediente.bmarpresencial == 1)
                    dias += "M";
                if (expediente.bmierpresencial != null && expediente.bmierpresencial == 1)
                    dias += "X";
                if (expediente.bjuepresencial != null && expediente.bjuepresencial == 1)
                    dias += "J";
                if (expediente.bviepresencial != null && expediente.bviepresencial == 1)
                    dias += "V";
                if (expediente.bsabpresencial != null && expediente.bsabpresencial == 1)
                    dias += "S";
                if (expediente.bdompresencial != null && expediente.bdompresencial == 1)
                    dias += "D";
            }
            else
            {
                if (expediente.blundistancia != null && expediente.blundistancia == 1)
                    dias = "L";
                if (expediente.bmardistancia != null && expediente.bmardistancia == 1)
                    dias += "M";
                if (expediente.bmierdistancia != null && expediente.bmierdistancia == 1)
                    dias += "X";
                if (expediente.bjuedistancia != null && expediente.bjuedistancia == 1)
                    dias += "J";
                if (expediente.bviedistancia != null && expediente.bviedistancia == 1)
                    dias += "V";
                if (expediente.bsabdistancia != null && expediente.bsabdistancia == 1)
                    dias += "S";
                if (expediente.bdomdistancia != null && expediente.bdomdistancia == 1)
                    dias += "D";
            }

            error = dias == "" ? "El campo " + scampo + "  no puede estar vacio" : "";
            return dias;
        }

        /// <summary>
        /// Walks every date from start to end inclusive and keeps those whose weekday is selected
        /// in diasSemanaSeleccionados. If the start is after the end, or no day is selected, the
        /// list is empty. Each date keeps the time of day of dfechaIniCurso, and the loop compares
        /// full DateTime values including time.
        /// </summary>
        public static List<DateTime> crearCalendario(expedien expediente, DateTime dfechaIniCurso, DateTime dfechaFinCurso, bool bEsPresencial)
        {
            List<DayOfWeek> diasSeleccionados = diasSemanaSeleccionados(expediente, bEsPresencial);

            List<DateTime> calendario = new List<DateTime>();
            for (DateTime fechaActual = dfechaIniCurso; fechaActual <= dfechaFinCurso; fechaActual = fechaActual.AddDays(1))
            {
                DayOfWeek numDiaSemana = fechaActual.DayOfWeek;
                if (diasSeleccionados.Contains(numDiaSemana))
                    calendario.Add(fechaActual);
            }

            return calendario;
        }

        /// <summary>
        /// Reads the same flags as obtenerDias, in the same order, but returns DayOfWeek values so
        /// crearCalendario can match them against each date.
        /// </summary>
        private static List<DayOfWeek> diasSemanaSeleccionados(expedien expediente, bool bespresencial)
        {
            List<DayOfWeek> listaDias = new List<DayOfWeek>();

            if (bespresencial)
            {
                if (expediente.blunpresencial != null && expediente.blunpresencial == 1)
                    listaDias.Add(DayOfWeek.Monday);
                if (expediente.bmarpresencial != null && expediente.bmarpresencial == 1)
                    listaDias.Add(DayOfWeek.Tuesday);
                if (expediente.bmierpresencial != null && expediente.bmierpresencial == 1)
                    listaDias.Add(DayOfWeek.Wednesday);
                if (expediente.bjuepresencial != null && expediente.bjuepresencial == 1)
                    listaDias.Add(DayOfWeek.Thursday);
                if (expediente.bviepresencial != null && expediente.bviepresencial == 1)
                    listaDias.Add(DayOfWeek.Friday);
                if (expediente.bsabpresencial != null && expediente.bsabpresencial == 1)
                    listaDias.Add(DayOfWeek.Saturday);
                if (expediente.bdompresencial != null && expediente.bdompresencial == 1)
                    listaDias.Add(DayOfWeek.Sunday);
            }
            else
            {
                if (expediente.blundistancia != null && expediente.blundistancia == 1)
                    listaDias.Add(DayOfWeek.Monday);
                if (expediente.bmardistancia != null && expediente.bmardistancia == 1)
                    listaDias.Add(DayOfWeek.Tuesday);
                if (expediente.bmierdistancia != null && expediente.bmierdistancia == 1)
                    listaDias.Add(DayOfWeek.Wednesday);
                if (expediente.bjuedistancia != null && expediente.bjuedistancia == 1)
                    listaDias.Add(DayOfWeek.Thursday);
                if (expediente.bviedistancia != null && expediente.bviedistancia == 1)
                    listaDias.Add(DayOfWeek.Friday);
                if (expediente.bsabdistancia != null && expediente.bsabdistancia == 1)
                    listaDias.Add(DayOfWeek.Saturday);
                if (expediente.bdomdistancia != null && expediente.bdomdistancia == 1)
                    listaDias.Add(DayOfWeek.Sunday);
            }
            return listaDias;
        }

        /// <summary>
        /// When configuracion.ComasNombres is not 0 and a comma appears after position 0, the text
        /// is taken as "surnames, name" and reordered to "name surnames". For example, "García
        /// López, Ana" becomes "Ana García López". The words are then split on single spaces, so
        /// repeated spaces create empty entries that change the word count.
        /// </summary>
        public static nombreSeparado obtenerNombreSeparado(Modelo.Entidades.config configuracion, string nombreCompleto)
        {
            string apellido2 = "";
            string apellido1 = "";
            string nombre = "";
            if (configuracion.ComasNombres != 0)
            {
                // Only the first two comma parts are used, and any text after a second comma is
                // dropped.
                int pos = nombreCompleto.IndexOf(',');
                if (pos > 0)
                {
                    string[] partes = nombreCompleto.Split(',');
                    string part1 = partes[0].Trim();
                    string part2 = partes[1].Trim();

                    nombreCompleto = part2 + " " + part1;
                }
            }

            string[] nombreArray = nombreCompleto.Split(' ');
            switch (nombreArray.Length)
            {
                // With four words, the first two form a compound given name. For example, "Ana
                // María García López" gives nombre "Ana María", apellido1 "García" and apellido2
                // "López".
                case 4:
                    apellido2 = nombreArray[3].Trim();
                    apellido1 = nombreArray[2].Trim();
                    nombre = nombreArray[0].Trim() + " " + nombreArray[1].Trim();
                    break;
                case 3:
                    apellido2 = nombreArray[2].Trim();
                    apellido1 = nombreArray[1].Trim();
                    nombre = nombreArray[0].Trim();
                    break;
                case 2:
                    apellido1 = nombreArray[1].Trim();
                    nombre = nombreArray[0].Trim();
                    break;
                case 1:
                    nombre = nombreArray[0].Trim();
                    break;
                // More than four words cannot be split reliably, so the whole string goes into
                // nombre and both surnames stay "".
                default:
                    nombre = nombreCompleto;
                    break;
            }

            nombreSeparado separado = new nombreSeparado(nombre, apellido1, apellido2);
            return separado;
        }

        /// <summary>
        /// Result of obtenerNombreSeparado. Fields that the split could not fill are "" rather than
        /// null.
        /// </summary>
        public struct nombreSeparado
        {
            public string nombre;
            public string apellido1;
            public string apellido2;

            public nombreSeparado(string nombre, string apellido1, string apellido2)
            {
                this.nombre = nombre;
                this.apellido1 = apellido1;
                this.apellido2 = apellido2;
            }
        }
        #endregion

        #region Métodos laborales sin teleformación


        /// <summary>
        /// Case-insensitive: "hombre" maps to Hombre, and any other non-empty text maps to Mujer.
        /// Null or "" returns Ninguno with an error.
        /// </summary>
        public static t_sexo obtenerSexoFinCurso(string svalor, string scampo, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            if (svalor != "")
                return (svalor.ToLower() == "hombre") ? t_sexo.Hombre : t_sexo.Mujer;
            else
            {
                error = "El campo " + scampo + "  no puede estar vacio" + Environment.NewLine;
                return t_sexo.Ninguno;
            }
        }

        /// <summary>
        /// Only "si" in any letter case gives true. Null, "", "no" and also the accented "sí" all
        /// give false.
        /// </summary>
        public static bool pasarsinoaverdaderofalso(string svalor)
        {
            svalor = svalor ?? "";

            bool res = false;
            if (svalor != "")
                res = (svalor.ToLower() == "si") ? true : false;
            else
                res = false;

            return res;
        }

        public static int obtenerCodigoFinCurso(string svalor, string scampo, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            if (svalor != "")
            {
                if (svalor != "1 - Sin Estudios" && svalor != "2 - Estudios primarios, EGB o equivalente" && svalor != "3 - FP I o Enseñanza Técnico profesional equiv., Bachillerato Superior, BUP y equiv., FP II o equiv." && svalor != "4 - Arquitecto Técnico o Ingeniero Técnico, Diplomado de otras escuelas universitarias o equiv." && svalor != "5 - Arquitecto e Ingeniero Superior o Licenciado" && svalor != "6 - Otros (especificar)")
                {
                    error = "El nivel de estudios del participante no se corresponde con las categorías de nivel de estudio actuales." + Environment.NewLine;
                    return -1;
                }
                else
                {
                    string[] arr = svalor.Split('-');
                    string codigo = arr[0].Trim();

                    return Convert.ToInt32(codigo);
                }
            }
            else
            {
                error = "El campo " + scampo + "  no puede estar vacio" + Environment.NewLine;
                return -1;
            }

        }

        /// <summary>
        /// Case-insensitive Spanish month name to 1–12. Both an unknown name and empty input return
        /// 0 with the same message.
        /// </summary>
        public static int obtenerMes(string mes, string scampo, out string error)
        {
            error = "";
            mes = mes ?? "";
            if (mes != "")
            {
                switch (mes.ToLower())
                {
                    case "enero": return 1;
                    case "febrero": return 2;
                    case "marzo": return 3;
                    case "abril": return 4;
                    case "mayo": return 5;
                    case "junio": return 6;
                    case "julio": return 7;
                    case "agosto": return 8;
                    case "septiembre": return 9;
                    case "octubre": return 10;
                    case "noviembre": return 11;
                    case "diciembre": return 12;
                    default: error = "El campo " + scampo + " no puede estar vacio" + Environment.NewLine; return 0;
                }

            }
            else
            {
                error = "El campo " + scampo + " no puede estar vacio" + Environment.NewLine;
                return 0;
            }

        }

        /// <summary>
        /// Pairs a country and a phone number as two plain string fields.
        /// </summary>
        public struct datosCentro
        {

            public string pais;
            public string telefono;

            public datosCentro(string pais, string telefono)
            {
                this.pais = pais;
                this.telefono = telefono;
            }
        }

        /// <summary>
        /// Same mapping as obtenerSexoFinCurso but with the sexo enum. Empty input returns sexo.M
        /// together with an error, so the error, not the value, tells an empty field apart from
        /// "hombre".
        /// </summary>
        public static sexo obtenerSexoParticipante(string svalor, string scampo, out string error)
        {
            error = "";
            svalor = svalor ?? "";
            if (svalor != "")
                return (svalor.ToLower() == "hombre") ? sexo.M : sexo.F;
            else
            {
                error = "El campo " + scampo + "  no puede estar vacio" + Environment.NewLine;
                return sexo.M;
            }
        }


        #endregion
    }
}
