
namespace Modelo.Factorias
{
    /// <summary>
    /// Una instancia de cada DAO, creada la primera vez que se pide.
    /// </summary>
    public static partial class FactoriaDAOs
    {
    }
}
