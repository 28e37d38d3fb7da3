/*
 * Removes characters the system default code page cannot encode from a file name, then trims it;
 * null or empty input gives an empty string.
 */
using System;
using System.Text;

namespace Herramienta_Documentacion_OneDrive.Utilidades
{
    public static class Cadenas
    {
        public static string eliminarCaracteresUTF8NombreFichero(string cadena)
        {
            if (string.IsNullOrEmpty(cadena))
                return "";
            string str;
            Encoding utF8 = Encoding.UTF8;
            Encoding systemEncoding = Encoding.Default;
            // The empty replacement fallback drops unmappable characters rather than substituting
            // '?'.
            str = systemEncoding.GetString(Encoding.Convert(utF8, Encoding.GetEncoding(systemEncoding.CodePage, (EncoderFallback) new EncoderReplacementFallback(string.Empty), (DecoderFallback) new DecoderExceptionFallback()), utF8.GetBytes(cadena))).Trim();
            return str;
        }
    }
}
