using System;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformes : IGenericEntity
    {
    }
}
