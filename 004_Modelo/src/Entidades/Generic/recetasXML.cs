using System;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades.Generic
{
    public class recetasXML : IGenericEntity
    {
        public static recetasXML fromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<recetasXML>(fila);
        }
    }
}
