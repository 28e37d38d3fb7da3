using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Dibuja el borde de un control con ventana propia (cajas de texto, desplegables) después de
    /// que el control se pinte.
    /// </summary>
    internal static class BordeControl
    {
        public const int WM_PAINT = 0x000F;

        public static void Dibujar(Control control, Color color)
        {
            if (color.IsEmpty || color.A == 0 || !control.IsHandleCreated) return;
            using (Graphics g = Graphics.FromHwnd(control.Handle))
                ControlPaint.DrawBorder(g, new Rectangle(0, 0, control.Width, control.Height), color, ButtonBorderStyle.Solid);
        }
    }
}
