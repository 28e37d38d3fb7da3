/*
 * Reads DataRow columns defensively: a missing column, a value of the wrong type or any exception
 * yields a fallback instead of throwing.
 */
using System;
using System.Data;
using System.Linq;

namespace Modelo.Auxiliar.Extensiones
{
    public static class DataRowExt
    {
        public static T getValor<T>(this DataRow row, string columnName, T defaultValue = default(T))
        {
            try
            {
                if (row.Table.Columns.Contains(columnName))
                {
                    var valor = row[columnName];
                    // A DBNull value fails this type test unless T is object, so a null database
                    // cell returns defaultValue; e.g. getValor<int>(row, "x", 5) gives 5.
                    if (valor is T)
                        return (T)valor;
                }
            }
            catch { }
            return defaultValue;
        }

        public static bool tieneValor(this DataRow row, string columnName)
        {
            try
            {
                if (row.Table.Columns.Contains(columnName))
                {
                    var valor = row[columnName];
                    return (valor != null && valor != DBNull.Value);
                }
            }
            catch { }
            return false;
        }
    }
}
