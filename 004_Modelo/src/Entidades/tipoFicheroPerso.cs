/*
 * Three explicit values: Tipo0 is 0, Tipo1 is 1 and Notarias is 2.
 */
namespace Modelo.Entidades
{
    public enum tipoFicheroPerso
    {
        Tipo0 = 0,
        Tipo1 = 1,
        Notarias = 2
    }
}
