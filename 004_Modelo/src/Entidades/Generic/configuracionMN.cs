using System;

namespace Modelo.Entidades.Generic
{
    public class configuracionMN : IGenericEntity
    {
    }
}
