// Stand-in for DevExpress: more DevExpress.XtraEditors controls (split container, scroll bars, progress, navigator, separator) and the table layout of tile templates.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates more DevExpress editors on plain WinForms controls. SplitContainerControl wraps a
    /// docked SplitContainer whose two panels each hold a docked SplitGroupPanel.
    /// MarqueeProgressBarControl and RadioGroup put a ProgressBar or a FlowLayoutPanel inside
    /// BaseEdit through Host. The other classes and enums here only hold settings. RadioGroup
    /// rebuilds its buttons each time its Properties.Items raise Changed, and it recomputes
    /// selectedIndex from the value passed to ShowValue.
    /// </summary>
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
    public enum TileItemImageScaleMode { Default, NoScale, Stretch, StretchHorizontal, StretchVertical, ZoomInside, ZoomOutside, Squeeze }
    public enum TileControlScrollMode { Default, None, ScrollButtons, ScrollBar, ScrollButtonsAndScrollBar }
    public enum TileItemContentAnimationType { Default, None, ScrollTop, ScrollDown, ScrollLeft, ScrollRight, Fade, SegmentedFade, RandomSegmentedFade, AnimateText }
    public enum FindMode { Default, Always, FindClick }
    public enum ImageLocation { Default, MiddleLeft, MiddleCenter, MiddleRight, TopCenter, BottomCenter }

    public class SplitGroupPanel : Panel
    {
        public int MinSize { get; set; }
    }

    public class CaptionImageOptions
    {
        public GroupElementLocation Location { get; set; }
    }

    /// <summary>A SplitContainer whose panels are Panel1 and Panel2.</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        private SplitPanelVisibility visibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            Controls.Add(split);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public CaptionImageOptions CaptionImageOptions { get; } = new CaptionImageOptions();

        public bool Horizontal
        {
            get => split.Orientation == Orientation.Vertical;
            set => split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
        }

        public int SplitterPosition
        {
            get => split.SplitterDistance;
            set { if (value > 0) try { split.SplitterDistance = value; } catch (InvalidOperationException) { } catch (ArgumentException) { } }
        }

        public SplitFixedPanel FixedPanel
        {
            get => (SplitFixedPanel)(int)split.FixedPanel;
            set => split.FixedPanel = (FixedPanel)(int)value;
        }

        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set
            {
                visibility = value;
                split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        public bool IsSplitterFixed { get => split.IsSplitterFixed; set => split.IsSplitterFixed = value; }
        public Rectangle SplitterBounds => split.SplitterRectangle;

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeparatorControl : Control, ISupportInitialize
    {
        public SeparatorControl() { Height = 10; }

        public void BeginInit() { }
        public void EndInit() { }

        public Orientation LineOrientation { get; set; } = Orientation.Horizontal;
        public Color LineColor { get; set; } = SystemColors.ControlDark;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(LineColor))
            {
                if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
                else e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
            }
        }
    }

    public class ScrollBarBase : System.Windows.Forms.HScrollBar
    {
        public bool ScrollBarAutoSize { get; set; }
    }

    public class HScrollBar : ScrollBarBase { }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public int MarqueeWidth { get; set; }
        public Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }
        public Controls.ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        public MarqueeProgressBarControl()
        {
            Host(new ProgressBar { Style = ProgressBarStyle.Marquee });
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();

        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
    }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButton
    {
        public NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }

    public class DataNavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First);
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last);
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev);
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next);
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage);
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    public class DataNavigator : Control
    {
        public DataNavigatorButtons Buttons { get; } = new DataNavigatorButtons();
        public Controls.BorderStyles BorderStyle { get; set; }
        public bool ShowToolTips { get; set; }
        public object DataSource { get; set; }

        private int position;

        public int Position
        {
            get => position;
            set { position = Math.Max(0, value); PositionChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler PositionChanged;

        /// <summary>
        /// ButtonClick is declared but never raised here, and no navigation buttons are drawn. In
        /// DevExpress the navigator shows its buttons and raises ButtonClick when one is clicked.
        /// </summary>
        public event NavigatorButtonClickEventHandler ButtonClick;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum CalendarSelectionBehavior { Simple, OutlookStyle }
    public enum ProgressViewStyle { Broken, Solid }

    public class CalendarCellStyle
    {
        public DateTime Date { get; set; }
        public bool IsSpecial { get; set; }
        public Image Image { get; set; }
        public Utils.Drawing.ImageAlignmentMode ImageAlignment { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public interface ICalendarCellStyleProvider
    {
        void UpdateAppearance(CalendarCellStyle cell);
    }

    public class DateRangeCollection : System.Collections.Generic.List<DateRange> { }

    public class DateRange
    {
        public DateRange(DateTime startDate, DateTime endDate) { StartDate = startDate; EndDate = endDate; }
        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
    }
}

namespace DevExpress.XtraEditors.TableLayout
{
    public enum TableDefinitionLengthType { Star, Pixel, Absolute, Auto }

    public class TableDefinitionLength
    {
        public double Value { get; set; }
        public TableDefinitionLengthType Type { get; set; }
    }

    public class TableColumnDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
        public int PaddingRight { get; set; }
    }

    public class TableRowDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
    }

    public class TableSpan
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; } = 1;
        public int ColumnSpan { get; set; } = 1;
    }
}

namespace DevExpress.XtraEditors.CustomEditor
{
    public class RepositoryItemAnyControl : RepositoryItem
    {
        public Control Control { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : System.Collections.ObjectModel.Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var i in items) Add(i);
        }

        /// <summary>
        /// Only inserts and clears raise Changed here, so removing or replacing an item leaves the
        /// RadioGroup showing its old buttons. In DevExpress the editor always shows the current
        /// item list.
        /// </summary>
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public Controls.RadioGroupItemCollection Items { get; } = new Controls.RadioGroupItemCollection();
    }
}

namespace DevExpress.XtraEditors
{
    using System.Linq;

    /// <summary>A column of radio buttons, one per item; EditValue is the checked item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private int selectedIndex = -1;

        public RadioGroup()
        {
            Host(panel);
            Properties.Items.Changed += (s, e) => Build();
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get => selectedIndex;
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        private void Build()
        {
            panel.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var item = Properties.Items[i];
                int index = i;
                var rb = new RadioButton { Text = item.Description, AutoSize = true, Enabled = item.Enabled, Checked = index == selectedIndex };
                rb.CheckedChanged += (s, e) => { if (rb.Checked) { selectedIndex = index; SetValueFromUser(item.Value); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); } };
                panel.Controls.Add(rb);
            }
        }

        protected override void ShowValue(object value)
        {
            selectedIndex = -1;
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, value)) selectedIndex = i;
            for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == selectedIndex;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
