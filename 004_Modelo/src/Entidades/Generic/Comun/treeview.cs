/*
 * Tree row with an identity key id, an integer node and child index, a SubChild string, a caption
 * and an optional iCodOpe.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun
{
    public class treeview : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int Node { get; set; }
        public int ChildIndex { get; set; }
        public string SubChild { get; set; }
        public string Caption { get; set; }
        public int? iCodOpe { get; set; }
    }
}
