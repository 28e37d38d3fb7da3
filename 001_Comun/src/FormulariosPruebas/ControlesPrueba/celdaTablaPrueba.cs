using Modelo.Entidades;
using System.Windows.Forms;

namespace Comun.FormulariosPruebas.ControlesPrueba
{
    /// <summary>
    /// Celda de datos de una tabla de un formulario de pruebas, con el control en el que se rellena
    /// </summary>
    public class celdaTablaPrueba : UserControl
    {
        public pruebastablacelda pruebascelda { get; private set; }

        /// <summary> Control con el valor de la celda </summary>
        public Control Control { get; private set; }

        public celdaTablaPrueba(pruebastablacelda pruebascelda, Control control)
        {
            this.pruebascelda = pruebascelda;
            this.Control = control;
            this.Margin = new Padding(0);
            this.Padding = new Padding(3);
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
        }
    }
}
