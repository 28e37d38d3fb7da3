namespace Modelo.DAOs.AdjuntosClientesDao
{
    /// <summary>
    /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
    /// </summary>
    public enum TipoPropiedadAdjunto
    {
        documentosMN = 4,
        clienteCartera = 6,
        clienteDoc = 7,
        oportunidadAdjunto = 8,
        oportunidadDcto = 9
    }
}
