/*
 * External is 0 and Internal is 1, numbered by declaration order.
 */
namespace Modelo.Entidades
{
    public enum NotificationType
    {
        External,
        Internal
    }
}
