// Stand-in for DevExpress: DevExpress.XtraGrid (a grid control that shows its DataSource's rows in a DataGridView through its main view).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Imitates the DevExpress grid with a read-only, full-row-select DataGridView inside
    /// GridControl. Setting DataSource or MainView calls RefreshDataSource, and so do the view's
    /// refresh and end-update methods. RefreshDataSource rebuilds one text column for each visible
    /// GridColumn, in VisibleIndex order, or lets DataGridView generate the columns when there are
    /// none, and then rebinds to the list. GridControl forwards the DataGridView's events to the
    /// main view. ColumnView reads rows back through that same list, so a row handle is simply a
    /// row index.
    /// </summary>
    public class GridLevelNode
    {
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
        public string RelationName { get; set; }
    }

    public class ControlNavigator
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var v in views) Add(v);
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var i in items) Add(i);
        }
    }

    public class GridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;
        internal readonly DataGridView Table = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            ReadOnly = true,
            BackgroundColor = SystemColors.Window,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public GridControl()
        {
            Controls.Add(Table);
            Table.CurrentCellChanged += (s, e) => (mainView as ColumnView)?.RaiseFocusedRowChanged();
            Table.SelectionChanged += (s, e) => (mainView as ColumnView)?.RaiseSelectionChanged();
            Table.CellClick += (s, e) => mainView?.RaiseClick(e);
            Table.CellDoubleClick += (s, e) => mainView?.RaiseDoubleClick();
            Table.MouseDown += (s, e) => { mainView?.RaiseMouseDown(e); OnMouseDown(e); };
            Table.MouseUp += (s, e) => OnMouseUp(e);
            Table.KeyDown += (s, e) => { mainView?.RaiseKeyDown(e); OnKeyDown(e); };
            Table.DoubleClick += (s, e) => OnDoubleClick(e);
            Table.Click += (s, e) => OnClick(e);
            Table.CellFormatting += (s, e) => (mainView as ColumnView)?.FormatCell(e);
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; RefreshDataSource(); }
        }

        public string DataMember { get; set; }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null) value.GridControl = this;
                RefreshDataSource();
            }
        }

        public BaseView DefaultView => mainView;
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public DefaultBoolean UseDirectXPaint { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;

        public event EventHandler Load;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        internal object List()
        {
            if (dataSource is DataSet ds)
                return string.IsNullOrEmpty(DataMember) ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : ds.Tables[DataMember];
            return dataSource;
        }

        public void RefreshDataSource()
        {
            var view = mainView as ColumnView;
            var columns = view?.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList() ?? new List<GridColumn>();
            Table.DataSource = null;
            Table.Columns.Clear();
            Table.AutoGenerateColumns = columns.Count == 0;
            foreach (var c in columns)
            {
                var col = new DataGridViewTextBoxColumn
                {
                    Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name,
                    DataPropertyName = c.FieldName,
                    HeaderText = c.Caption ?? c.FieldName,
                    ReadOnly = c.OptionsColumn.ReadOnly || !c.OptionsColumn.AllowEdit,
                    Tag = c
                };
                // Width only sets a relative FillWeight here, and OptionsView.ColumnAutoWidth is
                // never read. For example, widths 100 and 50 split the table 2:1. In DevExpress, a
                // column keeps its Width in pixels when ColumnAutoWidth is off.
                if (c.Width > 0) col.FillWeight = c.Width;
                if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString)) col.DefaultCellStyle.Format = c.DisplayFormat.FormatString.Replace("{0:", "").TrimEnd('}');
                Table.Columns.Add(col);
            }
            if (view != null)
            {
                Table.MultiSelect = view.OptionsSelection.MultiSelect;
                Table.ReadOnly = !view.OptionsBehavior.Editable || view.OptionsBehavior.ReadOnly;
                Table.ColumnHeadersVisible = (view as Views.Grid.GridView)?.OptionsView.ShowColumnHeaders ?? true;
            }
            Table.DataSource = List();
        }

        public void BeginInit() { }
        public void EndInit() => RefreshDataSource();
    }

    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        public FixedStyle Fixed { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public ColumnView View { get; internal set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName, Caption = fieldName, Visible = true, VisibleIndex = Count };
            Add(c);
            return c;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns) Add(c);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, Data.ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public Data.ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] items)
        {
            foreach (var i in items) Add(i);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Never, Always }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int rowHandle)
        {
            Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = rowHandle;
        }

        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
        /// <summary>
        /// These are fixed values here because this stub never groups rows. In DevExpress, group
        /// rows have negative row handles of their own.
        /// </summary>
        public int GroupRowHandle => 0;
        public bool IsForGroupRow => false;
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool SummariesIgnoreNullValues { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class ColumnViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public string PaintStyleName { get; set; }
        public int DetailHeight { get; set; }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event KeyEventHandler KeyDown;

        internal void RaiseClick(EventArgs e) => Click?.Invoke(this, e);
        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        public void Invalidate() => GridControl?.Table.Invalidate();
        public void RefreshData() => GridControl?.RefreshDataSource();
        public void LayoutChanged() => GridControl?.RefreshDataSource();
        /// <summary>
        /// BeginUpdate suspends nothing here. Each EndUpdate, RefreshData or LayoutChanged rebuilds
        /// every column and rebinds the table. In DevExpress, BeginUpdate holds back redraws until
        /// the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() => GridControl?.RefreshDataSource();
        public void BeginDataUpdate() { }
        public void EndDataUpdate() => GridControl?.RefreshDataSource();
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>A view with columns: row handles are the shown rows' indexes.</summary>
    public class ColumnView : BaseView
    {
        public const int InvalidRowHandle = int.MinValue + 1;

        private int lastFocused = InvalidRowHandle;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler SelectionChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        private DataGridView Table => GridControl?.Table;

        private IList Rows => GridControl == null ? null : ListBindingHelper.GetList(GridControl.List()) as IList;

        public int RowCount => Rows?.Count ?? 0;
        public int SelectedRowsCount => Table?.SelectedRows.Count ?? 0;

        public int FocusedRowHandle
        {
            get => Table?.CurrentRow?.Index ?? InvalidRowHandle;
            set
            {
                if (Table == null || value < 0 || value >= Table.Rows.Count) return;
                var cell = Table.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) Table.CurrentCell = cell;
            }
        }


        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;

        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? Rows[rowHandle] : null;
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;

        public int[] GetSelectedRows() => Table == null ? new int[0] : Table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            if (row == null) return null;
            var p = TypeDescriptor.GetProperties(row)[fieldName];
            return p?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column.FieldName);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column.FieldName);

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            TypeDescriptor.GetProperties(row)[fieldName]?.SetValue(row, value);
            Invalidate();
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column.FieldName, value);

        public void SelectRow(int rowHandle) { if (Table != null && rowHandle >= 0 && rowHandle < Table.Rows.Count) Table.Rows[rowHandle].Selected = true; }
        public void ClearSelection() => Table?.ClearSelection();
        public void SelectAll() => Table?.SelectAll();
        public void MakeRowVisible(int rowHandle)
        {
            var t = GridControl?.Table;
            if (t != null && rowHandle >= 0 && rowHandle < t.Rows.Count) t.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public int GetPrevVisibleRow(int rowHandle) => rowHandle > 0 ? rowHandle - 1 : InvalidRowHandle;

        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = RowCount - 1;
        public void MoveNext() => FocusedRowHandle = FocusedRowHandle + 1;

        internal void RaiseFocusedRowChanged()
        {
            int now = FocusedRowHandle;
            if (now == lastFocused) return;
            int prev = lastFocused;
            lastFocused = now;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now));
        }

        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke(this, EventArgs.Empty);

        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            if (CustomColumnDisplayText == null || e.ColumnIndex < 0 || e.RowIndex < 0) return;
            var column = Table.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null) return;
            var args = new CustomColumnDisplayTextEventArgs(column, e.Value, Convert.ToString(e.Value), e.RowIndex);
            CustomColumnDisplayText(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, RowFocus, CellFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public DefaultBoolean ShowPreviewRowLines { get; set; } = DefaultBoolean.Default;
        public bool ShowChildrenInGroupPanel { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
    }

    public class GridOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public DevExpress.Export.ClipboardMode ClipboardMode { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool SmartDetailHeight { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }

    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        public int GroupRowHeight { get; set; }
        public int FixedLineWidth { get; set; }
        public int RowHeight { get; set; } = -1;
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public Padding UserCellPadding { get; set; }

        /// <summary>
        /// CalcRowHeight is never raised here, and RowHeight is not applied to the table. In
        /// DevExpress the grid raises CalcRowHeight so that handlers can set each row's height.
        /// </summary>
        public event RowHeightEventHandler CalcRowHeight;

    }
}

namespace DevExpress.Export
{
    public enum ClipboardMode { Default, PlainText, Formatted }
}
