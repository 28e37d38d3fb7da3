/*
 * Five values 0 to 4 in order, from Contiene first to Distinta last.
 */
namespace Modelo.Gestor
{
    public enum TipoBusquedaTexto
    {
        Contiene,
        Comienza,
        Termina,
        Exacta,
        Distinta
    }
}
