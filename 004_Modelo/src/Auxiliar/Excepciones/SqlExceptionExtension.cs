/*
 * Compares a SqlException's Number with fixed codes. The unique-key and primary-key checks test
 * the same number, 2627, so they agree for every exception.
 */
using System.Data.SqlClient;

namespace Modelo.Auxiliar.Excepciones
{
    public static class SqlExceptionExtension
    {
        public static bool InclumpleRestriccionClaveUnica(this SqlException ex)
        {
            return ex.Number == 2627;
        }
        public static bool InclumpleRestriccionClaveForanea(this SqlException ex)
        {
            return ex.Number == 547;
        }
        public static bool InclumpleRestriccionClavePrimaria(this SqlException ex)
        {
            return ex.Number == 2627;
        }
    }
}
