/*
 * A TextBox that accepts only numeric input and exposes its text as int, decimal and double
 * values, each with a nullable variant. OnKeyPress filters typed characters by how many digits
 * follow the decimal separator and where separators and the sign go. OnTextChanged then turns dots
 * into the culture's decimal separator. The decimal and double setters format the text with the
 * configured decimals, optional grouping and a currency suffix, and while grouping is on they
 * raise a shared flag that makes OnTextChanged skip its work. The empty-text and min/max rules run
 * on leaving, or on any text change while the box is unfocused.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Modelo;
using Conversores = Modelo.Conversores;
namespace Controles
{
    /// <summary>
    /// Summary description for NumericTextBox.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        #region constructor

        #endregion

        #region variables

        private bool allowSpace = false;
        private bool allowNegativeNumbers = false;
        private bool allowNull = true;
        private int maxDigitosDecimales = 2;
        /// <summary>
        /// Optional bounds used by comprobarMinimoMaximo; null means unbounded on that side, and
        /// the property setters refuse a minimum above the maximum.
        /// </summary>
        private decimal? minValue = null;
        private decimal? maxValue = null;
        /// <summary>
        /// Backing value for DValue, written by the DValue and DoubleValueNullable setters and kept
        /// apart from Text.
        /// </summary>
        private double? _doubleNull = null;
        private bool mostrarseparadormiles = false;
        private bool mostrarmoneda = false;
        private string moneda = "";
        /// <summary>
        /// When true, OnTextChanged returns at once; the formatting setters raise it around their
        /// own Text assignment, and SuspendeOnTextChange exposes it.
        /// </summary>
        private bool _fSuspendeOnTextChange;

        #endregion

        #region eventos y overrides

        /// <summary>
        /// Ctrl+C and Ctrl+V are routed to the TextBox Copy and Paste methods and marked handled;
        /// pasted text never passes through OnKeyPress, though OnTextChanged still sees it.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control && e.KeyCode == Keys.C)  // ctrl+c
            {
                this.Copy();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)  // ctrl+v
            {
                this.Paste();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decides for each typed character whether it is kept; setting e.Handled discards it, and
        /// returning leaves it for the TextBox to insert.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparador = numberFormatInfo.NumberDecimalSeparator;
            string negativeSign = numberFormatInfo.NegativeSign;
            string numeroGrupoSeparador = numberFormatInfo.NumberGroupSeparator;
            String keyInput = e.KeyChar.ToString();
            bool esSeparadorMiles = keyInput.Equals(numeroGrupoSeparador);


            if (Char.IsDigit(e.KeyChar))
            {
                // Digits are OK
                int iPuntoDecimal = this.Text.IndexOf(sepDecimal);
                // With two decimals and text "12,34", the separator is at 2 and length 5 is not
                // below 2+2+1, so a further digit after it is rejected; digits before the
                // separator or over a selection are still accepted.
                bool esEnParteDecimal = (iPuntoDecimal > -1 && this.SelectionStart > iPuntoDecimal);
                bool noHayTextoSeleccionado = this.SelectionLength == 0;
                if (esEnParteDecimal && noHayTextoSeleccionado)
                    if (!(this.Text.Length < iPuntoDecimal + maxDigitosDecimales + 1)) // "+1" por la cifra a incluir
                        e.Handled = true;
                
            }
            else if ((keyInput.Equals(numeroGrupoSeparador) || keyInput.Equals(decimalSeparador)) &&
                    (maxDigitosDecimales > 0 && !this.Text.Contains(",") && !this.Text.Contains(".")) &&
                    this.SelectionStart > 0)
            {
                // A group or decimal separator gets through only when decimals are allowed, the
                // text holds no literal comma or dot, and the caret is not at position 0.
                return;
            }
            else if (allowNegativeNumbers && keyInput.Equals(negativeSign) && !this.Text.Contains("-") && this.SelectionStart == 0)
            {
                // A minus sign is accepted once, only at the very start, and only when negatives
                // are enabled.
                return;
            }
            else if (e.KeyChar == 8)
            {
                // Backspace key is OK
            }
            else if (allowSpace && e.KeyChar == 32)
            {
                // Space key is OK
            }
            else
            {
                // Any other character is discarded.
                e.Handled = true;
            }
        }


        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        /// <summary>
        /// The empty-text rule runs first, so a required empty box becomes 0 before the bounds are
        /// checked; both steps may rewrite Text through DecimalValue.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            comprobarNull();
            comprobarMinimoMaximo();
            base.OnLeave(e);
        }
        #endregion

        #region properties


        /// <summary>
        /// Read from the current culture on every access, as is sepDecimal below.
        /// </summary>
        public string sepMiles
        {
            get
            {
                CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentCulture;
                String numberGroupSeparator = currentCulture.NumberFormat.NumberGroupSeparator;
                return numberGroupSeparator;
              }

        }
        public string sepDecimal
        {
            get
            {
                
                CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentCulture;
                String decimalSeparator = currentCulture.NumberFormat.NumberDecimalSeparator;
                return decimalSeparator;
                
            }

        }

        public int IntValue
        {
            get
            {
                // Text that int.TryParse rejects, such as "1,5" or text with a currency suffix,
                // yields 0.
                int value = 0; int.TryParse(this.Text, out value);
                return value;
            }
            set
            {
                this.Text = value.ToString();
            }

        }
        /// <summary>
        /// The getter returns null for empty text, otherwise a boxed IntValue; the setter leaves
        /// the text unchanged when the value's string form is not an integer.
        /// </summary>
        public Object IntValueNullable
        {
            get
            {
                if (String.IsNullOrEmpty(this.Text)) return null;
                else 
                    return IntValue;

            }
            set {
                if (value == null) this.Text = "";
                else
                {
                    int result;
                    bool success = Int32.TryParse(value.ToString(), out result);
                    if (success) IntValue = result;
                }
            }
        }

        public decimal DecimalValue
        {
            get
            {
                // The currency symbol is stripped before parsing in the current culture;
                // unparseable text gives 0.
                string aux = this.Text;
                if (!string.IsNullOrEmpty( moneda))
                {
                    aux= aux.Replace(moneda, "").Trim();
                }
                decimal value = 0;
                decimal.TryParse(aux, out value);
                return value;
            }
            set
            {
                // With 2 decimals the format is "0.00", and with grouping "#,##0.00", so 1234.5 is
                // shown as 1.234,50 under a Spanish culture.
                string formato = (this.maxDigitosDecimales == 0) ? "0" : "0." + new string('0', this.maxDigitosDecimales);
                if (mostrarseparadormiles)
                {
                    formato = "#,##" + formato;
                    // The flag is raised only when grouping is on, so without grouping the new
                    // text still goes through OnTextChanged's checks and dot replacement.
                    _fSuspendeOnTextChange = true;
                }
                // The value is rounded before formatting; when MostrarMoneda is set, a space and
                // the symbol are appended, and the getter trims them again.
                this.Text = System.Math.Round(value, this.maxDigitosDecimales).ToString(formato) + (MostrarMoneda ? " " + moneda:"");
                if (mostrarseparadormiles)
                {
                    _fSuspendeOnTextChange = false;
                }

            }
        }
        /// <summary>
        /// Null clears the text; any other value goes through Convert.ToDecimal, which throws for
        /// input it cannot convert.
        /// </summary>
        public Object DecimalValueNullable
        {
            get
            {
                if (String.IsNullOrEmpty(this.Text)) return null;
                else 
                    return DecimalValue;

            }
            set {
                if (value == null) this.Text = "";
                else DecimalValue = Convert.ToDecimal(value);
            }
        }
        public double DoubleValue
        {
            get
            {
                // The result of Conversores.Cadenas.extraerNumero is parsed instead of the raw
                // text; a failed parse gives 0.
                double value = 0; double.TryParse(Conversores.Cadenas.extraerNumero(this.Text), out value);
                return value;
            }
            set
            {
                string formato = (this.maxDigitosDecimales == 0) ? "0" : "0." + new string('0', this.maxDigitosDecimales);
                if (mostrarseparadormiles)
                {
                    formato = "#,##" + formato;
                    _fSuspendeOnTextChange = true;
                }
                this.Text = System.Math.Round(value, this.maxDigitosDecimales).ToString(formato)+ (MostrarMoneda ? " " + moneda : "");
                if (mostrarseparadormiles)
                {
                    _fSuspendeOnTextChange = false;
                }

            }
        }
        /// <summary>
        /// Works only on _doubleNull, never on Text: the setter rounds to two decimals, and the
        /// getter turns NaN or null into 0.
        /// </summary>
        public double DValue
        {
            get
            {
                if (this._doubleNull.Equals(Double.NaN)) this._doubleNull = Convert.ToDouble(0);
                return _doubleNull ?? 0;
            }
            set
            {
                this._doubleNull = Math.Round(value, 2);
            }
        }
        public Object DoubleValueNullable
        {
            get
            {
                if (String.IsNullOrEmpty(this.Text)) return null;
                else
                    return DoubleValue;

            } 
            set {
                // The value is stored in _doubleNull first, so DValue follows it, with null stored
                // as 0.
                this._doubleNull = Convert.ToDouble(value ?? 0);

                if (value == null) this.Text = "";
                else DoubleValue = Convert.ToDouble(value);
            }
        }

        [DefaultValue(false)]
        public bool MostrarMoneda
        {
            get
            {
                return mostrarmoneda;
            }
            set
            {

                // Turning the currency on sets moneda to the es-ES currency symbol whatever the
                // current culture is; turning it off keeps moneda, so DecimalValue still strips
                // it.
                if (value)
                {
                    CultureInfo myCultureInfo = CultureInfo.GetCultureInfo("es-ES");
                    System.Globalization.NumberFormatInfo nfi = (System.Globalization.NumberFormatInfo)myCultureInfo.NumberFormat.Clone();
                    moneda = nfi.CurrencySymbol;
                }
                mostrarmoneda = value;
            }
        }
        [DefaultValue(false)]
        public bool MostrarSeparadorMiles
        {
            get
            {
                return mostrarseparadormiles;
            }
            set
            {
                mostrarseparadormiles = value;
            }
        }

        /// <summary>
        /// Setting this after MostrarMoneda replaces the symbol that property chose.
        /// </summary>
        [DefaultValue("")]
        public string Moneda
        {
            get
            {
                return moneda;
            }
            set
            {
                moneda = value;
            }
        }

        public bool AllowSpace
        {
            get
            {
                return allowSpace;
            }
            set
            {
                allowSpace = value;
            }
        }

        public bool AllowNegativeNumbers
        {
            get
            {
                return allowNegativeNumbers;
            }
            set
            {
                allowNegativeNumbers = value;
            }
        }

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
            }
        }
        public int MaxDigitosDecimales
        {
            get
            {
                return maxDigitosDecimales;
            }
            set
            {
                // Zero is allowed; the setters then format without decimals and OnKeyPress rejects
                // separators.
                if (value < 0)
                    throw new Exception("El número de dígitos decimales debe ser mayor o igual que 0");
                maxDigitosDecimales = value;
            }
        }

        [Browsable(true)]
        public decimal? MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                // The ordering check applies only when both bounds are set.
                if (maxValue != null && value != null && maxValue < value)
                    throw new Exception("El valor mínimo debe ser menor que el máximo");
                minValue = value;
            }
        }

        [Browsable(true)]
        public decimal? MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                if (minValue != null && value != null && value < minValue)
                    throw new Exception("El valor máximo debe ser mayor que el mínimo");
                maxValue = value;
            }

        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (_fSuspendeOnTextChange)
            {
                // do nothing here we're currently formatting
                return;
            }
            // While unfocused, for example after Text is assigned in code, an empty required box
            // is set to 0.
            if (!this.Focused) comprobarNull();
            // Clamping assigns DecimalValue, which sets Text and re-enters this method; the second
            // pass finds the value within bounds and stops. While focused, bounds are checked on leaving.
            if (!this.Focused) comprobarMinimoMaximo();
            // Assigning Text moves the caret, so its position is saved and restored. With "," as
            // decimal separator, typing "3.5" becomes "3,5". Dots shown as thousands separators
            // (text that already holds the decimal separator, or a box without decimals) stay.
            int posCursor = this.SelectionStart;
            // With es-ES, grouping on, decimals allowed and text "1.234" holding no comma, the dot
            // is replaced and the text becomes "1,234".
            if (sepDecimal != "." && !(mostrarseparadormiles && sepMiles == "." &&
                (maxDigitosDecimales == 0 || this.Text.Contains(sepDecimal))))
                this.Text = this.Text.Replace('.', sepDecimal[0]);
            // Replacing one character with another keeps the length, so the saved caret position
            // is still within the text.
            this.SelectionStart = posCursor; 
            base.OnTextChanged(e);
        }


        /// <summary>
        /// Lets callers mute OnTextChanged around their own Text changes; the formatting setters
        /// set it back to false when they used it.
        /// </summary>
        public bool SuspendeOnTextChange
        {
            get
            {
                return _fSuspendeOnTextChange;
            }
            set
            {
                _fSuspendeOnTextChange = value;
            }
        }

        #endregion

        #region métodos privados

        /// <summary>
        /// Acts only when nulls are disallowed; DecimalValue then writes zero with the configured
        /// decimals, such as "0,00" with two decimals in a comma culture.
        /// </summary>
        private void comprobarNull()
        {
            if (!allowNull && String.IsNullOrEmpty(this.Text))
                DecimalValue = 0;
        }

        private void comprobarMinimoMaximo()
        {
            if (!String.IsNullOrEmpty(this.Text))
            {
                decimal value = DecimalValue;
                if (minValue != null && value < minValue)
                {
                    // A value below the minimum is raised to the minimum but not below zero: with
                    // MinValue -5 and text -8, the text becomes 0.
                    DecimalValue = Math.Max(0, (decimal)minValue);
                
                   
                }
                else if (maxValue != null && value > maxValue)
                {
                    DecimalValue = (decimal)maxValue;
                   
                }
            }
        }

        #endregion
        /// <summary>
        /// Indica si el control tiene un valor numérico introducido
        /// </summary>
        public bool HasValue
        {
            // Whitespace-only text counts as no value here, while the nullable getters treat only
            // empty text as null.
            get { return this.Text.Trim() != ""; }
        }
    }
}
