namespace Modelo.Gestor
{
    partial class ListadoFacturasDesglosado
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.DetailFacturas = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSerie = new DevExpress.XtraReports.UI.XRLabel();
            this.xrExp = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrNif = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCliente = new DevExpress.XtraReports.UI.XRLabel();
            this.xrYear = new DevExpress.XtraReports.UI.XRLabel();
            this.xrNumFact = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTipoExp = new DevExpress.XtraReports.UI.XRLabel();
            this.xrOrigen = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTotal = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelSalidas = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelEntradas = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTipoUd = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTipo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelConcepto = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelFechaDetail = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabelFecha = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTitulo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelNif = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelAnho = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelNumFact = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelSerie = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabelPagina = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTipoExp = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelExp = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCliente = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelOrigen = new DevExpress.XtraReports.UI.XRLabel();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailConceptos = new DevExpress.XtraReports.UI.DetailBand();
            this.xrFechaC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSalidasC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrEntradasC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrUdC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTipoC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrConceptoC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTotalC = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeaderConceptos = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.GroupHeaderFacturas = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailFacturas
            // 
            this.DetailFacturas.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSerie,
            this.xrExp,
            this.xrLine1,
            this.xrNif,
            this.xrCliente,
            this.xrYear,
            this.xrNumFact,
            this.xrTipoExp,
            this.xrOrigen});
            this.DetailFacturas.HeightF = 64.45832F;
            this.DetailFacturas.KeepTogether = true;
            this.DetailFacturas.Name = "DetailFacturas";
            this.DetailFacturas.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailFacturas.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrSerie
            // 
            this.xrSerie.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrSerie.LocationFloat = new DevExpress.Utils.PointFloat(0.005801519F, 10.00001F);
            this.xrSerie.Name = "xrSerie";
            this.xrSerie.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrSerie.SizeF = new System.Drawing.SizeF(60F, 23F);
            this.xrSerie.StylePriority.UseFont = false;
            // 
            // xrExp
            // 
            this.xrExp.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrExp.LocationFloat = new DevExpress.Utils.PointFloat(593.4391F, 10.00001F);
            this.xrExp.Name = "xrExp";
            this.xrExp.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrExp.SizeF = new System.Drawing.SizeF(81.87518F, 23F);
            this.xrExp.StylePriority.UseFont = false;
            this.xrExp.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrExp_BeforePrint);
            // 
            // xrLine1
            // 
            this.xrLine1.BorderWidth = 1F;
            this.xrLine1.LineWidth = 2F;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0.005801519F, 45.04F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(785.6F, 9.458321F);
            this.xrLine1.StylePriority.UseBorderWidth = false;
            // 
            // xrNif
            // 
            this.xrNif.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrNif.LocationFloat = new DevExpress.Utils.PointFloat(488.1719F, 10.00001F);
            this.xrNif.Name = "xrNif";
            this.xrNif.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrNif.SizeF = new System.Drawing.SizeF(70F, 23F);
            this.xrNif.StylePriority.UseFont = false;
            // 
            // xrCliente
            // 
            this.xrCliente.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrCliente.LocationFloat = new DevExpress.Utils.PointFloat(182.2118F, 10.00001F);
            this.xrCliente.Name = "xrCliente";
            this.xrCliente.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCliente.SizeF = new System.Drawing.SizeF(300F, 23F);
            this.xrCliente.StylePriority.UseFont = false;
            // 
            // xrYear
            // 
            this.xrYear.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrYear.LocationFloat = new DevExpress.Utils.PointFloat(131.3818F, 10.00001F);
            this.xrYear.Name = "xrYear";
            this.xrYear.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrYear.SizeF = new System.Drawing.SizeF(45F, 23F);
            this.xrYear.StylePriority.UseFont = false;
            // 
            // xrNumFact
            // 
            this.xrNumFact.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrNumFact.LocationFloat = new DevExpress.Utils.PointFloat(64.96183F, 10.00001F);
            this.xrNumFact.Name = "xrNumFact";
            this.xrNumFact.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrNumFact.SizeF = new System.Drawing.SizeF(60F, 23F);
            this.xrNumFact.StylePriority.UseFont = false;
            // 
            // xrTipoExp
            // 
            this.xrTipoExp.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrTipoExp.LocationFloat = new DevExpress.Utils.PointFloat(690.8141F, 10.00001F);
            this.xrTipoExp.Name = "xrTipoExp";
            this.xrTipoExp.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTipoExp.SizeF = new System.Drawing.SizeF(94.79163F, 23F);
            this.xrTipoExp.StylePriority.UseFont = false;
            // 
            // xrOrigen
            // 
            this.xrOrigen.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrOrigen.LocationFloat = new DevExpress.Utils.PointFloat(563.4818F, 10.00001F);
            this.xrOrigen.Name = "xrOrigen";
            this.xrOrigen.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrOrigen.SizeF = new System.Drawing.SizeF(29.95721F, 23F);
            this.xrOrigen.StylePriority.UseFont = false;
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(642.8974F, 10.00001F);
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(75F, 23F);
            this.xrLabelTotal.StylePriority.UseFont = false;
            this.xrLabelTotal.Text = "Total";
            // 
            // xrLabelSalidas
            // 
            this.xrLabelSalidas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelSalidas.LocationFloat = new DevExpress.Utils.PointFloat(561.9014F, 10.00001F);
            this.xrLabelSalidas.Name = "xrLabelSalidas";
            this.xrLabelSalidas.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelSalidas.SizeF = new System.Drawing.SizeF(75F, 23F);
            this.xrLabelSalidas.StylePriority.UseFont = false;
            this.xrLabelSalidas.Text = "Salidas";
            // 
            // xrLabelEntradas
            // 
            this.xrLabelEntradas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelEntradas.LocationFloat = new DevExpress.Utils.PointFloat(481.0059F, 10.00001F);
            this.xrLabelEntradas.Name = "xrLabelEntradas";
            this.xrLabelEntradas.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelEntradas.SizeF = new System.Drawing.SizeF(75F, 23F);
            this.xrLabelEntradas.StylePriority.UseFont = false;
            this.xrLabelEntradas.Text = "Entradas";
            // 
            // xrLabelTipoUd
            // 
            this.xrLabelTipoUd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelTipoUd.LocationFloat = new DevExpress.Utils.PointFloat(429.0057F, 10.00001F);
            this.xrLabelTipoUd.Name = "xrLabelTipoUd";
            this.xrLabelTipoUd.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTipoUd.SizeF = new System.Drawing.SizeF(45F, 23F);
            this.xrLabelTipoUd.StylePriority.UseFont = false;
            this.xrLabelTipoUd.Text = "Ud.";
            // 
            // xrLabelTipo
            // 
            this.xrLabelTipo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelTipo.LocationFloat = new DevExpress.Utils.PointFloat(302.0059F, 10.00001F);
            this.xrLabelTipo.Name = "xrLabelTipo";
            this.xrLabelTipo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTipo.SizeF = new System.Drawing.SizeF(120F, 23F);
            this.xrLabelTipo.StylePriority.UseFont = false;
            this.xrLabelTipo.Text = "Tipo";
            // 
            // xrLabelConcepto
            // 
            this.xrLabelConcepto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelConcepto.LocationFloat = new DevExpress.Utils.PointFloat(66.42578F, 10.00001F);
            this.xrLabelConcepto.Name = "xrLabelConcepto";
            this.xrLabelConcepto.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelConcepto.SizeF = new System.Drawing.SizeF(232F, 23F);
            this.xrLabelConcepto.StylePriority.UseFont = false;
            this.xrLabelConcepto.Text = "Concepto";
            // 
            // xrLabelFechaDetail
            // 
            this.xrLabelFechaDetail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelFechaDetail.LocationFloat = new DevExpress.Utils.PointFloat(0.005801519F, 10.00001F);
            this.xrLabelFechaDetail.Name = "xrLabelFechaDetail";
            this.xrLabelFechaDetail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFechaDetail.SizeF = new System.Drawing.SizeF(66.41998F, 23F);
            this.xrLabelFechaDetail.StylePriority.UseFont = false;
            this.xrLabelFechaDetail.Text = "Fecha";
            // 
            // xrLine2
            // 
            this.xrLine2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Dash;
            this.xrLine2.BorderWidth = 1F;
            this.xrLine2.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 30.58F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(785.5965F, 9.458321F);
            this.xrLine2.StylePriority.UseBorderDashStyle = false;
            this.xrLine2.StylePriority.UseBorderWidth = false;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 30F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TopMargin.Visible = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(110.0831F, 10.00001F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(65.91669F, 23F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.TextFormatString = "{0:d/M/yyyy}";
            // 
            // xrLabelFecha
            // 
            this.xrLabelFecha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelFecha.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            this.xrLabelFecha.Name = "xrLabelFecha";
            this.xrLabelFecha.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFecha.SizeF = new System.Drawing.SizeF(108.3333F, 23F);
            this.xrLabelFecha.StylePriority.UseFont = false;
            this.xrLabelFecha.Text = "Fecha Impresión:";
            // 
            // xrLabelTitulo
            // 
            this.xrLabelTitulo.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelTitulo.LocationFloat = new DevExpress.Utils.PointFloat(244.3159F, 10.00001F);
            this.xrLabelTitulo.Name = "xrLabelTitulo";
            this.xrLabelTitulo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTitulo.SizeF = new System.Drawing.SizeF(313.8541F, 23F);
            this.xrLabelTitulo.StylePriority.UseFont = false;
            this.xrLabelTitulo.Text = "Listado de Facturas Desglosado";
            // 
            // xrLabelNif
            // 
            this.xrLabelNif.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelNif.LocationFloat = new DevExpress.Utils.PointFloat(488.1683F, 37.83328F);
            this.xrLabelNif.Name = "xrLabelNif";
            this.xrLabelNif.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelNif.SizeF = new System.Drawing.SizeF(70F, 23F);
            this.xrLabelNif.StylePriority.UseFont = false;
            this.xrLabelNif.Text = "N.I.F / C.I.F.";
            // 
            // xrLabelAnho
            // 
            this.xrLabelAnho.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelAnho.LocationFloat = new DevExpress.Utils.PointFloat(131.3769F, 37.83328F);
            this.xrLabelAnho.Name = "xrLabelAnho";
            this.xrLabelAnho.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelAnho.SizeF = new System.Drawing.SizeF(45F, 23F);
            this.xrLabelAnho.StylePriority.UseFont = false;
            this.xrLabelAnho.Text = "Año";
            // 
            // xrLabelNumFact
            // 
            this.xrLabelNumFact.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelNumFact.LocationFloat = new DevExpress.Utils.PointFloat(64.96011F, 37.83328F);
            this.xrLabelNumFact.Name = "xrLabelNumFact";
            this.xrLabelNumFact.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelNumFact.SizeF = new System.Drawing.SizeF(60F, 23F);
            this.xrLabelNumFact.StylePriority.UseFont = false;
            this.xrLabelNumFact.Text = "Núm. Fact.";
            // 
            // xrLabelSerie
            // 
            this.xrLabelSerie.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelSerie.LocationFloat = new DevExpress.Utils.PointFloat(0.001859665F, 37.83503F);
            this.xrLabelSerie.Name = "xrLabelSerie";
            this.xrLabelSerie.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelSerie.SizeF = new System.Drawing.SizeF(60F, 23F);
            this.xrLabelSerie.StylePriority.UseFont = false;
            this.xrLabelSerie.Text = "Serie";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 30F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // formattingRule1
            // 
            this.formattingRule1.Name = "formattingRule1";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTitulo});
            this.ReportHeader.HeightF = 55.83337F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(752.849F, 10.00001F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.Number;
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(32.75092F, 22.99995F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            // 
            // xrLabelPagina
            // 
            this.xrLabelPagina.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelPagina.LocationFloat = new DevExpress.Utils.PointFloat(701.8069F, 10.00001F);
            this.xrLabelPagina.Name = "xrLabelPagina";
            this.xrLabelPagina.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelPagina.SizeF = new System.Drawing.SizeF(51.04163F, 23F);
            this.xrLabelPagina.StylePriority.UseFont = false;
            this.xrLabelPagina.Text = "Página:";
            // 
            // xrLabelTipoExp
            // 
            this.xrLabelTipoExp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelTipoExp.LocationFloat = new DevExpress.Utils.PointFloat(690.8141F, 37.83328F);
            this.xrLabelTipoExp.Name = "xrLabelTipoExp";
            this.xrLabelTipoExp.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTipoExp.SizeF = new System.Drawing.SizeF(94.79169F, 23F);
            this.xrLabelTipoExp.StylePriority.UseFont = false;
            this.xrLabelTipoExp.Text = "Tipo Exp.";
            // 
            // xrLabelExp
            // 
            this.xrLabelExp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelExp.LocationFloat = new DevExpress.Utils.PointFloat(593.4392F, 37.83506F);
            this.xrLabelExp.Name = "xrLabelExp";
            this.xrLabelExp.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelExp.SizeF = new System.Drawing.SizeF(81.875F, 23F);
            this.xrLabelExp.StylePriority.UseFont = false;
            this.xrLabelExp.Text = "Exp.";
            // 
            // xrLabelCliente
            // 
            this.xrLabelCliente.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelCliente.LocationFloat = new DevExpress.Utils.PointFloat(182.2103F, 37.83328F);
            this.xrLabelCliente.Name = "xrLabelCliente";
            this.xrLabelCliente.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCliente.SizeF = new System.Drawing.SizeF(300F, 23F);
            this.xrLabelCliente.StylePriority.UseFont = false;
            this.xrLabelCliente.Text = "Cliente";
            // 
            // xrLabelOrigen
            // 
            this.xrLabelOrigen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabelOrigen.LocationFloat = new DevExpress.Utils.PointFloat(563.4805F, 37.83506F);
            this.xrLabelOrigen.Name = "xrLabelOrigen";
            this.xrLabelOrigen.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelOrigen.SizeF = new System.Drawing.SizeF(29.9588F, 23F);
            this.xrLabelOrigen.StylePriority.UseFont = false;
            this.xrLabelOrigen.Text = "Ori.";
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailConceptos,
            this.GroupHeaderConceptos});
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // DetailConceptos
            // 
            this.DetailConceptos.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrFechaC,
            this.xrSalidasC,
            this.xrEntradasC,
            this.xrUdC,
            this.xrTipoC,
            this.xrConceptoC,
            this.xrLine2,
            this.xrTotalC});
            this.DetailConceptos.HeightF = 56.04159F;
            this.DetailConceptos.Name = "DetailConceptos";
            // 
            // xrFechaC
            // 
            this.xrFechaC.Font = new System.Drawing.Font("Times New Roman", 7F);
            this.xrFechaC.LocationFloat = new DevExpress.Utils.PointFloat(0.00401338F, 0F);
            this.xrFechaC.Name = "xrFechaC";
            this.xrFechaC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrFechaC.SizeF = new System.Drawing.SizeF(66.42177F, 23F);
            this.xrFechaC.StylePriority.UseFont = false;
            // 
            // xrSalidasC
            // 
            this.xrSalidasC.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrSalidasC.LocationFloat = new DevExpress.Utils.PointFloat(561.9014F, 0F);
            this.xrSalidasC.Name = "xrSalidasC";
            this.xrSalidasC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrSalidasC.SizeF = new System.Drawing.SizeF(75F, 23F);
            this.xrSalidasC.StylePriority.UseFont = false;
            // 
            // xrEntradasC
            // 
            this.xrEntradasC.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrEntradasC.LocationFloat = new DevExpress.Utils.PointFloat(481.0059F, 0F);
            this.xrEntradasC.Name = "xrEntradasC";
            this.xrEntradasC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrEntradasC.SizeF = new System.Drawing.SizeF(75F, 23F);
            this.xrEntradasC.StylePriority.UseFont = false;
            // 
            // xrUdC
            // 
            this.xrUdC.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrUdC.LocationFloat = new DevExpress.Utils.PointFloat(429.006F, 0F);
            this.xrUdC.Name = "xrUdC";
            this.xrUdC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrUdC.SizeF = new System.Drawing.SizeF(45F, 23F);
            this.xrUdC.StylePriority.UseFont = false;
            // 
            // xrTipoC
            // 
            this.xrTipoC.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTipoC.LocationFloat = new DevExpress.Utils.PointFloat(302.0059F, 0F);
            this.xrTipoC.Name = "xrTipoC";
            this.xrTipoC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTipoC.SizeF = new System.Drawing.SizeF(120F, 23F);
            this.xrTipoC.StylePriority.UseFont = false;
            // 
            // xrConceptoC
            // 
            this.xrConceptoC.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrConceptoC.LocationFloat = new DevExpress.Utils.PointFloat(66.6F, 0F);
            this.xrConceptoC.Name = "xrConceptoC";
            this.xrConceptoC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrConceptoC.SizeF = new System.Drawing.SizeF(232F, 23F);
            this.xrConceptoC.StylePriority.UseFont = false;
            // 
            // xrTotalC
            // 
            this.xrTotalC.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTotalC.LocationFloat = new DevExpress.Utils.PointFloat(644.2976F, 0F);
            this.xrTotalC.Name = "xrTotalC";
            this.xrTotalC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTotalC.SizeF = new System.Drawing.SizeF(75F, 23F);
            this.xrTotalC.StylePriority.UseFont = false;
            // 
            // GroupHeaderConceptos
            // 
            this.GroupHeaderConceptos.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTotal,
            this.xrLabelSalidas,
            this.xrLabelEntradas,
            this.xrLabelTipoUd,
            this.xrLabelTipo,
            this.xrLabelConcepto,
            this.xrLabelFechaDetail});
            this.GroupHeaderConceptos.HeightF = 51.04167F;
            this.GroupHeaderConceptos.Name = "GroupHeaderConceptos";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelPagina,
            this.xrPageInfo2,
            this.xrPageInfo1,
            this.xrLabelFecha});
            this.PageHeader.HeightF = 43.75F;
            this.PageHeader.Name = "PageHeader";
            // 
            // GroupHeaderFacturas
            // 
            this.GroupHeaderFacturas.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine3,
            this.xrLabelTipoExp,
            this.xrLabelExp,
            this.xrLabelOrigen,
            this.xrLabelSerie,
            this.xrLabelNumFact,
            this.xrLabelAnho,
            this.xrLabelNif,
            this.xrLabelCliente});
            this.GroupHeaderFacturas.HeightF = 70.8333F;
            this.GroupHeaderFacturas.Name = "GroupHeaderFacturas";
            // 
            // xrLine3
            // 
            this.xrLine3.BorderWidth = 1F;
            this.xrLine3.LineWidth = 2F;
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new System.Drawing.SizeF(785.6F, 9.458321F);
            this.xrLine3.StylePriority.UseBorderWidth = false;
            // 
            // ListadoFacturasDesglosado
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailFacturas,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.DetailReport,
            this.PageHeader,
            this.GroupHeaderFacturas});
            this.Margins = new System.Drawing.Printing.Margins(20, 20, 30, 30);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand DetailFacturas;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelNif;
        private DevExpress.XtraReports.UI.XRLabel xrLabelAnho;
        private DevExpress.XtraReports.UI.XRLabel xrLabelNumFact;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSerie;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFecha;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTitulo;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabelOrigen;
        private DevExpress.XtraReports.UI.XRLabel xrLabelCliente;
        private DevExpress.XtraReports.UI.XRLabel xrSerie;
        private DevExpress.XtraReports.UI.XRLabel xrNumFact;
        private DevExpress.XtraReports.UI.XRLabel xrNif;
        private DevExpress.XtraReports.UI.XRLabel xrCliente;
        private DevExpress.XtraReports.UI.XRLabel xrYear;
        private DevExpress.XtraReports.UI.XRLabel xrLabelExp;
        private DevExpress.XtraReports.UI.XRLabel xrOrigen;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTipoExp;
        private DevExpress.XtraReports.UI.XRLabel xrExp;
        private DevExpress.XtraReports.UI.XRLabel xrTipoExp;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelPagina;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand DetailConceptos;
        private DevExpress.XtraReports.UI.XRLabel xrLabelSalidas;
        private DevExpress.XtraReports.UI.XRLabel xrLabelEntradas;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTipoUd;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTipo;
        private DevExpress.XtraReports.UI.XRLabel xrLabelConcepto;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFechaDetail;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTotal;
        private DevExpress.XtraReports.UI.XRLabel xrFechaC;
        private DevExpress.XtraReports.UI.XRLabel xrTotalC;
        private DevExpress.XtraReports.UI.XRLabel xrSalidasC;
        private DevExpress.XtraReports.UI.XRLabel xrEntradasC;
        private DevExpress.XtraReports.UI.XRLabel xrUdC;
        private DevExpress.XtraReports.UI.XRLabel xrTipoC;
        private DevExpress.XtraReports.UI.XRLabel xrConceptoC;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderFacturas;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderConceptos;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
    }
}
