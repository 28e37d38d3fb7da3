using System;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class onetooneurl : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string url { get; set; }
        public bool activa { get; set; }
    }
}
