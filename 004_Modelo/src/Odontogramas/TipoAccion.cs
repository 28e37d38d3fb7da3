/*
 * Lists eight action kinds with explicit values 0 to 7, ending with Ninguna at 7.
 */
namespace Modelo.Odontogramas
{
    public enum TipoAccion
    {
        Odontograma = 0, Seccion = 1, VariasPiezas = 2, DosPiezas = 3, Pieza = 4, Area = 5, Raiz = 6,
        Ninguna = 7
    }
}
