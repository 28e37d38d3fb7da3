/*
 * Defines an attribute made only of auto-properties: five boolean flags, two integers and a Type,
 * with no validation and no defaults beyond the language's.
 */
using System;
using System.Data.SqlClient;

namespace Modelo.DAOs.Attributes
{
    public class Campo : System.Attribute
    {
        public bool Identity { get; set; }

        public bool PrimaryKey { get; set; }

        public bool CampoLinea { get; set; }

        public int PrimaryKeyOrder { get; set; }

        public bool Computed { get; set; }

        public int MaxLength { get; set; }

        public bool Ignore { get; set; }

        public Type TipoColumnaBd { get; set; }
    }
}
