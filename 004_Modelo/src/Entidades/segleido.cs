/*
 * Entity implementing IGenericEntity that records idactuacion, icodsubusu and an expediente flag,
 * with id as its key.
 */
using System;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class segleido : IGenericEntity
    {
        /// <summary>
        /// The Campo attribute sets Identity and PrimaryKey on id only.
        /// </summary>
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idactuacion { get; set; }
        public int icodsubusu { get; set; }
        public bool expediente { get; set; }
    }
}
