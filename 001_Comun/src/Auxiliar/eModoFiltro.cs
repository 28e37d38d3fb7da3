namespace Comun.Auxiliar
{
    /// <summary> Forma en que un filtro de texto compara el valor buscado </summary>
    public enum eModoFiltro
    {
        Contiene,
        Empieza,
        Termina,
        Exacto
    }
}
