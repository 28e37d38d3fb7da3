/*
 * Provides a text box with suggestions that match anywhere in the text. The inner combo box txt is
 * the edit area, and the one-pixel-wide combo box cmb exists only to show its drop-down list of
 * matches. Typing raises txt_TextChanged, which calls ShowSuggests; ShowSuggests uses GetFiltrado
 * to fill and open cmb. Keys move the highlighted match, and Enter, a click, or leaving the field
 * commits it through SelectItem. That path posts AsignarTexto, which writes the text with
 * txt_TextChanged detached so the write does not open the list again. Shared flags pass state
 * between the key, text and drop-down handlers. Some of those handlers are only wired in Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Modelo;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;

namespace Controles.IxraLix
{
    public partial class MNAutoCompleteTextbox : UserControl
    {
        #region Propiedades
        [System.ComponentModel.Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; pnlBorde.BackColor = value; this.Invalidate(); }
        }
        private Color _borderColor = Color.Black;

        public bool MostrarEtiqueta { get; set; } = true;

        public enum ETipo { Empieza, Contiene }

        /// <summary>
        /// Empieza switches txt to the built-in prefix suggestions from AutoCompleteCustomSource.
        /// Contiene turns those off and relies on the cmb list, which the key and text handlers
        /// only drive in this mode.
        /// </summary>
        [DefaultValue(ETipo.Contiene)]
        public ETipo Sugerencia
        {
            get { return _Sugerencia; }
            set
            {
                if (_Sugerencia == value)
                    return;
                _Sugerencia = value;
                if (_Sugerencia == ETipo.Empieza)
                {
                    txt.AutoCompleteMode = AutoCompleteMode.Suggest;
                    txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
                }
                else
                {
                    txt.AutoCompleteMode = AutoCompleteMode.None;
                    txt.AutoCompleteSource = AutoCompleteSource.None;
                }
            }
        }
        private ETipo _Sugerencia = ETipo.Contiene;

        /// <summary>
        /// The setter also rebinds txt's own drop-down list to the new collection when
        /// MostrarDesplegable is on.
        /// </summary>
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return txt.AutoCompleteCustomSource;
            }
            set
            {
                txt.AutoCompleteCustomSource = value;
                ActualizarDataSourceTxt();
            }
        }



        /// <summary>
        /// Hides the inherited Enabled: only the inner txt is enabled or disabled, and the
        /// placeholder label is shown or hidden again.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled
        {
            get
            {
                return txt.Enabled;
            }
            set
            {
                txt.Enabled = value;
                mostrarOcultarLbl();
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return txt.ReadOnly;
            }
            set
            {
                if (value != ReadOnly)
                {
                    // Height shrinks by one pixel when becoming read-only and grows back by one
                    // when editable again, only on an actual change.
                    int sentido = value ? -1 : 1;
                    this.Height += sentido;
                }
                txt.ReadOnly = value;
                mostrarOcultarLbl();
            }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get
            {
                return txt.MaxLength;
            }
            set
            {
                txt.MaxLength = value;
            }
        }

        private Font _font = new Font("Microsoft Sans Serift", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// The getter returns the stored field rather than the base font; the setter pushes the
        /// font to both inner combo boxes.
        /// </summary>
        public override Font Font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;

                txt.Font = value;
                cmb.Font = value;
            }
        }

        public override string Text
        {
            get
            {
                return txt.Text;
            }
            set
            {
                // Uses AsignarTexto so that setting Text in code never opens the suggestion list.
                // Handlers added through this control's TextChanged event still run, since they
                // are attached to txt.
                AsignarTexto(value);
            }
        }

        public int SelectionStart
        {
            get
            {
                return txt.SelectionStart;
            }
            set
            {
                txt.SelectionStart = value;
            }
        }

        [DefaultValue(false)]
        public bool AjustarAnchoDropDownList { get; set; }

        private int maxSugerencias = 15;
        [DefaultValue(15)]
        public int MaxSugerencias
        {
            get { return maxSugerencias; }
            set { maxSugerencias = value; }
        }

        [DefaultValue(false)]
        public bool MostrarDesplegable
        {
            get
            {
                return _MostrarDesplegable;
            }
            set
            {
                if (_MostrarDesplegable == value)
                    return;
                _MostrarDesplegable = value;
                txt.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.Simple;
                ActualizarDataSourceTxt();
            }
        }
        private bool _MostrarDesplegable = false;
        #endregion

        bool TxtElementoSeleccionado = false;
        bool TeclaNavegacionPulsada = false;
        bool OtraTeclaPulsada = false;

        #region Eventos
        /// <summary>
        /// This event and the ones after it attach handlers directly to the inner txt, so those
        /// handlers receive txt as the sender.
        /// </summary>
        public event EventHandler TextChanged
        {
            add
            {
                txt.TextChanged += value;
            }
            remove
            {
                txt.TextChanged -= value;
            }
        }

        public event KeyEventHandler KeyDown
        {
            add
            {
                txt.KeyDown += value;
            }
            remove
            {
                txt.KeyDown -= value;
            }
        }

        public event KeyPressEventHandler KeyPress
        {
            add
            {
                txt.KeyPress += value;
            }
            remove
            {
                txt.KeyPress -= value;
            }
        }

        public event EventHandler GotFocus
        {
            add
            {
                txt.GotFocus += value;
            }
            remove
            {
                txt.GotFocus -= value;
            }
        }

        public event EventHandler LostFocus
        {
            add
            {
                txt.LostFocus += value;
            }
            remove
            {
                txt.LostFocus -= value;
            }
        }

        public event EventHandler DoubleClick
        {
            add
            {
                txt.DoubleClick += value;
            }
            remove
            {
                txt.DoubleClick -= value;
            }
        }

        public delegate void ElementoSeleccionadoHandler(object sender, string texto);
        public event ElementoSeleccionadoHandler ElementoSeleccionado;

        public delegate void AreaEdicionDoubleClickHandler(object sender, EventArgs e);
        public event AreaEdicionDoubleClickHandler AreaEdicionDoubleClick;
        #endregion

        #region Constructor
        public MNAutoCompleteTextbox()
        {
            InitializeComponent();

            txt.LostFocus += new EventHandler(txt_LostFocus);
            // The minimum height equals txt's height, so the control can be made taller but not
            // shorter than the edit area.
            this.MinimumSize = new Size(0, txt.Height);//Esto es para que se pueda cambiar el tamaño vertical del txt
        }
        #endregion

        public void SelectAll()
        {
            txt.SelectAll();
        }

        /// <summary>
        /// Matching is a culture-invariant search that ignores case and accents, so "cafe" matches
        /// "Café". Items are taken in source order until limite is reached. Because the count is
        /// checked after adding, a limite of 0 still returns one match.
        /// </summary>
        private object[] GetFiltrado(string filtro, int limite)
        {
            CompareInfo c = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions s = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            List<object> ret = new List<object>();
            for (int i = 0; i < AutoCompleteCustomSource.Count; i++)
            {
                if (c.IndexOf(AutoCompleteCustomSource[i], filtro, s) < 0)
                    continue;

                ret.Add(AutoCompleteCustomSource[i]);
                if (ret.Count >= limite)
                    break;
            }
            return ret.ToArray();
        }

        private bool DroppedDown(System.Windows.Forms.ComboBox txt)
        {
            // A Simple-style combo box has no list to drop down, so it is always reported as
            // closed. The parameter shadows the txt field.
            return (txt.DropDownStyle == ComboBoxStyle.Simple) ? false : txt.DroppedDown;
        }

        #region Métodos auxiliares
        private void ShowSuggests()
        {
            if (AutoCompleteCustomSource == null)
                return;

            // An empty text closes the list instead of listing every item, which an empty filter
            // would match.
            if (string.IsNullOrEmpty(txt.Text))
                cmb.DroppedDown = false;
            else
            {
                object[] items = GetFiltrado(txt.Text, MaxSugerencias);
                if (items.Length > 0)
                {
                    cmb.Items.Clear();
                    cmb.Items.AddRange(items);
                    AjustarAnchoDesplegableCombo();
                    cmb.DroppedDown = true;
                    Cursor.Current = Cursors.Default;
                    // Preselects the first match so that Enter or losing focus commits it without
                    // the user navigating.
                    cmb.SelectedIndex = 0;
                }
                else
                    cmb.DroppedDown = false;
            }
        }

        private void mostrarOcultarLbl()
        {
            // Example: a 150-pixel label is shown only if txt is at least 158 pixels wide and
            // empty, enabled, editable, and MostrarEtiqueta is true.
            lblTecleaParaBuscar.Visible = MostrarEtiqueta && Enabled && !ReadOnly && lblTecleaParaBuscar.Size.Width + 8 <= txt.Size.Width && string.IsNullOrEmpty(txt.Text);

            //Espera a que se arregle el SelectedIndex antes de mostrar la etiqueta
            if (TeclaNavegacionPulsada)
                Application.DoEvents();
        }

        private void MoveSelectionInListBox(int Index)
        {
            if (cmb.Items.Count == 0)
                return;

            // Clamps rather than wraps: with 10 items, index 3 plus a PageDown step of 15 gives
            // 18, which becomes 9; nothing selected (-1) plus Up gives 0.
            int i = cmb.SelectedIndex + Index;
            if (i < 0)
                i = 0;
            else if (i >= cmb.Items.Count)
                i = cmb.Items.Count - 1;

            cmb.SelectedIndex = i;
        }

        private void SelectItem(ComboBox sender)
        {
            if (sender.SelectedIndex == -1)
                return;
            // Clearing this stops txt_DropDownClosed from putting back the text that was there
            // before the list opened.
            textoAnteriorValido = false;

            string texto = sender.Items[sender.SelectedIndex].ToString();
            // The text is read now but written later through BeginInvoke, after the current key or
            // focus message has been handled. The list is closed and the label refreshed right
            // away.
            BeginInvoke(new Action(() => SelectItem(texto)));

            sender.DroppedDown = false;
            mostrarOcultarLbl();
        }

        private void SelectItem(string texto)
        {
            AsignarTexto(texto);

            // Raised only after the text has been written into txt.
            if (ElementoSeleccionado != null)
                ElementoSeleccionado(this, texto);
        }

        private void AsignarTexto(string texto)
        {
            textoAnteriorValido = false;

            txt.TextChanged -= new EventHandler(txt_TextChanged);//Para evitar que salga el menú sugerencias

            // Clearing the bound selection first keeps a list item from remaining selected under
            // the new text. The caret is then placed at the end.
            txt.SelectedIndex = -1;
            txt.Text = texto;
            txt.Select(txt.Text.Length, 0);
            mostrarOcultarLbl();

            txt.TextChanged += new EventHandler(txt_TextChanged);//Se vuelve a añadir el re-evento
        }

        private void AjustarAnchoDesplegableCombo()
        {
            //Si no se quiere que se ajuste el ancho puede retornar directamente
            if (!AjustarAnchoDropDownList)
            {
                // cmb is only one pixel wide, so without resizing its list is given txt's width.
                cmb.DropDownWidth = txt.Width;
                return;
            }

            int maxWidth = cmb.Width;
            using (Graphics g = cmb.CreateGraphics())
            {
                // Example: items measuring 120 and 200 pixels, with more items than
                // MaxDropDownItems, plus a 17-pixel scroll bar give a width of 217.
                int barWidth = (cmb.Items.Count > cmb.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
                foreach (string item in from item in cmb.Items.Cast<object>() select item.ToString())
                {
                    int width = (int)g.MeasureString(item, cmb.Font).Width + barWidth;
                    if (maxWidth < width)
                        maxWidth = width;
                }
                cmb.DropDownWidth = maxWidth;
            }
        }

        private void ActualizarDataSourceTxt()
        {
            // Nothing to do when txt is already bound to the same collection; this includes both
            // being null.
            if (txt.DataSource == AutoCompleteCustomSource)
                return;

            // Changing DataSource can replace txt's text, so the text is saved and restored with
            // txt_TextChanged detached.
            txt.TextChanged -= new EventHandler(txt_TextChanged);
            string texto = txt.Text;
            if (_MostrarDesplegable)
                txt.DataSource = AutoCompleteCustomSource;
            else
                txt.DataSource = null;
            txt.SelectedIndex = -1;
            txt.Text = texto;
            txt.TextChanged += new EventHandler(txt_TextChanged);
        }
        #endregion

        #region Eventos txt
        private void txt_KeyDown(object sender, KeyEventArgs args)
        {
            // With neither list open, Up and Down are swallowed, so they have no effect on txt.
            if (!DroppedDown(txt) && !DroppedDown(cmb) && (args.KeyCode == Keys.Up || args.KeyCode == Keys.Down))
            {
                args.Handled = true;
                return;
            }

            // True for typing keys. txt_TextChanged uses it so that only text produced by typing
            // is remembered in textoAnterior.
            OtraTeclaPulsada = !(new Keys[] { Keys.Up, Keys.Down, Keys.Return, Keys.PageUp, Keys.PageDown }).Contains(args.KeyCode);

            if (Sugerencia != ETipo.Contiene || !DroppedDown(cmb))
                return;

            // Return clears this flag, so mostrarOcultarLbl does not pump messages while an item
            // is being committed.
            TeclaNavegacionPulsada = (args.KeyCode != Keys.Return);

            if (args.KeyCode == Keys.Up)
            {
                MoveSelectionInListBox(-1);
                args.Handled = true;
                return;
            }
            else if (args.KeyCode == Keys.Down)
            {
                MoveSelectionInListBox(1);
                args.Handled = true;
                return;
            }
            else if (args.KeyCode == Keys.PageUp)
            {
                MoveSelectionInListBox(-15);
                args.Handled = true;
                return;
            }
            else if (args.KeyCode == Keys.PageDown)
            {
                MoveSelectionInListBox(15);
                args.Handled = true;
                return;
            }
            else if (args.KeyCode == Keys.Return)
            {
                SelectItem(cmb);
                args.Handled = true;
                return;
            }
        }

        private void txt_TextChanged(object sender, EventArgs args)
        {
            //Para evitar que se desactive la etiqueta cuando se selecciona un texto
            if (OtraTeclaPulsada)
                textoAnterior = txt.Text;

            mostrarOcultarLbl();

            // Without focus no suggestions are shown; this covers text changed through binding
            // while the user is elsewhere.
            if (Sugerencia != ETipo.Contiene || !txt.Focused)
                return;

            if (!TxtElementoSeleccionado)
            {
                if (!DroppedDown(txt))
                    ShowSuggests();
            }
            else
            {
                // A pick from txt's own list, flagged by txt_SelectionChangeCommitted, is
                // committed as the current text instead of opening suggestions.
                TxtElementoSeleccionado = false;
                BeginInvoke(new Action(() => SelectItem(txt.Text)));
            }
        }
        
        private void cmb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Commits only while the list is open, for example when an item is clicked.
            if (cmb.DroppedDown)
                SelectItem(sender as ComboBox);
        }

        private void txt_SelectionChangeCommitted(object sender, EventArgs e)
        {
            textoAnteriorValido = false;
            TxtElementoSeleccionado = true;
        }
        #endregion
        
        #region Eventos user control
        private void txt_LostFocus(object sender, EventArgs args)
        {
            // Leaving the field with the suggestion list open commits the highlighted match.
            if (cmb.DroppedDown)
            {
                SelectItem(cmb);
                cmb.DroppedDown = false;
            }
        }

        private void cmb_DropDownClosed(object sender, EventArgs e)
        {
            // Resets cmb so that the next list starts with no stale selection.
            cmb.Text = string.Empty;
            cmb.SelectedIndex = -1;
        }

        private void lblTecleaParaBuscar_Click(object sender, EventArgs e)
        {
            txt.Focus();
        }
        #endregion

        /// <summary>
        /// Runs before txt_KeyDown and checks cmb first, then txt. Returning true consumes the key,
        /// so an Enter handled here never reaches txt_KeyDown.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            System.Windows.Forms.ComboBox[] txts = new System.Windows.Forms.ComboBox[] { cmb, txt };
            // The loop variable shadows the txt field.
            foreach (System.Windows.Forms.ComboBox txt in txts)
            {
                if (DroppedDown(txt))
                {
                    switch (keyData)
                    {
                        case Keys.Escape:
                            txt.DroppedDown = false;
                            return true;

                        case Keys.Enter:
                            // Unhooking the commit handler keeps a SelectionChangeCommitted raised
                            // while SelectItem closes cmb from committing a second time. For txt,
                            // clearing the flag stops txt_TextChanged from posting another
                            // SelectItem.
                            if (txt == cmb)
                                txt.SelectionChangeCommitted -= new EventHandler(cmb_SelectionChangeCommitted);
                            else
                                TxtElementoSeleccionado = false;

                            SelectItem(txt);

                            if (txt == cmb)
                                txt.SelectionChangeCommitted += new EventHandler(cmb_SelectionChangeCommitted);

                            return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void lblTecleaParaBuscar_DoubleClick(object sender, EventArgs e)
        {
            if (AreaEdicionDoubleClick != null)
            {
                AreaEdicionDoubleClick(sender, e);
            }
        }

        private void txt_DoubleClick(object sender, EventArgs e)
        {
            if (AreaEdicionDoubleClick != null)
            {
                AreaEdicionDoubleClick(sender, e);
            }
        }

        private void MNAutoCompleteTextbox_Load(object sender, EventArgs e)
        {
            // These handlers are active only once the control has loaded.
            // cmb_SelectionChangeCommitted must already be attached here for the unhook and rehook
            // in ProcessCmdKey to stay balanced.
            cmb.SelectionChangeCommitted += new EventHandler(cmb_SelectionChangeCommitted);
            txt.SelectionChangeCommitted += new EventHandler(txt_SelectionChangeCommitted);
            txt.DropDown += new EventHandler(txt_DropDown);
            txt.DropDownClosed += new EventHandler(txt_DropDownClosed);
        }

        private bool textoAnteriorValido = false;
        private string textoAnterior = null;
        /// <summary>
        /// Records the text when txt's own list opens. txt_DropDownClosed writes it back unless a
        /// selection cleared textoAnteriorValido in the meantime, so closing the list without a
        /// pick keeps what was typed.
        /// </summary>
        private void txt_DropDown(object sender, EventArgs e)
        {
            textoAnteriorValido = true;
            textoAnterior = txt.Text;
        }

        private void txt_DropDownClosed(object sender, EventArgs e)
        {
            if (textoAnteriorValido)
                AsignarTexto(textoAnterior);
        }

        private void cmb_DropDown(object sender, EventArgs e)
        {
            // Recomputed on each opening because the items in cmb may have changed since the last
            // one.
            AjustarAnchoDesplegableCombo();
        }
    }
}
