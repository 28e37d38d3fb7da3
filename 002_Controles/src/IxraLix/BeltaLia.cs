using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Base window of the fixed dialogs (template editors); no behaviour of its own.
    /// </summary>
    public class BeltaLia : Form
    {
    }
}
