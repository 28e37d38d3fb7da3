/*
 * Declares no members, so its only content is its name as an IGenericEntity implementation.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class camposdcto : IGenericEntity
    {
    }
}
