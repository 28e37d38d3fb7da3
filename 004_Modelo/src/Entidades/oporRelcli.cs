/*
 * Record linking an icodcli and an icodopor under an id, readable from a DataRow.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class oporRelcli : IGenericEntity
    {
        public int icodcli { get; set; }
        public int icodopor { get; set; }
        /// <summary>
        /// Campo flags id as primary key, at order 0, and as identity.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }

        /// <summary>
        /// Delegates the column-to-property mapping to GenericEntityHelper and returns the filled
        /// instance.
        /// </summary>
        public static oporRelcli FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<oporRelcli>(fila);
        }
    }
}
