using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Ventana del estilo MNStyle que el usuario puede redimensionar.
    /// </summary>
    public class MNAdjustableForm : LorreVik
    {
        public MNAdjustableForm()
        {
            FormBorderStyle = FormBorderStyle.Sizable;
        }
    }
}
