/*
 * Defines a column header cell that paints a checkbox glyph, with or without the header text, and
 * toggles its state when the left button clicks inside the glyph. Paint works out the glyph
 * position from the cell bounds and stores it in fields. OnMouseClick hit-tests against those
 * stored fields, so a click is measured only against the last painted position. When
 * OnCheckBoxClicked has subscribers, they receive the new state and the cell is invalidated so
 * Paint redraws it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Controles.Grid
{
    /// <summary>
    /// Carries a checked state as a read-only value fixed at construction.
    /// </summary>
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {
        private bool _bChecked;

        public DataGridViewCheckBoxHeaderCellEventArgs(bool bChecked) { _bChecked = bChecked; }

        public bool Checked { get { return _bChecked; } }
    }

    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        private bool _checked = false;
        /// <summary>
        /// Setting this does not repaint. The new state shows at the next Paint, which maps it to
        /// the checked or unchecked glyph.
        /// </summary>
        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// When true, the header text goes to the base paint and the checkbox moves toward the
        /// right edge. When false, the text is suppressed and the checkbox is centred.
        /// </summary>
        private bool _textoYCheck = false;
        [DefaultValue(false)]
        public bool TextoYCheck
        {
            get { return _textoYCheck; }
            set { _textoYCheck = value; }
        }

        private Point _cellLocation = new Point();
        private CheckBoxState _cbState = CheckBoxState.UncheckedNormal;
        private Point checkBoxLocation;
        private Size checkBoxSize;

        // Draws the header cell and the CheckBox on it
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Passing null as formattedValue lets the base class paint the cell without the header
            // text when TextoYCheck is false.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
               TextoYCheck ? formattedValue : null, errorText, cellStyle, advancedBorderStyle, paintParts);

            Point p = new Point();
            // This point position the CheckBox exactly in the center of the header cell.
            Size size = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);

            if (_textoYCheck)
            {
                // The glyph's centre sits 15 pixels inside the right edge. For example, with
                // X=100, Width=80 and a glyph width of 13, this gives 100 + 65 - 6 = 159, against
                // 100 + 40 - 6 = 134 when centred, using integer division.
                p.X = cellBounds.Location.X + (cellBounds.Width - 15) - size.Width / 2; //para que se situe a la izquierda respecto al texto de la celda
            }
            else p.X = cellBounds.Location.X + (cellBounds.Width / 2) - (size.Width / 2);
            // Vertical centring: with Y=0, Height=22 and a glyph height of 13, this gives 0 + 11 -
            // 6 = 5.
            p.Y = cellBounds.Location.Y + (cellBounds.Height / 2) - (size.Height / 2);

            // These values are kept for OnMouseClick, which only receives mouse coordinates
            // relative to the cell.
            _cellLocation = cellBounds.Location;
            checkBoxLocation = p;
            checkBoxSize = size;

            if (_checked)
                _cbState = CheckBoxState.CheckedNormal;
            else
                _cbState = CheckBoxState.UncheckedNormal;

            // Draw the CheckBox onto the cell in Normal state. 
            CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, _cbState);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Mouse coordinates are relative to the cell, so adding the cell origin saved by Paint
            // puts them in the same space as checkBoxLocation. The bounds test below includes both
            // edges.
            Point p = new Point(e.X + _cellLocation.X, e.Y + _cellLocation.Y);

            // Check to see if the mouse click was on the CheckBox portion of the cell.
            if (e.Button == MouseButtons.Left &&
                p.X >= checkBoxLocation.X && p.X <= checkBoxLocation.X + checkBoxSize.Width &&
                p.Y >= checkBoxLocation.Y && p.Y <= checkBoxLocation.Y + checkBoxSize.Height)
            {

                _checked = !_checked;
                if (OnCheckBoxClicked != null)
                {
                    OnCheckBoxClicked(_checked);
                    this.DataGridView.InvalidateCell(this);
                }

            }
            base.OnMouseClick(e);
        }

        public event CheckBoxClickedHandler OnCheckBoxClicked;
    }
}
