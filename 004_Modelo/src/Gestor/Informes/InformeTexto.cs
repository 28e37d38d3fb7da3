/*
 * Base text report that lays out four stacked labels (title, header, lines and totals) in a single
 * detail band. Subclasses build the texts and pass them through Rellenar after construction.
 */
using DevExpress.XtraReports.UI;

namespace Modelo.Gestor.Informes
{
    /// <summary>
    /// Informe de texto: título, cabecera, un renglón por línea y los totales, en vertical o apaisado (más
    /// ancho). Base de los listados que solo rellenan esos cuatro textos.
    /// </summary>
    public class InformeTexto : XtraReport
    {
        private System.ComponentModel.IContainer components = null;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelTitulo;
        private XRLabel xrLabelCabecera;
        private XRLabel xrLabelLineas;
        private XRLabel xrLabelTotal;

        public InformeTexto(bool apaisado = false)
        {
            InitializeComponent();
            // Portrait keeps the InitializeComponent layout. Landscape sets the page to 1100 by
            // 850 and cuts the margins from 100 to 60. It also widens each label from 630 to 930,
            // so a label ends at 940, inside the 980 left between the margins.
            if (!apaisado) return;
            Landscape = true;
            PageHeight = 850;
            PageWidth = 1100;
            Margins = new System.Drawing.Printing.Margins(60, 60, 60, 60);
            TopMargin.HeightF = BottomMargin.HeightF = 60F;
            foreach (XRLabel etiqueta in new[] { xrLabelTitulo, xrLabelCabecera, xrLabelLineas, xrLabelTotal })
                etiqueta.SizeF = new System.Drawing.SizeF(930F, etiqueta.SizeF.Height);
        }

        /// <summary>
        /// Overwrites only the four label texts; page size and label widths stay as the constructor
        /// set them.
        /// </summary>
        protected void Rellenar(string titulo, string cabecera, string lineas, string total)
        {
            xrLabelTitulo.Text = titulo;
            xrLabelCabecera.Text = cabecera;
            xrLabelLineas.Text = lineas;
            xrLabelTotal.Text = total;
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
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabelTitulo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCabecera = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelLineas = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTotal = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTitulo,
            this.xrLabelCabecera,
            this.xrLabelLineas,
            this.xrLabelTotal});
            this.Detail.HeightF = 400F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelTitulo
            // 
            this.xrLabelTitulo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.xrLabelTitulo.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.xrLabelTitulo.Name = "xrLabelTitulo";
            this.xrLabelTitulo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTitulo.SizeF = new System.Drawing.SizeF(630F, 25F);
            this.xrLabelTitulo.StylePriority.UseFont = false;
            // 
            // xrLabelCabecera
            // 
            this.xrLabelCabecera.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xrLabelCabecera.LocationFloat = new DevExpress.Utils.PointFloat(10F, 45F);
            this.xrLabelCabecera.Multiline = true;
            this.xrLabelCabecera.Name = "xrLabelCabecera";
            this.xrLabelCabecera.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCabecera.SizeF = new System.Drawing.SizeF(630F, 40F);
            this.xrLabelCabecera.StylePriority.UseFont = false;
            // 
            // xrLabelLineas
            // 
            this.xrLabelLineas.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xrLabelLineas.LocationFloat = new DevExpress.Utils.PointFloat(10F, 95F);
            this.xrLabelLineas.Multiline = true;
            this.xrLabelLineas.Name = "xrLabelLineas";
            this.xrLabelLineas.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelLineas.SizeF = new System.Drawing.SizeF(630F, 250F);
            this.xrLabelLineas.StylePriority.UseFont = false;
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(10F, 355F);
            this.xrLabelTotal.Multiline = true;
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(630F, 40F);
            this.xrLabelTotal.StylePriority.UseFont = false;
            this.xrLabelTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 100F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // InformeTexto
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
