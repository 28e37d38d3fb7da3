/*
 * Grid columns for decimal and integer values, edited with NumericEditingControl, a
 * NumericTextBox. When a cell starts editing, NumericCell sets the control's decimal limit from
 * Decimales and fills it with the cell value. Every text change marks the current cell dirty, so
 * the grid commits the typed text and converts it to ValueType. IntegerCell only narrows Decimales
 * to 0 and ValueType to int.
 */
using System;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Columna de números decimales editables con un NumericTextBox.
    /// </summary>
    public class NumericColumn : DataGridViewColumn
    {
        public NumericColumn() : base(new NumericCell()) { }
    }

    public class NumericCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Decimales que admite el editor; 0 solo admite enteros.
        /// </summary>
        protected virtual int Decimales
        {
            get { return 2; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid has already created the editing control from EditType, so it is a
            // NumericEditingControl here.
            NumericEditingControl ctl = DataGridView.EditingControl as NumericEditingControl;
            ctl.MaxDigitosDecimales = Decimales;
            ctl.AllowNegativeNumbers = true;
            object valor = this.Value;
            // Null and DBNull show as empty text; any other value goes through Convert.ToString.
            ctl.Text = (valor == null || valor == DBNull.Value) ? string.Empty : Convert.ToString(valor);
        }

        public override Type EditType
        {
            get { return typeof(NumericEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(decimal); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start with no value, so their cells show empty instead of 0.
            get { return null; }
        }
    }

    /// <summary>
    /// Columna de números enteros editables.
    /// </summary>
    public class IntegerColumn : DataGridViewColumn
    {
        public IntegerColumn() : base(new IntegerCell()) { }
    }

    public class IntegerCell : NumericCell
    {
        protected override int Decimales
        {
            get { return 0; }
        }

        public override Type ValueType
        {
            get { return typeof(int); }
        }
    }

    class NumericEditingControl : NumericTextBox, IDataGridViewEditingControl
    {
        private bool valueChanged = false;

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            // A formatted value the grid assigns becomes the text through Convert.ToString.
            set { this.Text = Convert.ToString(value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Left, Right, Home and End stay in the editor to move the caret; any other key goes
            // to the grid whenever the grid wants it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) SelectAll();
        }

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

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Setting the flag and calling NotifyCurrentCellDirty tells the grid the edit must be
            // committed. EditingControlDataGridView is null until the grid assigns it.
            valueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
