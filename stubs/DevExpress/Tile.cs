// Stand-in for DevExpress: DevExpress.XtraGrid.Views.Tile (a column view whose layout settings are kept as values; rows show through the grid control).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.TableLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class TileViewColumn : GridColumn { }
}

namespace DevExpress.XtraGrid.Views.Tile
{
    public enum TileViewLayoutMode { Default, List, Kanban, FixedNumberOfColumns }
    public enum HighlightFocusedTileStyle { Default, None, Item, Border, BorderAndScale }

    public class TileItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }

    public class TileItemElementImageOptions
    {
        public TileItemContentAlignment ImageAlignment { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
        public Size ImageSize { get; set; }
        public Image Image { get; set; }
    }

    public class TileViewItemElement
    {
        public string Name { get; set; }
        public bool TextVisible { get; set; } = true;
        public string Text { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public Point TextLocation { get; set; }
        public TileViewColumn Column { get; set; }
        public int Width { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public bool StretchVertical { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
        public TileItemElementImageOptions ImageOptions { get; } = new TileItemElementImageOptions();
    }

    public class TileViewItemElementCollection : Collection<TileViewItemElement> { }

    public class TileViewTemplateItem
    {
        public TileItemContentAnimationType ContentAnimation { get; set; }
    }

    public class ItemTemplate
    {
        public string Name { get; set; }
        public TileViewItemElementCollection Elements { get; } = new TileViewItemElementCollection();
        public Collection<TableRowDefinition> Rows { get; } = new Collection<TableRowDefinition>();
        public Collection<TableColumnDefinition> Columns { get; } = new Collection<TableColumnDefinition>();
        public Collection<TableSpan> Spans { get; } = new Collection<TableSpan>();
    }

    public class TileViewOptionsTiles
    {
        public bool AllowItemHover { get; set; }
        public bool AllowPressAnimation { get; set; } = true;
        public Padding GroupTextPadding { get; set; }
        public HighlightFocusedTileStyle HighlightFocusedTileStyle { get; set; }
        public HorzAlignment HorizontalContentAlignment { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }
        public int IndentBetweenGroups { get; set; }
        public int IndentBetweenItems { get; set; }
        public Padding ItemPadding { get; set; }
        public Size ItemSize { get; set; }
        public TileViewLayoutMode LayoutMode { get; set; }
        public Orientation Orientation { get; set; }
        public Padding Padding { get; set; }
        public int RowCount { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }
        public bool ShowGroupText { get; set; } = true;
    }

    public class TileViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool ShowClearButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public bool AllowFindPanel { get; set; } = true;
        public FindMode FindMode { get; set; }
    }

    public class TileViewOptionsBehavior
    {
        public bool AllowSmoothScrolling { get; set; }
    }

    public class TileViewOptionsDragDrop
    {
        public bool AllowDrag { get; set; }
    }

    public class ContextButtonOptions
    {
        public int Indent { get; set; }
        public Padding TopPanelPadding { get; set; }
    }

    public class TileViewColumns
    {
        public GridColumn GroupColumn { get; set; }
    }

    public class TileViewAppearances
    {
        public AppearanceObject GroupText { get; } = new AppearanceObject();
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemFocused { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
    }

    public class TileViewItem
    {
        public TileViewItem(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public string Text { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public Point Position { get; set; }
        public bool Selected { get; set; }
        public List<TileViewItemElement> Elements { get; } = new List<TileViewItemElement>();
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
    }

    public class TileViewItemClickEventArgs : EventArgs
    {
        public TileViewItemClickEventArgs(TileViewItem item) { Item = item; }
        public TileViewItem Item { get; }
    }

    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public class TileViewItemCustomizeEventArgs : EventArgs
    {
        public TileViewItemCustomizeEventArgs(TileViewItem item) { Item = item; RowHandle = item.RowHandle; }
        public TileViewItem Item { get; }
        public int RowHandle { get; }
    }

    public delegate void TileViewItemCustomizeEventHandler(object sender, TileViewItemCustomizeEventArgs e);

    public class BeforeItemDragEventArgs : EventArgs
    {
        public BeforeItemDragEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Cancel { get; set; }
    }

    public delegate void TileViewBeforeItemDragEventHandler(object sender, BeforeItemDragEventArgs e);

    public class ItemDropEventArgs : EventArgs
    {
        public ItemDropEventArgs(int rowHandle, object prevGroupColumnValue, object groupColumnValue)
        {
            RowHandle = rowHandle; PrevGroupColumnValue = prevGroupColumnValue; GroupColumnValue = groupColumnValue;
        }

        public int RowHandle { get; }
        public object PrevGroupColumnValue { get; }
        public object GroupColumnValue { get; }
    }

    public delegate void TileViewItemDropEventHandler(object sender, ItemDropEventArgs e);

    public class TileView : ColumnView
    {
        public TileViewColumns ColumnSet { get; } = new TileViewColumns();
        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
        public new TileViewOptionsFind OptionsFind { get; } = new TileViewOptionsFind();
        public new TileViewOptionsBehavior OptionsBehavior { get; } = new TileViewOptionsBehavior();
        public TileViewOptionsDragDrop OptionsDragDrop { get; } = new TileViewOptionsDragDrop();
        public ContextButtonOptions ContextButtonOptions { get; } = new ContextButtonOptions();
        public TileViewAppearances Appearance { get; } = new TileViewAppearances();
        public Color FocusBorderColor { get; set; }
        public TileViewItemElementCollection TileTemplate { get; } = new TileViewItemElementCollection();
        public Collection<TableColumnDefinition> TileColumns { get; } = new Collection<TableColumnDefinition>();
        public Collection<TableRowDefinition> TileRows { get; } = new Collection<TableRowDefinition>();
        public Collection<TableSpan> TileSpans { get; } = new Collection<TableSpan>();
        public TileViewTemplateItem TemplateItem { get; } = new TileViewTemplateItem();
        public Collection<ItemTemplate> Templates { get; } = new Collection<ItemTemplate>();

        public event TileViewItemClickEventHandler ItemClick;
        /// <summary>
        /// This stub never raises ItemCustomize, BeforeItemDrag or ItemDrop, so their handlers
        /// never run here. DevExpress raises ItemCustomize for each tile as it is drawn. It raises
        /// BeforeItemDrag and ItemDrop while a tile is dragged between groups with
        /// OptionsDragDrop.AllowDrag set.
        /// </summary>
        public event TileViewItemCustomizeEventHandler ItemCustomize;
        public event TileViewBeforeItemDragEventHandler BeforeItemDrag;
        public event TileViewItemDropEventHandler ItemDrop;

        public TileView()
        {
            // In this stub ItemClick is raised only by a double click anywhere on the view. Its
            // item is new and carries only FocusedRowHandle, with no text, elements or position.
            // DevExpress raises ItemClick on a single click on a tile, passing that tile's item.
            DoubleClick += (s, e) => ItemClick?.Invoke(this, new TileViewItemClickEventArgs(new TileViewItem(FocusedRowHandle)));
        }

        public bool AnimateArrival { get; set; }
    }
}

namespace DevExpress.XtraGrid.Controls
{
    public class FindControl : Control { }
}
