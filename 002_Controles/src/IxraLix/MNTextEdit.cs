using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Caja de texto con borde de color. ValorInterno guarda el valor sin formato cuando el texto
    /// muestra otro (por ejemplo un importe con el símbolo de moneda).
    /// </summary>
    public class MNTextEdit : DevExpress.XtraEditors.TextEdit, ICustomizableBorder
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ValorInterno { get; set; }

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

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == BordeControl.WM_PAINT && BorderStyle != DevExpress.XtraEditors.Controls.BorderStyles.NoBorder)
                BordeControl.Dibujar(this, HideBoxBorder ? BackColor : _borderColor);
        }
    }
}
