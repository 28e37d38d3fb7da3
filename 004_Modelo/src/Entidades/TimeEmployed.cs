/*
 * Holds one schedule row for a day, with two optional start and end time ranges, and formats it
 * for display. The weekday name comes from the current culture, and each time renders as HH:mm, or
 * as an empty string when it is unset.
 */
using System;
using System.Globalization;

namespace Modelo.Entidades
{
    public class TimeEmployed
    {
        public int id { get; set; }
        public int? icodcli { get; set; }
        public int? idia { get; set; }
        public DateTime? horaini1 { get; set; }
        public DateTime? horafin1 { get; set; }
        public DateTime? horaini2 { get; set; }
        public DateTime? horafin2 { get; set; }
        public int? codsubusu { get; set; }

        public static string DiaSemanaDesdeInt(int idia)
        {
            // idia % 7 indexes DayNames, which starts at Sunday, so 0 and 7 both give Sunday and 1
            // gives Monday; ToTitleCase capitalises the culture's lowercase names. A negative idia
            // gives a negative remainder and throws on indexing.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(CultureInfo.CurrentCulture.DateTimeFormat.DayNames[idia % 7]);
        }

        public string DiaSemana
        {
            // The cast from the nullable idia throws InvalidOperationException when idia is null.
            get { return DiaSemanaDesdeInt((int)idia); }
        }
        
        public string HoraInicio1
        {
            get { return horaini1 == null ? "" : ((DateTime)horaini1).ToString("HH:mm"); }
        }

        public string HoraInicio2
        {
            get { return horaini2 == null ? "" : ((DateTime)horaini2).ToString("HH:mm"); }
        }

        public string HoraFin1
        {
            get { return horafin1 == null ? "" : ((DateTime)horafin1).ToString("HH:mm"); }
        }

        public string HoraFin2
        {
            get { return horafin2 == null ? "" : ((DateTime)horafin2).ToString("HH:mm"); }
        }
    }
}
