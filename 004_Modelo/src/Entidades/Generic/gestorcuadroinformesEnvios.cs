using System;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformesEnvios : IGenericEntity
    {
    }
}
