/*
 * Builds a one-page payment settlement letter as a DevExpress report. The constructor lays out the
 * bands, stores its inputs, loads an optional logo, writes the date, address, body and footer text
 * for the chosen series, and then fills the placeholders in that text. The case-list placeholder
 * is expanded by looking up every case key in the amounts dictionary, and that same pass adds up
 * the total that fills the euro placeholder. Unir and the case-list builder share one
 * StringBuilder; each clears it first and returns its contents as a new string.
 */
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace Modelo.Gestor.Informes.LiquidacionCobros
{
    /// <summary>
    /// All label text is final once the constructor returns. Nothing is bound to a data source.
    /// </summary>
    public class LiquidacionCobrosTS : DevExpress.XtraReports.UI.XtraReport
    {
        // Claves de configuración.
        private const string LIQUIDACION_COBROS = "liquidacobros";
        private const string LOGO_COBROS = "logo";
        private const string ID_CAMPO_SINIESTRO = "idcampopersosiniestro";

        /// <summary>
        /// Selects the letter template that CargarEtiquetas writes. The place line, recipient
        /// address, body language and footer differ for each value.
        /// </summary>
        public enum SerieCobro
        {
            SerieB,
            SerieC,
            SerieD
        }

        // Macros.
        private const string MACRO_FECHA = "<Fecha_Letra>";
        private const string MACRO_TOTAL_EURO = "<Total_Euro>";
        private const string MACRO_TRAMITE = "<Tramite_Texto>";
        private const string MACRO_REF_CLIENTE = "<Ref_Cliente>";

        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Amount to settle for each case, keyed by a case identifier that parseIdExpediente splits
        /// into year and number. The keys decide which cases are listed and in what order.
        /// </summary>
        private Dictionary<long, decimal> precioPorExp;
        /// <summary>
        /// Sum of the rounded case amounts. It holds a meaningful value only after
        /// ObtenerDescripcionTramite has run.
        /// </summary>
        private decimal importeTotal;
        private SerieCobro serie;
        private StringBuilder builder;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFecha;
        private DevExpress.XtraReports.UI.XRLabel xrLabelDireccion;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTexto;
        private DevExpress.XtraReports.UI.XRLabel xrLabelPie;
        private DevExpress.XtraReports.UI.XRPictureBox xrLogo;
        private IContainer components = null;

        public LiquidacionCobrosTS(string instancia, int numEmpresa, SerieCobro serie,
            Dictionary<long, decimal> precioLiquidacionPorExp)
        {
            // Must run first, because it creates the label and picture controls that every later
            // step writes to.
            InitializeComponent();
            Inicializar(instancia, numEmpresa, precioLiquidacionPorExp, serie);
            CargarLogo();
            // Labels must be loaded before ReemplazarMacros, since the placeholders exist only in
            // the text written here.
            CargarEtiquetas();
            ReemplazarMacros();
        }

        private void Inicializar(string instancia, int numEmpresa, Dictionary<long, decimal> precioPorExp,
            SerieCobro serie)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.precioPorExp = precioPorExp;
            this.serie = serie;
            builder = new StringBuilder();
        }

        private void CargarLogo()
        {
            var logo = ServicioComun.obtenerConfiguracion<string>(instancia, LIQUIDACION_COBROS, LOGO_COBROS);
            // A missing or empty configuration value leaves the picture box without an image.
            if (string.IsNullOrEmpty(logo)) return;
            var path = Ficheros.PathCombine(ObtenerConfiguracion.directorioLogo(instancia), logo, true);
            if (string.IsNullOrWhiteSpace(path)) return;
            xrLogo.ImageUrl = path;
        }

        private void CargarEtiquetas()
        {
            // A serie value outside the three named members matches no case. The labels then keep
            // the designer text "x", and ReemplazarMacros finds no placeholder to fill.
            switch (serie)
            {
                case SerieCobro.SerieB:
                    CargarEtiquetasSerieB();
                    break;
                case SerieCobro.SerieC:
                    CargarEtiquetasSerieC();
                    break;
                case SerieCobro.SerieD:
                    CargarEtiquetasSerieD();
                    break;
            }
        }

        private void ReemplazarMacros()
        {
            // The month name comes from the current culture. Replacing each hyphen with " de "
            // turns a day-month-year string such as 07-MONTH-YYYY into "07 de MONTH de YYYY".
            var fecha = DateTime.Today.ToString("dd-MMMM-yyyy");
            xrLabelFecha.Text = xrLabelFecha.Text.Replace(MACRO_FECHA, fecha.Replace("-", " de "));
            var texto = xrLabelTexto.Text;
            // The case list must be expanded before the total is written, because
            // ObtenerDescripcionTramite is what recomputes importeTotal. If these two lines
            // swapped places, the letter would print zero.
            texto = texto.Replace(MACRO_TRAMITE, ObtenerDescripcionTramite());
            // The client reference placeholder is always removed, leaving only the blank lines
            // around it.
            texto = texto.Replace(MACRO_REF_CLIENTE, string.Empty);
            // Uses the current culture's decimal separator, with no thousands grouping.
            texto = texto.Replace(MACRO_TOTAL_EURO, Convert.ToString(importeTotal));
            xrLabelTexto.Text = texto;
        }

        private string ObtenerDescripcionTramite()
        {
            // Resetting the total here makes a repeated call produce the same total instead of
            // adding to the previous one.
            builder.Clear();
            importeTotal = 0;
            var sDescTramite = new StringBuilder();
            int anyo, numero;
            var i = ServicioComun.obtenerConfiguracion<int>(instancia, LIQUIDACION_COBROS, ID_CAMPO_SINIESTRO);
            // Produces one output line per key, in the dictionary's enumeration order. An empty
            // dictionary gives an empty list and a total of zero.
            foreach (var idExp in precioPorExp.Keys)
            {
                Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente(idExp, out anyo, out numero);
                var expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa,
                    anyo, numero, false);
                // A case that cannot be found still produces a "----" line, so there is one line
                // per key, but its amount is left out of the total.
                if (expediente == null)
                {
                    builder.AppendLine("----");
                    continue;
                }
                sDescTramite.Clear();
                // Each line takes the form reference - type: opposing party - amount, and each
                // separator is added only when text already precedes it. For example, reference
                // "AB12", type "T", party "N" and amount 150.505 give "AB12 - T: N - 150.50". With
                // no type, the same inputs give "AB12: N - 150.50".
                sDescTramite.Append(ObtenerNumeroSiniestro(expediente));
                if (expediente.itipoexp.HasValue)
                {
                    var tipoExpediente = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa,
                        expediente.itipoexp.Value);
                    if (!Cadenas.strVacio(tipoExpediente?.tipoexp1))
                    {
                        if (sDescTramite.Length > 0) sDescTramite.Append(" - ");
                        sDescTramite.Append(tipoExpediente?.tipoexp1);
                    }
                }
                if (expediente.codcontrario.HasValue)
                {
                    var contrario = ServicioContrarios.buscarContrario(instancia, numEmpresa,
                        expediente.codcontrario.Value);
                    if (contrario != null)
                    {
                        if (sDescTramite.Length > 0) sDescTramite.Append(": ");
                        sDescTramite.Append(contrario.snombreclicon);
                    }
                }
                if (sDescTramite.Length > 0) sDescTramite.Append(" - ");
                // decimal.Round rounds half to even, so 150.505 becomes 150.50 while 150.515
                // becomes 150.52. The total adds these rounded values, so it equals the sum of the
                // printed amounts.
                var importeRedondeo = decimal.Round(precioPorExp[idExp], 2);
                sDescTramite.Append(importeRedondeo);
                importeTotal += importeRedondeo;
                builder.AppendLine(sDescTramite.ToString());
            }
            return builder.ToString();
        }
        /// <summary>
        /// Returns the client reference up to its first double space, with every dot removed. For
        /// example, "12.345  OTHER" gives "12345". A null or empty reference gives an empty string,
        /// and the caller then starts the line with the next part.
        /// </summary>
        private string ObtenerNumeroSiniestro(expedien expediente)
        {
            var sNumSiniestro = "";
            if (!string.IsNullOrEmpty(expediente.srefcliente))
            {
                sNumSiniestro = expediente.srefcliente ?? "";
                if (expediente.srefcliente.Contains("  "))
                    sNumSiniestro = expediente.srefcliente.Substring(0, expediente.srefcliente.IndexOf("  "));
                sNumSiniestro = sNumSiniestro.Replace(".", string.Empty);
            }
            return sNumSiniestro;
        }

        /// <summary>
        /// Each argument becomes one line. An Environment.NewLine argument therefore adds two line
        /// breaks, which leaves blank lines between paragraphs. The result is returned as a new
        /// string, so the shared buffer can be reused straight away.
        /// </summary>
        private string Unir(params string[] lineas)
        {
            builder.Clear();
            foreach (var linea in lineas) builder.AppendLine(linea);
            return builder.ToString();
        }

        #region Carga de etiquetas
        private void CargarEtiquetasSerieB()
        {
            // The date placeholder stays in the text until ReemplazarMacros fills it. The same
            // applies to the total, case-list and reference placeholders in the body.
            xrLabelFecha.Text = $"Porto, a {MACRO_FECHA}";
            xrLabelDireccion.Text = Unir("ATRADIUS CREDITO Y CAUCION, S.A.", "Recobros", "Paseo Castellana, nº4", "28028 - MADRID");
            xrLabelTexto.Text = Unir(
                "Estimados Señores:",
                Environment.NewLine,
                $"Adjunto les remito justificante de transferencia bancaria de la cuenta corriente de la entidad"
                + $" ALBERTO MARTIN LOPEZ, SOCIEDADE UNIPESSOAL LDA., por importe de {MACRO_TOTAL_EURO} EUR., al objeto"
                + " de liquidar los recobros obtenidos en los expedientes que a continuación les indico:",
                Environment.NewLine,
                MACRO_TRAMITE,
                Environment.NewLine,
                MACRO_REF_CLIENTE,
                Environment.NewLine,
                "Sin otro particular, reciban un cordial saludo.");
            // The trailing Environment.NewLine leaves blank space after the two footer lines
            // inside the multiline label.
            xrLabelPie.Text = Unir("Calle Ejemplo, 1 1º A - 21000 Huelva "
                                   + "Tel: 90 000 0001 | 90 000 0002 Fax: 90 000 00 03",
                "contacto@despacho.example - www.despacho.example",
                Environment.NewLine);
        }

        private void CargarEtiquetasSerieC()
        {
            xrLabelFecha.Text = $"Huelva, a {MACRO_FECHA}";
            xrLabelDireccion.Text = Unir("ATRADIUS CREDITO Y CAUCION, S.A.", "Recobros",
                "Plaza Nueva, 8 Dpldo. 5ª", "41001 - SEVILLA");
            xrLabelTexto.Text = Unir("Estimados Señores:",
                Environment.NewLine,
                $"Adjunto les remito justificante de transferencia bancaria de la cuenta corriente de la entidad"
                + $" MARTIN LOPEZ LETRADOS, S.L.U., por importe de {MACRO_TOTAL_EURO} EUR., al objeto de liquidar"
                + " los recobros obtenidos en los expedientes que a continuación les indico:",
                Environment.NewLine,
                MACRO_TRAMITE,
                Environment.NewLine,
                MACRO_REF_CLIENTE,
                Environment.NewLine,
                "Sin otro particular, reciban un cordial saludo.");
            xrLabelPie.Text = Unir("C / Calle Ejemplo, 1, 1º A - 21000 Huelva. Tlf. 900 - "
                                   + "000001. Fax 900 - 000003",
                "contacto@despacho.example",
                Environment.NewLine);
        }

        private void CargarEtiquetasSerieD()
        {
            xrLabelFecha.Text = $"Porto, {MACRO_FECHA}";
            xrLabelDireccion.Text = Unir("ATRADIUS CREDITO Y CAUCION",
                "SUCURSAL EM PORTUGAL S.A.", "Recobros",
                "Praça do Bom Sucesso, 61 - Escritorio. 609",
                "4150 - 156 - OPORTO(PORTUGAL)");
            xrLabelTexto.Text = Unir("Exmos.Senhores:",
                Environment.NewLine,
                $"Junto envio comprovativo de transferência bancária da conta corrente da entidade ALBERTO MARTIN LOPEZ,"
                + $" SOCIEDADE UNIPESSOAL LDA, no montante de {MACRO_TOTAL_EURO} Eur., para liquidação das recuperações"
                + " efetuadas nos processos infra indicados:",
                Environment.NewLine,
                MACRO_TRAMITE,
                Environment.NewLine,
                MACRO_REF_CLIENTE,
                Environment.NewLine,
                "Sem mais de momento, apresento os m/ melhores cumprimentos.");
            xrLabelPie.Text = Unir("Rua Exemplo, 1 - 1º, 4000 - 000 Porto.Tlf. 200 000 001.Fax 200 000 002",
                "porto@despacho.example",
                Environment.NewLine);
        }
        #endregion
        #region Generador del informe

        /// <summary>
        /// Disposes the designer component container, then the base report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the logo in the top margin, the footer in the bottom margin and the other three
        /// labels in the detail band. Every label starts with the text "x" and is multiline, so the
        /// several lines that Unir joins are shown on separate lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabelPie = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDireccion = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelFecha = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTexto = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelDireccion,
            this.xrLabelFecha,
            this.xrLabelTexto});
            this.Detail.HeightF = 471.875F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelPie
            // 
            this.xrLabelPie.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.xrLabelPie.ForeColor = System.Drawing.Color.DarkGray;
            this.xrLabelPie.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.xrLabelPie.Multiline = true;
            this.xrLabelPie.Name = "xrLabelPie";
            this.xrLabelPie.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelPie.SizeF = new System.Drawing.SizeF(630F, 23F);
            this.xrLabelPie.StylePriority.UseFont = false;
            this.xrLabelPie.StylePriority.UseForeColor = false;
            this.xrLabelPie.StylePriority.UseTextAlignment = false;
            this.xrLabelPie.Text = "x";
            this.xrLabelPie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabelDireccion
            // 
            this.xrLabelDireccion.Font = new System.Drawing.Font("Times New Roman", 10F);
            this.xrLabelDireccion.LocationFloat = new DevExpress.Utils.PointFloat(322.5F, 55.12498F);
            this.xrLabelDireccion.Multiline = true;
            this.xrLabelDireccion.Name = "xrLabelDireccion";
            this.xrLabelDireccion.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDireccion.SizeF = new System.Drawing.SizeF(327.5F, 90.70834F);
            this.xrLabelDireccion.StylePriority.UseFont = false;
            this.xrLabelDireccion.Text = "x";
            // 
            // xrLabelFecha
            // 
            this.xrLabelFecha.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.xrLabelFecha.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.xrLabelFecha.Multiline = true;
            this.xrLabelFecha.Name = "xrLabelFecha";
            this.xrLabelFecha.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFecha.SizeF = new System.Drawing.SizeF(590.625F, 23F);
            this.xrLabelFecha.StylePriority.UseFont = false;
            this.xrLabelFecha.Text = "x";
            // 
            // xrLabelTexto
            // 
            this.xrLabelTexto.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.xrLabelTexto.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 190F);
            this.xrLabelTexto.Multiline = true;
            this.xrLabelTexto.Name = "xrLabelTexto";
            this.xrLabelTexto.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTexto.SizeF = new System.Drawing.SizeF(640F, 203.2083F);
            this.xrLabelTexto.StylePriority.UseFont = false;
            this.xrLabelTexto.Text = "x";
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLogo});
            this.TopMargin.HeightF = 131.25F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLogo
            // 
            this.xrLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
            this.xrLogo.LocationFloat = new DevExpress.Utils.PointFloat(165F, 16.04166F);
            this.xrLogo.Name = "xrLogo";
            this.xrLogo.SizeF = new System.Drawing.SizeF(321F, 105F);
            this.xrLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelPie});
            this.BottomMargin.HeightF = 84.375F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // LiquidacionCobrosTS
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 131, 84);
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
