/*
 * Two values, Cliente 0 and Expediente 1, in declaration order.
 */
namespace Modelo.Entidades
{
    public enum OrigenCuenta
    {
        Cliente,
        Expediente
    }
}
