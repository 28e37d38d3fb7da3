namespace Modelo.DAOs.AdjuntosClientesDao
{
    /// <summary>
    /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
    /// </summary>
    public enum TablaPropAdj
    {
        contadjun = 23
    }
}
