/*
 * Ten short-backed values numbered 0 to 9, from send first to inbound last.
 */
namespace Modelo.Entidades
{
    public enum WebHookEventType : short
    {
        send,
        hard_bounce,
        soft_bounce,
        open,
        click,
        spam,
        unsub,
        reject,
        deferral,
        inbound
    }
}
