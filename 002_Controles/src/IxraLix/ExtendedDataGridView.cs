/*
 * Extends the WinForms DataGridView with helpers to select, search, move and center rows, to apply
 * a row height and font style, and to run checkbox-based multiple selection. Row searching and
 * moving read the bound DataRow through DataRowView, so those helpers expect the grid to be bound
 * to a DataTable or its view. The multi-select path works around a checkbox column named "mnsel"
 * or "selec". GarraNix adds that column to the table, and AuxGrids creates it in the grid and
 * syncs checks with the grid selection. FiltrarYAsignarDataSource combines filtering, binding and
 * that sync, and the Refreshing flag holds layout during binding.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using Controles.Properties;

namespace Controles.IxraLix
{
    public class ExtendedDataGridView : DataGridView
    {
        private const int ALTO_FILA_ESTILO_CLASICO = 22;
        public const int ALTO_FILA_ESTILO_NUEVO = 30;

        /// <summary>
        /// Setting true calls SuspendLayout and setting false calls ResumeLayout, so each true must
        /// later be matched by a false or layout stays suspended.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]

        public bool Refreshing
        {
            get { return _Refreshing; }
            set
            {
                _Refreshing = value;
                if (!_Refreshing) ResumeLayout();
                else SuspendLayout();
            }
        }
        bool _Refreshing = false;

        [System.ComponentModel.DefaultValue(null)]
        public DataGridViewCheckBoxColumn CheckBoxColumn { get; set; }

        /// <summary>
        /// GetLastRow with None ignores row state, so the last row index may be the new-row
        /// placeholder when the grid allows adding rows.
        /// </summary>
        public void SeleccionarUltimaFila(bool centrar = false)
        {
            if (Rows.Count <= 0) return;
            SeleccionarFilaConcreta(Rows.GetLastRow(DataGridViewElementStates.None), centrar);
        }

        /// <summary>
        /// Wraps a single column/value pair in a one-entry filter so it follows the same search and
        /// centering path as the dictionary overload.
        /// </summary>
        public void SeleccionarFila(string columna, object valor)
        {
            Dictionary<string, object> filtro = new Dictionary<string, object>();
            filtro.Add(columna, valor);
            SeleccionarFila(filtro);
        }

        /// <summary>
        /// BuscarFila returns 0 when nothing matches, so a value that isn't found selects and
        /// centers the first row instead of leaving the selection unchanged.
        /// </summary>
        public void SeleccionarFila(Dictionary<string, object> datos)
        {
            if (Rows.Count < 1 || datos == null)
                return;
            SeleccionarFilaConcreta(BuscarFila(datos), true);
        }

        /// <summary>
        /// An index of -1 is ignored and one past the last row is clamped to the last row. For
        /// example, with 5 rows, index 9 selects row 4.
        /// </summary>
        public void SeleccionarFilaConcreta(int rowIndex, bool centrar = true, bool forzarEnfoque = false)
        {
            if (forzarEnfoque) Focus();
            int lastRow;
            if (rowIndex == -1 || (lastRow = Rows.GetLastRow(DataGridViewElementStates.None)) == -1 || Rows.Count == 0)
                return;
            if (rowIndex > lastRow) rowIndex = lastRow;

            // Clearing first leaves exactly one selected row even when MultiSelect is on.
            ClearSelection();
            this.Rows[rowIndex].Selected = true;
            // While a cell is being edited, the current cell moves to the same column of the new
            // row and editing restarts there. Without this, the edit would stay on the old row.
            if (IsCurrentCellInEditMode)
            {
                CurrentCell = this[CurrentCell.ColumnIndex, rowIndex];
                BeginEdit(false);
            }
            if (centrar)
                CentrarFila(rowIndex);
        }

        /// <summary>
        /// Unlike SeleccionarFilaConcreta, this doesn't clear other rows and can deselect, so it
        /// suits toggling one row inside a multiple selection. Out-of-range indexes are handled the
        /// same way.
        /// </summary>
        public void MarcarSeleccionadaFilaConcreta(int rowIndex, bool valorChecked)
        {
            int lastRow;
            if (rowIndex == -1 || (lastRow = Rows.GetLastRow(DataGridViewElementStates.None)) == -1 || Rows.Count == 0)
                return;
            if (rowIndex > lastRow) rowIndex = lastRow;

            this.Rows[rowIndex].Selected = valorChecked;
            if (IsCurrentCellInEditMode)
            {
                CurrentCell = this[CurrentCell.ColumnIndex, rowIndex];
                BeginEdit(false);
            }
        }
        /// <summary>
        /// Returns the grid index of the first row whose bound DataRow matches every key/value
        /// pair. It returns 0 when no row matches, or when a key isn't a column of the table.
        /// </summary>
        private int BuscarFila(Dictionary<string, object> datos)
        {
            bool iniciarBusqueda = true;
            foreach (DataGridViewRow row in Rows)
            {
                // The new-row placeholder has no DataRowView behind it, so it is skipped before
                // the cast.
                if (row.IsNewRow) continue;
                DataRow dr = ((DataRowView)row.DataBoundItem).Row;
                // The column check runs once, on the first data row, because every row shares the
                // same DataTable.
                if (iniciarBusqueda)
                {
                    foreach (string campo in datos.Keys)
                    {
                        if (!dr.Table.Columns.Contains(campo))
                            return 0;
                    }

                    iniciarBusqueda = false;
                }

                bool encontrado = true;
                foreach (KeyValuePair<string, object> dato in datos)
                {
                    // Both sides go through string.Concat, so values are compared as text. An int
                    // 5 matches the string "5", and null and DBNull both become an empty string
                    // and match each other.
                    if (!string.Concat(dr[dato.Key]).Equals(string.Concat(dato.Value)))
                    {
                        encontrado = false; break;
                    }
                }
                if (encontrado) return row.Index;
            }
            return 0;
        }

        /// <summary>
        /// Swaps the selected row with its neighbour in the DataTable by copying it into a new
        /// DataRow, removing the original and inserting the copy one position up or down. The index
        /// is the row's position in datos.Rows, not in the grid's sorted or filtered view.
        /// </summary>
        public void MoverFila(bool subir, DataTable datos, string clave, Action callbak)
        {
            if (SelectedRows.Count == 1)
            {

                var dr = (SelectedRows[0].DataBoundItem as DataRowView).Row;
                int index = datos.Rows.IndexOf(dr);
                if (subir && index > 0 || !subir && index < datos.Rows.Count)
                {
                    DataRow nueva = datos.NewRow();
                    nueva.ItemArray = dr.ItemArray;
                    datos.Rows.Remove(dr);
                    // For a row at index 2 moving up, the row is removed and the copy is inserted
                    // at 1.
                    datos.Rows.InsertAt(nueva, index + (subir ? -1 : 1));

                    // The callback runs before reselection, so it can rebind or refresh the grid
                    // first.
                    callbak?.Invoke();

                    // The original DataRow was removed, so the moved row is found again by its key
                    // column value in the new copy.
                    SeleccionarFila(clave, nueva[clave]);
                }
            }
        }

        /// <summary>
        /// Scrolls so that the row sits about mid-view. With 10 rows displayed, row 20 becomes
        /// first visible row 15.
        /// </summary>
        public void CentrarFila(int rowIndex)
        {
            int displayedCount = DisplayedRowCount(false);
            if (Rows.Count > 0 && displayedCount > 0)
            {
                rowIndex -= displayedCount / 2;
                if (rowIndex == -1) return;
                FirstDisplayedScrollingRowIndex = Math.Max(0, rowIndex);
            }
        }

        #region MN_STYLE

        /// <summary>
        /// Applies the flat white style. The classic style uses 22 px rows with WhiteSmoke
        /// alternation, and the other style uses 30 px rows with no alternation.
        /// </summary>
        public void SetIxraLix(GarraNix.ETipoGrid estilo)
        {
            this.BackgroundColor = System.Drawing.Color.White;
            this.BorderStyle = BorderStyle.None;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.AlternatingRowsDefaultCellStyle.BackColor = estilo == GarraNix.ETipoGrid.Clasico ? Color.WhiteSmoke : Color.White;
            this.AlternatingRowsDefaultCellStyle.SelectionBackColor = GarraNix.colorSeleccionado;
            this.AlternatingRowsDefaultCellStyle.ForeColor = SystemColors.ControlText;
            this.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;
            this.RowsDefaultCellStyle.BackColor = Color.White;
            this.RowsDefaultCellStyle.SelectionBackColor = GarraNix.colorSeleccionado;
            this.RowsDefaultCellStyle.ForeColor = SystemColors.ControlText;
            this.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
            this.RowTemplate.Height = estilo == GarraNix.ETipoGrid.Clasico ? ALTO_FILA_ESTILO_CLASICO : ALTO_FILA_ESTILO_NUEVO;
            this.RowTemplate.MinimumHeight = estilo == GarraNix.ETipoGrid.Clasico ? ALTO_FILA_ESTILO_CLASICO : ALTO_FILA_ESTILO_NUEVO;
            this.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            // This must run after RowTemplate.Height is set, because the font scaling works from
            // that height.
            SetMNFontSize();
        }

        /// <summary>
        /// Establece el tamaño de letra del grid según el tamaño predeterminado en el fichero de
        /// configuración de la aplicación.
        /// </summary>
        public void SetMNFontSize()
        {
            // A null or non-positive configured size leaves font and row height unchanged.
            int nuevaFuente = GarraNix.FontSize ?? -1;
            if (nuevaFuente > 0)
            {
                var currentFontSize = DefaultCellStyle.Font.Size;
                var currentRowHeight = RowTemplate.Height;
                // The row height is scaled by the ratio of new to current font size. For example,
                // a 22 px row at an 8.25 pt font with size 10 configured gives 220 / 8.25 ≈ 26.67,
                // rounded to 27.
                var nuevaAltura = Convert.ToInt32(currentRowHeight * nuevaFuente / currentFontSize);

                DefaultCellStyle.Font = new System.Drawing.Font(DefaultCellStyle.Font.FontFamily, nuevaFuente);
                RowTemplate.Height = nuevaAltura;
            }
        }

        #endregion


        #region Seleccion multiple

        public delegate void OnCheckBoxColumnClickedHandler(object sender, int RowIndex);
        public event OnCheckBoxColumnClickedHandler OnCheckBoxColumnClicked;

        /// <summary>
        /// In multi-select mode, a press on a data cell of the checkbox column raises
        /// OnCheckBoxColumnClicked and skips base handling. The grid's own selection and current
        /// cell then don't change, and the subscriber decides what to check. Header clicks have
        /// RowIndex -1 and take the normal path.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = HitTest(e.X, e.Y);

            if (MultiSelect && CheckBoxColumn != null &&
                hit.ColumnIndex == CheckBoxColumn.Index &&
                hit.RowIndex != -1)
            {
                OnCheckBoxColumnClicked?.Invoke(this, hit.RowIndex);
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        public delegate void OnCheckBoxHeaderColumnClickedHandler(object sender, bool seleccionar);
        public event OnCheckBoxHeaderColumnClickedHandler OnCheckBoxHeaderColumnClicked;

        /// <summary>
        /// Lets the owner of the grid, for example a header checkbox, raise the select-all event
        /// through the grid's subscribers.
        /// </summary>
        public void LanzarEventoSeleccionarTodo(bool s)
        {
            OnCheckBoxHeaderColumnClicked?.Invoke(this, s);
        }

        public delegate void OnDeshabilitarEventoSeleccionHandler(object sender, bool seleccionar);
        public event OnDeshabilitarEventoSeleccionHandler OnDeshabilitarEventoSeleccion;

        public void LanzarEventoDeshabilitarSeleccion(bool añadirEvento)
        {
            OnDeshabilitarEventoSeleccion?.Invoke(this, añadirEvento);
        }

        /// <summary>
        /// Establece el estilo multiselección del grid según el parámetro selección de la aplicación
        /// y la columna correspondiente
        /// </summary>
        /// <param name="tipoSeleccion"></param>
        /// <param name="columnaSelec">"selec" o "mnsel", según la que implementa el grid</param>
        /// <remarks>
        /// Este método no debe ser llamado durante la ejecución de otro evento del grid
        /// (p. ej. CellFormatting, Focus, Enter, RowEnter...), sino que debe ser llamado en el
        /// propio evento original (p. ej. DoubleClick, KeyDown...) o en la clase que contiene al grid,
        /// ya que interfiere en la lógica de la propia aplicación en caso contrario</remarks>
        public void GestionarSeleccionMultiple(GarraNix.ETipoSeleccion tipoSeleccion, string columnaSelec = "")
        {
            // Both Multiple and MultipleImagenes turn on MultiSelect. Any other selection type
            // turns it off.
            bool esSeleccionMultiple = tipoSeleccion == GarraNix.ETipoSeleccion.Multiple ||
                             tipoSeleccion == GarraNix.ETipoSeleccion.MultipleImagenes;
            MultiSelect = esSeleccionMultiple;

            // Only the exact name "selec" chooses that column. An empty or other value means the
            // "mnsel" column.
            bool esColumnaSeleccionMultiple = !string.IsNullOrEmpty(columnaSelec) && columnaSelec == "selec";

            GarraNix.AñadirColumnaSeleccionMultipleDataTable(this.DataSource as DataTable, esSeleccionMultiple, esColumnaSeleccionMultiple, false);

            //Configurar la visibilidad de la columna de Selección Multiple
            if (Columns.Contains("mnsel"))
                Columns["mnsel"].Visible = esSeleccionMultiple;
            else if (Columns.Contains("selec") & esColumnaSeleccionMultiple)
                Columns["selec"].Visible = esSeleccionMultiple;
            else
            if (esSeleccionMultiple)
            {
                if (esColumnaSeleccionMultiple)
                {
                    var col = AuxGrids.crearColumnaCheckBox(this, string.Empty, "selec", true, 35, true, true, true, true, false, true);
                    Columns["selec"].Visible = esSeleccionMultiple;
                }
                else
                {
                    DataGridViewColumn col = AuxGrids.crearColumnaCheckBox(this, string.Empty, "mnsel", true, 35, true, true, true, true, false, true);
                    Columns["mnsel"].Visible = esSeleccionMultiple;
                }
            }

            // With the "mnsel" checkbox, selection is driven by the checks, so it starts empty. In
            // every other case, at least the first row is selected when there are rows.
            if (esSeleccionMultiple && !esColumnaSeleccionMultiple)
                ClearSelection();
            else if (SelectedRows.Count == 0 && Rows.Count > 0)
                Rows[0].Selected = true;
        }

        /// <summary>
        /// Out-of-range indexes return false instead of throwing.
        /// </summary>
        public bool EsColumnaSelMultiple(int index)
        {
            return (index >= 0 && index < Columns.Count && Columns[index].Name == "mnsel");
        }

        public bool EsColumnaSelMultiple(string columna)
        {
            return (Columns.Contains(columna) && Columns[columna].Name == "mnsel");
        }

        /// <summary>
        /// Needs an "mnsel" column in the row. Null and DBNull count as unchecked.
        /// </summary>
        public bool SelMultipleChecked(DataGridViewRow fila)
        {
            var cell = fila.Cells["mnsel"].Value;
            return cell != null && cell != DBNull.Value && Convert.ToBoolean(cell);
        }

        /// <summary>
        /// Applies an optional RowFilter, binds the table with layout suspended, runs the before
        /// and after callbacks around the binding, then syncs checkboxes with the grid selection in
        /// multi-select mode.
        /// </summary>
        public void FiltrarYAsignarDataSource(DataTable tabla, string filtro = null, bool esSeleccionMultiple = false, EventHandler grid_SelectionChanged_deshabilitar = null,
            Action AccionesAdicionalesDespuésAsignarDataSource = null, Action AccionesAdicionalesAntesAsignarDataSource = null,
            bool mantenerSeleccionadosVisibles = true, bool valorSeleccionMultipleDefecto = false, bool autoAdjustColumnsWidthToGridWidth = false)
        {
            #region Filtrar

            if (esSeleccionMultiple)
            {
                // Ensures the table has the "mnsel" column, filled with the given default, before
                // the filter can refer to it.
                GarraNix.AñadirColumnaSeleccionMultipleDataTable(tabla, true, false, valorSeleccionMultipleDefecto);

                // Keeps checked rows visible through a filter. For example, "Price > 5" becomes
                // "(Price > 5) OR mnsel = 1". A blank filter is left as is.
                if (!String.IsNullOrWhiteSpace(filtro) & mantenerSeleccionadosVisibles)
                    filtro = string.Format("({0}) OR {1} = 1", filtro, "mnsel");
            }

            #endregion Filtrar

            try
            {
                Refreshing = true;
                // The filter is assigned only when the table has rows, so an empty table keeps
                // whatever RowFilter its default view already had.
                if (tabla != null && tabla.Rows.Count > 0) tabla.DefaultView.RowFilter = filtro;

                AccionesAdicionalesAntesAsignarDataSource?.Invoke();

                DataSource = tabla;

                if (autoAdjustColumnsWidthToGridWidth)
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                AccionesAdicionalesDespuésAsignarDataSource?.Invoke();
            }
            finally { Refreshing = false; }

            #region Asignar selección Multiple

            try
            {
                this.SuspendLayout();
                if (esSeleccionMultiple)
                {
                    // The caller's SelectionChanged handler is detached while AuxGrids sets the
                    // selection from the checks, so the handler doesn't run for each programmatic
                    // change. It is attached again afterwards.
                    if (grid_SelectionChanged_deshabilitar != null) SelectionChanged -= grid_SelectionChanged_deshabilitar;
                    if (tabla?.Rows.Count > 0) AuxGrids.SincronizarCheckYMultiseleccion(this, true);
                    if (grid_SelectionChanged_deshabilitar != null) SelectionChanged += grid_SelectionChanged_deshabilitar;
                }
            }
            finally
            {
                this.ResumeLayout();
            }

            #endregion Asignar selección Multiple
        }

        #endregion Seleccion multiple
    }
}
