using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Panel del estilo MNStyle.
    /// </summary>
    public class MNUserControl : UserControl
    {
    }
}
