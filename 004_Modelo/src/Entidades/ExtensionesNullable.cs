using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    /// <summary>
    /// The nullable readers of FactoriaConexionSqlServer that the entities call as extensions
    /// (fila["campo"].getNullableDecimal()).
    /// </summary>
    public static class ExtensionesNullable
    {
        public static decimal? getNullableDecimal(this object objeto)
        {
            return FactoriaConexionSqlServer.getNullableDecimal(objeto);
        }

        public static string getNullableString(this object objeto)
        {
            return FactoriaConexionSqlServer.getNullableString(objeto);
        }
    }
}
