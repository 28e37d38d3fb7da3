using System;

namespace Modelo.Entidades.Generic
{
    public class recetasAdjuntos : IGenericEntity
    {
    }
}
