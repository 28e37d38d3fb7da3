using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class MNIndicador : UserControl
    {
        public enum Signo
        {
            Ninguno = 0,
            Menos = 1,
            Mas = 2,
            Igual = 3,
            Positivo = Mas,
            Aumenta = Mas,
            Disminuye = Menos,
            ninguno = Ninguno,
            NoPonerSigno = Ninguno,
            Por_Defecto = Ninguno,
            NO_APLICABLE = Ninguno,
            INVALID = Ninguno
        }

        public System.Windows.Forms.Label lblIndicador;
        public System.Windows.Forms.Label lblValor;
        private System.Windows.Forms.ToolTip toolTip1;
        private MNPanel pnlSigno;
        private MNPanel pnlTexto;
        public System.Windows.Forms.Label lblSigno;

        private string GRIS = "#47484a";
        private string ROJO = "#FF3F00";
        private string NEGRO = "#000000";
        private string VERDE = "#91D23C";

        
        private string SI = "Sí";
        private string NO = "No";
        private string DIAS = " días";
        private string EUROS = " €";
        private string NOMBRE_INDICADOR = "Nombre Indicador";
        private string VALOR_INDICADOR = "Valor ";

        public bool NombresInline { get; set; } = true;
        private bool _horizontal = false;

        public Modelo.Configuracion.Visualizacion.Coloreado coloreado
        {
            get { return _coloreado; }
            set
            {
                var converter = new System.Drawing.ColorConverter();

                switch (value)
                {
                    case Modelo.Configuracion.Visualizacion.Coloreado.Nunca:
                        lblValor.ForeColor = (Color)converter.ConvertFrom(GRIS);
                        break;
                    case Modelo.Configuracion.Visualizacion.Coloreado.Nocivos:
                        lblValor.ForeColor = (Color)converter.ConvertFrom(ROJO);
                        break;
                    case Modelo.Configuracion.Visualizacion.Coloreado.Saludables:
                        lblValor.ForeColor = (Color)converter.ConvertFrom(VERDE);
                        break;
                    case Modelo.Configuracion.Visualizacion.Coloreado.SiempreVariable:
                    case Modelo.Configuracion.Visualizacion.Coloreado.SiempreNegro:
                        break;
                    case Modelo.Configuracion.Visualizacion.Coloreado.SiempreGrisClaro:
                        lblValor.ForeColor = Color.FromArgb(64, 64, 64);
                        break;
                }

                _coloreado = value;
            }
        }
        private Modelo.Configuracion.Visualizacion.Coloreado _coloreado;

        public Modelo.Configuracion.Visualizacion.Unidades unidades { get; set; }

        private Signo _SignoCalculo { get; set; } = Signo.Ninguno;
        public Signo SignoCalculo
        {
            get { return _SignoCalculo; }
            set
            {
                pnlSigno.Visible = value != Signo.Ninguno;
                if (value != Signo.Ninguno)
                {
                    var texto = "";
                    switch (value)
                    {
                        case Signo.Mas:
                            texto = "+";
                            break;
                        case Signo.Menos:
                            texto = "-";
                            break;
                        case Signo.Igual:
                            texto = "=";
                            break;
                    }
                    lblSigno.Text = texto;
                }

                _SignoCalculo = value;
            }
        }

        public String ToolTip
        {
            get { return _toolTip; }
            set
            {
                toolTip1.SetToolTip(lblIndicador, value);
                toolTip1.SetToolTip(lblValor, value);
                _toolTip = value;
            }
        }
        private string _toolTip;

        public bool OrientacionHorizontal
        {
            get { return _horizontal; }
            set
            {
                if (_horizontal != value)
                {
                    _horizontal = value;

                    if (_horizontal)
                        PosicionarHorizontalmente();
                }
            }
        }

        public string Etiqueta
        {
            get { return lblIndicador.Text; }
            set
            {
                lblIndicador.Text = value + " :";
                var color = Color.FromArgb(102, 102, 102); ;
                lblIndicador.ForeColor = color;

                lblIndicador.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

                ActualizarAncho();
            }
        }
        private NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
        public Font FuenteValor
        {
            set
            {
                lblValor.Font = lblSigno.Font = value;
                ActualizarAncho();
            }
        }

        public string Valor
        {
            get { return lblValor.Text; }
            set
            {
                lblValor.Text = value;
                ActualizarAncho();
            }
        }

        private void PosicionarHorizontalmente()
        {
            lblIndicador.Location = new System.Drawing.Point(lblIndicador.Location.X, lblIndicador.Location.Y);
            lblValor.Location = new System.Drawing.Point(lblIndicador.Location.X + lblIndicador.Width, lblValor.Location.Y - 16);
            this.SignoCalculo = Signo.Ninguno;
        }

        private void ActualizarAncho()
        {
            bool CalculoActivo = this.SignoCalculo != Signo.Ninguno;
            int Ancho = 5;
            int MargenFrame = 20;
            lblValor.Location = new Point(lblIndicador.Location.X - Ancho + ((NombresInline || OrientacionHorizontal) ? lblIndicador.Width : lblIndicador.Width / 2), lblValor.Location.Y);

            if(this.SignoCalculo != Signo.Ninguno)
                lblSigno.Location = new Point(lblSigno.Location.X, lblValor.Location.Y);

            if (NombresInline)
                this.Width = lblIndicador.Width + lblValor.Width;
            else
            {
                
                if (lblValor.Text != VALOR_INDICADOR && lblIndicador.Text != NOMBRE_INDICADOR)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        var SizeLblIndicador = g.MeasureString(lblIndicador.Text, lblIndicador.Font);
                        var SizeLblValor = g.MeasureString(lblValor.Text, lblValor.Font);

                        lblIndicador.Width = (int)Math.Ceiling(SizeLblIndicador.Width);
                        lblValor.Width = (int)Math.Ceiling(SizeLblValor.Width);

                        this.Width = lblValor.Width + (lblIndicador.Width / 2) + (CalculoActivo ? pnlSigno.Width : MargenFrame);
                    }
                }
            }
        }

        private void establecerColorVariable()
        {
            decimal result = -1;
            if(unidades == Modelo.Configuracion.Visualizacion.Unidades.SiNo)
            {
                result = (lblValor.Text == SI) ? 1 : 0;
            }
            else if(unidades == Modelo.Configuracion.Visualizacion.Unidades.Fecha)
            {
                if (lblValor.Text == "")
                    result = 1;
                 else
                {
                    DateTime myDate = DateTime.Today;

                    DateTime.TryParse(lblValor.Text, out myDate);

                    result = myDate < DateTime.Now ? 0 : 1;
                }
            }
            else if (!decimal.TryParse(lblValor.Text, out result))
                return;

            var converter = new System.Drawing.ColorConverter();

            switch (coloreado)
            {
                case Modelo.Configuracion.Visualizacion.Coloreado.SiempreVariable:
                    lblValor.ForeColor = result > 0 ? (Color)converter.ConvertFrom(ROJO) : (Color)converter.ConvertFrom(NEGRO);
                    break;
                case Modelo.Configuracion.Visualizacion.Coloreado.SiempreNegro:
                    lblValor.ForeColor = result >= 0 ? (Color)converter.ConvertFrom(VERDE) : (Color)converter.ConvertFrom(ROJO);
                    break;
            }
        }

        private void redondearDecimal()
        {
            decimal result = -1;
            
            if (!decimal.TryParse(lblValor.Text, out result))
                return;

            lblValor.Text = result.ToString("#,##0.##");
        }

        private string ConvertirEnHoras(string segundos)
        {
            // Text that redondearDecimal left as it was, such as an empty value, is shown unchanged.
            int valor;
            if (!int.TryParse(segundos.Replace(nfi.NumberGroupSeparator, ""), out valor))
                return segundos;
            return Fechas.intToTime(valor);
        }

        private string ParsearFecha(string segundos)
        {
            segundos = segundos.Replace(nfi.NumberGroupSeparator, "");
            return Fechas.intToTime(Convert.ToInt32(segundos));
        }

        private System.ComponentModel.IContainer components = null;

        public MNIndicador()
        {
            InitializeComponent();

            if (Modelo.Configuracion.ObtenerConfiguracion.ProblemasVision)
                lblIndicador.ForeColor = Modelo.Configuracion.ObtenerConfiguracion.ProblemasVisionColor;
        }

        public void personalizar()
        {
            establecerColorVariable();

            // Dinero shows the text as the caller formatted it (an amount with its currency, or a count).
            if (new List<Modelo.Configuracion.Visualizacion.Unidades> { Modelo.Configuracion.Visualizacion.Unidades.BooleanoSiNo, Modelo.Configuracion.Visualizacion.Unidades.SiNo, Modelo.Configuracion.Visualizacion.Unidades.Fecha, Modelo.Configuracion.Visualizacion.Unidades.Dinero }.Contains(unidades) == false)
                redondearDecimal();

            switch (unidades)
            {
                case Modelo.Configuracion.Visualizacion.Unidades.Dias:
                    lblValor.Text += DIAS;
                    break;
                case Modelo.Configuracion.Visualizacion.Unidades.Euros:
                    lblValor.Text += EUROS;
                    break;
                case Modelo.Configuracion.Visualizacion.Unidades.Tiempo:
                    lblValor.Text = lblValor.Text = ConvertirEnHoras(lblValor.Text);
                    break;
                case Modelo.Configuracion.Visualizacion.Unidades.Fecha:
                    lblValor.Text = Modelo.Conversores.Fechas.GetNullableDateTime(lblValor.Text)?.ToShortDateString() ?? "";
                    break;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTexto = new MNPanel();
            this.lblValor = new System.Windows.Forms.Label();
            this.lblIndicador = new System.Windows.Forms.Label();
            this.pnlSigno = new MNPanel();
            this.lblSigno = new System.Windows.Forms.Label();
            this.pnlTexto.SuspendLayout();
            this.pnlSigno.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTexto
            // 
            this.pnlTexto.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTexto.Controls.Add(this.lblValor);
            this.pnlTexto.Controls.Add(this.lblIndicador);
            this.pnlTexto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTexto.Location = new System.Drawing.Point(43, 0);
            this.pnlTexto.Name = "pnlTexto";
            this.pnlTexto.Size = new System.Drawing.Size(159, 46);
            this.pnlTexto.TabIndex = 0;
            // 
            // lblValor
            // 
            this.lblValor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValor.AutoSize = true;
            this.lblValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValor.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblValor.Location = new System.Drawing.Point(-1, 15);
            this.lblValor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.lblValor.Name = "lblValor";
            this.lblValor.Size = new System.Drawing.Size(84, 31);
            this.lblValor.TabIndex = 2;
            this.lblValor.Text = "Valor ";
            // 
            // lblIndicador
            // 
            this.lblIndicador.AutoSize = true;
            this.lblIndicador.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblIndicador.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblIndicador.Location = new System.Drawing.Point(0, 0);
            this.lblIndicador.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.lblIndicador.Name = "lblIndicador";
            this.lblIndicador.Size = new System.Drawing.Size(91, 13);
            this.lblIndicador.TabIndex = 1;
            this.lblIndicador.Text = "Nombre Indicador";
            // 
            // pnlSigno
            // 
            this.pnlSigno.BorderColor = System.Drawing.Color.Transparent;
            this.pnlSigno.Controls.Add(this.lblSigno);
            this.pnlSigno.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSigno.Location = new System.Drawing.Point(0, 0);
            this.pnlSigno.Name = "pnlSigno";
            this.pnlSigno.Size = new System.Drawing.Size(43, 46);
            this.pnlSigno.TabIndex = 3;
            this.pnlSigno.Visible = false;
            // 
            // lblSigno
            // 
            this.lblSigno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSigno.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSigno.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblSigno.Location = new System.Drawing.Point(15, 15);
            this.lblSigno.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.lblSigno.Name = "lblSigno";
            this.lblSigno.Size = new System.Drawing.Size(25, 31);
            this.lblSigno.TabIndex = 3;
            this.lblSigno.Text = "+ ";
            // 
            // MNIndicador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTexto);
            this.Controls.Add(this.pnlSigno);
            this.Name = "MNIndicador";
            this.Size = new System.Drawing.Size(202, 46);
            this.pnlTexto.ResumeLayout(false);
            this.pnlTexto.PerformLayout();
            this.pnlSigno.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
