/*
 * Record with idOporcliPrincipal and idOporcliRelacionado; Campo marks its id as primary key and
 * identity.
 */
using System;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class oporcliRelOporcli : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idOporcliPrincipal { get; set; }
        public int idOporcliRelacionado { get; set; }
    }
}
