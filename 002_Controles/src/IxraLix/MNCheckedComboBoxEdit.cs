/*
 * Multi-select combo editor that paints a coloured border and raises ItemsCheckedOnClose whenever
 * its drop-down closes. BordeControl draws the border after every paint message, so it lands on
 * top of what the base editor drew, and changing BorderColor invalidates the control so it
 * repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Desplegable de selección múltiple con borde de color.
    /// </summary>
    public class MNCheckedComboBoxEdit : DevExpress.XtraEditors.CheckedComboBoxEdit, ICustomizableBorder
    {
        /// <summary>
        /// Static, so it is shared by every instance.
        /// </summary>
        public static bool ordenAlfabetico = false;
        private Color _borderColor = Color.Black;

        /// <summary>
        /// Se lanza al cerrarse el desplegable, con los elementos ya marcados.
        /// </summary>
        public event EventHandler ItemsCheckedOnClose;

        public MNCheckedComboBoxEdit()
        {
            Closed += (s, e) => ItemsCheckedOnClose?.Invoke(this, e);
        }

        public void AsignarDataSource(List<string> valores)
        {
            // Replaces all items with the given strings in their given order; the check states of
            // earlier items go with them.
            Properties.Items.Clear();
            foreach (string valor in valores)
                Properties.Items.Add(valor);
        }

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paints first, so the border drawn afterwards is not painted over.
            base.WndProc(ref m);
            if (m.Msg == BordeControl.WM_PAINT)
                BordeControl.Dibujar(this, _borderColor);
        }
    }
}
