/*
 * AND is 0 and OR is 1, by declaration order.
 */
namespace Modelo.Gestor
{
    public enum SqlLogicOperation
    {
        AND,
        OR
    }
}
