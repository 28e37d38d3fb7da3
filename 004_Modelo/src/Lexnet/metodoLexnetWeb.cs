/*
 * DESCONOCIDO holds 0, the default of an unset field; the fourteen other members take explicit
 * values 1 to 14 in alphabetical order.
 */
namespace Modelo.Lexnet
{
    public enum metodoLexnetWeb
    {
        DESCONOCIDO = 0,
        ASOCIAR = 1,
        CANCELAR = 2,
        CONECTAR = 3,
        CONFIG_ROL = 4,
        DESCARGAR = 5,
        DESCONECTAR = 6,
        ELIMINAR = 7,
        ENVIAR = 8,
        IMPORTAR_ZIP = 9,
        OBTENER_VERSION = 10,
        SELECCIONAR_NODO_LEXNET = 11,
        SUBSANAR = 12,
        VER_AVISOS = 13,
        VER_MENSAJE = 14
    }
}
