/*
 * A flat WinForms button whose background, hover, pressed and disabled colours come from a chosen
 * style, with its own focus rectangle and Alt-only mnemonics. The Estilo setter picks a normal,
 * hover and disabled colour triple, and AsignarColores pushes it into BackColor and
 * FlatAppearance. OnEnabledChanged reapplies the triple, so the disabled colour follows Enabled.
 * OnPaint draws on top of the base button: three dots for the MNTresPuntos style, and a custom
 * focus rectangle in place of the base cues, which ShowFocusCues turns off.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Controles.IxraLix
{
    public class DaltaVia_WinForms : System.Windows.Forms.Button
    {
        #region Miembros Estáticos

        /// <summary>
        /// Shared palette and font used by the style switch and constructor; public, so other code
        /// can reuse the same values.
        /// </summary>
        public static readonly System.Drawing.Color grisoscuro_102   = System.Drawing.Color.FromArgb(102, 102, 102);
        public static readonly System.Drawing.Color gris_130         = System.Drawing.Color.FromArgb(130, 130, 130);
        public static readonly System.Drawing.Color grismedio_160    = System.Drawing.Color.FromArgb(160, 160, 160);
        public static readonly System.Drawing.Color grisclaro_188    = System.Drawing.Color.FromArgb(188, 188, 188);
        public static readonly System.Drawing.Color gris_210         = System.Drawing.Color.FromArgb(210, 210, 210);
        public static readonly System.Drawing.Color gris_225         = System.Drawing.Color.FromArgb(225, 225, 225);
        public static readonly System.Drawing.Color azul_claro       = System.Drawing.Color.FromArgb(179, 215, 243);
        public static readonly System.Drawing.Font fuente            = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));


        #endregion

        #region Colores por defecto

       
        /// <summary>
        /// These defaults equal the Oscuro triple, which is also the initial _Estilo, so a new
        /// button is coloured correctly even though the setter never runs for Oscuro.
        /// </summary>
        System.Drawing.Color normalcolor = grisoscuro_102;
        System.Drawing.Color hovercolor = grismedio_160;
        System.Drawing.Color disabledcolor = grisclaro_188;

        #endregion
        #region   Propiedad Estilo
        /// <summary>
        /// Only the first six members are distinct values. Every later name is an alias of Oscuro,
        /// Claro or Blanco and behaves exactly like that member, both in the setter's switch and in
        /// its equality check.
        /// </summary>
        public enum EEstilo
        {
            Oscuro,
            Claro,
            Blanco,
            Blanco_Checked,
            MNTresPuntos,
            BotoneraSuperior,
            Icono = Blanco,
            Seleccionar = Blanco,
            Personalizado = Oscuro,
            Secundario = Claro,
            Gris = Claro,
            Luminoso = Claro,
            BotonPrincipal = Oscuro,
            BotonPrincipalActivado = Oscuro,
            SinContorno = Blanco,
            SinFondo = Blanco,
            Transparente = Blanco,
            Imagen = Blanco,
            MuyPequeno = Blanco,
            blanco = Blanco
        }

        EEstilo _Estilo = EEstilo.Oscuro;
        [System.ComponentModel.DefaultValue(EEstilo.Oscuro)]
        
        public EEstilo Estilo
        {
            get { return _Estilo; }
            set
            {
                // Aliases compare equal, so switching from Gris to Claro, or from Oscuro to
                // BotonPrincipal, returns here and changes nothing.
                if (value == _Estilo)
                    return;

                _Estilo = value;
                switch (value)
                {
                    case EEstilo.Claro:
                        this.normalcolor = grisclaro_188; 
                        this.hovercolor = gris_130; 
                        this.disabledcolor = gris_210;
                        break;
                    case EEstilo.BotoneraSuperior:
                        this.normalcolor = gris_225; 
                        this.hovercolor = azul_claro; 
                        this.disabledcolor = gris_225;
                        // Only this case sets ForeColor; choosing another style later does not
                        // restore the white text set in the constructor.
                        this.ForeColor = System.Drawing.Color.Black;
                        break;
                    case EEstilo.Blanco:
                        this.normalcolor = Color.White; 
                        this.hovercolor = Color.White; 
                        this.disabledcolor = Color.White; 
                        break;
                    case EEstilo.Blanco_Checked:
                        this.normalcolor = AuxIxraLix.verde;
                        this.hovercolor = AuxIxraLix.verde;
                        this.disabledcolor = gris_210;
                        break;
                    case EEstilo.MNTresPuntos:
                        this.normalcolor = grisclaro_188;
                        this.hovercolor = gris_130;
                        this.disabledcolor = gris_210;
                        // Fixes the size and clears Text because OnPaint draws the dots itself at
                        // a fixed offset.
                        this.Size = new Size(24, 24);
                        System.Drawing.Font fuente = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        Text = "";
                        break;
                    // Reached by Oscuro and all its aliases.
                    default:
                        this.normalcolor = grisoscuro_102; 
                        this.hovercolor = grismedio_160; 
                        this.disabledcolor = grisclaro_188; 
                        break;
                }

                AsignarColores();
            }
        }

        private void AsignarColores()
        {
            // No style sets the pressed colour, so it is the same green for every style.
            FlatAppearance.MouseDownBackColor = AuxIxraLix.verde;
            
            if (Enabled)
            {
                FlatAppearance.MouseOverBackColor = hovercolor;
                BackColor = normalcolor;
            }
            else
            {
                // When disabled, hover and background share one colour, so the button gives no
                // hover feedback. Claro, for example, gives 210 grey for both when disabled, and
                // 188 background with 130 hover when enabled.
                FlatAppearance.MouseOverBackColor = BackColor = disabledcolor;
            }
        }

        #endregion
        #region   Propiedades Nuevas
        /// <summary>
        /// One ToolTip component per button, used only by the ToolTip property.
        /// </summary>
        ToolTip auxToolTip = new ToolTip();

        string _ToolTip = null;

        [System.ComponentModel.DefaultValue(null)]
        public string ToolTip
        {
            get { return _ToolTip; }
            set
            {
                // SetToolTip is called only when the text actually changes.
                if (value != _ToolTip)
                {
                    _ToolTip = value;
                    auxToolTip.SetToolTip(this, value);
                }
            }
        }

        /// <summary>
        /// Read by OnPaint. When false, no focus indication is drawn at all, because ShowFocusCues
        /// is also false.
        /// </summary>
        bool _DibujarFoco = true;
        [System.ComponentModel.DefaultValue(true)]
        public virtual bool DibujarFoco
        {
            get
            {
                return _DibujarFoco;
            }
            set
            {
                _DibujarFoco = value;
            }
        }
        bool _EstiloSeleccionable = true;

        [System.ComponentModel.DefaultValue(true)]
        public bool EstiloSeleccionable
        {
            get
            {
                return _EstiloSeleccionable;
            }
            set
            {
                if (value != _EstiloSeleccionable)
                {

                    _EstiloSeleccionable = value;
                    // With Selectable off, the button cannot take focus, so its focus rectangle is
                    // never drawn.
                    SetStyle(ControlStyles.Selectable, value);
                }
            }
        }

        #endregion

        #region Constructor.
        public DaltaVia_WinForms()
        {
            // Flat, borderless and white-text defaults, then the colours held in the fields, which
            // are the Oscuro ones.
            Width = 90;
            Height = 40;
            FlatAppearance.BorderSize = 0;
            FlatStyle = FlatStyle.Flat;
            ForeColor = Color.White;
            Padding = new Padding(0, 0, 0, 0);
            TextAlign = ContentAlignment.MiddleCenter;
            UseVisualStyleBackColor = false;
            Font = DaltaVia_WinForms.fuente; 
            AsignarColores();
        }

        #endregion
        #region  OnPaint y otros eventos.

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base paints background and text first, so the dots and focus rectangle appear on
            // top.
            base.OnPaint(pevent);
            if (Estilo == EEstilo.MNTresPuntos)
            {
                // The font and pen are created and disposed on each paint; the text is drawn with
                // the pen's brush.
                using (System.Drawing.Font font2 = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular))
                using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black))
                    pevent.Graphics.DrawString("...", font2, pen.Brush, 5, 3);
            }

            // The base draws no focus rectangle because ShowFocusCues returns false, so Focused is
            // checked here instead.
            if (Focused && this.DibujarFoco)
            {
                DibujarRectánguloFoco(pevent.Graphics);
            }
        }

        #endregion
        #region   Funciones de dibujado OnPaint.
        /// <summary>
        /// Insets the rectangle 3 pixels on each side, so a 90×40 button gets (3,3,84,34). A
        /// dropDownRectangle of width 20 narrows it to 64, and in right-to-left layout its left
        /// edge moves to the drop-down's right edge.
        /// </summary>
        protected void DibujarRectánguloFoco(Graphics g, Rectangle?dropDownRectangle = null)
        {
            int PaddingFocus = 4;
            Rectangle r = ClientRectangle;
            // Make sure the focuscues have the same range on all sides
            Rectangle focusRect = new Rectangle(
                PaddingFocus - 1,
                PaddingFocus - 1,
                r.Width - (dropDownRectangle != null?dropDownRectangle.Value.Width : 0) - PaddingFocus * 2 + 2,
                r.Height - PaddingFocus * 2 + 2);

            // If dropdownrect is in use adjust cuesrect accordingly.
            if (RightToLeft == RightToLeft.Yes && dropDownRectangle != null)
                focusRect.X = dropDownRectangle.Value.Right;

            // Colours come from ForeColor and black, so the rectangle follows the style's text
            // colour.
            ControlPaint.DrawFocusRectangle(g, focusRect, ForeColor, Color.Black);
        }

        #endregion
        #region   Funciones de eventos  sobreescritas.

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Switches between the normal and disabled colours whenever Enabled changes.
            AsignarColores();
        }

        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        #endregion
        #region   Funciones que controlan el pulsar de teclas

        /// <summary>
        /// Without Alt held, typed characters never trigger this button's mnemonic. Any combination
        /// that includes Alt, such as Alt+Shift, goes to the base.
        /// </summary>
        protected override bool ProcessDialogChar(Char charCode)
        {
            if ((Control.ModifierKeys & Keys.Alt) == 0)
                return false;
            else
                return base.ProcessDialogChar(charCode);
        }


        #endregion

        #region Funciones de Diseño

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FlatStyle = FlatStyle.Flat;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
