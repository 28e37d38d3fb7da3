/*
 * Explicit values: Cliente is 5 and Expediente is 1; zero has no name.
 */
namespace Modelo.Entidades
{
    public enum TipoValoracionActuacionCliente
    {
        Cliente = 5,
        Expediente = 1
    }
}
