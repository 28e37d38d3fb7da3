/*
 * Base members run from 1 to 8. Each two-digit member appends a digit to a base value; for
 * example, COM_OPC_ENVIO_USUARIOS_ASOCIADOS (21) starts with COMUNICACIONES (2).
 */
namespace Modelo.Entidades
{
    public enum TpermisoUsuario
    {
        BOLETIN = 1,
        COMUNICACIONES = 2,
        COM_OPC_ENVIO_USUARIOS_ASOCIADOS = 21,
        CALENDARIO = 3,
        DOCUMENTOS = 4,
        DOC_OPC_SUBIR_CLIENTE = 41,
        EXPEDIENTES = 5,
        FICHA = 6,
        HISTORIAL = 7,
        HIS_CORREOS_ADJUNTOS = 71,
        OBLIGACIONES = 8
    }
}
