/*
 * Row with an identity primary key id, an optional numeric tipo, and the strings valor and estado;
 * nothing here limits their values.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class bloqueoComunicaciones : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int? tipo { get; set; }
        public string valor { get; set; }
        public string estado { get; set; }
    }
}
