/*
 * Two values, 0 and 1; SinError and the upper-case name are aliases for them.
 */
namespace Modelo.Entidades
{
    public enum TipoErrorValoracionActuacionCliente
    {
        NoError = 0,
        IDClienteMNNoEstablecido = 1,
        SinError = NoError,
        ERROR_IDENTIFICADOR_CLIENTEMN_NEGATIVO = IDClienteMNNoEstablecido
    }
}
