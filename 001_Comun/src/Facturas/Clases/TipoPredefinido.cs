namespace Comun
{
    /// <summary>
    /// Tipos de elemento predefinido que se eligen en frmSeleccionItemPredefinido.
    /// </summary>
    public enum TipoPredefinido
    {
        Honorarios,
        Gastos,
        Articulos,
        Productos,
        Conceptos,
        Suplido
    }
}
