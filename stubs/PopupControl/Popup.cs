// Stand-in for PopupControl.Popup: a drop-down that shows one control and closes when focus leaves it.
using System.Windows.Forms;

namespace PopupControl
{
    public class Popup : ToolStripDropDown
    {
        private readonly ToolStripControlHost host;

        public Control Content { get; private set; }

        public Popup(Control owner, Control content)
        {
            Content = content;
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            host = new ToolStripControlHost(content) { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty };
            Size = content.Size;
            host.Size = content.Size;
            Items.Add(host);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (host != null) host.Size = Size;
        }
    }
}
