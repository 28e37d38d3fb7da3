/*
 * Returns the row object for the first handle in a DevExpress GridView's selected rows, or null
 * when nothing is selected.
 */
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace Controles.Auxiliar.Extensiones
{
    public static class GridViewExt
    {
        public static object GetSelectedRow(this GridView self)
        {
            if (self.SelectedRowsCount > 0)
            {
                int selectedIdx = self.GetSelectedRows().First();
                return self.GetRow(selectedIdx);
            }
            else
                return null;
        }
    }
}
