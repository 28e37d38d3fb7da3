using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class Comunicaciones : IGenericEntity
    {
        public TiposComunicacion TipoComunicacion { get; set; }

        public enum TiposComunicacion
        {
            Carta,
            Correo,
            Fax
        }

        public enum TiposImplicado
        {
            Cliente,
            Contrario,
            Abogado,
            Procurador
        }
    }
}
