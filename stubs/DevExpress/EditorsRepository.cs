// Stand-in for DevExpress: DevExpress.XtraEditors.Controls, .Mask and .Repository (editor buttons, items and the settings each editor keeps in Properties).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Glyph, Combo, Delete, Plus, Minus, Close, OK, Search, Clear, DropDown, Left, Right, Up, Down, Undo, Redo }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum EditValueChangedFiringMode { Default, Buffered }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, EditorButtonImageOptions imageOptions,
            SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; ImageOptions = imageOptions ?? new EditorButtonImageOptions();
            ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }

        public SuperToolTip SuperTip { get; set; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Width { get; set; } = -1;
        public string ToolTip { get; set; }
        public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
        public SerializableAppearanceObject Appearance { get; } = new SerializableAppearanceObject();
        public int Index { get; internal set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public int VisibleCount
        {
            get
            {
                int n = 0;
                foreach (var b in this) if (b.Visible) n++;
                return n;
            }
        }

        public event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var b in buttons) Add(b);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++) this[i].Index = i;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            for (int i = 0; i < Count; i++) this[i].Index = i;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>Items of a combo box; each change is reported so the editor shows the new list.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event EventHandler Changed;

        public void AddRange(object[] items)
        {
            foreach (var i in items) Add(i);
        }

        public void AddRange(ICollection items)
        {
            foreach (var i in items) Add(i);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so every insert, remove, replace or
        /// clear raises Changed at once. In DevExpress, changes made between the two calls are held
        /// back until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public CheckedListBoxItem(object value, string description, CheckState checkState) { Value = value; Description = description; CheckState = checkState; }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        internal event EventHandler Changed;

        public CheckedListBoxItem Add(object value)
        {
            var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
            base.Add(item);
            return item;
        }

        public void AddRange(object[] values)
        {
            foreach (var v in values) Add(v);
        }

        public bool Contains(object value)
        {
            foreach (var i in this)
                if (ReferenceEquals(i, value) || Equals(i.Value, value)) return true;
            return false;
        }

        public List<object> GetCheckedValues()
        {
            var list = new List<object>();
            foreach (var i in this)
                if (i.CheckState == CheckState.Checked) list.Add(i.Value);
            return list;
        }

        public CheckedListBoxItem Add(object value, string description)
        {
            var item = new CheckedListBoxItem(value, description);
            base.Add(item);
            return item;
        }

        public CheckedListBoxItem Add(object value, bool isChecked)
        {
            var item = new CheckedListBoxItem(value, isChecked);
            base.Add(item);
            return item;
        }

        public CheckedListBoxItem Add(object value, string description, CheckState checkState, bool enabled)
        {
            var item = new CheckedListBoxItem(value, description, checkState) { Enabled = enabled };
            base.Add(item);
            return item;
        }

        public void AddRange(CheckedListBoxItem[] items)
        {
            foreach (var i in items) base.Add(i);
        }

        public new CheckedListBoxItem this[int index] => base[index];

        public CheckedListBoxItem this[object value]
        {
            get
            {
                foreach (var i in this)
                    if (Equals(i.Value, value)) return i;
                return null;
            }
        }

        /// <summary>
        /// These calls are empty here as well, so each added or removed item raises Changed at
        /// once. DevExpress instead holds back updates until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        protected override void InsertItem(int index, CheckedListBoxItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width) { FieldName = fieldName; Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width) { FieldName = fieldName; Caption = caption; Width = width; }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (var c in columns) Add(c);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public object Tag { get; set; }
        public string NullText { get; set; } = "";
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);

        internal string DisplayText(object sender, object value, string text)
        {
            if (CustomDisplayText == null) return text;
            var e = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText(sender, e);
            return e.DisplayText;
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public bool ShowButtons { get; set; } = true;

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>
        /// This stub raises ButtonPressed and then ButtonClick together, with the same event
        /// argument. In DevExpress, ButtonPressed fires when the button is pressed and ButtonClick
        /// fires when it is released.
        /// </summary>
        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public Color StartColor { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public bool ShowClear { get; set; } = true;
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        internal event EventHandler DataChanged;
        private object dataSource;
        private string displayMember;
        private string valueMember;

        public object DataSource { get => dataSource; set { dataSource = value; DataChanged?.Invoke(this, EventArgs.Empty); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; DataChanged?.Invoke(this, EventArgs.Empty); } }
        public string ValueMember { get => valueMember; set { valueMember = value; DataChanged?.Invoke(this, EventArgs.Empty); } }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public BestFitMode BestFitMode { get; set; }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            object ds = DataSource;
            if (ds is IListSource ls) ds = ls.GetList();
            if (ds is IEnumerable rows)
                foreach (var r in rows)
                {
                    var p = TypeDescriptor.GetProperties(r)[ValueMember ?? ""];
                    if (p != null && Equals(p.GetValue(r), keyValue)) return r;
                }
            return null;
        }
        public bool ShowFooter { get; set; } = true;
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemLookUpEditBase
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';

        public CheckedListBoxItemCollection GetItems() => Items;
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }
        public bool AutoWidth { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        /// <summary>
        /// MaxValue starts at 100 in this stub. In DevExpress both limits start at 0, and a 0 to 0
        /// range places no limit on the value.
        /// </summary>
        public decimal MaxValue { get; set; } = 100;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureBoxSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
}
