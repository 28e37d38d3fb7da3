/*
 * Menu items and drop-down buttons that switch to a bold font while hovered, reset their child
 * items to the regular font, and return to regular when the mouse leaves. Each class shares one
 * static pair of 9-point Segoe UI fonts across its instances. Both turn off auto-sizing on
 * themselves and their parent while painting, so the hover font change does not resize them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix.Menu
{
    public class MNToolStripDropDownButton : ToolStripDropDownButton
    {
        #region Estilos
        /// <summary>
        /// Static, so every button shares the same two Font objects.
        /// </summary>
        private static Font normal = new Font("Segoe UI", 9, FontStyle.Regular);
        private static Font bold = new Font("Segoe UI", 9, FontStyle.Bold);
        #endregion
        public MNToolStripDropDownButton() : base() { }

        public MNToolStripDropDownButton(string text) : base(text) { }

        public MNToolStripDropDownButton(Image image) : base(image) { }

        public MNToolStripDropDownButton(string text, Image image) : base(text, image) { }

        public MNToolStripDropDownButton(string text, Image image, System.EventHandler onClick) : base(text, image, onClick) { }

        public MNToolStripDropDownButton(string text, Image image, params ToolStripItem[] dropDownItems) : base(text, image, dropDownItems) { }

        public MNToolStripDropDownButton(string text, Image image, System.EventHandler onClick, string name) : base(text, image, onClick, name) { }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Font = bold;
            // Children are reset to regular on every enter, so a child left bold shows as regular
            // again.
            foreach (var item in DropDownItems)
                (item as ToolStripItem).Font = normal;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Font = normal;

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Auto-sizing is turned off here so that the explicit width set below is kept.
            AutoSize = false;
            Parent.AutoSize = false;
            ShowDropDownArrow = this.HasDropDownItems;
            // The width comes from the bold measurement plus 15, so it stays the same whether the
            // text is bold or regular. A text measuring 60.4 rounds to 60, and the button becomes
            // 75 wide.
            Width = System.Convert.ToInt32(e.Graphics.MeasureString(Text, bold).Width) + 15;
            base.OnPaint(e);
        }
    }

    public class MNToolStripMenuItem : ToolStripMenuItem
    {
        #region Estilos
        /// <summary>
        /// Public, unlike the button's fonts, so other code can use the same instances.
        /// </summary>
        public static Font normal = new Font("Segoe UI", 9, FontStyle.Regular);
        public static Font bold = new Font("Segoe UI", 9, FontStyle.Bold);
        #endregion
        public MNToolStripMenuItem() : base() { }

        public MNToolStripMenuItem(string text) : base(text) { }

        public MNToolStripMenuItem(Image image) : base(image) { }

        public MNToolStripMenuItem(string text, Image image) : base(text, image) { }

        public MNToolStripMenuItem(string text, Image image, System.EventHandler onClick) : base(text, image, onClick) { }

        public MNToolStripMenuItem(string text, Image image, params ToolStripItem[] dropDownItems) : base(text, image, dropDownItems) { }

        public MNToolStripMenuItem(string text, Image image, System.EventHandler onClick, string name) : base(text, image, onClick, name) { }

        public MNToolStripMenuItem(string text, Image image, System.EventHandler onClick, Keys shortcutKeys) : base(text, image, onClick, shortcutKeys) { }


        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Font = bold;
            foreach (var item in DropDownItems)
                (item as ToolStripItem).Font = normal;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Font = normal;

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Runs after base painting and only turns off auto-sizing. Unlike the button, it sets
            // no width.
            base.OnPaint(e);
            AutoSize = false;
            Parent.AutoSize = false;
        }
    }

}
