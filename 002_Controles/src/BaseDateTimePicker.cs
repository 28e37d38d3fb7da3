using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Selector de fecha base de los paneles de facturación.
    /// </summary>
    public class BaseDateTimePicker : DateTimePicker
    {
    }
}
