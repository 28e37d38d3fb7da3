/*
 * Builds one line of a tax model sheet in code. Every line gets a label; field lines also get a
 * bracketed box number and a right-aligned numeric box whose edits raise ValorCambiado. Calculated
 * lines use the same box made read-only, so their value can only be set from code through Valor.
 * The control's height follows the label's preferred height, so wrapped text is not cut off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles;

namespace Comun.ModelosAEAT.Paneles
{
    /// <summary>
    /// Línea de la hoja de un modelo: título, subtítulo, texto o casilla con su número ([01]) y su
    /// importe. Las casillas calculadas son de solo lectura.
    /// </summary>
    public class pnlLineaModelo : UserControl
    {
        public delegate void ValorCampoCambiado(decimal valor);

        /// <summary>
        /// Se lanza al cambiar el importe de la casilla.
        /// </summary>
        public event ValorCampoCambiado ValorCambiado;

        private const int ANCHO = 760;

        private readonly Label lblEtiqueta;
        private readonly Label lblNumero;
        private readonly NumericTextBox txtValor;

        public pnlLineaModelo(Linea.TipoLinea tipo, string etiqueta, int? numeroCampo)
        {
            SuspendLayout();
            Width = ANCHO;
            Margin = new Padding(0, 2, 0, 2);

            lblEtiqueta = new Label();
            lblEtiqueta.AutoSize = true;
            lblEtiqueta.Location = new Point(4, 4);
            lblEtiqueta.Text = etiqueta;
            Controls.Add(lblEtiqueta);

            // Field and calculated lines both get a box; title, subtitle and text lines show only
            // the label.
            bool esCampo = tipo == Linea.TipoLinea.LineaCampo || tipo == Linea.TipoLinea.LineaCalculada;
            if (esCampo)
            {
                // Caps the label width at 560 to leave room on the right for the number at x 570
                // and the box from 610 to 750.
                lblEtiqueta.MaximumSize = new Size(ANCHO - 200, 0);

                lblNumero = new Label();
                lblNumero.AutoSize = true;
                lblNumero.Location = new Point(ANCHO - 190, 4);
                // The number is zero-padded to two digits, so 1 shows as [01] and 12 as [12];
                // without a number this label stays empty.
                lblNumero.Text = numeroCampo.HasValue ? "[" + numeroCampo.Value.ToString("00") + "]" : "";
                Controls.Add(lblNumero);

                txtValor = new NumericTextBox();
                txtValor.Location = new Point(ANCHO - 150, 1);
                txtValor.Width = 140;
                txtValor.TextAlign = HorizontalAlignment.Right;
                txtValor.ReadOnly = tipo == Linea.TipoLinea.LineaCalculada;
                // Set before the TextChanged handler is attached, so the initial zero raises no
                // event.
                txtValor.DecimalValue = 0;
                // Passes Valor as read at the moment of the change.
                txtValor.TextChanged += (s, e) => ValorCambiado?.Invoke(Valor);
                Controls.Add(txtValor);
            }
            else
            {
                lblEtiqueta.MaximumSize = new Size(ANCHO - 8, 0);
                if (tipo == Linea.TipoLinea.Titulo)
                    lblEtiqueta.Font = new Font(Font.FontFamily, 11F, FontStyle.Bold);
                else if (tipo == Linea.TipoLinea.SubTitulo)
                    lblEtiqueta.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
            }

            // Height is the label's preferred height, but at least 22, plus 8: a 13 px label gives
            // 22 + 8 = 30 and a 40 px wrapped label gives 48.
            Height = Math.Max(lblEtiqueta.PreferredHeight, 22) + 8;
            ResumeLayout(false);
        }

        /// <summary>
        /// Importe de la casilla; 0 en las líneas sin casilla.
        /// </summary>
        public decimal Valor
        {
            // Lines without a box return 0 and ignore writes.
            get { return txtValor != null ? txtValor.DecimalValue : 0; }
            set { if (txtValor != null) txtValor.DecimalValue = value; }
        }
    }
}
