/*
 * Provides a DataGridView column whose cells are edited with a ComboBox. Each time a cell enters
 * edit, ComboBoxCell asks its column for options through ObtenerOpciones and binds them with Tag
 * shown and Value stored. It then selects the option matching the cell's current value. When
 * editing ends, ParseFormattedValue turns the chosen text back into that option's Value.
 * ComboBoxCellEditable allows free text as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Columna desplegable cuyos valores salen, según Tipo, de una lista, de los nombres de una
    /// enumeración, de un diccionario (se guarda la clave y se muestra el texto) o de
    /// ComboValoresBBDD.
    /// </summary>
    public class ComboBoxColumn : DataGridViewColumn
    {
        public enum TipoColumna
        {
            valores,
            valoresEnum,
            ParametroBBDD,
            ValoresDic
        }

        /// <summary>
        /// Chooses which source ObtenerOpciones reads; only the matching property needs to be set.
        /// </summary>
        public TipoColumna Tipo { get; set; }
        public List<string> valores { get; set; }
        public Enum valoresEnum { get; set; }
        public ComboValoresBBDD parametrosBBDD { get; set; }
        public Dictionary<object, string> ValoresDic { get; set; }
        /// <summary>
        /// Used only by editable cells, as the limit on typed text length.
        /// </summary>
        public int MaxCaracteres { get; private set; }

        public ComboBoxColumn(int maxCaracteres) : base(new ComboBoxCell())
        {
            MaxCaracteres = maxCaracteres;
        }

        /// <summary>
        /// Opciones del desplegable en el orden del origen.
        /// </summary>
        public List<EncapsulatedComboBoxDataColumnItem> ObtenerOpciones()
        {
            // Runs every time a cell enters edit, so the options, including the ComboValoresBBDD
            // values, are rebuilt on each edit.
            switch (Tipo)
            {
                case TipoColumna.ValoresDic:
                    // The key goes to the item constructor and the text becomes Tag, so the cell
                    // shows the text and stores the key.
                    return ValoresDic.Select(x => new EncapsulatedComboBoxDataColumnItem(x.Key) { Tag = x.Value }).ToList();
                case TipoColumna.valoresEnum:
                    // Only the type of valoresEnum matters: an enum with members A and B gives the
                    // options "A" and "B".
                    return Enum.GetNames(valoresEnum.GetType()).Select(x => new EncapsulatedComboBoxDataColumnItem(x)).ToList();
                case TipoColumna.ParametroBBDD:
                    return parametrosBBDD.ObtenerValores().Select(x => new EncapsulatedComboBoxDataColumnItem(x)).ToList();
                default:
                    // A null valores list gives an empty desplegable.
                    return (valores ?? new List<string>()).Select(x => new EncapsulatedComboBoxDataColumnItem(x)).ToList();
            }
        }
    }

    /// <summary>
    /// Celda que solo admite uno de los valores del desplegable.
    /// </summary>
    public class ComboBoxCell : DataGridViewTextBoxCell
    {
        protected virtual bool Editable
        {
            // False makes the control a DropDownList, so only listed options can be chosen.
            get { return false; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBoxEditingControl ctl = DataGridView.EditingControl as ComboBoxEditingControl;
            ComboBoxColumn columna = OwningColumn as ComboBoxColumn;
            ctl.DropDownStyle = Editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            // The DataSource has to be cleared before Items.Clear, because the items of a bound
            // ComboBox cannot be changed.
            ctl.DataSource = null;
            ctl.Items.Clear();
            if (columna != null)
            {
                if (Editable) ctl.MaxLength = columna.MaxCaracteres;
                // Set before DataSource so the binding uses Tag for display and Value for the
                // stored value.
                ctl.DisplayMember = "Tag";
                ctl.ValueMember = "Value";
                ctl.DataSource = columna.ObtenerOpciones();
            }
            object valor = this.Value;
            if (valor == null || valor == DBNull.Value) ctl.SelectedIndex = -1;
            else
            {
                // Values are compared as strings, so a cell holding the int 2 matches a key of 2
                // or "2".
                EncapsulatedComboBoxDataColumnItem opcion = (ctl.DataSource as List<EncapsulatedComboBoxDataColumnItem>)?
                    .FirstOrDefault(x => string.Equals(Convert.ToString(x.Value), Convert.ToString(valor)));
                // A value missing from the options is kept as typed text in an editable cell.
                // Otherwise nothing is selected.
                if (opcion != null) ctl.SelectedItem = opcion;
                else if (Editable) ctl.Text = Convert.ToString(valor);
                else ctl.SelectedIndex = -1;
            }
            // Filling and selecting raised OnSelectedIndexChanged, which set the flag; resetting
            // it means opening the editor alone does not count as a change.
            ctl.EditingControlValueChanged = false;
        }

        public override Type EditType
        {
            get { return typeof(ComboBoxEditingControl); }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            ComboBoxEditingControl ctl = DataGridView?.EditingControl as ComboBoxEditingControl;
            if (ctl != null)
            {
                EncapsulatedComboBoxDataColumnItem opcion = ctl.SelectedItem as EncapsulatedComboBoxDataColumnItem;
                // A selected option whose Tag equals the shown text yields its Value. For example,
                // with {5: "Madrid"}, the text "Madrid" is stored as 5.
                if (opcion != null && opcion.Tag == Convert.ToString(formattedValue)) return opcion.Value;
            }
            // Empty text clears the cell to DBNull. Other text, such as free text in an editable
            // cell, goes through the base parse.
            if (formattedValue == null || Convert.ToString(formattedValue) == string.Empty) return DBNull.Value;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>
    /// Celda que además admite escribir un texto que no esté en el desplegable.
    /// </summary>
    public class ComboBoxCellEditable : ComboBoxCell
    {
        protected override bool Editable
        {
            get { return true; }
        }
    }

    /// <summary>
    /// The editing control's formatted value is simply its current text.
    /// </summary>
    class ComboBoxEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private bool valueChanged = false;

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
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
            // Vertical and page keys stay in the list. Left and Right are not claimed, so the grid
            // can use them to move between cells.
            switch (key & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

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

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // A new selection marks the cell dirty so the grid commits it.
            base.OnSelectedIndexChanged(e);
            valueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            // Typing also marks the cell dirty, which covers editable cells whose text matches no
            // option.
            base.OnTextUpdate(e);
            valueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
