/*
 * Plain entity for one record, with no logic. Only id carries a Campo attribute.
 */
using System;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class cobroParcialOporcli : IGenericEntity
    {
        /// <summary>
        /// id is marked Identity and PrimaryKey, and a new object holds 0 here until it is
        /// assigned.
        /// </summary>
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int icodopor { get; set; }
        public int yearfact { get; set; }
        public int inumfactura { get; set; }
        public int codsubusu { get; set; }
        public string serie { get; set; }
        public DateTime fechaconcep { get; set; }
        public int linea { get; set; }
    }
}
