/*
 * Lists folder kinds ESTANDAR, LISTADO and RAIZ_LISTADO, numbered 0 to 2.
 */
namespace Modelo.Plantillas
{
    public enum tipoCarpeta
    {
        ESTANDAR = 0, LISTADO = 1, RAIZ_LISTADO = 2
    }
}
