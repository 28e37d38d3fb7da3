/*
 * Enums for grammatical article and gender, plus an interface for objects that expose a
 * description together with its gender.
 */
namespace Modelo.Auxiliar.Descripciones
{
    public enum Articulo
    {
        Determinado,
        Indeterminado
    }

    public enum Genero
    {
        Femenino,
        Masculino,
        Neutro
    }

    public interface IDescriptible
    {
        string Descripcion { get; }
        Genero Genero { get; }
    }
}
