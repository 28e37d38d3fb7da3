using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Desplegable cuyos valores puede modificar el usuario cuando la aplicación lo permite.
    /// </summary>
    public class CustomizableComboBox : ComboBox
    {
        /// <summary>
        /// Permite editar los valores de los desplegables desde su menú contextual.
        /// </summary>
        public static bool permitirEditarDesplegable = false;
        public static bool ordenAlfabetico = false;
    }
}
