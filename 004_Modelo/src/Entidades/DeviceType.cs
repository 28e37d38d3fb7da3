/*
 * Fixed numbers: Ninguno is 0, Android to Navegador take 1 to 3, and Otro is 99.
 */
namespace Modelo.Entidades
{
    public enum DeviceType
    {
        Ninguno = 0,
        Android = 1,
        Ios = 2,
        Navegador = 3,
        Otro = 99
    }
}
