/*
 * Record with required id, idCarpeta, idorigen, orden and origentitulo, strings such as campo,
 * nombre, titulo, formato, permiso and tablatitulo, and the agrupa and tienePermisos flags.
 */
using System;

namespace Modelo.Entidades
{
    public class plantillacampo
    {
        public bool agrupa { get; set; }
        public string campo { get; set; }
        public string camposAgrupados { get; set; }
        public string formato { get; set; }
        public int id { get; set; }
        public int idCarpeta { get; set; }
        public int idorigen { get; set; }
        public int? idOrigenAsociado { get; set; }
        public string nombre { get; set; }
        public string nombrecarpeta { get; set; }
        public int orden { get; set; }
        /// <summary>
        /// origen holds a plantillaorigen object next to the idorigen number; nothing here keeps
        /// the two in step.
        /// </summary>
        public Modelo.Entidades.plantillaorigen origen { get; set; }
        public int origentitulo { get; set; }
        public string permiso { get; set; }
        public string tablatitulo { get; set; }
        public bool tienePermisos { get; set; }
        public string titulo { get; set; }
    }
}
