using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PopupControl
{
    /// <summary>
    /// Desplegable que puede ser de solo lectura: con ReadOnly no se escribe, borra ni pega texto y
    /// la lista no se queda abierta.
    /// </summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (ReadOnly) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ReadOnly && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back ||
                (e.Control && (e.KeyCode == Keys.V || e.KeyCode == Keys.X)) || (e.Shift && e.KeyCode == Keys.Insert)))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (ReadOnly) BeginInvoke(new Action(() => DroppedDown = false));
        }
    }
}
