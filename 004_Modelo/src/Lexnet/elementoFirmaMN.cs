/*
 * Seventeen members with explicit, contiguous values from 0 to 16, NOMBRE_METODO to
 * POSICION_FIRMA. Any integer in that range casts to a named member; 17 does not.
 */
namespace Modelo.Lexnet
{
    public enum elementoFirmaMN
    {
        NOMBRE_METODO = 0,
        MENSAJE_ERROR = 1,
        VERSION = 2,
        TOKEN = 3,
        TOKEN_FIRMADO = 4,
        NIF_CERTIFICADO = 5,
        PLANTILLA_RECIBI = 6,
        PLANTILLA_RECIBI_FIRMADA = 7,
        DICT_ENVIO = 8,
        ADJUNTOS = 9,
        DATOS_ENVIO_FIRMADOS = 10,
        DETALLES_ENVIO = 11,
        DETALLES_ENVIO_FIRMADOS = 12,
        FICHERO_PRINCIPAL = 13,
        ID_INTERNA_MENSAJE = 14,
        PAGINA_FIRMA = 15,
        POSICION_FIRMA = 16
    }
}
