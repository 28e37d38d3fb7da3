/*
 * Record with row-mapping helpers: FromDataRow builds an instance from a DataRow and
 * CrearParametros turns the current values into a Parametro list, both delegating to
 * GenericEntityHelper.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class gestorcuadro
    {
        public int codOpe { get; set; }
        public int id { get; set; }
        public string nombre { get; set; }
        public int orden { get; set; }
        public bool publico { get; set; }

        /// <summary>
        /// Static, so callers can map a query row without an existing instance.
        /// </summary>
        public static gestorcuadro FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<gestorcuadro>(fila);
        }

        /// <summary>
        /// Reads the values as they stand at the call, so set every property first.
        /// </summary>
        public List<Parametro> CrearParametros()
        {
            return GenericEntityHelper.CrearParametros(this);
        }
    }
}
