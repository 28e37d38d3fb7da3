namespace Modelo.Entidades
{
    /// <summary>
    /// Boton is 0, Tab 1, Fecha 2.
    /// </summary>
    public enum TipoFiltro
    {
        Boton,
        Tab,
        Fecha
    }
}
