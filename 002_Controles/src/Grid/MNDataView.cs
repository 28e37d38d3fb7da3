/*
 * Base for objects that bind a data source to a GarraNix grid. assignToGridView clears the
 * existing columns and formatters, lets the subclass add columns, and then assigns the data
 * source.
 */
using System;
using System.Windows.Forms;

namespace Controles.Grid
{
    /// <summary>
    /// Controlador de datos que se asignan a los grids de IxraLix
    /// </summary>
    public abstract class MNDataView
    {
        protected abstract void generateColumns(Controles.IxraLix.GarraNix gridView);
        private object dataSource;

        public MNDataView(object dataSource)
        {
            this.dataSource = dataSource;
        }
        protected virtual void setDataSource(Controles.IxraLix.GarraNix gridView)
        {
            gridView.DataSource = dataSource;
        }
        protected virtual void addCellFormatter(Controles.IxraLix.GarraNix gridView, string fieldName, Func<object, string> cellFormatter)
        {
            // Captures the index of the first column bound to fieldName once, so call it from
            // generateColumns after that column exists. If nothing matches, no formatter is
            // registered.
            int index = -1;
            for (int i = 0; i < gridView.Columns.Count; i++)
                if (gridView.Columns[i].DataPropertyName == fieldName)
                { index = i; break; }
            if (index >= 0)
                gridView.asignarDataViewFormatter((s, e) =>
                {
                    // Skips the header row and hands the whole bound row item, not the cell value,
                    // to cellFormatter.
                    if (e.RowIndex != -1 && e.ColumnIndex == index)
                        e.Value = cellFormatter(gridView.Rows[e.RowIndex].DataBoundItem);
                });
        }

        public virtual void assignToGridView(Controles.IxraLix.GarraNix gridView)
        {
            gridView.Columns.Clear();
            gridView.clearDataViewFormatters();
            generateColumns(gridView);
            setDataSource(gridView);
        }
    }
}
