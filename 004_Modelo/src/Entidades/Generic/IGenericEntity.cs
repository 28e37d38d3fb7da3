/*
 * Empty marker interface that adds no members to the types implementing it.
 */
namespace Modelo.Entidades.Generic
{
    public interface IGenericEntity
    {
    }
}
