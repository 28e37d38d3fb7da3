/*
 * Declares only its identity primary key id; gestorcuadroinformesConsultas rows point to it
 * through IdGestorCuadroInformes.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformes : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
    }
}
