using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Caja numérica con borde de color; simbolo es el sufijo (por ejemplo "%") que acompaña al
    /// número mostrado.
    /// </summary>
    public class MNNumEdit : NumericTextBox, ICustomizableBorder
    {
        private Color _borderColor = Color.Black;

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

        [DefaultValue(false)]
        public bool HideBoxBorder
        {
            get { return _hideBoxBorder; }
            set
            {
                _hideBoxBorder = value;
                Invalidate();
            }
        }
        private bool _hideBoxBorder;

        [DefaultValue("")]
        public string simbolo { get; set; } = "";

        /// <summary>
        /// El número escrito, o null si el campo está vacío.
        /// </summary>
        public double? obtenerDouble()
        {
            object valor = DoubleValueNullable;
            return valor == null ? (double?)null : System.Convert.ToDouble(valor);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == BordeControl.WM_PAINT && BorderStyle != BorderStyle.None)
                BordeControl.Dibujar(this, HideBoxBorder ? BackColor : _borderColor);
        }
    }
}
