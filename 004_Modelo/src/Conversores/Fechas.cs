/*
 * Converts between time text, TimeSpan, second counts, Unix time and time-only DateTime values,
 * and builds Spanish phrases for durations, ages and dates. The string parser getHoraEnTimeSpan is
 * the common entry point: timeToInt, validarHora and obtenerHoraEnDateTime pass text through it,
 * each with its own strictness and default. Time-only DateTime values are pinned to 30/12/1899
 * (fechaCeroDelphi), and esFechaVacia treats that exact instant as empty. The text builders join
 * unit phrases with "y", and most of them take only the largest nonzero units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Modelo.Conversores
{
    public static class Fechas
    {
        /// <summary>
        /// Rewrites the text as "HH:mm:ss" and then parses it. For example, "9:30" becomes "09:30"
        /// and then "09:30:00", "0930" becomes "09:30:00", "093015" becomes "09:30:15", and "930"
        /// keeps no colon, so the default is returned. Any exception, such as non-numeric fields,
        /// also returns valorDefecto.
        /// </summary>
        public static TimeSpan? getHoraEnTimeSpan(string hora, bool normalizada, TimeSpan? valorDefecto)
        {
            try
            {
                if (string.IsNullOrEmpty(hora)) return valorDefecto;
                if (hora.Contains(":"))
                {
                    // Pads only a one-digit hour, as in "9:30" (length 4) or "9:30:15" (length 7).
                    // Both forms are then brought to the five- or eight-character layout.
                    if ((hora.Length == 4 || hora.Length == 6 || hora.Length == 7) && hora.IndexOf(':') == 1)
                        hora = "0" + hora;
                    if (hora.Length == 5) hora += ":00";
                }
                else
                {
                    if (hora.Length == 4)
                        hora = hora.Substring(0, 2) + ":" + hora.Substring(2, 2) + ":00";
                    else if (hora.Length == 6)
                        hora = hora.Substring(0, 2) + ":" + hora.Substring(2, 2) + ":" + hora.Substring(4, 2);
                }
                // Strict mode accepts only the eight-character "HH:mm:ss" form. Lenient mode
                // passes anything that contains a colon.
                if (!hora.Contains(":") || (normalizada && hora.Length != 8)) return valorDefecto;
                TimeSpan? tsRetorno = valorDefecto;
                if (normalizada)
                    tsRetorno = TimeSpan.Parse(hora);
                else
                {
                    // Lenient mode builds the TimeSpan from three integer fields, so hours above
                    // 23 carry into Days ("30:00:00" gives 1 day and 6 hours). Text with only two
                    // fields fails at aux[2] and falls to the catch, which returns the default.
                    string[] aux = hora.Split(new char[] { ':' });
                    tsRetorno = new TimeSpan(int.Parse(aux[0]), int.Parse(aux[1]), int.Parse(aux[2]));
                }
                return tsRetorno;
            }
            catch (Exception)
            {
                return valorDefecto;
            }
        }

        public static TimeSpan? getHoraEnTimeSpan(string hora)
        {
            return getHoraEnTimeSpan(hora, false, null);
        }

        public static TimeSpan getHoraEnTimeSpan(DateTime? hora, TimeSpan valorDefecto)
        {
            if (hora == null) return valorDefecto;
            // Keeps only hour, minute and second, so the date part and milliseconds are dropped.
            return new TimeSpan(Convert.ToDateTime(hora).Hour, Convert.ToDateTime(hora).Minute, Convert.ToDateTime(hora).Second);
        }

        public static string intToTime(this int tiempo)
        {
            return longToTime(tiempo);
        }

        public static string longToTime(long tiempo)
        {
            // Hours do not wrap at 24: 3725 gives "01:02:05" and 90000 gives "25:00:00".
            return (tiempo / 3600 < 10 ? "0" : "") + (tiempo / 3600) + ":" + ((tiempo / 60) % 60 < 10 ? "0" : "") + ((tiempo / 60) % 60) + ":"
                    + (tiempo % 60 < 10 ? "0" : "") + (tiempo % 60);
        }
        public static int timeToInt(this String tiempo, bool normalizada=true)
        {
            // The fallback is timeSpanDefecto, so text that cannot be parsed yields 28800 (8
            // hours), not 0.
            TimeSpan? ts = getHoraEnTimeSpan(tiempo,normalizada, timeSpanDefecto);
            if (!ts.HasValue) return 0;
            TimeSpan tsn = ts.Value;
            // Strict mode never produces days. In lenient mode "30:00:00" gives 1 day and 6 hours,
            // which is 108000 seconds.
            int dias = normalizada? 0: tsn.Days;
            return ((dias * 24 + tsn.Hours) * 60 + tsn.Minutes) * 60 + tsn.Seconds;
        }

        /// <summary>
        /// Devolverá una cadena con la información de un tiempo. Ejemplo: 1 hora y 2 minutos
        /// </summary>
        /// <param name="maxValores">cantidad máximo de valores que mostrará. Ejemplo: minutos y horas</param>
        /// <returns></returns>
        public static string obtenerTextoTiempo(TimeSpan tiempo, int maxValores)
        {
            // Walks from days down to seconds and skips zero units, stopping after maxValores
            // phrases. With maxValores 2, 1 day 0 h 5 min gives "1 día y 5 minutos". A negative
            // span has no positive component, so it falls through to "0 segundos".
            string strRetorno = "";

            int cantidadValores = 0;
            if (tiempo.Days > 0 && cantidadValores < maxValores)
            {
                strRetorno += (string.IsNullOrEmpty(strRetorno) ? "" : " y ") + tiempo.Days + " día" + (tiempo.Days != 1 ? "s" : "");
                cantidadValores++;
            }
            if (tiempo.Hours > 0 && cantidadValores < maxValores)
            {
                strRetorno += (string.IsNullOrEmpty(strRetorno) ? "" : " y ") + tiempo.Hours + " hora" + (tiempo.Hours != 1 ? "s" : "");
                cantidadValores++;
            }
            if (tiempo.Minutes > 0 && cantidadValores < maxValores)
            {
                strRetorno += (string.IsNullOrEmpty(strRetorno) ? "" : " y ") + tiempo.Minutes + " minuto" + (tiempo.Minutes != 1 ? "s" : "");
                cantidadValores++;
            }
            if (tiempo.Seconds > 0 && cantidadValores < maxValores)
            {
                strRetorno += (string.IsNullOrEmpty(strRetorno) ? "" : " y ") + tiempo.Seconds + " segundo" + (tiempo.Seconds != 1 ? "s" : "");
                cantidadValores++;
            }

            if (string.IsNullOrEmpty(strRetorno)) return "0 segundos";
            return strRetorno;
        }
        /// <summary>
        /// Devolverá una cadena con la información de un tiempo. Ejemplo: 1 hora y 2 minutos
        /// </summary>
        /// <param name="fecha"></param>
        /// <param name="maxValores">cantidad máximo de valores que mostrará. Ejemplo: minutos y horas</param>
        /// <returns></returns>
        public static string obtenerTextoTiempo(DateTime fecha, int maxValores)
        {
            // A future fecha gives a negative span, so the result is "0 segundos".
            return obtenerTextoTiempo(DateTime.Now - fecha, maxValores);
        }

        /// <summary>
        /// Obtendrá el tiempo transcurrido desde la fecha hasta Ahora.
        /// Ejemplo: Si la fecha es la de hoy, a las: 15:30, devolveremos 31 minutos.
        /// </summary>
        public static string obtenerTextoTiempo(DateTime fecha)
        {
            return obtenerTextoTiempo(fecha, 1);
        }
        /// <summary>
        /// Obtendrá el tiempo transcurrido desde la fecha hasta Ahora.
        /// Ejemplo: Si la fecha es la de hoy, diageremos Hoy.
        /// </summary>
        public static string obtenerTextoTiempoEnDias(DateTime fecha)
        {
            // Days counts whole 24-hour periods, not calendar days. Yesterday at 23:00 seen today
            // at 08:00 still gives "Hoy".
            TimeSpan ts = DateTime.Now - fecha;
            if (ts.Days > 0)
                return "Hace " + ts.Days + " día" + (ts.Days != 1 ? "s" : "");
            return "Hoy";
        }

        public static DateTime obtenerFechaLocal(string idZona)
        {
            if (string.IsNullOrEmpty(idZona)) return DateTime.Now;
            try
            {
                TimeZoneInfo ti = TimeZoneInfo.FindSystemTimeZoneById(idZona);
                // Only the base offsets of the two zones are compared, so daylight-saving rules
                // are not applied. Only TimeZoneNotFoundException is caught, and other errors from
                // the lookup propagate.
                TimeSpan ts = ti.BaseUtcOffset - TimeZoneInfo.Local.BaseUtcOffset;
                return DateTime.Now.Add(ts);
            }
            catch (TimeZoneNotFoundException)
            {
                return DateTime.Now;
            }
        }

        public static bool validarHora(string hora)
        {
            // Uses strict parsing with no default, so only text that becomes an eight-character
            // "HH:mm:ss" counts as valid.
            TimeSpan? ts = getHoraEnTimeSpan(hora,true,null);
            return ts.HasValue;
        }

        public static DateTime obtenerHoraEnDateTime(this string hora)
        {
            // Because of the "08:00:00" fallback the nullable result always has a value here, and
            // unparseable text maps to 08:00 on 30/12/1899.
            return obtenerHoraEnDateTime(hora, "08:00:00").Value;
        }

        public static DateTime obtenerHoraEnDateTime(this DateTime dt)
        {
            // Moves the time of day onto 30/12/1899, the same base date used by the other
            // time-only conversions.
            return new DateTime(1899, 12, 30, dt.Hour, dt.Minute, dt.Second);
        }

        public static DateTime? obtenerHoraEnDateTime(string hora, string horaDefecto)
        {
            TimeSpan? tsDefecto = null;
            if (!string.IsNullOrEmpty(horaDefecto))
                tsDefecto = TimeSpan.Parse(horaDefecto);
            TimeSpan? ts = getHoraEnTimeSpan(hora,true,tsDefecto);
            if (horaDefecto == null && !ts.HasValue) return null;
            // Subtracting two days from 01/01/1900 gives 30/12/1899, carrying the parsed time of
            // day.
            return Convert.ToDateTime("01/01/1900 " + ts).AddDays(-2);
        }

        public static DateTime? ObtenerHoraEnDateTime(int? segundos)
        {
            // Null, zero and negative counts give null. For example, 3600 gives 30/12/1899
            // 01:00:00.
            if (segundos.GetValueOrDefault() < 1) return null;
            return fechaCeroDelphi.AddSeconds(segundos.Value);
        }

        /// <summary>
        /// comprueba que la fecha es null o es igual a 30/12/1899 = 0 fecha Delphi
        /// </summary>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static bool esFechaVacia(DateTime? fecha)
        {
            bool resultado = true;
            if (fecha != null)
            {
                // Any time component on 30/12/1899 makes the value count as not empty, because the
                // comparison is against midnight only.
                DateTime fechaCompartida = Convert.ToDateTime("01/01/1900").AddDays(-2);
                if ((DateTime)fecha != fechaCompartida)
                    resultado = false;
            }

            return resultado;
        }

        /// <summary>
        /// Obtendrá el número de meses entre dos fechas
        /// </summary>
        /// <param name="fechaNacimiento"></param>
        /// <param name="fechaActual"></param>
        /// <returns></returns>
        public static int calcularMeses(DateTime fechaNacimiento, DateTime fechaActual)
        {
            if (fechaNacimiento >= fechaActual)
                return 0;
            // Counts calendar month steps and removes one when the day of month has not been
            // reached yet. From 15/01 to 14/03 this gives 2 − 1 = 1.
            int Meses = (fechaActual.Year - fechaNacimiento.Year) * 12 + (fechaActual.Month - fechaNacimiento.Month);
            if (fechaActual.Day < fechaNacimiento.Day)
                Meses--;
            return Meses;
        }

        /// <summary>
        /// Obtendrá una edad en años y meses en formato texto
        /// </summary>
        /// <param name="meses"></param>
        /// <returns></returns>
        public static string getTextoEdad(int meses)
        {
            // Up to 18 months the age is given in months only. Above that it is years plus the
            // leftover months by recursion, so 30 gives "2 años y 6 meses" and 24 gives "2 años".
            if (meses == 1)
                return string.Format("{0} mes", meses);
            if (meses <= 18)
                return string.Format("{0} meses", meses);
            String strMeses = null;
            if (meses % 12 > 0)
                strMeses = " y " + getTextoEdad(meses % 12);
            return string.Format("{0} años{1}", meses / 12, strMeses);
        }

        /// <summary>
        /// Obtendrá el texto de un valor en segundos
        /// </summary>
        /// <param name="valorSegundos"></param>
        /// <returns></returns>
        public static string getTextoEdadEnDias(object valorSegundos, bool ceroPorDefecto=false)
        {
            string edad;
            long segundos = 0;
            // A null input becomes an empty string, which fails to parse. That case and negative
            // values give either "00 horas 00 min" or an empty string.
            if (!long.TryParse(Convert.ToString(valorSegundos), out segundos) || segundos < 0)
                return ceroPorDefecto?"00 horas 00 min":string.Empty;
            // 5184000 seconds is 60 days, and each month is counted as 30 days (2592000 s). For
            // example, 7776000 s gives 3 months, which prints "3 meses".
            if (segundos > 5184000)
            {
                int meses = (int)(segundos / 2592000);
                edad = getTextoEdad(meses);
            }
            else
            {
                edad = FormatearSegundosEnHoras(segundos);
            }
            return edad;
        }

        /// <summary>
        /// Obtendrá el tiempo en segundos que transcurre entre dos fechas
        /// </summary>
        /// <param name="horaInicio"></param>
        /// <param name="horaFin"></param>
        /// <returns></returns>
        public static int calcularTiempo(DateTime horaInicio, DateTime horaFin)
        {
            // The Days component of the span is not added, so a gap of 1 day and 2 hours returns
            // 7200.
            TimeSpan value = horaFin.Subtract(horaInicio);
            return value.Seconds + 60 * value.Minutes + 3600 * value.Hours;
        }

        /// <summary>
        /// The epoch is marked as UTC so that AddSeconds and ToLocalTime convert correctly.
        /// </summary>
        static DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static DateTime FromUnixTime(long unixTime)
        {
            return epoch.AddSeconds(unixTime).ToLocalTime();
        }

        public static int ToUnixTime(DateTime fecha)
        {
            // The DateTime is converted to UTC first, and Convert.ToInt32 rounds the fractional
            // seconds.
            return Convert.ToInt32(((fecha.ToUniversalTime() - epoch).TotalSeconds));
        }

        public static string ToRfc3339DateTime(DateTime fecha)
        {
            // Local mode writes the value with the machine's current UTC offset attached.
            return (XmlConvert.ToString(fecha, XmlDateTimeSerializationMode.Local));
        }

        public static DateTime? GetNullableDateTime(object objectfecha)
        {
            // Concatenating with "" turns a null object into an empty string, which fails to parse
            // and returns null.
            return GetNullableDateTime("" + objectfecha);
        }
        public static DateTime? GetNullableDateTime(string stringfecha)
        {
            DateTime resultado;
            // TryParse uses the current culture's date formats.
            if (!DateTime.TryParse(stringfecha, out resultado))
                return null;
            return resultado;
        }

        public static DateTime GetPreviousWeekday(DateTime start, DayOfWeek day, bool todayIncluded)
        {
            if (todayIncluded && start.DayOfWeek == day) return start;
            // A Wednesday start (3) with Monday (1) gives (3 − 1 + 7) % 7 = 2 days back.
            int daysToSubtract = ((int)start.DayOfWeek - (int)day + 7) % 7;
            return start.AddDays(-daysToSubtract);
        }

        public static DateTime GetNextWeekday(DateTime start, DayOfWeek day, bool todayIncluded)
        {
            if (todayIncluded && start.DayOfWeek == day) return start;
            // A Friday start (5) with Monday (1) gives (1 − 5 + 7) % 7 = 3 days ahead.
            int daysToAdd = ((int)day - (int)start.DayOfWeek + 7) % 7;
            return start.AddDays(daysToAdd);
        }

        public static String TostringMnStyle(this DateTime fecha)
        {
            var now = DateTime.Today;

            // Today gives "Hoy, 15:30" and yesterday gives "Ayer, …" with the short time. Dates
            // whose seventh following day is after today show the weekday name. Older dates show
            // day and month, plus the year when it is not the current one.
            if (fecha.Date.CompareTo(now.Date) == 0) return String.Format("Hoy, {0:t}", fecha);
            if (fecha.AddDays(1).Date.CompareTo(now.Date) == 0) return String.Format("Ayer, {0:t}", fecha);
            if (fecha.AddDays(7).Date.CompareTo(now) > 0) return fecha.ToString("dddd, HH:mm");
            else return fecha.ToString(fecha.Year == now.Year ? "dd MMMM, HH:mm" : "g");
        }

        public static string GetNombreDia(DayOfWeek dia)
        {
            return Cadenas.primeraMayúscula(System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.GetDayName(dia));
        }

        public static string GetNombreDia(int dia)
        {
            // Values of 7 or more fall back to Sunday (0).
            var day = dia < 7 ? (DayOfWeek)dia : 0;
            return GetNombreDia(day);
        }

        public static string GetNombreMes(int mes)
        {
            return Cadenas.primeraMayúscula(System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(mes));
        }

        /// <summary>
        /// Obtendrá el texto a partir del número de segundos. Ejemplo 1 día 2 horas 5 minutos
        /// </summary>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static string FormatearTextoFecha(this DateTime fecha)
        {
            // Uses only the time of day, in text mode, so 14:05 gives "14 horas y 5 minutos ".
            return FormatearSegundosEnHoras((long)fecha.TimeOfDay.TotalSeconds, false, true);
        }

        public static string FormatearSegundosEnHoras(this int segundos, bool descartarDias = false)
        {
            return FormatearSegundosEnHoras((long)segundos, descartarDias);
        }

        /// <summary>
        /// Seconds are dropped. In the default numeric mode 3725 gives "0 días  01 h  y 02 min ".
        /// formatoTexto leaves out zero parts and uses full unit words, and noMostrarDias folds
        /// days into hours.
        /// </summary>
        public static string FormatearSegundosEnHoras(long segundos, bool noMostrarDias = false, bool formatoTexto = false)
        {
            bool negativo = segundos < 0;
            if (negativo) segundos *= -1;
           
            long minutos = segundos / 60;
            long dias = minutos / 1440;

            minutos -= (dias * 1440);
            // After whole days are removed, minutos is below 1440, so the int cast cannot
            // overflow.
            long horas = ((int)minutos / 60);
            int min = (int)minutos % 60;

            if (noMostrarDias) {
                horas += (dias * 24);
                dias = 0;
            }
            
            StringBuilder retorno = new StringBuilder();

            if (dias > 0 || !formatoTexto)
            {
                retorno.Append(dias);
                retorno.Append(" días ");
                if (!formatoTexto) retorno.Append(" ");
            }
            if (horas > 0 || !formatoTexto)
            {
                // In text mode, when days precede, the hours get ", " if minutes will follow, or
                // "y " otherwise.
                if (dias > 0 & formatoTexto) // en caso de que el formato sea de texto añadiremos horas en función de si hay minutos.
                    retorno.Append(min > 0 ? ", " : "y "); // ejemplo: 1 hora, 3 horas y 5 minutos, 1 hora y 6 minutos, 5 horas y 5 minutos
                retorno.Append(((horas < 10) && !formatoTexto) ? "0" : "");
                retorno.Append(horas);
                retorno.Append((noMostrarDias || formatoTexto) ? string.Format(" hora{0} ",horas>1?"s":"") : " h ");
                if (!formatoTexto) retorno.Append(" ");
            }
            if (min > 0 || !formatoTexto)
            {
                if (horas > 0 || dias > 0)
                    retorno.Append("y ");
                retorno.Append((min < 10 && !formatoTexto) ? "0" : "");
                retorno.Append(min);
                retorno.Append(!formatoTexto ? " min ": (string.Format(" minuto{0} ",min>1?"s":"")));
            }
            
            // The sign was removed at the start so the arithmetic runs on a positive value. Here
            // it comes back only as a "- " prefix.
            return (negativo ? "- " : "") + retorno.ToString();
        }
        public static DateTime DesestimarMilisegundos(DateTime dt)
        {
            // Rebuilding from the components drops sub-second ticks, and the result's Kind is
            // Unspecified.
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        }

        /// <summary>
        /// Base date for time-only values and the zero value that esFechaVacia checks. It is a
        /// public mutable static.
        /// </summary>
        public static DateTime fechaCeroDelphi = new DateTime(1899, 12, 30);
        /// <summary>
        /// Fallback used by timeToInt when parsing fails.
        /// </summary>
        public static TimeSpan timeSpanDefecto = new TimeSpan(8, 0, 0);

        /// <summary>
        /// Lunes de la semana en curso (hoy si es lunes), a las 00:00.
        /// </summary>
        public static DateTime GetLunesSemanaActual()
        {
            // DateTime.Today has no time part, so the result is Monday at midnight.
            return GetPreviousWeekday(DateTime.Today, DayOfWeek.Monday, true);
        }

        /// <summary>
        /// Texto de una antigüedad dada en días, en años, meses y días de calendario contados hacia
        /// atrás desde hoy, p. ej. 400 → "1 año, 1 mes y 4 días". Con abreviado: "1a 1m 4d".
        /// Las partes a cero se omiten; 0 o negativo da "0 días" ("0d").
        /// </summary>
        public static string añosMesesDias(int dias, bool abreviado)
        {
            if (dias <= 0) return abreviado ? "0d" : "0 días";
            DateTime hoy = DateTime.Today;
            // Goes back dias days from today and counts whole calendar months between the two
            // dates. Whatever is left over becomes days.
            DateTime inicio = hoy.AddDays(-dias);
            int meses = (hoy.Year - inicio.Year) * 12 + hoy.Month - inicio.Month;
            // Corrects a month count that overshoots. For example, from 31/01 to 01/03 the first
            // count is 2, but 31/01 plus two months is 31/03, which is after today. So it becomes
            // 1 month, and the rest is the days from the last day of February to 01/03.
            if (inicio.AddMonths(meses) > hoy) meses--;
            int resto = (hoy - inicio.AddMonths(meses)).Days;
            int años = meses / 12;
            meses %= 12;

            List<string> partes = new List<string>();
            if (abreviado)
            {
                if (años > 0) partes.Add(años + "a");
                if (meses > 0) partes.Add(meses + "m");
                if (resto > 0) partes.Add(resto + "d");
                return string.Join(" ", partes);
            }
            if (años > 0) partes.Add(años + (años == 1 ? " año" : " años"));
            if (meses > 0) partes.Add(meses + (meses == 1 ? " mes" : " meses"));
            if (resto > 0) partes.Add(resto + (resto == 1 ? " día" : " días"));
            // A single part is returned alone. Several parts are joined with commas, with "y"
            // before the last one.
            if (partes.Count == 1) return partes[0];
            return string.Join(", ", partes.Take(partes.Count - 1)) + " y " + partes[partes.Count - 1];
        }
    }
}
