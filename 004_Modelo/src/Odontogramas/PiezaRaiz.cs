/*
 * Four root values, Mesial, Distal, Palatina and Vestibular, numbered 0 to 3.
 */
namespace Modelo.Odontogramas
{
    public enum PiezaRaiz
    {
        Mesial = 0, Distal = 1, Palatina = 2, Vestibular = 3
    }
}
