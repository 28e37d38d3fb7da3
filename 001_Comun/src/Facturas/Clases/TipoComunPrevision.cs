namespace Comun.Facturas.Clases
{
    /// <summary>
    /// Subtipo (campo subtipo) de los conceptos de provisión (RECIBIDA, SOLICITADA, DEVUELTA) y de varios
    /// (ENTRADA, SALIDA). Los valores de provisión son los de ServicioFacturacion.IDX_PROV_*.
    /// </summary>
    public enum TipoComunPrevision : short
    {
        RECIBIDA = 1,
        SOLICITADA = 2,
        DEVUELTA = 3,
        ENTRADA = 1,
        SALIDA = 2,
    }
}
