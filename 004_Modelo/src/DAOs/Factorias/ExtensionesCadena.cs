namespace Modelo.DAOs.Factorias
{
    public static class ExtensionesCadena
    {
        /// <summary>
        /// string.Format sobre la propia cadena.
        /// </summary>
        public static string F(this string formato, params object[] args)
        {
            return string.Format(formato, args);
        }
    }
}
