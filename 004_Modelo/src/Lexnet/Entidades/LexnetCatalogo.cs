/*
 * Declares an internal class that has no members.
 */
namespace Modelo.Lexnet.Entidades
{
    internal class LexnetCatalogo
    {

    }
}
