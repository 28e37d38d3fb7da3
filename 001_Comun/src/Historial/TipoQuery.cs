namespace Comun.Historial
{
    /// <summary>
    /// Valores de iyear con que se pide un historial que no es el de un expediente (un año positivo):
    /// -1 el de un cliente; 0 todas las actuaciones del código.
    /// </summary>
    public enum TipoQuery
    {
        Todas = 0,
        Cliente = -1,
    }
}
