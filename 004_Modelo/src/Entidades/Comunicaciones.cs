/*
 * Record with an identity key and integer code fields. TipoComunicacion is a typed view over the
 * tipocomunicacion integer. It is flagged Ignore so the reflection mappers skip it, and only the
 * raw integer is read and written. The nested enums give names to the stored values.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class Comunicaciones : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int icod { get; set; }
        public int tipocomunicacion { get; set; }
        public int tipoimplicado { get; set; }
        public int? idplantilla { get; set; }

        [DAOs.Attributes.Campo(Ignore = true)]
        public TiposComunicacion TipoComunicacion { get { return (TiposComunicacion)tipocomunicacion; } set { tipocomunicacion = (int)value; } }

        public enum TiposComunicacion
        {
            Carta,
            Correo,
            Fax,
            /// <summary>
            /// FAX is an alias that has the same value as Fax (2), so both names store the same
            /// integer.
            /// </summary>
            FAX = Fax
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
