/*
 * Status entry with a descripcion, an optional color, orden and activo; FromDataRow fills it
 * through GenericEntityHelper.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class estadosCita : IGenericEntity
    {
        /// <summary>
        /// The attribute marks id as the first and only primary-key column and as an identity
        /// column.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public short id { get; set; }
        public string descripcion { get; set; }
        public int? color { get; set; }
        public short tabla { get; set; }
        public short activo { get; set; }
        public short orden { get; set; }
        public short? mideTiempo { get; set; }
        public short? acturealizada { get; set; }

        public static estadosCita FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<estadosCita>(fila);
        }
    }
}
