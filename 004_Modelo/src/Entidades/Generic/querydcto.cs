/*
 * Pairs a consulta string with its query text; it declares no key and no attributes.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class querydcto : IGenericEntity
    {
        public string consulta { get; set; }
        public string query { get; set; }
    }
}
