/*
 * An empty IGenericEntity type with no properties of its own.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class miscopias : IGenericEntity
    {
    }
}
