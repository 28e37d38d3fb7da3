/*
 * Nine values 0 to 8, ordered row by row: value / 3 picks the Arriba, Centro or Abajo row.
 */
namespace Modelo.Odontogramas
{
    public enum PiezaArea
    {
        ArribaIzq,
        ArribaCen,
        ArribaDer,
        CentroIzq,
        CentroCen,
        CentroDer,
        AbajoIzq,
        AbajoCen,
        AbajoDer
    }
}
