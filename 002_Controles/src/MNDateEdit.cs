/*
 * A DevExpress date editor that buffers value changes, clears itself on Delete, replaces dates
 * before 1 January 1900 with a configurable reset value and, when nulls are not allowed, fills an
 * empty field with the current time. OnKeyDown, OnEditValueChanged and OnLeave all feed the same
 * reset and null checks, which share the allowNull and defaultValueOnReset state. WndProc paints a
 * solid border in BorderColor after each normal paint.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles
{
    public class MNDateEdit : DateEdit
    {
        /// <summary>
        /// Colour of the border that WndProc draws after each paint; defaults to black.
        /// </summary>
        private Color _borderColor = Color.Black;
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                // Invalidate forces a repaint, so WndProc redraws the border in the new colour
                // straight away.
                Invalidate();
            }
        }
        #region "Valores por defecto del Reset"
        /// <summary>
        /// FechaActual and current_datetime share Today's value, so all three reach the same case
        /// in getDefaultValueOnReset.
        /// </summary>
        public enum defaultValuesOnReset { Today, MinYearDate, MinDate, Empty, FechaActual = Today, current_datetime = Today }
        /// <summary>
        /// Chooses what replaces a date before 1900; Empty falls to the default branch and clears
        /// the value.
        /// </summary>
        public defaultValuesOnReset defaultValueOnReset = defaultValuesOnReset.Empty;
        #endregion

        /// <summary>
        /// Read by comprobarNull; it stays in step with Properties.AllowNullInput only through the
        /// AllowNull setter.
        /// </summary>
        private bool allowNull = true;

        #region "Constructor"
        public MNDateEdit()
            : base()
        {
            this.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.Properties.EditValueChangedDelay = 2000;
            // Buffered firing with a 2000 ms delay raises EditValueChanged after a pause in edits
            // rather than on every change.
            this.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.Properties.NullText = "  /  /    ";
        }
        #endregion

        #region "Nullable"
        [Browsable(true)]
        public bool AllowNull
        {
            get
            {
                return allowNull;
            }
            set
            {
                allowNull = value;
                // The flag and the DevExpress property must change together: the property governs
                // input, and the flag governs comprobarNull.
                this.Properties.AllowNullInput = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
        }
        #endregion

        #region "Borrado con Delete"
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete clears the whole date instead of one mask segment. When AllowNull is false,
            // the emptied field gets the current time once focus leaves.
            if (e.KeyCode == Keys.Delete)
            {
                this.EditValue = null;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
        #endregion

        #region "Minimo aceptable"
        protected override void OnEditValueChanged()
        {
            // Any date before 1 January 1900 is swapped for the reset value: for example,
            // 15/03/1850 becomes 15/03/1900 under MinYearDate or 01/01/1900 under MinDate, and it
            // is cleared under Empty.
            if (this.DateTime < new DateTime(1900, 1, 1))
                this.EditValue = getDefaultValueOnReset();
            // While the user is still in the field, an empty value is left alone, and OnLeave runs
            // the check instead.
            if (!this.Focused)
                comprobarNull();
            base.OnEditValueChanged();
        }

        protected override void OnLeave(EventArgs e)
        {
            // The null check runs after base leave handling, so a field left empty while AllowNull
            // is false gets DateTime.Now.
            base.OnLeave(e);
            comprobarNull();
        }
        #endregion

        #region "Valores por defecto del Reset"
        /// <summary>
        /// Today gives midnight of the current day, MinYearDate keeps the current month and day in
        /// year 1900, MinDate gives 1 January 1900, and Empty returns null.
        /// </summary>
        private DateTime? getDefaultValueOnReset()
        {
            switch (defaultValueOnReset)
            {
                case defaultValuesOnReset.Today:
                    return DateTime.Today;
                case defaultValuesOnReset.MinYearDate:
                    return new DateTime(1900, this.DateTime.Month, this.DateTime.Day);
                case defaultValuesOnReset.MinDate:
                    return new DateTime(1900, 1, 1);
                default:
                    return null;
            }
        }
        #endregion


        private void comprobarNull()
        {
            // Acts only when nulls are not allowed and the visible text is empty; it uses Now,
            // which includes the time of day, not Today.
            if (!allowNull && string.IsNullOrEmpty(this.Text))
                this.DateTime = DateTime.Now;
        }

        public DateTime? NullableDateTime
        {
            get
            {
                // DateTime.MinValue is taken to mean no date, so it reads as null.
                if (DateTime == DateTime.MinValue)
                    return null;
                else
                    return DateTime;
            }
            set
            {
                // A null value clears the text instead of setting EditValue.
                if (value.HasValue)
                    this.DateTime = value.Value;
                else
                    this.Text = "";
            }
        }

        #region "Borde del DateEdit"
        private static int WM_PAINT = 0x000F;

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            // The border is drawn after base painting so it sits on top of the editor's own
            // drawing; the Graphics taken from the window handle is disposed after each paint.
            if (m.Msg == WM_PAINT)
            {
                // Draw the border.
                using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromHwnd(this.Handle))
                {
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.Width,
                    this.Height);
                    System.Windows.Forms.ControlPaint.DrawBorder(gr, rect, _borderColor,
                    System.Windows.Forms.ButtonBorderStyle.Solid);
                }
            }
        }
        #endregion

    }
}
