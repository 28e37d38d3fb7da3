/*
 * Record with id, idOrigen, orden, origentitulo and tipo, the strings nombre, titulo, tablatitulo
 * and permiso, a heredartitulo flag and a nullable idOrigenCampos.
 */
using System;

namespace Modelo.Entidades
{
    public class plantillacampocarpeta
    {
        public bool heredartitulo { get; set; }
        public int id { get; set; }
        public int idOrigen { get; set; }
        public int? idOrigenCampos { get; set; }
        /// <summary>
        /// Nullable idPadre lets one entry refer to another by id, with null when it refers to
        /// none.
        /// </summary>
        public int? idPadre { get; set; }
        public string nombre { get; set; }
        public int orden { get; set; }
        public int origentitulo { get; set; }
        public string permiso { get; set; }
        public string tablatitulo { get; set; }
        public int tipo { get; set; }
        public string titulo { get; set; }
    }
}
