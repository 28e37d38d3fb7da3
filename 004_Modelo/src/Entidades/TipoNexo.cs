/*
 * _AND is 0 and _OR is 1, in declaration order.
 */
namespace Modelo.Entidades
{
    public enum TipoNexo
    {
        _AND,
        _OR
    }
}
