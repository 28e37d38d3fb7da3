/*
 * Record with id and idgrupo, strings accion, campo, campoVisibilidad, control, nombre and texto,
 * and nullable orden and tipo.
 */
using System;

namespace Modelo.Entidades
{
    public class gestoropcion
    {
        public string accion { get; set; }
        public string campo { get; set; }
        public string campoVisibilidad { get; set; }
        public string control { get; set; }
        public int id { get; set; }
        public int idgrupo { get; set; }
        /// <summary>
        /// Nullable idpadre lets one entry refer to another by id, with null when it refers to
        /// none.
        /// </summary>
        public int? idpadre { get; set; }
        public string nombre { get; set; }
        public int? orden { get; set; }
        public string texto { get; set; }
        public int? tipo { get; set; }
    }
}
