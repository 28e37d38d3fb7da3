/*
 * Join row that places one IdConsulta inside a gestorcuadroinformes, positioned by Orden.
 * FromDataRow builds an instance through GenericEntityHelper.
 */
using System;
using Modelo.DAOs.Attributes;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformesConsultas : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int IdGestorCuadroInformes { get; set; }
        public int IdConsulta { get; set; }
        /// <summary>
        /// Position of the query within its parent; nothing here makes it unique or keeps it
        /// contiguous.
        /// </summary>
        public int Orden { get; set; }

        public static gestorcuadroinformesConsultas FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<gestorcuadroinformesConsultas>(fila);
        }
    }
}
