using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DevExpress.XtraReports.UI;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes
{
    /// <summary>
    /// Listado de una remesa: sus datos (fila de la lista de remesas) y un renglón por recibo
    /// remesado.
    /// </summary>
    public class ListadoRemesas : XtraReport
    {
        private System.ComponentModel.IContainer components = null;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelTitulo;
        private XRLabel xrLabelCabecera;
        private XRLabel xrLabelRecibos;
        private XRLabel xrLabelTotal;

        public ListadoRemesas(DataRow remesa, string instancia, int numEmpresa)
        {
            InitializeComponent();
            int idremesa = Convert.ToInt32(remesa["idremesa"]);
            xrLabelTitulo.Text = "Remesa Nº " + idremesa;
            xrLabelCabecera.Text = ObtenerCabecera(remesa);

            List<linereme> recibos = ServicioRemesas.buscarLineremesDeRemesa(instancia, numEmpresa, idremesa) ?? new List<linereme>();
            StringBuilder builder = new StringBuilder();
            decimal total = 0;
            foreach (linereme recibo in recibos)
            {
                builder.AppendLine(string.Join("   ", recibo.nrecibo, recibo.fechaven.ToShortDateString(), recibo.nombre, recibo.nif, recibo.IBAN,
                    (recibo.importe ?? 0).ToString("N2")));
                total += recibo.importe ?? 0;
            }
            xrLabelRecibos.Text = builder.ToString();
            xrLabelTotal.Text = string.Format("{0} recibos   Total: {1}", recibos.Count, total.ToString("N2"));
        }

        private static string ObtenerCabecera(DataRow remesa)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Fecha: " + (remesa["fecharemesa"] == DBNull.Value ? "" : Convert.ToDateTime(remesa["fecharemesa"]).ToShortDateString()));
            builder.AppendLine("Banco: " + Convert.ToString(remesa["banco"]));
            builder.AppendLine("IBAN: " + Convert.ToString(remesa["IBAN"]));
            builder.AppendLine("Importe: " + (remesa["importe"] == DBNull.Value ? 0 : Convert.ToDecimal(remesa["importe"])).ToString("N2"));
            builder.AppendLine("Comentario: " + Convert.ToString(remesa["comentario"]));
            return builder.ToString();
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
            this.xrLabelRecibos = new DevExpress.XtraReports.UI.XRLabel();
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
            this.xrLabelRecibos,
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
            this.xrLabelTitulo.Text = "x";
            // 
            // xrLabelCabecera
            // 
            this.xrLabelCabecera.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xrLabelCabecera.LocationFloat = new DevExpress.Utils.PointFloat(10F, 45F);
            this.xrLabelCabecera.Multiline = true;
            this.xrLabelCabecera.Name = "xrLabelCabecera";
            this.xrLabelCabecera.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCabecera.SizeF = new System.Drawing.SizeF(630F, 90F);
            this.xrLabelCabecera.StylePriority.UseFont = false;
            this.xrLabelCabecera.Text = "x";
            // 
            // xrLabelRecibos
            // 
            this.xrLabelRecibos.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xrLabelRecibos.LocationFloat = new DevExpress.Utils.PointFloat(10F, 145F);
            this.xrLabelRecibos.Multiline = true;
            this.xrLabelRecibos.Name = "xrLabelRecibos";
            this.xrLabelRecibos.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelRecibos.SizeF = new System.Drawing.SizeF(630F, 200F);
            this.xrLabelRecibos.StylePriority.UseFont = false;
            this.xrLabelRecibos.Text = "x";
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(10F, 355F);
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(630F, 23F);
            this.xrLabelTotal.StylePriority.UseFont = false;
            this.xrLabelTotal.Text = "x";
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
            // ListadoRemesas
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
