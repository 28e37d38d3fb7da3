namespace Comun.Bancos
{
    /// <summary>
    /// Origen de los bancos que muestra la pestaña de bancos.
    /// </summary>
    public enum ModoVisualizacionBancos
    {
        Expediente
    }
}
