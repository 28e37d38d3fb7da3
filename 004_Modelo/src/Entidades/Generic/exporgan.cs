/*
 * Row keyed by the three-part key numexp, iyear and linea, which ties one codorgan and its
 * snumasunto string to that key.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class exporgan : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int numexp { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 1)]
        public int iyear { get; set; }
        /// <summary>
        /// linea is the third key part and the only one flagged CampoLinea. Because it is part of
        /// the key, several rows can share the same numexp and iyear.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 2, CampoLinea = true)]
        public int linea { get; set; }
        public int codorgan { get; set; }
        public string snumasunto { get; set; }
    }
}
