/*
 * Builds a date range condition on one field and appends it with AND to a filter string built so
 * far.
 */
using Modelo.Servicios.ServicioPerso;
using System;

namespace Comun.Auxiliar
{
    public static class FiltroFecha
    {
        public static String generarStringFiltro(String campo, DateTime desde, DateTime hasta)
        {
            return generarStringFiltro(campo, true, desde, hasta);
        }
        public static String generarStringFiltro(String campo, bool checkbox, DateTime desde, DateTime hasta)
        {
            return generarStringFiltro(String.Empty, campo, checkbox, desde, hasta);
        }
        public static String generarStringFiltro(String filtroAcumulado, String campo, bool checkbox, DateTime desde, DateTime hasta)
        {
            // An unchecked box returns the accumulated filter unchanged; the shorter overloads
            // pass a checked box and an empty start.
            if (!checkbox) return filtroAcumulado;
            else
            {
                // The upper bound moves one day on and is exclusive, so hasta on the 10th gives <
                // the 11th, keeping any time on the 10th; both dates use the current culture's
                // short date form.
                return String.Format(" {0} ({1} >= '{2}' AND {1} < '{3}') "
                                        , String.IsNullOrEmpty(filtroAcumulado) ? String.Empty : filtroAcumulado + " AND "
                                        , ServicioPerso.FormatearCampoSQL(campo)
                                        , desde.ToShortDateString()
                                        , hasta.AddDays(1).ToShortDateString());
            }
        }
    }
}
