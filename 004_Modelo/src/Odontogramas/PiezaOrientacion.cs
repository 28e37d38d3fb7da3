/*
 * Normal is 0 and Invertida is 1, by declaration order.
 */
namespace Modelo.Odontogramas
{
    public enum PiezaOrientacion
    {
        Normal,
        Invertida
    }
}
