/*
 * Has no properties of its own; it is an empty type that implements IGenericEntity.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class clipers6 : IGenericEntity
    {
    }
}
