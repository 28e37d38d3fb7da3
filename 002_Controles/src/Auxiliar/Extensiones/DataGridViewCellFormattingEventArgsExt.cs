/*
 * True only when a CellFormatting event is for a data cell of the named column; an unknown column
 * or the header row (RowIndex -1) gives false.
 */
using System.Windows.Forms;

namespace Controles.Auxiliar.Extensiones
{
    public static class DataGridViewCellFormattingEventArgsExt
    {
        public static bool IsColumn(this DataGridViewCellFormattingEventArgs self, DataGridView grid, string columnName)
        {
            return grid.Columns.Contains(columnName)
                && self.ColumnIndex == grid.Columns[columnName].Index
                && self.RowIndex != -1;
        }
    }
}
