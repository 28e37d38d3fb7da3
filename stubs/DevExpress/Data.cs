// Stand-in for DevExpress: DevExpress.Data (column and sort enums shared by grids and pivots).
namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
}
