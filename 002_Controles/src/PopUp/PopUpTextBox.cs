using System.Windows.Forms;

namespace Controles.PopUp
{
    /// <summary>
    /// Caja de texto de búsqueda de los paneles emergentes.
    /// </summary>
    public class PopUpTextBox : TextBox
    {
    }
}
