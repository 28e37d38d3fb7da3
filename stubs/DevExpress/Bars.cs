// Stand-in for DevExpress: DevExpress.XtraBars (bar items that click, check and edit; a mini toolbar shown as a drop-down of buttons).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
        public string Caption { get; set; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item);
            Add(link);
            return link;
        }

        public BarItemLink Add(BarItem item, string caption)
        {
            var link = Add(item);
            link.Caption = caption;
            return link;
        }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (var i in items) Add(i);
        }
    }

    public class Bar
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class BarManager : Component
    {
        public BarItems Items { get; } = new BarItems();
        public Form Form { get; set; }
        public int MaxItemId { get; set; }
    }

    public class BarItem : Component
    {
        public BarItem() { }
        public BarItem(BarManager manager) { Manager = manager; manager?.Items.Add(this); }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        public Image Glyph { get; set; }
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        public virtual void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this, new BarItemLink(this)));
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager) { Caption = caption; }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public BarCheckItem() { }
        public BarCheckItem(BarManager manager) : base(manager) { }

        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
        }

        public event ItemClickEventHandler CheckedChanged;

        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class BarEditItem : BarItem
    {
        private object editValue;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }

        public object EditValue
        {
            get => editValue;
            set { if (Equals(editValue, value)) return; editValue = value; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler EditValueChanged;
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonMiniToolbarCollection : Collection<RibbonMiniToolbar> { }

    public class RibbonControl : Control, ISupportInitialize
    {
        public RibbonControl()
        {
            ExpandCollapseItem = new BarButtonItem();
            Manager.Items.Add(ExpandCollapseItem);
        }

        public BarManager Manager { get; } = new BarManager();
        public BarItems Items => Manager.Items;
        public BarButtonItem ExpandCollapseItem { get; }
        public int MaxItemId { get => Manager.MaxItemId; set => Manager.MaxItemId = value; }
        public RibbonMiniToolbarCollection MiniToolbars { get; } = new RibbonMiniToolbarCollection();

        /// <summary>
        /// Both calls do nothing in this stub, whereas DevExpress's RibbonControl uses them to
        /// defer layout until initialisation ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Shows its items as a drop-down strip of buttons; check items show their state.</summary>
    public class RibbonMiniToolbar : Component
    {
        private ToolStripDropDown dropDown;

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public Control ParentControl { get; set; }

        public event CancelEventHandler Hiding;

        public void Show(Point location)
        {
            Hide();
            dropDown = new ToolStripDropDown();
            foreach (var link in ItemLinks)
            {
                var item = link.Item;
                // This stub leaves edit items out of the drop-down, whereas a DevExpress mini
                // toolbar shows their editors.
                if (item is BarEditItem) continue;
                var button = new ToolStripButton(item.Caption, item.Glyph) { Checked = (item as BarCheckItem)?.Checked ?? false };
                button.Click += (s, e) => item.PerformClick();
                dropDown.Items.Add(button);
            }
            dropDown.Closing += (s, e) =>
            {
                var c = new CancelEventArgs();
                Hiding?.Invoke(this, c);
                e.Cancel = c.Cancel;
            };
            if (ParentControl != null) dropDown.Show(ParentControl, ParentControl.PointToClient(location));
            else dropDown.Show(location);
        }

        public void Hide()
        {
            dropDown?.Close();
            dropDown = null;
        }
    }
}
