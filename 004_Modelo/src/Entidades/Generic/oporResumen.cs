/*
 * An IGenericEntity type with an empty body.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class oporResumen : IGenericEntity
    {
    }
}
