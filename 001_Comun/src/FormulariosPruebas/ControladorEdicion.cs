/*
 * Relays edit requests on Windows Forms controls through two static events. EliminarControl raises
 * ControlBorrado, and MoverControl raises ControlDesplazado along with an order increment. Any
 * subscriber can react to these without the caller holding a reference to it. When nothing is
 * subscribed, both calls do nothing.
 */
using System.Windows.Forms;

namespace Comun.FormulariosPruebas
{
    public class ControladorEdicion
    {
        public delegate void ControlEliminado(Control control);
        public static event ControlEliminado ControlBorrado;

        public delegate void ControlMovido(Control control, int incOrden);
        public static event ControlMovido ControlDesplazado;

        private ControladorEdicion controlador;

        private ControladorEdicion()
        {

        }

        private ControladorEdicion GetInstance()
        {
            if (controlador == null)
                controlador = new ControladorEdicion();

            return controlador;
        }

        public static void EliminarControl(Control pnlControl)
        {
            ControlBorrado?.Invoke(pnlControl);
        }

        public static void MoverControl(Control pnlControl, int incOrden)
        {
            ControlDesplazado?.Invoke(pnlControl, incOrden);
        }
    }
}
