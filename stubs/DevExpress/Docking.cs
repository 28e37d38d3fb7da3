// Stand-in for DevExpress: DevExpress.XtraBars.Docking, .Alerter, .Ribbon galleries and DevExpress.XtraNavBar (plain holders and controls).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class SizingEventArgs : CancelEventArgs
    {
        public SizingEventArgs(Size newSize) { NewSize = newSize; }
        public Size NewSize { get; }
    }

    public delegate void SizingEventHandler(object sender, SizingEventArgs e);

    public class AutoHideContainer : Panel { }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public System.Collections.Specialized.StringCollection TopZIndexControls { get; } = new System.Collections.Specialized.StringCollection();

        public event EventHandler Load;
        public event SizingEventHandler Sizing;

        public void BeginInit() { }
        public void EndInit() => Load?.Invoke(this, EventArgs.Empty);

    }
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormShowingEffect { FadeIn, SlideHorizontal, SlideVertical, MoveHorizontal, MoveVertical }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public AlertInfo(string caption, string text, bool autoFormDelay) : this(caption, text) { }
        public string Caption { get; }
        public string Text { get; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info) { Info = info; }
        public AlertInfo Info { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public int AutoFormDelay { get; set; } = 7000;
        public bool AutoHeight { get; set; }
        public int FormMaxCount { get; set; }
        public AlertFormShowingEffect FormShowingEffect { get; set; }
        public bool ShowPinButton { get; set; } = true;

        public event AlertClickEventHandler AlertClick;

        /// <summary>Shows the alert as a small window at the bottom right of the screen; a click raises AlertClick.</summary>
        public void Show(Form owner, AlertInfo info)
        {
            // The window is a plain tool form, so FormShowingEffect, ShowPinButton, FormMaxCount,
            // AutoHeight, AppearanceCaption and info.Image are all ignored, unlike the DevExpress
            // alert window, which applies them.
            var form = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Size = new Size(300, 100), Text = info.Caption, TopMost = true };
            var text = new Label { Dock = DockStyle.Fill, Text = info.Text, Padding = new Padding(6) };
            text.Click += (s, e) => { AlertClick?.Invoke(this, new AlertClickEventArgs(info)); form.Close(); };
            form.Controls.Add(text);
            var area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width - 8, area.Bottom - form.Height - 8);
            var timer = new Timer { Interval = AutoFormDelay };
            timer.Tick += (s, e) => { timer.Dispose(); form.Close(); };
            form.Show(owner);
            timer.Start();
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum GallerySizeMode { None, Vertical, Both }

    public class GalleryItem
    {
        public GalleryItem() { }
        public GalleryItem(Image image, string caption, string description) { Image = image; Caption = caption; Description = description; }
        public Image Image { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public Collection<GalleryItem> Items { get; } = new Collection<GalleryItem>();
    }

    public class GalleryControlGallery
    {
        public Size ImageSize { get; set; }
        public Collection<GalleryItemGroup> Groups { get; } = new Collection<GalleryItemGroup>();
        public void DestroyItems() => Groups.Clear();
        public bool AutoFitColumns { get; set; }
        public GallerySizeMode AutoSize { get; set; }
        public Color BackColor { get; set; }
        public int ColumnCount { get; set; }
        public Utils.Drawing.ImageLayoutMode ItemImageLayout { get; set; }
        public bool ShowGroupCaption { get; set; }
        public Gallery.ShowScrollBar ShowScrollBar { get; set; }
    }

    public class GalleryControlClient : Panel
    {
        public GalleryControl GalleryControl { get; set; }
    }

    /// <summary>
    /// This control paints nothing and offers no item events, unlike the DevExpress gallery
    /// control, which draws the items in Gallery.Groups.
    /// </summary>
    public class GalleryControl : Control, ISupportInitialize
    {
        public GalleryControlGallery Gallery { get; } = new GalleryControlGallery();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GalleryDropDown : Component, ISupportInitialize
    {
        public GalleryDropDown() { }
        public GalleryDropDown(IContainer container) { container?.Add(this); }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ShowScrollBar { Hide, Show, Auto }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum SkinExplorerBarViewScrollStyle { Default, Buttons, ScrollBar }

    public class NavBarItem : Component
    {
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }

        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This event is never raised in this stub, since NavBarControl draws no links; DevExpress
        /// raises it when a link to the item is clicked.
        /// </summary>
        public event EventHandler LinkClicked;
    }

    public class NavBarGroup : Component
    {
        public NavBarGroup() { }
        public NavBarGroup(string caption) { Caption = caption; }

        public Collection<NavBarItem> ItemLinks { get; } = new Collection<NavBarItem>();
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }

    public class NavBarControl : Control, ISupportInitialize
    {
        public NavBarGroup ActiveGroup { get; set; }
        public Collection<NavBarGroup> Groups { get; } = new Collection<NavBarGroup>();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public NavBarViewKind PaintStyleKind { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
