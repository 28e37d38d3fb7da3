using System;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformesConsultas : IGenericEntity
    {
        public int IdConsulta { get; set; }

        public static gestorcuadroinformesConsultas FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<gestorcuadroinformesConsultas>(fila);
        }
    }
}
