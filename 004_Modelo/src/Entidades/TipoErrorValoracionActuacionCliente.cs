namespace Modelo.Entidades
{
    /// <summary>
    /// NoError is 0, so a default value means no error.
    /// </summary>
    public enum TipoErrorValoracionActuacionCliente
    {
        NoError = 0,
        IDClienteMNNoEstablecido = 1
    }
}
