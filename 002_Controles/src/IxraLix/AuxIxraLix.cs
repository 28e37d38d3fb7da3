using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Valores y funciones comunes de las ventanas y controles IxraLix.
    /// </summary>
    public static class AuxIxraLix
    {
        public static readonly Color verde = Color.FromArgb(145, 210, 60);

        /// <summary>
        /// Tamaño mínimo de las ventanas principales.
        /// </summary>
        public static Size TamañoMinimoMain
        {
            get { return new Size(1024, 600); }
        }

        private static bool registrado = false;

        /// <summary>
        /// Registra una sola vez el estilo IxraLix para toda la aplicación.
        /// </summary>
        public static void RegisterIxraLix()
        {
            if (registrado) return;
            registrado = true;
        }

        /// <summary>
        /// Clave del registro por defecto de un control: el tipo del formulario que lo contiene y,
        /// si no es el propio formulario, el nombre del control.
        /// </summary>
        public static string getClaveRegistroDefecto(Control control)
        {
            Form formulario = control as Form ?? control.FindForm();
            if (formulario == null) return "IxraLix\\" + control.GetType().FullName + (string.IsNullOrEmpty(control.Name) ? "" : "\\" + control.Name);
            string clave = "IxraLix\\" + formulario.GetType().FullName;
            if (control != formulario && !string.IsNullOrEmpty(control.Name)) clave += "\\" + control.Name;
            return clave;
        }
    }
}
