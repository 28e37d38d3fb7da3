/*
 * A toolbar control that turns button clicks into public events and edits an assigned text style
 * object in place. Most buttons only raise their matching event, with the control as sender and
 * EventArgs.Empty, and do nothing when no handler is attached. The font combos, style toggles and
 * alignment buttons instead change TextStyle, refresh the bar through setValues, and then raise
 * TextStyleChanged. The visibility properties show or hide groups of buttons together with their
 * separator panels. The hover and enable handlers swap a button's icon by passing its Tag to
 * obtenerImagenBoton, so each wired button's Tag must match one of that method's cases.
 */
using Controles.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Images.Edition.Controls
{
    public partial class ActionBar : UserControl
    {
        public event EventHandler Save;

        public event EventHandler SaveAs;

        public event EventHandler Undo;

        public event EventHandler Redo;

        public event EventHandler Select;

        public event EventHandler Copy;

        public event EventHandler Paste;

        public event EventHandler ZoomIn;

        public event EventHandler ZoomOut;

        public event EventHandler TextBox;

        public event EventHandler ImageBox;

        public event EventHandler LogoBox;

        /// <summary>
        /// Next is raised by the forward button and Previous by the back button; both buttons are
        /// shown only through ShowMoveButtons.
        /// </summary>
        public event EventHandler Next;

        public event EventHandler Previous;

        /// <summary>
        /// Raised only after the style object has already been changed and the bar refreshed, so
        /// handlers read the new values straight from TextStyle.
        /// </summary>
        public event EventHandler TextStyleChanged;

        public event EventHandler Maximize;

        /// <summary>
        /// The setter switches the text box button, the image box button and their separator
        /// together; the logo button is not part of this group. The getter reads only the image box
        /// button, and Control.Visible reports false while any parent is hidden, so reading it
        /// before the bar is on screen can return false even after it was set to true.
        /// </summary>
        public bool TemplateMode
        {
            get
            {
                return btnCajaImagen.Visible;
            }
            set
            {
                splitCajas.Visible = value;
                btnCajaImagen.Visible = value;
                btnCajaTexto.Visible = value;
            }
        }

        /// <summary>
        /// Same pattern as TemplateMode for the back and forward buttons, with the getter reading
        /// the separator's Visible.
        /// </summary>
        public bool ShowMoveButtons
        {
            get
            {
                return splitMove.Visible;
            }
            set
            {
                splitMove.Visible = value;
                btnAtras.Visible = value;
                btnAdelante.Visible = value;
            }
        }

        /// <summary>
        /// Set by setValues while it writes the combo values, so the combo change handlers ignore
        /// those writes instead of copying them back into the style and raising TextStyleChanged.
        /// </summary>
        private bool loadingTextStyle = false;

        TextStyle style;
        /// <summary>
        /// A non-null style shows every font and alignment control with its separators and loads
        /// its values; null hides them all, and every style handler then returns early.
        /// </summary>
        public TextStyle TextStyle
        {
            get { return style; }
            set
            {
                style = value;
                splitFuente1.Visible = style != null;
                cbxNombreFuente.Visible = style != null;
                cbxLetra.Visible = style != null;
                splitFuente2.Visible = style != null;
                btnNegrita.Visible = style != null;
                btnItalica.Visible = style != null;
                btnSubrayado.Visible = style != null;
                splitFuente3.Visible = style != null;
                btnIzquierda.Visible = style != null;
                btnCentro.Visible = style != null;
                btnDerecha.Visible = style != null;
                btnJustificado.Visible = style != null;

                // With null, the combos and icons keep whatever the previous style left in them,
                // but they are hidden.
                if (style != null)
                    setValues();
            }
        }

        /// <summary>
        /// This property and the three after it each toggle a single button; no separator changes
        /// with them.
        /// </summary>
        public bool ShowSaveAsButton
        {
            get { return btnGuardarComo.Visible; }
            set { btnGuardarComo.Visible = value; }
        }

        public bool ShowUndoButton
        {
            get { return btnDeshacer.Visible; }
            set { btnDeshacer.Visible = value; }
        }

        public bool ShowRedoButton
        {
            get { return btnRehacer.Visible; }
            set { btnRehacer.Visible = value; }
        }

        public bool ShowMaximizeButton
        {
            get { return btnMaximizar.Visible; }
            set { btnMaximizar.Visible = value; }
        }

        /// <summary>
        /// InitializeComponent must run first because loadFontValues fills the combos it creates;
        /// its Text writes cannot change a style, since none is assigned yet.
        /// </summary>
        public ActionBar()
        {
            InitializeComponent();

            loadFontValues();
        }

        /// <summary>
        /// State 1 is the hover image; a disabled button keeps the icon set by EnabledChanged.
        /// </summary>
        private void btnToolBar_MouseEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Enabled)
                btn.Image = obtenerImagenBoton(btn.Tag.ToString(), 1);
        }

        /// <summary>
        /// State 0 does not always give the plain icon: for a style toggle or alignment that is
        /// active in the current style, obtenerImagenBoton still returns its highlighted image.
        /// </summary>
        private void btnToolBar_MouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Enabled)
                btn.Image = obtenerImagenBoton(btn.Tag.ToString(), 0);
        }

        /// <summary>
        /// Enabled maps to state 0 and disabled to state 2; only the two box buttons have a
        /// distinct image for state 2, and the other tags return their hover image for any nonzero
        /// state.
        /// </summary>
        private void btnToolBar_EnabledChanged(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Enabled)
                btn.Image = obtenerImagenBoton(btn.Tag.ToString(), 0);
            else
                btn.Image = obtenerImagenBoton(btn.Tag.ToString(), 2);
        }

        /// <summary>
        /// Each click handler from here on checks for a subscriber before raising its event, so an
        /// unused button does nothing.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (Save != null)
                Save(this, EventArgs.Empty);
        }

        private void btnGuardarComo_Click(object sender, EventArgs e)
        {
            if (SaveAs != null)
                SaveAs(this, EventArgs.Empty);
        }

        private void btnDeshacer_Click(object sender, EventArgs e)
        {
            if (Undo != null)
                Undo(this, EventArgs.Empty);
        }

        private void btnRehacer_Click(object sender, EventArgs e)
        {
            if (Redo != null)
                Redo(this, EventArgs.Empty);
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            if (Select != null)
                Select(this, EventArgs.Empty);
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            if (Copy != null)
                Copy(this, EventArgs.Empty);
        }

        private void btnPegar_Click(object sender, EventArgs e)
        {
            if (Paste != null)
                Paste(this, EventArgs.Empty);
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            if (ZoomIn != null)
                ZoomIn(this, EventArgs.Empty);
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            if (ZoomOut != null)
                ZoomOut(this, EventArgs.Empty);
        }

        private void btnCajaTexto_Click(object sender, EventArgs e)
        {
            if (TextBox != null)
                TextBox(this, EventArgs.Empty);
        }

        private void btnCajaImagen_Click(object sender, EventArgs e)
        {
            if (ImageBox != null)
                ImageBox(this, EventArgs.Empty);
        }

        private void btnLogo_Click(object sender, EventArgs e)
        {
            if (LogoBox != null)
                LogoBox(this, EventArgs.Empty);
        }

        private void btnAdelante_Click(object sender, EventArgs e)
        {
            if (Next != null)
                Next(this, EventArgs.Empty);
        }

        private void btnAtras_Click(object sender, EventArgs e)
        {
            if (Previous != null)
                Previous(this, EventArgs.Empty);
        }

        /// <summary>
        /// Skips when no style is assigned or while setValues is writing the combos; otherwise it
        /// stores the shown family name in the style.
        /// </summary>
        private void cbxNombreFuente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (style == null) return;
            if (loadingTextStyle) return;

            style.FontFamily = this.cbxNombreFuente.Text;
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// TryParse leaves t at 0 when the text is not a whole number; picking the list item "14"
        /// sets Size to 14.
        /// </summary>
        private void cbxLetra_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (style == null) return;
            if (loadingTextStyle) return;

            int t = 0;
            Int32.TryParse(cbxLetra.Text, out t);

            style.Size = t;
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// setValues runs before the event, so the icons and combos already show the toggled value
        /// when handlers run; the same order is used by the other toggles and the alignment
        /// buttons.
        /// </summary>
        private void btnNegrita_Click(object sender, EventArgs e)
        {
            if (style == null) return;

            style.Bold = !style.Bold;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        private void btnItalica_Click(object sender, EventArgs e)
        {
            if (style == null) return;

            style.Italic = !style.Italic;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        private void btnSubrayado_Click(object sender, EventArgs e)
        {
            if (style == null) return;

            style.Underline = !style.Underline;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The four alignment buttons act as one choice: setting HAlign and calling setValues
        /// highlights only the button that matches it.
        /// </summary>
        private void btnIzquierda_Click(object sender, EventArgs e)
        {
            if (style == null) return;

            style.HAlign = HorizontalAlign.Left;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        private void btnCentro_Click(object sender, EventArgs e)
        {
            if (style == null) return;
            style.HAlign = HorizontalAlign.Center;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        private void btnDerecha_Click(object sender, EventArgs e)
        {
            if (style == null) return;
            style.HAlign = HorizontalAlign.Right;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        private void btnJustificado_Click(object sender, EventArgs e)
        {
            if (style == null) return;
            style.HAlign = HorizontalAlign.Justify;
            setValues();
            if (TextStyleChanged != null)
                TextStyleChanged(this, EventArgs.Empty);
        }

        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            if (Maximize != null)
                Maximize(this, EventArgs.Empty);
        }
    }
}
