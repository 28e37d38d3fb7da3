/*
 * Six values numbered 0 to 5, from Decimal at 0 to TiempoConDias at 5.
 */
namespace Modelo.Entidades
{
    public enum TipoResumen
    {
        Decimal,
        Tiempo,
        Entero,
        Dinero,
        Porciento,
        TiempoConDias
    }
}
