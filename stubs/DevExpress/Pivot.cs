// Stand-in for DevExpress: DevExpress.XtraPivotGrid (a pivot grid control holding its fields, groups and data source).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotSortOrder { Ascending, Descending }
    public enum PivotChartFieldValuesProvideMode { Default, Value, DisplayText }
    public enum DataFieldUnboundExpressionMode { Default, UseSummaryValues }

    public class PivotGridField
    {
        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string FieldName { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public bool Visible { get; set; } = true;
        public string UnboundExpression { get; set; }
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public PivotGridFieldSortBySummaryInfo SortBySummaryInfo { get; } = new PivotGridFieldSortBySummaryInfo();
        public string Caption { get; set; }
        public PivotSortOrder SortOrder { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
    }

    public class PivotGridFieldOptions
    {
        public bool ShowValues { get; set; } = true;
        public bool ShowTotals { get; set; } = true;
    }

    public class PivotGridFieldSortCondition
    {
        public PivotGridFieldSortCondition(PivotGridField field) { Field = field; }
        public PivotGridFieldSortCondition(PivotGridField field, object value) { Field = field; Value = value; }
        public PivotGridField Field { get; }
        public object Value { get; }
    }

    public class PivotGridFieldPair
    {
        public PivotGridFieldPair(PivotGridField field, PivotGridField dataField) { FieldItem = field; DataFieldItem = dataField; }
        public PivotGridField FieldItem { get; }
        public PivotGridField DataFieldItem { get; }
    }

    public class PivotFieldValueItem
    {
        public bool IsLastFieldLevel { get; set; }
        public List<PivotGridFieldPair> SortedBySummaryFields { get; } = new List<PivotGridFieldPair>();
        public PivotGridField DataField { get; set; }
    }

    public class PivotFieldEventArgs : EventArgs
    {
        public PivotFieldEventArgs(PivotGridField field) { Field = field; }
        public PivotGridField Field { get; }
    }

    public delegate void PivotFieldEventHandler(object sender, PivotFieldEventArgs e);

    public class PivotFieldValueEventArgs : PivotFieldEventArgs
    {
        public PivotFieldValueEventArgs(PivotGridField field, object value) : base(field) { Value = value; }
        public object Value { get; }
        public PivotGridField DataField { get; set; }
        public bool IsColumn { get; set; }
        public PivotFieldValueItem Item { get; } = new PivotFieldValueItem();
        /// <summary>
        /// Always empty here, and the next method always returns null; DevExpress gives the outer
        /// fields of the value and their values.
        /// </summary>
        public PivotGridField[] GetHigherLevelFields() => new PivotGridField[0];
        public object GetHigherLevelFieldValue(PivotGridField field) => null;
    }

    public class PivotCellEventArgs : EventArgs
    {
        public PivotGridField DataField { get; set; }
        public object Value { get; set; }
    }

    public enum PivotGridHitTest { None, HeadersArea, Value, Cell }
    public enum PivotGridHeaderHitTest { None, Filter }

    public class PivotGridHeadersAreaHitInfo
    {
        public PivotGridHeaderHitTest HeaderHitTest { get; set; }
    }

    public class PivotGridHitInfo
    {
        public PivotGridHitTest HitTest { get; set; }
        public PivotFieldValueEventArgs ValueInfo { get; set; }
        public PivotCellEventArgs CellInfo { get; set; }
        public PivotGridHeadersAreaHitInfo HeadersAreaInfo { get; } = new PivotGridHeadersAreaHitInfo();
        public PivotGridField HeaderField { get; set; }
    }

    public class PivotGridOptionsBehavior
    {
        public PivotGridScrolling HorizontalScrolling { get; set; }
    }

    public class PivotGridFieldSortBySummaryInfo
    {
        public PivotGridField Field { get; set; }
        public List<PivotGridFieldSortCondition> Conditions { get; } = new List<PivotGridFieldSortCondition>();
    }

    public class PivotGridGroup
    {
        public object Hierarchy { get; set; }
        public bool ShowNewValues { get; set; }
    }

    public class PivotGridFieldCollection : List<PivotGridField> { }

    public class PivotGridGroupCollection : Collection<PivotGridGroup>
    {
        public void AddRange(PivotGridGroup[] groups)
        {
            foreach (var g in groups) Add(g);
        }
    }

    public class PivotGridAppearances
    {
        public AppearanceObject HeaderArea { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
    }

    public class PivotGridOptionsPrint { public DefaultBoolean PrintDataHeaders { get; set; } }
    public class PivotGridOptionsChartDataSource { public PivotChartFieldValuesProvideMode FieldValuesProvideMode { get; set; } }
    public class PivotGridOptionsCustomization { public bool AllowSortBySummary { get; set; } }

    public class PivotGridOptionsData
    {
        public bool CaseSensitive { get; set; }
        public DefaultBoolean AutoExpandGroups { get; set; } = DefaultBoolean.Default;
        public DataFieldUnboundExpressionMode DataFieldUnboundExpressionMode { get; set; }
    }

    public class PivotGridOptionsView
    {
        public bool ShowColumnGrandTotals { get; set; }
        public bool ShowFilterHeaders { get; set; }
    }

    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
        public PivotGridField Field { get; set; }
        public object Value { get; set; }
        public string DisplayText { get; set; }
    }

    public class PivotCellValueEventArgs : EventArgs
    {
        public PivotGridField DataField { get; set; }
        public object Value { get; set; }
    }

    public class PivotGridControl : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public object DataSource { get; set; }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public PivotGridGroupCollection Groups { get; } = new PivotGridGroupCollection();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public PivotGridAppearances AppearancePrint { get; } = new PivotGridAppearances();
        public PivotGridOptionsPrint OptionsPrint { get; } = new PivotGridOptionsPrint();
        public PivotGridOptionsChartDataSource OptionsChartDataSource { get; } = new PivotGridOptionsChartDataSource();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public PivotGridOptionsData OptionsData { get; } = new PivotGridOptionsData();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public ToolTipController ToolTipController { get; set; }

        /// <summary>
        /// Never raised in this stub, and neither are the two events below; DevExpress raises them
        /// as fields change area, as values are displayed and as cells are computed.
        /// </summary>
        public event PivotFieldEventHandler FieldAreaChanged;

        /// <summary>
        /// Always reports HitTest None with no value, cell or header info, whatever the point;
        /// DevExpress works out what lies under it.
        /// </summary>
        public PivotGridHitInfo CalcHitInfo(System.Drawing.Point point) => new PivotGridHitInfo();
        /// <summary>
        /// Does nothing here; DevExpress resizes the columns to fit their contents.
        /// </summary>
        public void BestFit() { }
        /// <summary>
        /// Neither method touches the stream here, so nothing is written or restored; DevExpress
        /// saves and reloads which groups are collapsed.
        /// </summary>
        public void SaveCollapsedStateToStream(System.IO.Stream stream) { }
        public void LoadCollapsedStateFromStream(System.IO.Stream stream) { }

        private int updates;

        public bool IsUpdateLocked => updates > 0;
        public void BeginUpdate() => updates++;
        public void EndUpdate() => updates = Math.Max(0, updates - 1);

        public PivotGridFieldCollection GetFieldsByArea(PivotArea area)
        {
            var result = new PivotGridFieldCollection();
            foreach (var f in Fields)
                if (f.Area == area) result.Add(f);
            return result;
        }

        public event EventHandler<PivotFieldDisplayTextEventArgs> FieldValueDisplayText;
        public event EventHandler<PivotCellValueEventArgs> CustomCellValue;
    }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotGridScrolling { CellsArea, Control }
}
