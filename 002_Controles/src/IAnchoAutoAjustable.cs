/*
 * Contract that pairs a column count with a control's Width and Margin.
 */
using System.Windows.Forms;

namespace Controles
{
    public interface IAnchoAutoAjustable
    {
        int ColumnasQueOcupa { get; set; }

        int Width { get; set; }
        Padding Margin { get; set; }
    }
}
