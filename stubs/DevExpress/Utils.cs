// Stand-in for DevExpress: DevExpress.Utils (appearance holders, points, enums).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public bool RightToLeft { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class SuperToolTip { }
}

namespace DevExpress.Utils
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum CollectionChangedAction { Add, Remove, Changed, Clear }

    public class CollectionChangedEventArgs<T> : EventArgs
    {
        public CollectionChangedEventArgs(CollectionChangedAction action, T element) { Action = action; Element = element; }
        public CollectionChangedAction Action { get; }
        public T Element { get; }
    }

    public delegate void CollectionChangedEventHandler<T>(object sender, CollectionChangedEventArgs<T> e);

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        /// <summary>
        /// This stub never raises GetActiveObjectInfo, so no tooltip ever appears. DevExpress
        /// raises it when the mouse rests over a control bound to the controller, so that a handler
        /// can supply the tooltip text.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
    }

    public class FlyoutPanelOptions
    {
        public Win.PopupToolWindowAnchor AnchorType { get; set; }
        public Win.PopupToolWindowAnimation AnimationType { get; set; }
        public bool CloseOnHidingOwner { get; set; } = true;
        public int VertIndent { get; set; }
    }

    public class FlyoutPanelBeakPanelOptions
    {
        public Color BackColor { get; set; }
        public bool CloseOnOuterClick { get; set; } = true;
    }

    /// <summary>A panel shown beside its owner control on demand: hidden until shown, as the control starts.</summary>
    public class FlyoutPanel : XtraEditors.PanelControl
    {
        public FlyoutPanel() => Visible = false;

        public Control OwnerControl { get; set; }
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelBeakPanelOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakPanelOptions();

        /// <summary>
        /// ShowBeakForm in this stub adds the panel as a child control of the owner's form the
        /// first time and then shows it and brings it to the front. Options.AnchorType and the beak
        /// settings are never read. DevExpress instead shows the panel in its own popup beak form
        /// placed beside the owner control.
        /// </summary>
        public void ShowBeakForm()
        {
            if (OwnerControl != null && Parent == null) OwnerControl.FindForm()?.Controls.Add(this);
            Visible = true;
            BringToFront();
        }

        public void ShowBeakForm(Point location)
        {
            ShowBeakForm();
            if (Parent != null) Location = Parent.PointToClient(location);
        }

        public void HideBeakForm() => Visible = false;
        /// <summary>
        /// ShowPopup is only an alias for ShowBeakForm in this stub, so Options.AnimationType and
        /// VertIndent have no effect. DevExpress shows the flyout anchored and animated as Options
        /// sets out.
        /// </summary>
        public void ShowPopup() => ShowBeakForm();
        public void HidePopup() => HideBeakForm();
    }

    public class FlyoutPanelControl : XtraEditors.PanelControl
    {
        public FlyoutPanel FlyoutPanel { get; set; }
    }
}

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Manual, Top, Bottom, Left, Right, Center, TopRight, TopLeft }
    public enum PopupToolWindowAnimation { Slide, Fade }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageAlignmentMode { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum ImageLayoutMode { Default, Stretch, ZoomInside, ZoomOutside, Squeeze, StretchHorizontal, StretchVertical }
    public enum ProgressAnimationMode { Default, Cycle, PingPong }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click += click; }

        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public Image Image { get; set; }

        public event EventHandler Click;

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace DevExpress.Utils
{
    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }
    }
}
