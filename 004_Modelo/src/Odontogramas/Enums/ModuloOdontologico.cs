/*
 * Lists the three modules Odontograma, Periodontograma and Ortodoncia as values 0 to 2.
 */
namespace Modelo.Odontogramas.Enums
{
    public enum ModuloOdontologico
    {
        Odontograma = 0, Periodontograma = 1, Ortodoncia = 2
    }
}
