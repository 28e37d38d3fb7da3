/*
 * Holds column names as string constants grouped by table. Queries and DataRow lookups can then
 * use compile-checked names instead of repeating literals. Each constant's value equals its own
 * identifier, so renaming a constant without changing its string keeps the column name unchanged.
 */
namespace Modelo.Entidades
{
    public static class DB
    {
        /// <summary>
        /// Column names for segexprelexp: the id, the inumexp, iyear, dfechaact and linea group,
        /// the inumexprel and iyearrel pair, and three families of generic slots.
        /// </summary>
        public static class segexprelexp
        {
            public const string id = "id";
            public const string inumexp = "inumexp";
            public const string iyear = "iyear";
            public const string dfechaact = "dfechaact";
            public const string linea = "linea";
            public const string inumexprel = "inumexprel";
            public const string iyearrel = "iyearrel";
            /// <summary>
            /// There are seven generic slots for each kind: otrosnum1 to 7, otrostexto1 to 7 and
            /// otrosfecha1 to 7. An eighth slot needs a new constant here.
            /// </summary>
            public const string otrosnum1 = "otrosnum1";
            public const string otrosnum2 = "otrosnum2";
            public const string otrosnum3 = "otrosnum3";
            public const string otrosnum4 = "otrosnum4";
            public const string otrosnum5 = "otrosnum5";
            public const string otrosnum6 = "otrosnum6";
            public const string otrosnum7 = "otrosnum7";
            public const string otrostexto1 = "otrostexto1";
            public const string otrostexto2 = "otrostexto2";
            public const string otrostexto3 = "otrostexto3";
            public const string otrostexto4 = "otrostexto4";
            public const string otrostexto5 = "otrostexto5";
            public const string otrostexto6 = "otrostexto6";
            public const string otrostexto7 = "otrostexto7";
            public const string otrosfecha1 = "otrosfecha1";
            public const string otrosfecha2 = "otrosfecha2";
            public const string otrosfecha3 = "otrosfecha3";
            public const string otrosfecha4 = "otrosfecha4";
            public const string otrosfecha5 = "otrosfecha5";
            public const string otrosfecha6 = "otrosfecha6";
            public const string otrosfecha7 = "otrosfecha7";
        }

        /// <summary>
        /// Column names for segexpTerceros. The inumexp, iyear, dfechaact and linea names repeat
        /// those used in segexprelexp.
        /// </summary>
        public static class segexpTerceros
        {
            public const string inumexp = "inumexp";
            public const string iyear = "iyear";
            public const string dfechaact = "dfechaact";
            public const string linea = "linea";
            public const string icodtercero = "icodtercero";
            public const string principal = "principal";
        }
    }
}
