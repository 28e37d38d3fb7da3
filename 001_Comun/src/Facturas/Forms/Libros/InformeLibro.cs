using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Base de los libros de facturación: título, cabecera con la empresa y el periodo, un
    /// renglón por apunte (columnas separadas por tabuladores) y los totales.
    /// </summary>
    public class InformeLibro : XtraReport
    {
        private System.ComponentModel.IContainer components = null;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelTitulo;
        private XRLabel xrLabelCabecera;
        private XRLabel xrLabelLineas;
        private XRLabel xrLabelTotal;

        public InformeLibro()
        {
            InitializeComponent();
        }

        protected void Rellenar(string titulo, string nomEmpresa, string periodo, IEnumerable<string> columnas, IEnumerable<string> lineas, string total)
        {
            xrLabelTitulo.Text = titulo;
            xrLabelCabecera.Text = (nomEmpresa ?? "") + Environment.NewLine + periodo;
            List<string> renglones = new List<string>();
            renglones.Add(string.Join("\t", columnas));
            renglones.AddRange(lineas);
            xrLabelLineas.Text = string.Join(Environment.NewLine, renglones);
            xrLabelTotal.Text = total;
        }

        protected static string Periodo(DateTime desde, DateTime hasta)
        {
            return string.Format("Desde {0} hasta {1}", desde.ToShortDateString(), hasta.ToShortDateString());
        }

        protected static string Importe(object valor)
        {
            return (valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor)).ToString("N2");
        }

        protected static decimal Valor(object valor)
        {
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor);
        }

        protected static string Fecha(object valor)
        {
            return valor == null || valor == DBNull.Value ? "" : Convert.ToDateTime(valor).ToShortDateString();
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
            this.xrLabelTitulo.SizeF = new System.Drawing.SizeF(930F, 25F);
            this.xrLabelTitulo.StylePriority.UseFont = false;
            // 
            // xrLabelCabecera
            // 
            this.xrLabelCabecera.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xrLabelCabecera.LocationFloat = new DevExpress.Utils.PointFloat(10F, 45F);
            this.xrLabelCabecera.Multiline = true;
            this.xrLabelCabecera.Name = "xrLabelCabecera";
            this.xrLabelCabecera.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCabecera.SizeF = new System.Drawing.SizeF(930F, 40F);
            this.xrLabelCabecera.StylePriority.UseFont = false;
            // 
            // xrLabelLineas
            // 
            this.xrLabelLineas.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xrLabelLineas.LocationFloat = new DevExpress.Utils.PointFloat(10F, 95F);
            this.xrLabelLineas.Multiline = true;
            this.xrLabelLineas.Name = "xrLabelLineas";
            this.xrLabelLineas.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelLineas.SizeF = new System.Drawing.SizeF(930F, 250F);
            this.xrLabelLineas.StylePriority.UseFont = false;
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(10F, 355F);
            this.xrLabelTotal.Multiline = true;
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(930F, 40F);
            this.xrLabelTotal.StylePriority.UseFont = false;
            this.xrLabelTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 60F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 60F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // InformeLibro
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(60, 60, 60, 60);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
