namespace Modelo
{
    /// <summary>
    /// Valor de los campos Sí/No guardados como número
    /// </summary>
    public enum SiNo
    {
        No = 0,
        Si = 1
    }
}
