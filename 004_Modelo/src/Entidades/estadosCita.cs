using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class estadosCita : IGenericEntity
    {
        public short? acturealizada { get; set; }

        public static estadosCita FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<estadosCita>(fila);
        }
    }
}
