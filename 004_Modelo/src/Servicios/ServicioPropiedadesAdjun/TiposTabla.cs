namespace Modelo.Servicios.ServicioPropiedadesAdjun
{
    /// <summary>
    /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
    /// </summary>
    public enum TiposTabla
    {
        Articulos = 25
    }
}
