namespace Controles
{
    /// <summary>
    /// No explicit values, so Lowered and Left are 0, the defaults of unset fields.
    /// </summary>
    public enum BevelStyle
    {
        Lowered,
        Raised,
        Flat,
        Inset = Lowered
    }

    public enum HorizontalAlign
    {
        Left,
        Right,
        Center,
        Justify
    }
}
