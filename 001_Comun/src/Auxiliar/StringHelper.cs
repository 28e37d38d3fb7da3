/*
 * Compares strings by ignoring case and accents under the invariant culture, or else through a
 * supplied comparer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Comun.Auxiliar
{
    public static class StringHelper
    {
        /// <summary>
        /// Example: "Acción" equals "ACCION". Two nulls compare as equal; null against a non-null
        /// string does not.
        /// </summary>
        public static bool Equals(string strA, string strB)
        { 
            return string.Compare(strA, strB, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) == 0;
        }

        public static bool Equals(string strA, string strB, IEqualityComparer<string> comparer)
        {
            return comparer.Equals(strA, strB);
        }
    }
}
