/*
 * A WinForms control that shows a template section's text as a box the user can select, drag or
 * resize, and edit in place. It paints TextValue with a style parsed from the Format string. Mouse
 * down toggles selection and starts a ResizeHelper operation, mouse move continues it while
 * captured, and mouse up ends it and raises LocationInfoChanged. Double-click runs BeginEdit,
 * which docks a FocusedTextBox inside; an outside click copies its text back, raises
 * TextValueChanged if it changed, and removes the box. The onEdit flag stops OnPaint from drawing
 * text under the editor and stops a second editor from being added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Properties;
using Modelo.Entidades;
using Controles;

namespace Comun.Templates
{
    public class TemplateTextBox : Control, ITemplateBox
    {
        /// <summary>
        /// True from BeginEdit until the editor's outside click is handled.
        /// </summary>
        bool onEdit = false;
        public event EventHandler LocationInfoChanged;
        public event EventHandler TextValueChanged;
        public event EventHandler FormatChanged;
        public event MouseEventHandler RightMouseClick;
        public event EventHandler SelectionChanged;
        ResizeHelper resizeHelper;
        int alpha;
        /// <summary>
        /// Its Tick handler stops it, so each start fires at most once, after 100 ms.
        /// </summary>
        Timer timer = null;
        TextEditionToolBar toolbar;

        public gesimagSeccion Seccion { get; set; }
        public string Format { get; set; }
        public string TextValue { get; set; }


        protected override CreateParams CreateParams
        {
            get
            {
                var Params = base.CreateParams;
                // 32 is WS_EX_TRANSPARENT, so the window is painted after the siblings beneath it
                // and the background shows through.
                Params.ExStyle |= 32;
                return Params;
            }
        }


        public bool enab = false;

        bool selected = false;
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
            }
        }

        int m_opacity = 0;

        private System.ComponentModel.IContainer components = null;

        public TemplateTextBox()
        {
            InitializeComponent();
            this.resizeHelper = new ResizeHelper(this);
            // Opaque skips background erasing, so OnPaint alone decides what is drawn.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, true);
            this.BackColor = Color.Transparent;
            this.timer = new Timer();
            this.timer.Interval = 100;
            this.timer.Tick += new EventHandler(timer_Tick);
            this.toolbar = TextEditionToolBar.GetToolBar(this);
            this.toolbar.FontChanged += new EventHandler(TemplateTextBox_FontChanged);
        }

        void TemplateTextBox_FontChanged(object sender, EventArgs e)
        {
            TextEditionToolBar sourceToolbar = (TextEditionToolBar)sender;
            // Ignores font changes raised by any toolbar other than the one obtained for this
            // control.
            if (toolbar != sourceToolbar) return;
            // Format holds the style as a string, which OnPaint and BeginEdit read back through
            // TextStyle.Parse.
            Format = toolbar.InternalStyle.ToString();
            if (FormatChanged != null)
                FormatChanged(this, EventArgs.Empty);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            TextStyle textStyle = TextStyle.Parse(this.Format);
            Graphics g = e.Graphics;

            Rectangle r = this.ClientRectangle;
            Rectangle backgroundRec = new Rectangle(0, 0, Width, Height);
            // An empty box is drawn as a white area with a light grey outline and a centred
            // placeholder image; Width - 1 and Height - 1 keep the outline's right and bottom
            // edges inside the client area.
            if (string.IsNullOrEmpty(TextValue))
            {
                e.Graphics.FillRectangle(Brushes.White, backgroundRec);
                Rectangle rv = new Rectangle(0, 0, Width - 1, Height - 1);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(225, 225, 225)), rv);
                Image placeHolder = Resources.caja_texto;
                int pX = backgroundRec.X + (backgroundRec.Width - placeHolder.Width) / 2;
                int pY = backgroundRec.Y + (backgroundRec.Height - placeHolder.Height) / 2;
                // The image is drawn only if it fits: a 40-pixel-wide control and a 64-pixel image
                // give pX = -12, so it is skipped.
                if (pX >= 0 && pY >= 0)
                    e.Graphics.DrawImage(placeHolder, new Rectangle(pX, pY, placeHolder.Width, placeHolder.Height));
            }

            int borderOffset = 0;
            if (this.Selected)
            {
                ControlPaint.DrawBorder(e.Graphics, r, Estilos.verde, 5, ButtonBorderStyle.Solid,
                                                           Estilos.verde, 5, ButtonBorderStyle.Solid,
                                                           Estilos.verde, 5, ButtonBorderStyle.Solid,
                                                           Estilos.verde, 5, ButtonBorderStyle.Solid);
                // Moves the text inside the 5-pixel selection border so the two do not overlap.
                borderOffset = 5;
            }

            // Empty style colours fall back to the parent's colours, so a Parent must be set
            // before painting.
            Color foreColor = textStyle.ForeColor.IsEmpty ? this.Parent.ForeColor : textStyle.ForeColor;
            Color bgColor = Color.FromArgb(this.alpha, textStyle.BackColor.IsEmpty ? this.Parent.BackColor : textStyle.BackColor);

            // m_opacity is a percentage: 50 gives (50 * 255) / 100 = 127.
            this.alpha = (m_opacity * 255) / 100;
            // While editing, the child text box shows the text, so it is not drawn here.
            if (!this.onEdit)
            {
                Font font = getFontFromStyle(textStyle);
                System.Drawing.StringFormat sF = new System.Drawing.StringFormat();
                StringAlignment al = System.Drawing.StringAlignment.Near;
                if (textStyle.HAlign == HorizontalAlign.Right)
                    al = System.Drawing.StringAlignment.Far;
                else if (textStyle.HAlign == HorizontalAlign.Center)
                    al = System.Drawing.StringAlignment.Center;
                sF.LineAlignment = System.Drawing.StringAlignment.Near;
                sF.Alignment = al;
                // Negative inflation shrinks every side: a 100x40 rectangle becomes 90x30 at (5,
                // 5).
                r.Inflate(-borderOffset, -borderOffset);
                g.DrawString(this.TextValue, font, new SolidBrush(foreColor), r, sF);
            }
            base.OnPaint(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (this.Parent != null)
            {
                // Because the control is transparent, the parent must repaint the area under it
                // for the new colour to show.
                this.Parent.Invalidate(Bounds, true);
            }
            base.OnBackColorChanged(e);
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnParentBackColorChanged(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            this.BeginEdit();
        }

        private void textbox_OutsideClick(object sender, EventArgs e)
        {
            // Commits the edit: TextValueChanged is raised only if the text actually changed, and
            // the editor is removed in either case.
            FocusedTextBox tb = (FocusedTextBox)sender;
            if (this.TextValue != tb.Text)
            {
                this.TextValue = tb.Text;
                if (this.TextValueChanged != null)
                    this.TextValueChanged(this, EventArgs.Empty);
            }
            onEdit = false;
            this.Controls.Remove(tb);
            // Pending messages are handled first so the parent's refresh covers the area the
            // removed editor occupied.
            Application.DoEvents();
            this.Parent.Refresh();
        }

        private void textbox_Leave(object sender, EventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Reads the live button state rather than e.Button. A right click raises
            // RightMouseClick and then leaves at the left-button check below.
            if (Control.MouseButtons == MouseButtons.Right)
                if (RightMouseClick != null)
                    RightMouseClick(this, e);

            if (Control.MouseButtons != MouseButtons.Left)
                return;
            // Capturing keeps move and up events coming to this control when the pointer leaves
            // it. Invalidate followed by Update repaints at once.
            Capture = true;
            Invalidate();
            Update();
            resizeHelper.MouseDown(e.X, e.Y);

            // Each left press flips the selection, so a second click on a selected box deselects
            // it.
            this.Selected = !this.Selected;
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);

        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Capture = false;
            resizeHelper.MouseUp(e.X, e.Y);
            Application.DoEvents();
            this.Parent.Refresh();
            // Raised on every mouse-up, even when nothing was moved or resized.
            if (LocationInfoChanged != null)
                LocationInfoChanged(this, EventArgs.Empty);

        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // While the button is held, movements go to the ResizeHelper and force the box
            // selected, so dragging a box just deselected by its press selects it again.
            if (Capture)
            {
                resizeHelper.MouseMove(e.X, e.Y);

                if (!this.Selected)
                {
                    this.Selected = true;
                    if (SelectionChanged != null)
                        SelectionChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                // With no button held, only the cursor shape is updated for the pointer position.
                resizeHelper.SetCursor(e.X, e.Y);
            }

        }

        /// <summary>
        /// The style's family and size replace the control's Font only when both are set. The bold,
        /// underline and italic flags are then combined, so Bold and Italic give Bold | Italic.
        /// </summary>
        private Font getFontFromStyle(TextStyle style)
        {
            Font defaultFont = this.Font;
            if (!string.IsNullOrEmpty(style.FontFamily) && style.Size > 0)
                defaultFont = new Font(style.FontFamily, style.Size);

            FontStyle fS = FontStyle.Regular;
            if (style.Bold)
                fS = fS | FontStyle.Bold;
            if (style.Underline)
                fS = fS | FontStyle.Underline;
            if (style.Italic)
                fS = fS | FontStyle.Italic;
            defaultFont = new Font(defaultFont, fS);

            return defaultFont;
        }

        public void BeginEdit()
        {
            if (!this.onEdit)
            {
                FocusedTextBox textbox = new FocusedTextBox();
                textbox.Multiline = true;
                textbox.Dock = DockStyle.Fill;
                // Clearing the children first leaves the new editor as the only child.
                this.Controls.Clear();
                textbox.OutsideClick += new EventHandler(textbox_OutsideClick);

                TextStyle textStyle = TextStyle.Parse(this.Format);
                // Uses the same colour fallback, font and alignment as OnPaint, so the text looks
                // the same while it is being edited.
                textbox.ForeColor = textStyle.ForeColor.IsEmpty ? this.Parent.ForeColor : textStyle.ForeColor;
                Font defaultFont = this.getFontFromStyle(textStyle);
                textbox.Font = defaultFont;

                HorizontalAlignment al = HorizontalAlignment.Left;
                if (textStyle.HAlign == HorizontalAlign.Right)
                    al = HorizontalAlignment.Right;
                else if (textStyle.HAlign == HorizontalAlign.Center)
                    al = HorizontalAlignment.Center;

                textbox.TextAlign = al;

                this.Controls.Add(textbox);
                // The text is assigned after the box is added, then the box takes focus and mouse
                // capture so input goes to it until the outside click ends the edit.
                textbox.Text = this.TextValue;
                textbox.Focus();
                onEdit = true;
                textbox.Capture = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // components is disposed only when disposing is true; the base class always runs its
            // own cleanup.
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
