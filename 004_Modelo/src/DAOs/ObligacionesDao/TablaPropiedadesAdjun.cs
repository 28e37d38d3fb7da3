namespace Modelo.DAOs.ObligacionesDao
{
    /// <summary>
    /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
    /// </summary>
    public enum TablaPropiedadesAdjun
    {
        ObligacionesClientes = 12
    }
}
