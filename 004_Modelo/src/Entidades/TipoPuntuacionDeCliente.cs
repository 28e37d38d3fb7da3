/*
 * Scores run from Malo at 1 to Excelente at 5; PendientePuntuacion is -1, and zero has no name.
 */
namespace Modelo.Entidades
{
    public enum TipoPuntuacionDeCliente
    {
        Excelente = 5,
        MuyBueno = 4,
        Bueno = 3,
        Regular = 2,
        Malo = 1,
        PendientePuntuacion = -1
    }
}
