/*
 * Plain record holding SQL text pieces, optional links to other records by id, and object
 * references to its asociados, campos and padre. It has no behavior, and every property starts
 * null, zero or empty on a new instance.
 */
using System;
using System.Collections.Generic;

namespace Modelo.Entidades
{
    public class plantillaorigen
    {
        /// <summary>
        /// asociados and campos are not initialized here, so both are null until a caller assigns
        /// lists.
        /// </summary>
        public List<Modelo.Entidades.plantillaorigenasociado> asociados { get; set; }
        public System.Collections.Generic.List<Modelo.Entidades.plantillacampo> campos { get; set; }
        public string consultasql { get; set; }
        public string filtroEntidad { get; set; }
        public string filtroPropio { get; set; }
        public string finalConsulta { get; set; }
        public int id { get; set; }
        public int? idCarpetaGeneral { get; set; }
        public int? idModuloControl { get; set; }
        public int? idOrigenPadre { get; set; }
        public int? idOrigenReal { get; set; }
        public string nombre { get; set; }
        public int orden { get; set; }
        public int origendatos { get; set; }
        public int origentitulo { get; set; }
        /// <summary>
        /// padre is an object reference of the same type kept beside idOrigenPadre; nothing in this
        /// class keeps the two in step.
        /// </summary>
        public Modelo.Entidades.plantillaorigen padre { get; set; }
        public string permiso { get; set; }
        public string prefijo { get; set; }
        public string tabla { get; set; }
        public string tablatitulo { get; set; }
        public string tipo { get; set; }
        public string titulo { get; set; }
    }
}
