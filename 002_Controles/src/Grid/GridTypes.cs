/*
 * Delegate types for checkbox click notifications and form factories in grids.
 */
using System.Windows.Forms;

namespace Controles.Grid 
{
    public delegate void CheckBoxClickedHandler(bool state);
    public delegate Form FormCreateHandler();
}
