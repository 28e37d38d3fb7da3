/*
 * Record marked IGenericEntity with a descripcion, a url and an activa flag.
 */
using System;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.Comun
{
    public class onetooneurl : IGenericEntity
    {
        /// <summary>
        /// Campo marks id as both primary key and identity.
        /// </summary>
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string descripcion { get; set; }
        public string url { get; set; }
        public bool activa { get; set; }
    }
}
