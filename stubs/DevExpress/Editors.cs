// Stand-in for DevExpress: DevExpress.XtraEditors editors, each a control that hosts the nearest WinForms control and keeps its EditValue.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Base of the editors: holds the value, the settings (Properties) and the hosted control.</summary>
    public class BaseEdit : Control
    {
        private object editValue;
        private bool showing;

        public BaseEdit()
        {
            Properties = CreateRepositoryItem();
            Size = new Size(100, 20);
        }

        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

        protected void Host(Control inner)
        {
            Inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.Enter += (s, e) => OnEnter(e);
            inner.Leave += (s, e) => OnLeave(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
            Controls.Add(inner);
        }

        protected Control Inner { get; private set; }

        public RepositoryItem Properties { get; }

        [Bindable(true)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                var e = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(e);
                if (e.Cancel) return;
                editValue = e.NewValue;
                showing = true;
                try { ShowValue(editValue); } finally { showing = false; }
                OnEditValueChanged();
            }
        }

        public bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }

        public virtual bool IsModified { get; set; }

        public virtual string DisplayText => Properties.DisplayText(this, editValue, Text);

        public override bool Focused => base.Focused || (Inner?.Focused ?? false);

        /// <summary>
        /// The setting is only kept in Properties, and nothing here applies it. The hosted TextBox
        /// always keeps its fixed single border, whereas DevExpress editors paint the border that
        /// the setting names.
        /// </summary>
        public BorderStyles BorderStyle { get => Properties.BorderStyle; set => Properties.BorderStyle = value; }

        public LookAndFeel.UserLookAndFeel LookAndFeel => Properties.LookAndFeel;

        /// <summary>
        /// This value is only stored. The stub never shows it on hover, unlike DevExpress, where
        /// BaseEdit.ToolTip appears as a tooltip over the editor.
        /// </summary>
        public string ToolTip { get; set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        protected virtual void ShowValue(object value) { }

        /// <summary>Called by the hosted control when the user changes the value.</summary>
        protected void SetValueFromUser(object value)
        {
            if (showing) return;
            IsModified = true;
            EditValue = value;
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            Properties.RaiseEditValueChanging(this, e);
            EditValueChanging?.Invoke(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            Properties.RaiseEditValueChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Reset() => EditValue = null;

        public void SelectAll() => (Inner as TextBoxBase)?.SelectAll();

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Inner != null) Inner.Enabled = Enabled;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Inner != null && !Inner.Focused) Inner.Focus();
        }
    }

    /// <summary>A TextBox editor; EditValue is its text.</summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox Box = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };

        public TextEdit()
        {
            Host(Box);
            Box.TextChanged += (s, e) => { SetValueFromUser(ValueFromText(Box.Text)); OnTextChanged(e); };
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        [Bindable(true)]
        public override string Text
        {
            get => Box.Text;
            set => Box.Text = value ?? "";
        }

        public override Color BackColor { get => Box.BackColor; set => Box.BackColor = value; }
        public override Color ForeColor { get => Box.ForeColor; set => Box.ForeColor = value; }

        public TextBox MaskBox => Box;

        public int SelectionStart { get => Box.SelectionStart; set => Box.SelectionStart = value; }
        public int SelectionLength { get => Box.SelectionLength; set => Box.SelectionLength = value; }
        public string SelectedText { get => Box.SelectedText; set => Box.SelectedText = value; }
        public int MaxLength { get => Box.MaxLength; set => Box.MaxLength = value; }

        public void Select(int start, int length) => Box.Select(start, length);
        public void DeselectAll() => Box.DeselectAll();
        public void Copy() => Box.Copy();
        public void Cut() => Box.Cut();
        public void Paste() => Box.Paste();
        public void Undo() => Box.Undo();

        protected virtual object ValueFromText(string text) => text.Length == 0 && EditValue == null ? null : text;

        protected virtual string TextFromValue(object value) => Convert.ToString(value, CultureInfo.CurrentCulture);

        protected override void ShowValue(object value)
        {
            Box.ReadOnly = Properties.ReadOnly;
            if (Properties.PasswordChar != '\0') Box.PasswordChar = Properties.PasswordChar;
            Box.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            if (Properties.MaxLength > 0) Box.MaxLength = Properties.MaxLength;
            string t = Properties.DisplayText(this, value, TextFromValue(value));
            if (Box.Text != t) Box.Text = t;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Box.ReadOnly = Properties.ReadOnly;
            Box.CharacterCasing = Properties.CharacterCasing;
            if (Properties.PasswordChar != '\0') Box.PasswordChar = Properties.PasswordChar;
            Box.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            if (Properties.MaxLength > 0) Box.MaxLength = Properties.MaxLength;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Box.Multiline = true;
            Box.AcceptsReturn = true;
            Box.ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    /// <summary>A text editor with a strip of buttons at its right; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };

        public ButtonEdit()
        {
            Controls.Add(strip);
            strip.BringToFront();
            Box.BringToFront();
            Properties.Buttons.Changed += (s, e) => BuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        private void BuildButtons()
        {
            strip.Controls.Clear();
            var buttons = Properties.Buttons.Count == 0 && this is PopupBaseEdit ? new[] { new EditorButton(ButtonPredefines.Combo) } : Properties.Buttons.ToArray();
            foreach (EditorButton b in buttons)
            {
                if (!b.Visible) continue;
                // Each editor button becomes a flat WinForms Button showing a text glyph or its
                // caption, where DevExpress paints skinned button images.
                var button = new Button
                {
                    Width = b.Width > 0 ? b.Width : 20,
                    Height = 18,
                    Margin = Padding.Empty,
                    FlatStyle = FlatStyle.Flat,
                    Image = b.Image,
                    Text = b.Image == null ? (b.Caption ?? Glyph(b.Kind)) : "",
                    Enabled = b.Enabled,
                    Tag = b,
                    TabStop = false
                };
                button.Click += (s, e) => PerformClick((EditorButton)((Control)s).Tag);
                strip.Controls.Add(button);
            }
        }

        private static string Glyph(ButtonPredefines kind)
        {
            switch (kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "▾";
                case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Search: return "?";
                default: return "…";
            }
        }

        public void PerformClick(EditorButton button)
        {
            if (button == null) return;
            OnClickButton(button);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(this, e);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, button);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BuildButtons();
            strip.Visible = Properties.ShowButtons;
            Box.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) Box.ReadOnly = true;
        }
    }

    /// <summary>A button editor that opens a drop-down; the combo, date and look-up editors fill it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        public event EventHandler Popup;
        public event EventHandler Closed;
        public event CancelEventHandler QueryPopUp;

        protected virtual Control CreatePopupContent() => null;

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
                ShowPopup();
            base.OnClickButton(button);
        }

        public void ShowPopup()
        {
            if (Properties.ReadOnly && Properties.AllowDropDownWhenReadOnly != DefaultBoolean.True) return;
            var q = new CancelEventArgs();
            QueryPopUp?.Invoke(this, q);
            if (q.Cancel) return;
            var content = CreatePopupContent();
            if (content == null) return;
            dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            dropDown.Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size });
            dropDown.Closed += (s, e) => Closed?.Invoke(this, EventArgs.Empty);
            dropDown.Show(this, new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ClosePopup() => dropDown?.Close();
    }

    /// <summary>A combo box editor offering Properties.Items; EditValue is the chosen item.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public int SelectedIndex
        {
            get => EditValue == null ? -1 : Properties.Items.IndexOf(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        public object SelectedItem { get => SelectedIndex >= 0 ? EditValue : null; set => EditValue = value; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override object ValueFromText(string text)
        {
            if (Properties.TextEditStyle != TextEditStyles.Standard) return EditValue;
            foreach (var i in Properties.Items)
                if (Convert.ToString(i) == text) return i;
            return text.Length == 0 ? null : text;
        }

        protected override Control CreatePopupContent()
        {
            var list = new ListBox { IntegralHeight = false, Width = Math.Max(Width, 120), Height = Math.Min(Properties.Items.Count, Properties.DropDownRows) * 15 + 6 };
            foreach (var i in Properties.Items) list.Items.Add(i);
            list.SelectedIndex = SelectedIndex;
            list.Click += (s, e) =>
            {
                if (list.SelectedIndex >= 0) { IsModified = true; EditValue = list.SelectedItem; }
                ClosePopup();
            };
            return list;
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
    }

    /// <summary>A date editor: the text is the date, the drop-down is a month calendar.</summary>
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        public event EventHandler DateTimeChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            DateTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override string TextFromValue(object value) => value is DateTime d ? d.ToString(Properties.Mask.EditMask is string m && m.Length > 0 ? m : "d", CultureInfo.CurrentCulture) : "";

        protected override object ValueFromText(string text)
        {
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) return d;
            return text.Trim().Length == 0 ? null : EditValue;
        }

        protected override Control CreatePopupContent()
        {
            var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d) cal.SetDate(d);
            cal.DateSelected += (s, e) =>
            {
                IsModified = true;
                EditValue = EditValue is DateTime old ? e.Start.Date + old.TimeOfDay : e.Start.Date;
                ClosePopup();
            };
            return cal;
        }
    }

    /// <summary>
    /// This is a plain text box showing the short time pattern, without the spin buttons that
    /// DevExpress TimeEdit shows at its right.
    /// </summary>
    public class TimeEdit : TextEdit
    {
        public DateTime Time
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        protected override string TextFromValue(object value) => value is DateTime d ? d.ToString("t", CultureInfo.CurrentCulture) : "";

        protected override object ValueFromText(string text) => DateTime.TryParse(text, out var d) ? (object)d : EditValue;
    }

    /// <summary>Shared part of the editors bound to a list: rows of DataSource, shown by DisplayMember, valued by ValueMember.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        public LookUpEditBase()
        {
            Properties.DataChanged += (s, e) => ShowValue(EditValue);
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();

        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;

        internal IList Rows()
        {
            object ds = Properties.DataSource;
            if (ds is IListSource ls) ds = ls.GetList();
            return ds as IList ?? (ds is IEnumerable e ? e.Cast<object>().ToList() : new object[0]);
        }

        internal static object Member(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var p = TypeDescriptor.GetProperties(row)[member];
            return p != null ? p.GetValue(row) : null;
        }

        internal object ValueOf(object row) => Member(row, Properties.ValueMember);
        internal string TextOfRow(object row) => Convert.ToString(Member(row, Properties.DisplayMember));


        protected override string TextFromValue(object value)
        {
            foreach (var r in Rows())
                if (Equals(ValueOf(r), value)) return TextOfRow(r);
            return "";
        }

        protected override object ValueFromText(string text)
        {
            foreach (var r in Rows())
                if (TextOfRow(r) == text) return ValueOf(r);
            return text.Length == 0 ? null : EditValue;
        }

        protected override Control CreatePopupContent()
        {
            var rows = Rows();
            // The popup is a plain ListBox of display texts, at most ten rows high. DevExpress
            // LookUpEdit instead shows a grid of columns whose height follows
            // Properties.DropDownRows.
            var list = new ListBox { IntegralHeight = false, Width = Math.Max(Width, 150), Height = Math.Min(rows.Count, 10) * 15 + 6 };
            foreach (var r in rows) list.Items.Add(TextOfRow(r));
            list.Click += (s, e) =>
            {
                if (list.SelectedIndex >= 0) { IsModified = true; EditValue = ValueOf(rows[list.SelectedIndex]); }
                ClosePopup();
            };
            return list;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

    }

    /// <summary>A drop-down of check boxes; EditValue is the checked values joined by the separator.</summary>
    public class CheckedComboBoxEdit : LookUpEditBase
    {
        public CheckedComboBoxEdit()
        {
            Properties.Items.Changed += (s, e) => ShowValue(EditValue);
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckedComboBoxEdit();

        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;

        private CheckedListBoxItem[] AllItems()
        {
            if (Properties.DataSource == null) return Properties.Items.ToArray();
            return Rows().Cast<object>().Select(r => new CheckedListBoxItem(ValueOf(r), TextOfRow(r))).ToArray();
        }

        private string Separator => Properties.SeparatorChar + " ";

        private void SetChecked(System.Collections.Generic.IEnumerable<object> values)
        {
            var list = values.ToList();
            foreach (var i in Properties.Items) i.CheckState = list.Contains(i.Value) ? CheckState.Checked : CheckState.Unchecked;
            IsModified = true;
            EditValue = string.Join(Separator, list.Select(v => Convert.ToString(v)));
        }

        protected override string TextFromValue(object value)
        {
            var values = Convert.ToString(value).Split(Properties.SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
            var items = AllItems();
            foreach (var i in Properties.Items) i.CheckState = values.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
            return string.Join(Separator, items.Where(i => values.Contains(Convert.ToString(i.Value))).Select(i => i.ToString()));
        }

        protected override object ValueFromText(string text) => EditValue;

        protected override Control CreatePopupContent()
        {
            var items = AllItems();
            var values = Convert.ToString(EditValue).Split(Properties.SeparatorChar).Select(v => v.Trim()).ToList();
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, Width = Math.Max(Width, 150), Height = Math.Min(items.Length, 12) * 16 + 6 };
            foreach (var i in items) list.Items.Add(i, values.Contains(Convert.ToString(i.Value)));
            // WinForms raises ItemCheck before the item's state changes, so BeginInvoke defers
            // reading CheckedItems until it holds the new state. Each click then commits the whole
            // checked set to EditValue at once. DevExpress CheckedComboBoxEdit instead keeps the
            // checks inside its popup until the popup closes with OK, and also offers a Select All
            // item that this stub lacks.
            list.ItemCheck += (s, e) => BeginInvoke((Action)(() => SetChecked(list.CheckedItems.Cast<CheckedListBoxItem>().Select(i => i.Value))));
            return list;
        }
    }

    public class ColorEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorEdit();

        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;

        public Color Color
        {
            get => EditValue is Color c ? c : Color.Empty;
            set => EditValue = value;
        }

        protected override void OnClickButton(EditorButton button)
        {
            // A click on any button opens the system ColorDialog and never calls the base handler,
            // so ButtonClick and ButtonPressed are not raised here. DevExpress ColorEdit instead
            // drops down its own colour palette.
            using (var dlg = new ColorDialog { Color = Color })
                if (dlg.ShowDialog(this) == DialogResult.OK) { IsModified = true; Color = dlg.Color; }
        }

        protected override string TextFromValue(object value) => value is Color c ? c.Name : "";
        protected override object ValueFromText(string text) => EditValue;
    }

    /// <summary>
    /// This is only a text box that parses decimals. It has no up and down buttons, unlike
    /// DevExpress SpinEdit, which spins its value with them.
    /// </summary>
    public class SpinEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get => EditValue == null ? 0 : Convert.ToDecimal(EditValue);
            set => EditValue = value;
        }

        protected override object ValueFromText(string text) => decimal.TryParse(text, out var d) ? (object)d : (text.Length == 0 ? null : EditValue);
    }

    /// <summary>A check box editor; EditValue follows Checked.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box = new CheckBox();

        public CheckEdit()
        {
            Host(box);
            box.CheckedChanged += (s, e) =>
            {
                SetValueFromUser(box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            box.CheckStateChanged += (s, e) => CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked { get => box.Checked; set => box.Checked = value; }
        public CheckState CheckState { get => box.CheckState; set => box.CheckState = value; }

        public override string Text { get => box.Text; set => box.Text = value; }

        protected override void ShowValue(object value) => box.Checked = Equals(value, Properties.ValueChecked) || (value is bool b && b);

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!string.IsNullOrEmpty(Properties.Caption)) box.Text = Properties.Caption;
            box.AutoCheck = !Properties.ReadOnly;
        }
    }

    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox box = new PictureBox();

        public PictureEdit()
        {
            Host(box);
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();

        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        public Image Image { get => box.Image; set => EditValue = value; }

        protected override void ShowValue(object value)
        {
            box.SizeMode = Properties.SizeMode;
            box.Image = value as Image ?? (value is byte[] b ? Image.FromStream(new System.IO.MemoryStream(b)) : null);
        }
    }
}
