/*
 * Parses the raw bytes of a calendar file into one appointment. ParseFromBytes decodes the bytes
 * as UTF-8, unfolds continuation lines, then walks the lines and keeps only the first event block.
 * LeerFecha turns property values into dates and DesescaparTexto turns them into plain text. The
 * duration and time-of-day properties are derived from the two dates and hold no extra state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Modelo.Entidades.Generic.Comun.Mail
{
    /// <summary>
    /// Cita leída de un fichero de calendario (iCalendar, .ics) adjunto a un correo: el primer
    /// VEVENT del fichero.
    /// </summary>
    public class CitaCalendar
    {
        public string Nombre { get; set; }
        public string Ubicacion { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFin { get; set; }
        public bool TodoElDia { get; set; }

        /// <summary>
        /// Whole minutes between start and end, truncated toward zero. The result is 0 if either
        /// date is missing and negative if the end precedes the start. For example, 09:00 to 10:30
        /// gives 90.
        /// </summary>
        public int DuracionMinutos
        {
            get
            {
                if (FechaInicio == null || FechaFin == null) return 0;
                return (int)(FechaFin.Value - FechaInicio.Value).TotalMinutes;
            }
        }

        public TimeSpan? HoraInicio { get { return FechaInicio?.TimeOfDay; } }

        public TimeSpan? HoraFin { get { return FechaFin?.TimeOfDay; } }

        public static CitaCalendar ParseFromBytes(byte[] fichero)
        {
            string texto = Encoding.UTF8.GetString(fichero);
            // Las líneas que empiezan por espacio o tabulador continúan la anterior.
            var lineas = new List<string>();
            // CRLF is normalized to LF first, so split lines carry no trailing carriage return. A
            // folded line such as " more" loses only its single leading blank before joining the
            // previous line. A blank-led first line has nothing to join, so it is kept as its own
            // line.
            foreach (string linea in texto.Replace("\r\n", "\n").Split('\n'))
            {
                if ((linea.StartsWith(" ") || linea.StartsWith("\t")) && lineas.Count > 0)
                    lineas[lineas.Count - 1] += linea.Substring(1);
                else
                    lineas.Add(linea);
            }

            // cita stays null until BEGIN:VEVENT appears. Lines before it are skipped, and a file
            // with no event returns null.
            CitaCalendar cita = null;
            foreach (string linea in lineas)
            {
                // A second BEGIN:VEVENT before any END replaces the partial appointment with a
                // fresh one.
                if (linea.StartsWith("BEGIN:VEVENT", StringComparison.OrdinalIgnoreCase))
                {
                    cita = new CitaCalendar();
                    continue;
                }
                if (cita == null) continue;
                // Stopping at the first END:VEVENT means later events in the file are never read.
                if (linea.StartsWith("END:VEVENT", StringComparison.OrdinalIgnoreCase)) break;

                // Only the first colon splits the line, so values that contain colons stay whole.
                // Lines without a colon are skipped.
                int dosPuntos = linea.IndexOf(':');
                if (dosPuntos < 0) continue;
                string cabecera = linea.Substring(0, dosPuntos);
                string valor = linea.Substring(dosPuntos + 1);
                // Parameters after ';' are dropped and the name is upper-cased. For example,
                // "dtstart;TZID=...:value" is handled as DTSTART, the TZID itself is ignored and
                // the time is taken as written.
                string nombre = cabecera.Split(';')[0].ToUpperInvariant();

                switch (nombre)
                {
                    case "SUMMARY":
                        cita.Nombre = DesescaparTexto(valor);
                        break;
                    case "LOCATION":
                        cita.Ubicacion = DesescaparTexto(valor);
                        break;
                    case "DTSTART":
                        cita.FechaInicio = LeerFecha(valor);
                        // An all-day start is recognized by an 8-character value, which is a date
                        // with no time part. Only DTSTART sets this flag.
                        cita.TodoElDia = valor.Trim().Length == 8;
                        break;
                    case "DTEND":
                        cita.FechaFin = LeerFecha(valor);
                        break;
                }
            }
            return cita;
        }

        private static DateTime? LeerFecha(string valor)
        {
            valor = valor.Trim();
            DateTime fecha;
            // The formats are tried in order. A value ending in Z is parsed as UTC and shifted
            // once to the machine's local time. Next comes a local date-time, then a date alone at
            // midnight. Any other value yields null instead of throwing.
            if (valor.EndsWith("Z") && DateTime.TryParseExact(valor, "yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out fecha))
                return fecha.ToLocalTime();
            if (DateTime.TryParseExact(valor, "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            if (DateTime.TryParseExact(valor, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            return null;
        }

        private static string DesescaparTexto(string valor)
        {
            // Maps the escapes \n and \N to a newline and \, \; \\ to their plain characters, each
            // through a whole-string replace.
            return valor.Replace("\\n", "\n").Replace("\\N", "\n").Replace("\\,", ",").Replace("\\;", ";").Replace("\\\\", "\\");
        }
    }
}
