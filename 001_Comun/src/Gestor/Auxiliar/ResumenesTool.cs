/*
 * Turns a value into display text according to a TipoResumen, handing the numeric, currency and
 * time cases to the Excel formatters. BolaVerde is shown as an integer, Porcentaje adds a "%" to
 * the decimal form, and unlisted types use ToString.
 */
using Modelo.Conversores;
using Modelo.Entidades;
using System;

namespace Comun.Gestor.Auxiliar
{
    public class ResumenesTool
    {
        public static string DatoConFormato(object obj, TipoResumen tipoDato)
        {
            switch (tipoDato)
            {
                case TipoResumen.Numerico:
                    return FormatoDecimal(obj);
                case TipoResumen.Tiempo:
                    return FormatoTiempo(obj);
                case TipoResumen.TiempoConLibroDias:
                    return FormatoTiempo(obj, true);
                case TipoResumen.BolaVerde:
                    return Convert.ToInt32(obj).ToString();
                case TipoResumen.Moneda:
                    return FormatoNumerico(obj);
                case TipoResumen.Porcentaje:
                    return FormatoDecimal(obj) + "%";
                default:
                    return obj.ToString();
            }
        }

        /// <summary>
        /// The second argument to Excel.FormatoTiempo is always true here; only TiempoConLibroDias
        /// sets separarDias.
        /// </summary>
        public static string FormatoTiempo(object obj, bool separarDias = false)
        {
            return Excel.FormatoTiempo(obj, true, separarDias);
        }

        public static string FormatoNumerico(object obj)
        {
            return Excel.FormatoNumerico(obj);
        }

        public static string FormatoDecimal(object obj)
        {
            return Excel.FormatoDecimal(obj);
        }
    }
}
