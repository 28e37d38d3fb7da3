/*
 * NULL is -1, which leaves 0 to CLIENTE_PROPIO; the other values climb by one up to INMOBILIARIA
 * at 9.
 */
namespace Modelo.Entidades
{
    public enum Tplantilla
    {
        NULL = -1,
        CLIENTE_PROPIO = 0,
        CLIENTE_CONTRARIO = 1,
        ABOGADO_CONTRARIO = 2,
        PROCURADOR_PROPIO = 3,
        PROCURADOR_CONTRARIO = 4,
        COLABORADOR = 5,
        ORGANISMO = 6,
        PACIENTE= 7,
        ALUMNO=8,
        INMOBILIARIA=9
    }
}
