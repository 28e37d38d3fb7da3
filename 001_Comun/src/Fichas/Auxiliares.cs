/*
 * Extension on DataRow that reads a column as text: null for a null row, empty for DBNull or
 * non-string values.
 */
using System.Data;
using System.Windows.Forms;

namespace Comun.Fichas
{
    public static class Auxiliares
    {
        public static string GetText(this DataRow row, string columnName)
        {
            if (row == null)
                return null;
            else if (row.IsNull(columnName))
                return string.Empty;
            else return row[columnName] as string ?? string.Empty;
        }
    }
}
