/*
 * Record whose instances can form a tree, each node holding an id, a nullable idpadre and its
 * children.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorcarpeta
    {
        public int? codusu { get; set; }
        public int idcarpeta { get; set; }
        public int? idpadre { get; set; }
        public int idtipogestor { get; set; }
        public string nombre { get; set; }
        /// <summary>
        /// Subcarpetas starts null, not empty, until a caller assigns a list of child gestorcarpeta
        /// objects.
        /// </summary>
        public System.Collections.Generic.List<Modelo.Entidades.gestorcarpeta> Subcarpetas { get; set; }
        public string texto { get; set; }
    }
}
