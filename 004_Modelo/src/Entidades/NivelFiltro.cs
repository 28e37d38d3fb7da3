namespace Modelo.Entidades
{
    public enum NivelFiltro
    {
        Todos = -1,
        Normal,
        Secundario
    }
}
