/*
 * Holds the text "N/D" as a const, which is what lets ModulosControl use it inside a Description
 * attribute.
 */
namespace Modelo.Gestor
{
    public static class AuxModulosControl
    {
        public const string NO_DISPONIBLE_DESCRIPTION = "N/D";
    }
}
