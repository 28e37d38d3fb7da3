// Stand-in for DevExpress: DevExpress.XtraTab (a TabControl showing its visible pages; hidden pages stay in TabPages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;

        public PageAppearance Appearance { get; } = new PageAppearance();
        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
        public int TabPageWidth { get; set; }
        /// <summary>
        /// Image and CustomButtons are only stored and are never drawn in the page header, unlike
        /// DevExpress, which shows them there.
        /// </summary>
        public Image Image { get; set; }
        public bool FireScrollEventOnMouseWheel { get; set; }
        public bool AllowTouchScroll { get; set; }
        public CustomHeaderButtonCollection CustomButtons { get; } = new CustomHeaderButtonCollection();

        internal XtraTabControl Owner { get; set; }

        public bool PageVisible
        {
            get => pageVisible;
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                Owner?.SyncPages();
            }
        }

    }

    /// <summary>All pages of the control, shown or hidden; changes are passed on to the control.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count => pages.Count;
        public XtraTabPage this[int index] => pages[index];

        public XtraTabPage Add(string text)
        {
            var p = new XtraTabPage { Text = text };
            Add(p);
            return p;
        }

        public void Add(XtraTabPage page) => Insert(pages.Count, page);

        public void Insert(int index, XtraTabPage page)
        {
            if (pages.Contains(page)) pages.Remove(page);
            pages.Insert(Math.Min(index, pages.Count), page);
            page.Owner = owner;
            owner.SyncPages();
            owner.PageAdded(page);
        }

        public void AddRange(XtraTabPage[] range)
        {
            foreach (var p in range) Add(p);
        }

        public void Remove(XtraTabPage page)
        {
            if (!pages.Remove(page)) return;
            page.Owner = null;
            owner.SyncPages();
        }

        public void Remove(XtraTabPage page, bool disposePage)
        {
            Remove(page);
            if (disposePage) page.Dispose();
        }

        public void RemoveAt(int index) => Remove(pages[index]);

        public void Clear()
        {
            foreach (var p in pages) p.Owner = null;
            pages.Clear();
            owner.SyncPages();
        }

        public bool Contains(XtraTabPage page) => pages.Contains(page);
        public int IndexOf(XtraTabPage page) => pages.IndexOf(page);

        public void Move(int newIndex, XtraTabPage page)
        {
            if (!pages.Remove(page)) return;
            pages.Insert(Math.Max(0, Math.Min(newIndex, pages.Count)), page);
            owner.SyncPages();
        }

        public IEnumerator<XtraTabPage> GetEnumerator() => pages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => pages.GetEnumerator();
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    public class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private bool syncing;
        private XtraTabPage current;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; }

        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public TabHeaderLocation HeaderLocation { get; set; }
        public TabOrientation HeaderOrientation { get; set; }
        public int TabPageWidth { get; set; }

        public new DefaultBoolean ShowToolTips
        {
            get => base.ShowToolTips ? DefaultBoolean.True : DefaultBoolean.False;
            set => base.ShowToolTips = value == DefaultBoolean.True;
        }

        private DefaultBoolean showTabHeader = DefaultBoolean.Default;

        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                // Headers are hidden by shrinking the WinForms tabs to one-pixel flat buttons,
                // which only approximates DevExpress removing the header area.
                if (value == DefaultBoolean.False) { base.Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
                else { base.Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get => base.SelectedTab as XtraTabPage;
            set
            {
                if (value != null && value.PageVisible && base.TabPages.Contains(value)) base.SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public new event TabPageEventHandler Selected;
        public event TabPageChangingEventHandler SelectedPageChanging;

        internal void SyncPages()
        {
            syncing = true;
            try
            {
                var selected = base.SelectedTab;
                var visible = TabPages.Where(p => p.PageVisible).ToList();
                if (!base.TabPages.Cast<TabPage>().SequenceEqual(visible))
                {
                    SuspendLayout();
                    base.TabPages.Clear();
                    foreach (var p in visible) base.TabPages.Add(p);
                    if (selected != null && visible.Contains(selected)) base.SelectedTab = selected;
                    ResumeLayout();
                }
            }
            finally { syncing = false; }
            if (SelectedTabPage != current) Changed(current, SelectedTabPage);
        }

        internal void PageAdded(XtraTabPage page) => OnTabPageAdded(page);

        protected virtual void OnTabPageAdded(XtraTabPage page) { }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (syncing) return;
            var args = new TabPageChangingEventArgs(current, e.TabPage as XtraTabPage);
            RaiseSelectedPageChanging(args);
            if (args.Cancel) e.Cancel = true;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing) Changed(current, SelectedTabPage);
        }

        private void Changed(XtraTabPage prev, XtraTabPage page)
        {
            current = page;
            Selected?.Invoke(this, new TabPageEventArgs(page));
            OnSelectedPageChanged(this, new ViewInfoTabPageChangedEventArgs(prev, page));
            RaiseSelectedPageChanged(new TabPageChangedEventArgs(prev, page));
        }

        protected virtual void OnSelectedPageChanged(object sender, ViewInfoTabPageChangedEventArgs e) { }

        protected virtual void RaiseSelectedPageChanged(TabPageChangedEventArgs e) => SelectedPageChanged?.Invoke(this, e);

        protected virtual void RaiseSelectedPageChanging(TabPageChangingEventArgs e) => SelectedPageChanging?.Invoke(this, e);

        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            // Only header hits are reported, and PageClient is never returned here, unlike
            // DevExpress, which also reports hits on the page body.
            var info = new XtraTabHitInfo();
            for (int i = 0; i < base.TabPages.Count; i++)
                if (GetTabRect(i).Contains(point)) { info.Page = (XtraTabPage)base.TabPages[i]; info.HitTest = XtraTabHitTest.PageHeader; }
            return info;
        }

        /// <summary>
        /// This value is only stored in this stub and does not scroll the headers as it does in
        /// DevExpress.
        /// </summary>
        public int FirstVisiblePageIndex { get; set; }

        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() => ResumeLayout();
        public void LayoutChanged() => PerformLayout();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ViewInfoTabPageChangedEventArgs : TabPageChangedEventArgs
    {
        public ViewInfoTabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
    }

    public enum XtraTabHitTest { None, PageHeader, PageClient }

    public class XtraTabHitInfo
    {
        public XtraTabHitTest HitTest { get; set; }
        public XtraTabPage Page { get; set; }
    }

    public class CustomHeaderButtonEventArgs : EventArgs
    {
        public CustomHeaderButtonEventArgs(CustomHeaderButton button, XtraTabPage page) { Button = button; ActivePage = page; }
        public CustomHeaderButton Button { get; }
        public XtraTabPage ActivePage { get; }
    }

}

namespace DevExpress.XtraTab.Buttons
{
    public class CustomHeaderButton : EditorButton
    {
        public CustomHeaderButton() { }

        public CustomHeaderButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, EditorButtonImageOptions imageOptions,
            SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip) : base(kind, caption, width, enabled, visible, imageOptions, appearance, toolTip, tag, superTip) { }
    }

    public class CustomHeaderButtonCollection : System.Collections.ObjectModel.Collection<CustomHeaderButton>
    {
        public void AddRange(CustomHeaderButton[] buttons)
        {
            foreach (var b in buttons) Add(b);
        }
    }
}

namespace DevExpress.XtraTab.Registrator
{
    public class BaseViewInfoRegistrator { }

    public class SkinViewInfoRegistrator : BaseViewInfoRegistrator { }

    public class PaintStyleCollection : System.Collections.ObjectModel.Collection<BaseViewInfoRegistrator>
    {
        /// <summary>
        /// This collection is always empty here, whereas DevExpress fills it with its registered
        /// paint styles.
        /// </summary>
        public static PaintStyleCollection DefaultPaintStyles { get; } = new PaintStyleCollection();
    }
}
