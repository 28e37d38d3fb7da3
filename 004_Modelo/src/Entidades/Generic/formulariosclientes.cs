using System;

namespace Modelo.Entidades.Generic
{
    public class formulariosclientes : IGenericEntity
    {
    }
}
