using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
    /// <summary>
    /// Collects the keys a barcode reader types into the panel's container: the characters that
    /// arrive one after another, with no more than Intervalo milliseconds between them, form the
    /// code, and Enter hands it over through StringAceptado.
    /// </summary>
    public class pnlCapturaKeys : UserControl
    {
        public delegate void StringAceptadoHandler(string texto);
        public event StringAceptadoHandler StringAceptado;

        private readonly Label lblTexto;
        private string capturado = "";
        private DateTime ultimaTecla = DateTime.MinValue;

        public int Intervalo { get; set; } = 1000;

        public pnlCapturaKeys()
        {
            lblTexto = new Label();
            lblTexto.Dock = DockStyle.Fill;
            lblTexto.TextAlign = ContentAlignment.MiddleLeft;
            lblTexto.ForeColor = Color.FromArgb(135, 135, 135);
            this.Controls.Add(lblTexto);
            this.BackColor = Color.White;
        }

        public void ContenedorPnlKeyDown(Keys tecla)
        {
            if (tecla != Keys.Enter) return;
            string texto = capturado;
            Limpiar();
            if (!string.IsNullOrEmpty(texto))
                StringAceptado?.Invoke(texto);
        }

        public void ContenedorPnlKeyPress(char caracter)
        {
            if (char.IsControl(caracter)) return;
            DateTime ahora = DateTime.Now;
            if ((ahora - ultimaTecla).TotalMilliseconds > Intervalo)
                capturado = "";
            ultimaTecla = ahora;
            capturado += caracter;
            lblTexto.Text = capturado;
        }

        private void Limpiar()
        {
            capturado = "";
            ultimaTecla = DateTime.MinValue;
            lblTexto.Text = "";
        }
    }
}
