/*
 * Builds a sorted view of a DataTable by copying its rows, in the caller's comparison order, into
 * an empty clone of the table.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Expedientes.Pestañas
{
    public static class DataTableExtensions
    {
        public static DataView Ordenar(
            this DataTable dt,
            Comparison<DataRow> comparacion)
        {
            DataTable dtClone = dt.Clone();
            List<DataRow> lista = new List<DataRow>();

            foreach (DataRow dr in dt.Rows)
            {
                lista.Add(dr);
            }

            // List.Sort is not stable, so rows the comparison rates as equal can come out in any
            // order.
            lista.Sort(comparacion);

            foreach (DataRow dr in lista)
            {
                dtClone.Rows.Add(dr.ItemArray);
            }

            return dtClone.DefaultView;
        }
    }
}
