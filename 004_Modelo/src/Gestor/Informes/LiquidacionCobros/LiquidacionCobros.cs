/*
 * Builds a one-page printable settlement report from a set of case file ids, each paired with a
 * price. The constructor lays out the bands, stores its arguments, loads an optional logo from
 * configuration, then fills the date label and the body label. The body has one line per case
 * file, made from its claim reference, case type, opposing party name and rounded price, and ends
 * with the sum of those prices. Every lookup goes through the shared services, using the instance
 * and company number stored at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes.LiquidacionCobros
{

    public class LiquidacionCobros : XtraReport
    {
        /// <summary>
        /// Configuration section and keys read through ServicioComun.obtenerConfiguracion.
        /// </summary>
        private const string LIQUIDACION_COBROS = "liquidacobros";
        private const string LOGO_COBROS = "logo";
        private const string ID_CAMPO_SINIESTRO = "idcampopersosiniestro";

        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Keyed by case file id; each key yields one body line, in the dictionary's enumeration
        /// order.
        /// </summary>
        private Dictionary<long, decimal> precioPorExp;
        /// <summary>
        /// Running total, reset and refilled on each call to ObtenerDescripcionTramite.
        /// </summary>
        private decimal importeTotal;
        private StringBuilder builder;

        private System.ComponentModel.IContainer components = null;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelFecha;
        private XRLabel xrLabelDireccion;
        private XRLabel xrLabelTexto;
        private XRLabel xrLabelPie;
        private XRPictureBox xrLogo;

        public LiquidacionCobros(string instancia, int numEmpresa, Dictionary<long, decimal> precioLiquidacionPorExp)
        {
            InitializeComponent();
            // Must run before the next two calls, which read instancia and precioPorExp.
            Inicializar(instancia, numEmpresa, precioLiquidacionPorExp);
            CargarLogo();
            ReemplazarMacros();
        }

        private void Inicializar(string instancia, int numEmpresa, Dictionary<long, decimal> precioPorExp)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.precioPorExp = precioPorExp;
            builder = new StringBuilder();
        }

        private void CargarLogo()
        {
            string logo = ServicioComun.obtenerConfiguracion<string>(instancia, LIQUIDACION_COBROS, LOGO_COBROS);
            // When no logo is configured, the picture box stays empty instead of the build
            // failing.
            if (string.IsNullOrEmpty(logo)) return;
            string pathLogo = Ficheros.PathCombine(Configuracion.ObtenerConfiguracion.directorioLogo(instancia), logo, true);
            if (string.IsNullOrWhiteSpace(pathLogo)) return;
            xrLogo.ImageUrl = pathLogo;
        }

        private void ReemplazarMacros()
        {
            // The month name follows the current culture, and replacing each hyphen yields "dd de
            // MMMM de yyyy".
            string fechaCastellano = DateTime.Today.ToString("dd-MMMM-yyyy");
            xrLabelFecha.Text = fechaCastellano.Replace("-", " de ");
            // Interpolation evaluates left to right, so ObtenerDescripcionTramite has already
            // updated importeTotal before it is converted.
            string tramites = $"{ObtenerDescripcionTramite()}{Environment.NewLine}{Convert.ToString(importeTotal)}";
            xrLabelTexto.Text = tramites;
        }

        private string ObtenerDescripcionTramite()
        {
            builder.Clear();
            importeTotal = 0;
            StringBuilder builderExp = new StringBuilder();
            int anio;
            int numero;
            int idCampoSiniestro = ServicioComun.obtenerConfiguracion<int>(instancia, LIQUIDACION_COBROS, ID_CAMPO_SINIESTRO);
            foreach (long idExp in precioPorExp.Keys)
            {
                // Splits the numeric id into the year and number that buscarExpediente needs.
                Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente(idExp, out anio, out numero);
                var expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, anio, numero, false);
                if (expediente == null)
                {
                    // A case file that is not found still gets a placeholder line, so there is one
                    // line per key, but it adds nothing to the total.
                    builder.AppendLine("----");
                    continue;
                }
                builderExp.Clear();
                builderExp.Append(ObtenerNumeroSiniestro(expediente));
                if (expediente.itipoexp.HasValue)
                {
                    var tipoExp = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, expediente.itipoexp.Value);
                    if (!Cadenas.strVacio(tipoExp?.tipoexp1))
                    {
                        // A separator is added only when text comes before it, so a case with no
                        // reference starts directly with its type.
                        if (builderExp.Length > 0) builderExp.Append(" - ");
                        builderExp.Append(tipoExp?.tipoexp1);
                    }
                }
                if (expediente.codcontrario.HasValue)
                {
                    var contrario = ServicioContrarios.buscarContrario(instancia, numEmpresa, expediente.codcontrario.Value);
                    if (contrario != null)
                    {
                        if (builderExp.Length > 0) builderExp.Append(": ");
                        builderExp.Append(contrario.snombreclicon);
                    }
                }
                if (builderExp.Length > 0) builderExp.Append(" - ");
                // decimal.Round with no mode uses banker's rounding, so 10.125 becomes 10.12 and
                // 10.135 becomes 10.14. The total sums these rounded values, so it agrees with the
                // printed lines.
                decimal precio = decimal.Round(precioPorExp[idExp], 2);
                builderExp.Append(precio);
                importeTotal += precio;
                builder.AppendLine(builderExp.ToString());
            }
            return builder.ToString();
        }

        private string ObtenerNumeroSiniestro(expedien expediente)
        {
            string numSiniestro = "";
            if (!string.IsNullOrEmpty(expediente.srefcliente))
            {
                numSiniestro = expediente.srefcliente ?? "";
                // Keeps only the text before the first double space, then drops the dots, so
                // "12.345  extra" becomes "12345".
                if (expediente.srefcliente.Contains("  ")) numSiniestro = expediente.srefcliente.Substring(0, expediente.srefcliente.IndexOf("  "));
                numSiniestro = numSiniestro.Replace(".", string.Empty);
            }
            return numSiniestro;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the logo sits in the top margin band and the footer label in the bottom
        /// margin band. The report's top and bottom margins of 131 and 84 match the heights of
        /// those bands.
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
            // LiquidacionCobros
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 131, 84);
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }



    }
}
