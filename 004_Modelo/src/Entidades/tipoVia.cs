/*
 * Describes a tipoVia record with an identity integer key, a code of at most 2 characters and a
 * name of at most 50.
 */
using Modelo.Conversores;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class tipoVia:IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        [DAOs.Attributes.Campo(MaxLength = 2)]
        public string codigo { get; set; }
        [DAOs.Attributes.Campo(MaxLength = 50)]
        public string nombre { get; set; }
    }
}
