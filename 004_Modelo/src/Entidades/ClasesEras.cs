/*
 * Two-value enum that maps NO to 0 and SI to 1.
 */
namespace Modelo.Entidades
{
    public enum ClasesEras
    {
        NO = 0,
        SI = 1
    }
}
