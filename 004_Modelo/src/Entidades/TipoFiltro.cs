namespace Modelo.Entidades
{
    /// <summary>
    /// Boton is 0, Tab 1, Fecha 2, FechaSinTiempo 3, Texto 4.
    /// </summary>
    public enum TipoFiltro
    {
        Boton,
        Tab,
        Fecha,
        FechaSinTiempo,
        Texto
    }
}
