/*
 * Menu strip whose renderer uses a colour table that paints selected and pressed menu items and
 * buttons white, and draws drop-down arrows from its own images. The constructor assigns the
 * renderer, so every instance gets it.
 */
using Controles.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix.Menu
{
    public class MNMenuStrip : MenuStrip
    {
        private class MNMenuRenderer : ToolStripProfessionalRenderer
        {
            public MNMenuRenderer() : base(new MNMenuColors()) { }
            /// <summary>
            /// Only drop-down buttons and menu items get the custom image; all other items use the
            /// default arrow. The image is placed from the item's right edge. For example, an item
            /// 120 wide with an 8-pixel right-arrow image gets x = 120 - 8 - 10 = 102, and a
            /// 16-high arrow rectangle centres it with (16 - 8) / 2 = 4.
            /// </summary>
            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                if (e.Item is ToolStripDropDownButton || e.Item is ToolStripMenuItem)
                {
                    Image img; int xOffset;
                    if (e.Direction == ArrowDirection.Right)
                    { img = Resources.flecha_derecha; xOffset = 10; }
                    else
                    { img = Resources.flecha_abajo; xOffset = 5; }

                    int vOffset = (e.ArrowRectangle.Height - img.Height) / 2;

                    e.Graphics.DrawImageUnscaled(img, e.Item.Width - img.Width - xOffset, e.ArrowRectangle.Y + vOffset);
                }
                else base.OnRenderArrow(e);
            }
        }

        /// <summary>
        /// All the overridden selection colours and borders return white.
        /// </summary>
        private class MNMenuColors : ProfessionalColorTable
        {
            public override Color MenuItemSelected
            {
                get { return Color.White; }
            }

            public override Color MenuItemSelectedGradientBegin
            {
                get { return Color.White; }
            }

            public override Color MenuItemSelectedGradientEnd
            {
                get { return Color.White; }
            }

            public override Color MenuItemBorder
            {
                get { return Color.White; }
            }

            public override Color ButtonSelectedHighlight
            {
                get { return Color.White; }
            }

            public override Color ButtonSelectedGradientBegin
            {
                get { return Color.White; }
            }

            public override Color ButtonSelectedGradientEnd
            {
                get { return Color.White; }
            }

            public override Color ButtonSelectedBorder
            {
                get { return Color.White; }
            }

        }


        public MNMenuStrip() : base()
        {
            Renderer = new MNMenuRenderer();
        }
    }
}
