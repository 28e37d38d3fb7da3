/*
 * Holds four short idTabla constants, one per class name, so callers use the name instead of the
 * number; no two values repeat.
 */
namespace Modelo.Entidades
{
    public static class Expimage
    {
        public const short idTabla = 2;
    }

    public static class Expedcto
    {
        public const short idTabla = 3;
    }

    public static class tablaCliLink
    {
        public const short idTabla = 17;
    }

    public static class Expprallink
    {
        public const short idTabla = 19;
    }
}
