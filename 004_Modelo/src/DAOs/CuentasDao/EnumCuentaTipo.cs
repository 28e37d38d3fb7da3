namespace Modelo.DAOs.CuentasDao
{
    /// <summary>
    /// Valores de cuencli.stipo (se usan por su nombre).
    /// </summary>
    public enum EnumCuentaTipo
    {
        HONORARIO,
        GASTO,
        SUPLIDO,
        PROVISION,
        DESCUENTO,
        ARTICULO,
        RECIBIDA,
        VARIOS,
        COBRO
    }

    /// <summary>
    /// Estados de las provisiones (se usan por su nombre).
    /// </summary>
    public enum StipoCtaProvision
    {
        SOLICITADA
    }
}
