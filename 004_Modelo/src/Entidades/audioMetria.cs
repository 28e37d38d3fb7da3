using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class audioMetria : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int icodcli { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 1)]
        public DateTime dfechaact { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 2, CampoLinea = true)]
        public int linea { get; set; }
        public int idCodcli { get; set; }
    }
}
