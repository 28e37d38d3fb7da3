using System;

namespace Modelo.Entidades.Generic
{
    public class exporgan : IGenericEntity
    {
        public int linea { get; set; }
    }
}
