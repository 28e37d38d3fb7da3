using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Joins two DataTables on one column that has the same name in both.
    /// </summary>
    public static class DataTableJoin
    {
        /// <summary>
        /// Tipo de las opciones de un join
        /// </summary>
        public enum TipoJoin { Inner, Left };

        /// <summary>
        /// Funcion que hace un join entre dos datatables especificando el nombre de la columna por la cual se uniran
        /// y el tipo de join (inner o left).
        /// </summary>
        /// <param name="tablaLeft"></param>
        /// <param name="tablaRight"></param>
        /// <param name="nomColumnaJoin"></param>
        /// <param name="tipoJoin"></param>
        /// <returns></returns>
        public static DataTable JoinDataTables(DataTable tablaLeft, DataTable tablaRight, string nomColumnaJoin, TipoJoin tipoJoin)
        {
            //Si las columnas por las que vamos a hacer join tienen el mismo nombre en la base de datos,
            //cambiamos el nombre de la columna en la segunda tabla
            string strTempColName = nomColumnaJoin + "_2"; //columna temporal
            // This renames the join column in the caller's tablaRight table. Both branches below
            // rely on it being named with the "_2" suffix.
            if (tablaRight.Columns.Contains(nomColumnaJoin))
                tablaRight.Columns[nomColumnaJoin].ColumnName = strTempColName;

            //Tabla resultado
            DataTable dtblResult = tablaLeft.Clone();

            //creamos el mismo numero de columnas en la tabla resultado que en las otras dos
            var columns = tablaRight.Columns.OfType<DataColumn>()
                .Select(dc => new DataColumn(dc.ColumnName, dc.DataType, dc.Expression, dc.ColumnMapping));
            // Right columns whose name is already in the result are skipped, so the right join
            // column stays in under its temporary name until the end.
            var columnsNotDuplicated = columns.AsEnumerable().Where(dc => !dtblResult.Columns.Contains(dc.ColumnName));
            dtblResult.Columns.AddRange(columnsNotDuplicated.ToArray());

            //si no existe la columna nombre columnas Join añadimos la nueva columna
            if (!tablaLeft.Columns.Contains(nomColumnaJoin) || (!tablaRight.Columns.Contains(nomColumnaJoin) && !tablaRight.Columns.Contains(strTempColName)))
            {
                if (!dtblResult.Columns.Contains(nomColumnaJoin))
                    dtblResult.Columns.Add(nomColumnaJoin);
            }
            else
            {
                switch (tipoJoin)
                {
                    case TipoJoin.Inner:
                        // Keys are compared with object equality, so values of different types,
                        // such as int and long, do not match. Each row is the left values followed
                        // by the right values, in column order.
                        var resultado1 = from rowLeft in tablaLeft.AsEnumerable()
                                     join rowRight in tablaRight.AsEnumerable()
                                         on rowLeft[nomColumnaJoin] equals rowRight[strTempColName]
                                     select rowLeft.ItemArray.Concat(rowRight.ItemArray).ToArray();

                        foreach (object[] values in resultado1)
                            dtblResult.Rows.Add(values);
                        break;

                    case TipoJoin.Left:
                        var resultado2 = from rowLeft in tablaLeft.AsEnumerable()
                                     join rowRight in tablaRight.AsEnumerable()
                                         on rowLeft[nomColumnaJoin] equals rowRight[strTempColName]
                                         into gj
                                     from subRight in gj.DefaultIfEmpty() // flatten the outer join to give a left outer join
                                     select rowLeft.ItemArray.Concat(subRight == null ? tablaRight.NewRow().ItemArray : subRight.ItemArray).ToArray();

                        foreach (object[] values in resultado2)
                            dtblResult.Rows.Add(values);

                        break;
                }

                //renombramos las columnas y quitamos la que duplicamos.
                tablaRight.Columns[strTempColName].ColumnName = nomColumnaJoin;
                dtblResult.Columns.Remove(strTempColName);
            }

            return dtblResult;
        }
    }
}
