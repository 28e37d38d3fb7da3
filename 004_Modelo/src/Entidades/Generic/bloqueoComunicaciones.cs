using System;

namespace Modelo.Entidades.Generic
{
    public class bloqueoComunicaciones : IGenericEntity
    {
    }
}
