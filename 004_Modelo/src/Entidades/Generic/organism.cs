using System;

namespace Modelo.Entidades.Generic
{
    public class organism : IGenericEntity
    {
        public int codorgan { get; set; }
        public string nombre { get; set; }
    }
}
