/*
 * Classifies a pixel as Borde, Interior or Fuera, with values 0 to 2.
 */
namespace Modelo.Odontogramas
{
    public enum TipoPixel
    {
        Borde = 0, Interior = 1, Fuera =2
    }
}
