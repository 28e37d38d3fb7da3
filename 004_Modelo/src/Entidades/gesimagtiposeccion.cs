/*
 * Ninguno is 0, Imagen 1 and Texto 2, all set explicitly.
 */
namespace Modelo.Entidades
{
    public enum gesimagTipoSeccion
    {
        Ninguno = 0,
        Imagen = 1,
        Texto = 2
    }
}
