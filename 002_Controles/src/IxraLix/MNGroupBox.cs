/*
 * Group box whose header text is its Text and whose header height becomes the top padding, so
 * docked children start below the header.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Grupo de controles con una cabecera de texto de alto fijo.
    /// </summary>
    public class MNGroupBox : GroupBox
    {
        private int _headerHeight = 20;

        [Category("Appearance")]
        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        [Category("Appearance")]
        [DefaultValue(20)]
        public int HeaderHeight
        {
            get { return _headerHeight; }
            set
            {
                _headerHeight = value;
                // Only the top padding changes and the other sides keep their values; until
                // HeaderHeight is set, the top padding stays at the group box default.
                Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom);
            }
        }
    }
}
