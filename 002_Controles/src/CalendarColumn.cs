/*
 * Lets a DataGridView column edit dates with a DateTimePicker. CalendarColumn uses CalendarCell as
 * its template, and the cell names CalendarEditingControl as its EditType, so the grid creates
 * that picker. InitializeEditingControl then loads the cell's date into it. Every change in the
 * picker marks the cell dirty, so the grid reads the new date back through
 * EditingControlFormattedValue and parses it into the cell's DateTime value.
 */
using System;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Columna de fechas editables con un calendario desplegable.
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn() : base(new CalendarCell()) { }

        /// <summary>
        /// Fecha sin valor: nula o la fecha cero (30/12/1899).
        /// </summary>
        public static bool EsFechaVacia(DateTime? fecha)
        {
            return Modelo.Conversores.Fechas.esFechaVacia(fecha);
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
                    throw new InvalidCastException("Debe ser una CalendarCell");
                base.CellTemplate = value;
            }
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell() : base()
        {
            // "d" shows only the date, in the current culture's short date pattern.
            this.Style.Format = "d";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // EditType ensures the grid's editing control here is a CalendarEditingControl.
            CalendarEditingControl ctl = DataGridView.EditingControl as CalendarEditingControl;
            // Una celda vacía abre el calendario en la fecha de hoy.
            object valor = this.Value;
            ctl.Value = (valor == null || valor == DBNull.Value) ? DateTime.Today : Convert.ToDateTime(valor);
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            // Declaring DateTime makes the grid parse the picker's text back into a date.
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start with today's date.
            get { return DateTime.Today; }
        }
    }

    class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged = false;

        public CalendarEditingControl()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            // Short date text, the same form the cell displays with its "d" format.
            get { return this.Value.ToShortDateString(); }
            set
            {
                if (value is string)
                {
                    DateTime fecha;
                    // Text that does not parse becomes today instead of failing; values that are
                    // not strings are ignored.
                    this.Value = DateTime.TryParse((string)value, out fecha) ? fecha : DateTime.Today;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        /// <summary>
        /// Arrow, Home, End and page keys stay in the picker so they move between and change the
        /// date parts. Other keys go to the grid when it wants them.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// The picker has nothing to select when editing starts.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll) { }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        /// <summary>
        /// The flag and NotifyCurrentCellDirty tell the grid there is an uncommitted edit, so a
        /// picked date is read back when the cell is left. The null check covers changes made
        /// before the control is attached to a grid.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            valueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
