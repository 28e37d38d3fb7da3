using System.Windows.Forms;

namespace Comun.BrimeTia.Auxiliar
{
    /// <summary>
    /// Control que la columna de mensajes de la rejilla del chat usa como editor: aloja el
    /// ControlMensajeChat que pinta cada mensaje.
    /// </summary>
    public class EmbeddedControlMensajeChat : UserControl
    {
        private readonly ControlMensajeChat _controlMensaje;

        public EmbeddedControlMensajeChat(ControlMensajeChat controlMensaje)
        {
            _controlMensaje = controlMensaje;
            _controlMensaje.Dock = DockStyle.Fill;
            Controls.Add(_controlMensaje);
        }
    }
}
