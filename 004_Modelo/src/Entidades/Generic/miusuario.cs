using System;

namespace Modelo.Entidades.Generic
{
    public class miusuario : IGenericEntity
    {
    }
}
