namespace Comun.Informes
{
    /// <summary> Listados que abre GestorInformesManager </summary>
    public enum TipoInforme
    {
        Comisiones,
        Polizas
    }
}
