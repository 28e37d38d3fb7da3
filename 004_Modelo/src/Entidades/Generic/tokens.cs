/*
 * Declares only an identity primary key id, flagged through Campo with key order 0.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class tokens : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
    }
}
