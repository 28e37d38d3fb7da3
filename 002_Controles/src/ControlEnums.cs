/*
 * Bevel edge styles, where Inset is an alias of Lowered, and horizontal alignment options.
 */
namespace Controles
{
    public enum BevelStyle
    {
        Lowered,
        Raised,
        Flat,
        Inset = Lowered,
        Etched = 3,
        Double = 4
    }

    public enum HorizontalAlign
    {
        Left,
        Right,
        Center,
        Justify
    }
}
