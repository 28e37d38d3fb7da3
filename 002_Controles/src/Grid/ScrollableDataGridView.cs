/*
 * Extends ExtendedDataGridView with an overlay that shows when no data is bound, and gives outside
 * code access to the grid's scroll bars. After each data binding completes, the grid checks
 * whether DataSource is null or there are no rows. If so, it tints its background and shows a
 * lazily created ControlGridVacio, centred in the client area and showing the configured text.
 * Otherwise it hides the overlay and restores white. Column width changes repaint the overlay.
 */
using Controles.Auxiliar;
using Controles.IxraLix;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Grid
{
    public class ScrollableDataGridView : ExtendedDataGridView
    {
        public int CAPTIONHEIGHT = 21;
        public int BORDERWIDTH = 2;
        private static Color COLOR_GRID_VACIO = Color.WhiteSmoke;
        private static Color COLOR_GRID_CON_DATOS = Color.White;

        /// <summary>
        /// The attribute matches the field initializer, so the designer serializes the text only
        /// when it differs.
        /// </summary>
        [DefaultValue("No hay datos")]
        public string TextoSinResultados
        {
            get => _textoSinResultados;
            set
            {
                // Reading ControlGridVacio here creates the overlay if it does not exist yet, so
                // setting the text adds the control to Controls even before any data is bound.
                ControlGridVacio.AsignarTextoComponente(value);
                _textoSinResultados = value;
            }
        }

        private string _textoSinResultados = "No hay datos";

        private ControlGridVacio _label = null;
        /// <summary>
        /// Created on first access, added hidden to Controls, and then reused for the life of the
        /// grid.
        /// </summary>
        private ControlGridVacio ControlGridVacio
        {
            get
            {
                if (_label != null)
                {
                    return _label;
                }
                else
                {
                    _label = new ControlGridVacio
                    {
                        Anchor = AnchorStyles.None
                    };
                    // Centring example: with a 400x200 client area and a 100x20 overlay, Top = 100
                    // - 10 = 90 and Left = 200 - 50 = 150.
                    _label.Top = ClientSize.Height / 2 - _label.Height / 2;
                    _label.Left = ClientSize.Width / 2 - _label.Width / 2;
                    // Anchor None lets WinForms keep the overlay's relative position as the grid
                    // resizes. This handler re-centres it when the overlay itself changes size.
                    _label.Resize += ControlGridVacio_Resize;
                    // Uses the current text; later changes reach the overlay through the
                    // TextoSinResultados setter.
                    _label.AsignarTextoComponente(TextoSinResultados);                    
                    _label.BackColor = Color.WhiteSmoke;
                    _label.Visible = false;

                    Controls.Add(_label);
                    return _label;
                }
            }
        }

        private void ControlGridVacio_Resize(object sender, EventArgs e)
        {
            _label.Top = ClientSize.Height / 2 - _label.Height / 2;
            _label.Left = ClientSize.Width / 2 - _label.Width / 2;
        }

        private void CambiarVisivilidadControlGridVacio(bool visibilidad)
        {
            BackgroundColor = visibilidad ? COLOR_GRID_VACIO : COLOR_GRID_CON_DATOS;
            ControlGridVacio.Visible = visibilidad;
        }

        #region Constructor
        public ScrollableDataGridView()
        {
            InitializeComponent();
            GarraNix.setHeaderBorderStyle(this);
        }
        #endregion Constructor

        #region <<< :   M E T O D O S   P U B L I C O S   :   >>>

        private void ShowScrollBars(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Exposes DataGridView's protected vertical scroll bar to outside code; HScrollBar does
        /// the same for the horizontal one.
        /// </summary>
        public ScrollBar VScrollBar()
        {
            return VerticalScrollBar;
        }

        public ScrollBar HScrollBar()
        {
            return HorizontalScrollBar;
        }
        #endregion Metodos Públicos

        #region <<< :   P R O P E R T I E S   :   >>>

        /// <summary>
        /// Reads and writes the Maximum of the grid's own vertical scroll bar directly.
        /// </summary>
        public int Maximum
        {
            get => VerticalScrollBar.Maximum;
            set => VerticalScrollBar.Maximum = value;
        }
        #endregion <<< :   P R O P E R T I E S   :   >>>

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            // Asks the overlay to repaint after a column width change.
            ControlGridVacio.Invalidate();
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // Runs after every binding, so rebinding to an empty source shows the overlay again
            // and binding rows hides it.
            CambiarVisivilidadControlGridVacio(DataSource == null || RowCount == 0);            
        }

        #region <<< :   D E S T R U C T O R   :   >>>
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container from InitializeComponent is disposed only on explicit disposal, not on
            // the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion <<< :   D E S T R U C T O R   :   >>>



        #region  <<< :   D I S E Ñ A D O R   D E   W I N D O W S   F O R M   :   >>>
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion  <<< :   D I S E Ñ A D O R   D E   W I N D O W S   F O R M   :   >>>

    }
}
